using Alnofen.DataModel;
using Alnofen.DataModel.Interfaces;


using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
    public class streamsBE
    {
        public static streams NewStream()
        {
            // A new stream gets an old last-on-air date and the Normaal fade id, which equals
            // digitalfadeBE.GuidNormaal.
            return new streams()
            {
                id = Guid.NewGuid(),
                lasttimeonair = new DateTime(2000, 1, 1),
                fadeid = new Guid("C8AF9FFE-899B-4160-9365-A8B5352A1D3E"),
                streamsurls = new List<streamsurls>()
            };
        }

        public static void RemoveRelations(AlnofenEntities pDc, streams pItem)
        {
            //eerst de relaties wissen
            foreach (streamsurls x in pItem.streamsurls.ToList())
            {
                pDc.streamsurls.Remove(x);
            }
            //dan de collectie leegmaken
            pItem.streamsurls.Clear();
            //dan het hoofditem wissen.
            pDc.streams.Remove(pItem);
        }


        public static IAudioItem GetAudioItem(streams pItem)
        {
            // Both branches return the same instance; the flag is only set once.
            if (pItem.AsAudioItemReady == true)
                return pItem;
            pItem.AsAudioItemReady = true;
            return pItem;
        }

        /// <summary>
        /// Streams have no fixed length, so every time is reported as zero.
        /// </summary>
        public static void GetTimes(streams pItemsObj, out TimeSpan pStartTime, out TimeSpan pMixTime, out TimeSpan pEoP, out TimeSpan pDuration)
        {
            //--    INLEZEN  TIJDEN  -- 
            pStartTime = new TimeSpan(0);       //geen startpunten voor Streams
            pMixTime = new TimeSpan(0);         //de mix tijd
            pEoP = new TimeSpan(0);             //het einde van de fade out tijdstip
            pDuration = new TimeSpan(0);        //duur van het stuk
        }



    }
}
