/*
 * Supplies fixed application-wide values through a constant and static read-only properties.
 */
using System;
using System.Xml.Serialization;
using JalleRio.Alnofen.CarmenSystem.Copyminder;

namespace JalleRio.Alnofen.CarmenSystem.Configuration
{
    public class GlobalConfiguration
    {
        public const int TOTAL_JINGLEPLAYERS = 4;

        public static string ApplicationName
        {
            get { return "Carmen"; }
        }

        public static string ApplicationNameShort
        {
            get { return "Carmen"; }
        }

        public static string Version
        {
            get { return "1.3"; }
        }

        public static int JumpFromMixInMilSecWhenClickOnPlayer
        {
            // FromSeconds(5).TotalMilliseconds is 5000.0, cast to the int 5000.
            get { return (int)(TimeSpan.FromSeconds(5).TotalMilliseconds); }
        }

        public static string FileExtensionPeakData
        {
            get { return ".cga"; }
        }

    }
}
