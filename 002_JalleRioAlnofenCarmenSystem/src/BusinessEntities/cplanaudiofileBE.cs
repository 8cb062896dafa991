/*
 * Creates, soft-deletes and times cplanaudiofiles records. Remove opens its own context and saves,
 * while CreateNew only builds an unattached entity with record_status 1.
 */
using System;
using System.Linq;
using JalleRio.Alnofen.CarmenSystem.Configuration;
using Alnofen.DataModel;

namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
    public class cplanaudiofileBE
    {
        public static cplanaudiofiles CreateNew()
        {
            cplanaudiofiles wcPlanAudioFile = new cplanaudiofiles()
            {
                id = System.Guid.NewGuid(),
                record_status = 1
            };
            return wcPlanAudioFile;
        }

        public static void Remove(Guid Id)
        {
            using (AlnofenEntities wContext = new AlnofenEntities())
            {
                cplanaudiofiles wcPlanAudioFile = wContext.cplanaudiofiles.Where(a => a.id == Id).FirstOrDefault();
                if (wcPlanAudioFile != null)
                {
                    // Deletion is soft: record_status 0 marks the row as removed. An unknown id
                    // changes nothing.
                    wcPlanAudioFile.record_status = 0;
                }
                wContext.SaveChanges();
            }
        }

        /// <summary>
        /// EoP equals the duration here, while audiofilesBE.GetTimes uses mix time plus fade time.
        /// A duration of 0 triggers one read from the file. A negative duration returns with start,
        /// mix and EoP at zero. Example: 180000 ms with mix -5000 gives mix time 2:55 and EoP 3:00.
        /// </summary>
        public static void GetTimes(cplanaudiofiles pCplanAudioFile, out TimeSpan pStartTime, out TimeSpan pMixTime, out TimeSpan pEoP, out TimeSpan pDuration)
        {
            pStartTime = TimeSpan.Zero;
            pMixTime = TimeSpan.Zero;
            pEoP = TimeSpan.Zero;
            pDuration = TimeSpan.Zero;


            pDuration = TimeSpan.FromMilliseconds(pCplanAudioFile.duration);
            if (pDuration == TimeSpan.Zero)
            {
                // pDuration is set again from the record after this read.
                AudioItemBE.ReadDurationFromAudiofile(pCplanAudioFile, false);
                pDuration = TimeSpan.FromMilliseconds(pCplanAudioFile.duration);
            }

            if (pDuration < TimeSpan.Zero)
            {
                return;
            }

            pStartTime = TimeSpan.FromMilliseconds(pCplanAudioFile.autostart);
            //Defined mix. The mix time is relative to the end of the audio track. The mix can be a negative time.
            pMixTime = pDuration.Add(TimeSpan.FromMilliseconds(pCplanAudioFile.mix));
            pEoP = pDuration;
        }


    }
}
