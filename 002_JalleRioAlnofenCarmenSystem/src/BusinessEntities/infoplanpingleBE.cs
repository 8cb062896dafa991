using System;

namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
    using global::Alnofen.DataModel;

    /// <summary>
    /// Works out the playback timings of an info-plan jingle from its stored values.
    /// </summary>
    public class infoplanpingleBE
    {
        /// <summary>
        /// Get the Times for an AudioItem
        /// If the audiofiles not exists then the times are only set if there is a duration in the dataset
        /// </summary>
        /// <param name="pStartTime">Time after that the audio streaming has to stop</param>
        /// <param name="pMixTime">Time after that the next audiofile can start streaming</param>
        /// <param name="pEoP">End of Item Time</param>
        /// <param name="pDuration">Duration of the Audiofile</param>
        /// <param name="pIplanPingle"></param>
        public static void GetTimes(infoplanpingles pIplanPingle, out TimeSpan pStartTime, out TimeSpan pMixTime, out TimeSpan pEoP, out TimeSpan pDuration)
        {

            // Init Output-Params
            pStartTime = TimeSpan.Zero;
            pMixTime = TimeSpan.Zero;
            pEoP = TimeSpan.Zero;
            // Every output stays zero when the method returns early.
            pDuration = TimeSpan.Zero;

            // Zeitangaben ermitteln
            pDuration = TimeSpan.FromMilliseconds(pIplanPingle.duration);

            // Ist die Länge der Audiodatei nicht bekannt, dann die Länge ermitteln
            if (pDuration == TimeSpan.Zero )
            {
                AudioItemBE.ReadDurationFromAudiofile(pIplanPingle,false);
                pDuration = TimeSpan.FromMilliseconds(pIplanPingle.duration);
            }

            // noch immer nicht ?? no luck, sorry
            if (pDuration <= TimeSpan.Zero)
                return;

            // Zeitpunkt an dem gestartet wird
            pStartTime = TimeSpan.FromMilliseconds(pIplanPingle.autostart);

            // Zeitpunkt an dem der nächste Titel starten darf
            pMixTime = pDuration.Add(TimeSpan.FromMilliseconds(pIplanPingle.mix));

            // Zeitpunkt wann das End of Item erreicht ist
            pEoP = pDuration;



        }
    }
}
