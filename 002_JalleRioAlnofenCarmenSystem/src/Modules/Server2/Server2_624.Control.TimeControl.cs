/*
 * Process-wide clock that reports UTC shifted by an offset taken in SetTime, plus AddMinutes.
 */
using System;

namespace JalleRio.Alnofen.CarmenSystem.Modules.Server2
{
    public class TimeControl
    {
        public static TimeSpan Different = TimeSpan.Zero;
        public static int AddMinutes = 0;

        public static void SetTime(DateTime pTime)
        {
            Different = DateTime.Now.ToUniversalTime() - pTime;
        }

        public static DateTime CurrentTimeUtc
        {
            get
            {
                // With no offset set, AddMinutes is skipped as well. For example, Different = 10 s
                // and AddMinutes = 2 gives now minus 10 s plus 2 min.
                if (Different == TimeSpan.Zero)
                {
                    return DateTime.Now.ToUniversalTime();
                }

                return (DateTime.Now.ToUniversalTime() - Different).AddMinutes(AddMinutes);
            }
        }
    }
}
