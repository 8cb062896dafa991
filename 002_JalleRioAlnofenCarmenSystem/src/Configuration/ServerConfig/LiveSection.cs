/*
 * Holds the live settings section: the semi-live jingle play choice, the jingle player number and
 * the jingle pad start point, the file explorer start folder with its root flag, and the default
 * user. The two enum settings take enum defaults and unbox directly. The jingle player number is
 * turned into text and parsed.
 */
using System.Configuration;

namespace JalleRio.Alnofen.CarmenSystem.Configuration.ServerConfig
{
    public class LiveSection : ConfigurationSection
    {
        #region Enums

        /// <summary>
        /// Values 0 to 2 are stored in SemiLiveJinglesPlay; PlayInJinglePlayer (0) is the default.
        /// </summary>
        public enum SemiLiveJinglesPlayEnum : int { PlayInJinglePlayer = 0, PlayInJinglePad = 1, UseLivePlayer = 2}
        public enum SemiLiveJinglesPlayJinglePadEnum : int { StartFromLatest = 0, StartFromFirst = 1 }

        #endregion

        #region Properties
       
        [ConfigurationProperty("SemiLiveJinglesPlay", DefaultValue = SemiLiveJinglesPlayEnum.PlayInJinglePlayer)]
        public SemiLiveJinglesPlayEnum SemiLiveJinglesPlay
        {
            get { return (SemiLiveJinglesPlayEnum)this["SemiLiveJinglesPlay"]; }
            set { this["SemiLiveJinglesPlay"] = value; }
        }

        [ConfigurationProperty("SemiLiveJinglesPlayJinglePlayer", DefaultValue = 0)]
        public int SemiLiveJinglesPlayJinglePlayer
        {
            // The default is 0; the stored value is turned into text and parsed back as an int.
            get { return int.Parse(this["SemiLiveJinglesPlayJinglePlayer"].ToString()); }
            set { this["SemiLiveJinglesPlayJinglePlayer"] = value; }
        }

        [ConfigurationProperty("SemiLiveJinglesPlayJinglePad", DefaultValue = SemiLiveJinglesPlayJinglePadEnum.StartFromLatest)]
        public SemiLiveJinglesPlayJinglePadEnum SemiLiveJinglesPlayJinglePad
        {
            get { return (SemiLiveJinglesPlayJinglePadEnum)this["SemiLiveJinglesPlayJinglePad"]; }
            set { this["SemiLiveJinglesPlayJinglePad"] = value; }
        }

        [ConfigurationProperty("FileExplorerStartFolder", DefaultValue = "")]
        public string FileExplorerStartFolder
        {
            get { return this["FileExplorerStartFolder"].ToString(); }
            set { this["FileExplorerStartFolder"] = value; }
        }

        [ConfigurationProperty("FileExplorerStartFolderIsRoot", DefaultValue = false)]
        public bool FileExplorerStartFolderIsRoot
        {
            // The default is false, and the getter unboxes directly, so the stored value must be a
            // bool.
            get { return (bool)this["FileExplorerStartFolderIsRoot"]; }
            set { this["FileExplorerStartFolderIsRoot"] = value; }
        }

        [ConfigurationProperty("DefaultUser", DefaultValue = "")]
        public string DefaultUser
        {
            get { return this["DefaultUser"].ToString(); }
            set { this["DefaultUser"] = value; }
        }

        #endregion
    }
}
