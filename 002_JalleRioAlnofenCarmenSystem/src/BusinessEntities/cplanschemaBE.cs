/*
 * Keeps one weekly hour schema per commercial block and answers which hours a block may run. Each
 * day is a 24-character string with one character per hour, where '1' marks an enabled hour.
 * GetSchemaForCommercialBlock looks the schema up, or adds a fully enabled one to the context
 * without saving. Both other methods go through it, so asking about a block that has no schema
 * leaves a pending insert in the caller's context.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using JalleRio.Alnofen.CarmenSystem.Support;
using Alnofen.DataModel;

namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
    public class cplanschemaBE
    {
        static public cplanschema GetSchemaForCommercialBlock(AlnofenEntities pDc, cplancommercialblock pCommBlock)
        {
            cplanschema wSchema = pDc.cplanschema.Where(a => a.cplancommercialblock.id.Equals(pCommBlock.id)).FirstOrDefault();

            if(wSchema == null)
            {
                // A new schema starts with every hour of every day enabled. The insert is written
                // only when the caller saves the context.
                wSchema = new cplanschema() { id = System.Guid.NewGuid() };
                wSchema.cplancommercialblock = pCommBlock;
                //Default all hours off true
                wSchema.sunday = new string('1', 24);
                wSchema.monday = new string('1', 24);
                wSchema.tuesday = new string('1', 24);
                wSchema.wednesday = new string('1', 24);
                wSchema.thursday = new string('1', 24);
                wSchema.friday = new string('1', 24);
                wSchema.saturday = new string('1', 24);
                pDc.cplanschema.Add(wSchema);
            }
            return wSchema;
        }

        static public Collection<Int32> GetAvailableHoursForCommercialBlockAndWeekday(AlnofenEntities pDc, cplancommercialblock pCommBlock, DayOfWeek pDayOfWeek)
        {

            cplanschema wSchema = GetSchemaForCommercialBlock(pDc, pCommBlock);
            // Hands the day's hour string to WeekdayAndHours.GetCollectionOfHours.
            switch (pDayOfWeek)
            {
                case DayOfWeek.Sunday:
                    return WeekdayAndHours.GetCollectionOfHours(wSchema.sunday);
                case DayOfWeek.Monday:
                    return WeekdayAndHours.GetCollectionOfHours(wSchema.monday);
                case DayOfWeek.Tuesday:
                    return WeekdayAndHours.GetCollectionOfHours(wSchema.tuesday);
                case DayOfWeek.Wednesday:
                    return WeekdayAndHours.GetCollectionOfHours(wSchema.wednesday);
                case DayOfWeek.Thursday:
                    return WeekdayAndHours.GetCollectionOfHours(wSchema.thursday);
                case DayOfWeek.Friday:
                    return WeekdayAndHours.GetCollectionOfHours(wSchema.friday);
                case DayOfWeek.Saturday:
                    return WeekdayAndHours.GetCollectionOfHours(wSchema.saturday);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns true when any hour of any day is enabled. First throws InvalidOperationException
        /// when no block has the given number. A block without a schema gets a new all-enabled one,
        /// so it returns true.
        /// </summary>
        public static bool CommercialBlockEnabledGeneral(AlnofenEntities dc, int CommercialBlockNr)
        {
            cplanschema wSchema = GetSchemaForCommercialBlock(dc, dc.cplancommercialblock.Where(a => a.number==CommercialBlockNr).First());
            return (wSchema.monday.Contains('1') ||
                wSchema.tuesday.Contains('1') ||
                wSchema.wednesday.Contains('1') ||
                wSchema.thursday.Contains('1') ||
                wSchema.friday.Contains('1') ||
                wSchema.saturday.Contains('1') ||
                wSchema.sunday.Contains('1'));
        }
    }
}
