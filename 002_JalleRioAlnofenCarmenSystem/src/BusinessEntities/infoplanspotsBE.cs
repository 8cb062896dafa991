using System;
using System.Linq;
using Alnofen.DataModel;

namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
    public class infoplanspotsBE
    {
        /// <summary>
        /// Get the Times for an AudioItem
        /// If the audiofiles not exists then the times are only set if there is a duration in the dataset
        /// </summary>
        /// <param name="pStartTime">Time after that the audio streaming has to stop</param>
        /// <param name="pMixTime">Time after that the next audiofile can start streaming</param>
        /// <param name="pEoP">End of Item Time</param>
        /// <param name="pDuration">Duration of the Audiofile</param>
        /// <param name="pIplanSpot"></param>
        public static void GetTimes(infoplanspots pIplanSpot, out TimeSpan pStartTime, out TimeSpan pMixTime, out TimeSpan pEoP, out TimeSpan pDuration)
        {

            // Init Output-Params
            pStartTime = TimeSpan.Zero;
            // Every output stays zero when the method returns early.
            pMixTime = TimeSpan.Zero;
            pEoP = TimeSpan.Zero;
            pDuration = TimeSpan.Zero;

            // Zeitangaben ermitteln
            pDuration = TimeSpan.FromMilliseconds(pIplanSpot.duration);

            // Ist die Länge der Audiodatei nicht bekannt, dann die Länge ermitteln
            if (pDuration == TimeSpan.Zero )
            {
                AudioItemBE.ReadDurationFromAudiofile(pIplanSpot, false);
                pDuration = TimeSpan.FromMilliseconds(pIplanSpot.duration);
            }

            // noch immer nicht ?? no luck, sorry
            if (pDuration <= TimeSpan.Zero)
            {
                pDuration = TimeSpan.Zero;
                return;
            }

            // Zeitpunkt an dem gestartet wird
            pStartTime = TimeSpan.FromMilliseconds(pIplanSpot.autostart);

            // Zeitpunkt an dem der nächste Titel starten darf
            pMixTime = pDuration.Add(TimeSpan.FromMilliseconds(pIplanSpot.mix));

            // Zeitpunkt wann das End of Item erreicht ist
            pEoP = pDuration;



        }

        /// <summary>
        /// Removes all relations to  a infoplanspot object
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="obj"></param>
        public static void RemoveRelations(AlnofenEntities dc, infoplanspots obj)
        {
            // ToList takes a copy, because Remove can change the collection while the loop is
            // running.
            foreach (playlistinfoplan_items p in obj.playlistinfoplan_items.ToList())
            {
                playlistinfoplan_itemsBE.Remove(dc,p,true);
            }

        }
    }
}
