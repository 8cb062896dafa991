using System;

namespace JalleRio.Alnofen.CarmenSystem.DateTimeType
{
    /// <summary>
    /// Rounding of times to playlist hours and days, keeping the DateTimeKind of the value.
    /// </summary>
    public static class DateTimeFunctions
    {
        /// <summary>
        /// The whole hour the time falls in, for example 14:37:12 gives 14:00:00.
        /// </summary>
        public static DateTime ConvertToHour(DateTime pTime)
        {
            return new DateTime(pTime.Year, pTime.Month, pTime.Day, pTime.Hour, 0, 0, pTime.Kind);
        }

        /// <summary>
        /// 00:00:00 of the day.
        /// </summary>
        public static DateTime ConvertToBeginDay(DateTime pTime)
        {
            return pTime.Date;
        }

        /// <summary>
        /// 23:59:59 of the day.
        /// </summary>
        public static DateTime ConvertToEndDay(DateTime pTime)
        {
            return pTime.Date.AddDays(1).AddSeconds(-1);
        }

        /// <summary>
        /// The time as Unix seconds (seconds since 1970-01-01 UTC); the tag in the names of logcom files.
        /// </summary>
        public static long FromUnixTimeSeconds(DateTime pTime)
        {
            return new DateTimeOffset(pTime.Kind == DateTimeKind.Unspecified ? DateTime.SpecifyKind(pTime, DateTimeKind.Utc) : pTime).ToUnixTimeSeconds();
        }
    }
}
