/*
 * Extends the log4net rolling file appender so an empty file name falls back to the program folder
 * with a fixed prefix. It also offers a static routine that deletes dated .txt logs in that folder
 * once they are older than a configurable number of days.
 */
using log4net;
using log4net.Appender;
using log4net.Layout;
using log4net.Repository.Hierarchy;
using log4net.Util;
using System;
using System.Globalization;
using System.IO;
using System.Linq;

namespace JalleRio.Alnofen.CarmenSystem.Log4Net
{
    public class CarmenRollingFileAppender : RollingFileAppender
    {
        private const string PREFIX_LOGFILE = "ServerLog_";
        /// <summary>
        /// Shared by all instances; DateTime.MinValue means no run has been scheduled yet.
        /// </summary>
        private static DateTime CleanUpNextTime;
        public override String File
        {
            set
            {
                // Only override when empty filename was passed as parameter
                //  --> otherwise, this appender can not used by multiple loggers
                if (value.Length == 0)
                {
                    // An empty value points logging at the program folder with the fixed prefix.
                    base.File = Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), PREFIX_LOGFILE);
                }
                else
                {
                    base.File = value;
                }
            }
        }

        public static void CleanUpFiles()
        {
            // The first call only schedules; because the check below compares against today's
            // date, a first call on day D sets D+1 00:10, and cleanup first runs on a call made on
            // day D+2.
            if (CleanUpNextTime == DateTime.MinValue)
            {
                CleanUpNextTime = DateTime.Now.Date.AddDays(1).AddMinutes(10);
            }
            if (CleanUpNextTime > DateTime.Now.Date)
            {
                return;
            }
            DateTime GisListDateTime;
            // Missing or non-numeric MaxDaysKeepLogfiles falls back to 14; zero or negative
            // disables cleanup entirely.
            int KeepDays = 14;
            if (System.Configuration.ConfigurationManager.AppSettings["MaxDaysKeepLogfiles"] != null)
            {
                // Application setting is present
                //  - read it!
                if (!Int32.TryParse(System.Configuration.ConfigurationManager.AppSettings["MaxDaysKeepLogfiles"].ToString(), out KeepDays))
                {
                    // Convertion failed
                    //  - pick default value
                    KeepDays = 14;
                }
            }
            if (KeepDays < 1)
                return;

            // Only the top level of the executable's folder is scanned, and only names ending in
            // .txt.
            foreach (var file in Directory.EnumerateFiles(Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath))).Where(a => a.EndsWith(".txt")))
            {
                string strFileName = Path.GetFileName(file);
                // Takes the first run of digits in the name; it must be exactly yyyyMMdd to parse,
                // otherwise the file is skipped.
                string numberVal = System.Text.RegularExpressions.Regex.Match(strFileName, @"[\d]+").Value;
                if (numberVal.Length > 0)
                {
                    if (DateTime.TryParseExact(numberVal, "yyyyMMdd", null, DateTimeStyles.NoCurrentDateDefault, out GisListDateTime))
                    {
                        // Strict comparison: with 14 days, a file dated 15 days ago is deleted and
                        // one dated exactly 14 days ago is kept.
                        if (GisListDateTime < DateTime.Now.Date.AddDays(0-KeepDays))
                        {
                            // Delete failures are ignored, so the file is attempted again on the
                            // next run.
                            try
                            {
                                System.IO.File.Delete(file);
                            }
                            catch (Exception ex)
                            {
                            }
                        }
                    }
                }
            }

            CleanUpNextTime = DateTime.Now.Date.AddDays(1).AddMinutes(10);
        }
    }
}
