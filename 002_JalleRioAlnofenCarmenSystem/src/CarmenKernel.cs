using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using JalleRio.Alnofen.CarmenSystem.Modules;

namespace JalleRio.Alnofen.CarmenSystem
{
    /// <summary>
    /// What the running program shares: the module it runs, where its configuration and theme files
    /// are, the licence data and whether the startup checks have passed.
    /// </summary>
    public static class CarmenKernel
    {
        /// <summary>
        /// True once StartUpAndInit.InitCarmenSystem has passed every step it was asked for.
        /// </summary>
        public static bool IsInit { get; set; }

        /// <summary>
        /// The module this program runs as, set by the start.
        /// </summary>
        public static ModulesEnum Module { get; set; }

        /// <summary>
        /// Folder of the configuration files (appSetting ConfigurationFiles, relative to the program's folder).
        /// </summary>
        public static string ConfigurationFiles { get; set; } = GetFolderSetting("ConfigurationFiles");

        /// <summary>
        /// Folder of the theme files (appSetting ThemesFiles, relative to the program's folder).
        /// </summary>
        public static string ThemesFiles { get; set; } = GetFolderSetting("ThemesFiles");

        /// <summary>
        /// Product key, trial flag and trial end date, as the licence check read them.
        /// </summary>
        public static string CopyMinderKey { get; set; }
        public static bool CopyMinderTrial { get; set; }
        public static DateTime CopyMinderEndDate { get; set; }

        /// <summary>
        /// Station name of the default system edition.
        /// </summary>
        public static string EditionName { get; set; }

        /// <summary>
        /// The values of the systemstatus row dbversion that this build works with; the schema scripts write the last one.
        /// </summary>
        public static IEnumerable<string> DbVersion { get; } = new[] { "1.3" };

        /// <summary>
        /// When true, the builders refuse to start while another process is building playlists.
        /// </summary>
        public static bool CheckOnAnohterProcessWhenBuilding { get; set; } = true;

        private static string GetFolderSetting(string pKey)
        {
            string value = ConfigurationManager.AppSettings[pKey];
            return string.IsNullOrEmpty(value) ? null : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, value);
        }
    }
}
