/*
 * Ensures tijdsein_audioschema holds exactly one row for each weekday and hour, and returns the
 * audio item linked to the row for a given moment.
 */
using Alnofen.DataModel;
using System;
using System.Linq;
using System.Windows.Forms;

namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
    public class tijdsein_audioschemaBE
    {
        /// <summary>
        /// Walks all 7 × 24 = 168 weekday and hour slots and adds a row with no audio item for each
        /// slot that is missing. Weekday is stored as the DayOfWeek number, where Sunday is 0. It
        /// saves once, and only when something was added.
        /// </summary>
        public static void CreateSchema(AlnofenEntities pDc)
        {
            Boolean lSaveChanges = false;
            foreach (DayOfWeek lDayOfWeek in Enum.GetValues(typeof(DayOfWeek)))
            {
                for (byte lHour = 0; lHour <= 23; lHour++)
                {
                    tijdsein_audioschema lRecord = pDc.tijdsein_audioschema.Where(x => x.weekday == (int)lDayOfWeek &&
                    x.hour == lHour).FirstOrDefault();
                    if (lRecord == null)
                    {
                        lRecord = new tijdsein_audioschema() { id = Guid.NewGuid() };
                        lRecord.hour = lHour;
                        lRecord.weekday = (byte)lDayOfWeek;
                        pDc.tijdsein_audioschema.Add(lRecord);
                        lSaveChanges = true;
                    }
                }
            }

            if (lSaveChanges)
            {
                pDc.SaveChanges();
            }
        }

        /// <summary>
        /// Converts to local time before matching the weekday and hour. Returns null when the slot
        /// has no row, and otherwise the row's linked item, which may also be null.
        /// </summary>
        public static tijdsein_audioitem GetTijdseinAudioItem(AlnofenEntities pDc, DateTime pDateTimeUtc)
        {
            DateTime lDateLocal = pDateTimeUtc.ToLocalTime();
            tijdsein_audioschema lRecord = pDc.tijdsein_audioschema.Where(x => x.weekday == (byte)lDateLocal.DayOfWeek &&
                x.hour == lDateLocal.Hour).FirstOrDefault();
            if (lRecord != null)
            {
                return lRecord.tijdsein_audioitem;
            }
            return null;
        }
    }
}
