/*
 * Defines the settings section for the automation server: server mode with its master host name
 * and port, timing values around the Tijdsein, the playlist start choice, startup behaviour, and
 * the VTRec values. Most integer settings turn the stored value into text and parse it with
 * int.Parse, so they return the same number whether the value came from a typed default or an
 * attribute string. The nested enums name the integer codes stored for server mode, playlist start
 * and the after-block choice. The playlist start code is exposed as its enum only through a
 * derived read-only property.
 */
using System.Configuration;

namespace JalleRio.Alnofen.CarmenSystem.Configuration.ServerConfig
{
    public class AutomaatSection : ConfigurationSection
    {
        /// <summary>
        /// Codes 1 to 3 match the integers stored in AutomaatStartOptionPlaylist; there is no
        /// member for 0.
        /// </summary>
        public enum AutomaatStartOptionPlaylistEnum : int { StartPlaylistByTime = 1, StartPlaylistFromBegin = 2, StartPlaylistAfterLatestPlayed = 3 }
        public enum AfterbroadcastingBlockInLiveEnum : int { Automaat = 1, Live = 2 }
        /// <summary>
        /// Off is 0 and is the section's default when no ServerMode attribute is given.
        /// </summary>
        public enum ServerModeEnum : int { Off = 0, Master = 1, Slave = 2 }

        [ConfigurationProperty("ServerMode", DefaultValue = "Off")]
        public ServerModeEnum ServerMode
        {
            get { return (ServerModeEnum)this["ServerMode"]; }
            set { this["ServerMode"] = value; }
        }

        /// <summary>
        /// The C# name differs from the attribute: this property reads and writes the
        /// "ServerModePort" attribute, whose default is 8081.
        /// </summary>
        [ConfigurationProperty("ServerModePort", DefaultValue = 8081)]
        public int ServerModeListenerPort
        {
            // Like the integer getters below, this one turns the value into text and parses it
            // back, so a typed int and a numeric string both read as the same number.
            get { return int.Parse(this["ServerModePort"].ToString()); }
            set { this["ServerModePort"] = value; }
        }

        [ConfigurationProperty("ServerModeSlaveHostnameMaster", DefaultValue = "carmen")]
        public string ServerModeSlaveHostnameMaster
        {
            get { return this["ServerModeSlaveHostnameMaster"].ToString(); }
            set { this["ServerModeSlaveHostnameMaster"] = value; }
        }

        [ConfigurationProperty("TijdseinSecondenTenVroegste", DefaultValue = "120")]
        public int TijdseinSecondenTenVroegste
        {
            get { return int.Parse(this["TijdseinSecondenTenVroegste"].ToString()); }
            set { this["TijdseinSecondenTenVroegste"] = value; }
        }

        [ConfigurationProperty("TijdseinSecondenTenLaatste", DefaultValue = "120")]
        public int TijdseinSecondenTenLaatste
        {
            get { return int.Parse(this["TijdseinSecondenTenLaatste"].ToString()); }
            set { this["TijdseinSecondenTenLaatste"] = value; }
        }

        [ConfigurationProperty("StartOpbouwTijdsein", DefaultValue = "58")]
        public int StartOpbouwTijdsein
        {
            get { return int.Parse(this["StartOpbouwTijdsein"].ToString()); }
            set { this["StartOpbouwTijdsein"] = value; }
        }

        [ConfigurationProperty("TijdseinBlokVoor", DefaultValue = "")]
        public string TijdseinBlokVoor
        {
            get { return this["TijdseinBlokVoor"].ToString(); }
            set { this["TijdseinBlokVoor"] = value; }
        }

        [ConfigurationProperty("TijdseinBlokNa", DefaultValue = "")]
        public string TijdseinBlokNa
        {
            get { return this["TijdseinBlokNa"].ToString(); }
            set { this["TijdseinBlokNa"] = value; }
        }

        [ConfigurationProperty("TijdseinMixSnelheid", DefaultValue = "2500")]
        public int TijdseinMixSnelheid
        {
            get { return int.Parse(this["TijdseinMixSnelheid"].ToString()); }
            set { this["TijdseinMixSnelheid"] = value; }
        }

        [ConfigurationProperty("UitfadenPlaylistVoorTijdsein", DefaultValue = "400")]
        public int UitfadenPlaylistVoorTijdsein
        {
            get { return int.Parse(this["UitfadenPlaylistVoorTijdsein"].ToString()); }
            set { this["UitfadenPlaylistVoorTijdsein"] = value; }
        }

        [ConfigurationProperty("UitfadenTijdSemiliveAutomaat", DefaultValue = "400")]
        public int UitfadenTijdSemiliveAutomaat
        {
            get { return int.Parse(this["UitfadenTijdSemiliveAutomaat"].ToString()); }
            set { this["UitfadenTijdSemiliveAutomaat"] = value; }
        }

        [ConfigurationProperty("TijdseinFixedSecondsBeforeInit", DefaultValue = "10")]
        public int TijdseinFixedSecondsBeforeInit
        {
            get { return int.Parse(this["TijdseinFixedSecondsBeforeInit"].ToString()); }
            set { this["TijdseinFixedSecondsBeforeInit"] = value; }
        }

        /// <summary>
        /// The value is stored as a plain int rather than the enum, so any integer is accepted
        /// here; AutomaatStartOptionPlaylistEnumValue casts it for callers.
        /// </summary>
        [ConfigurationProperty("AutomaatStartOptionPlaylist", DefaultValue = "1")] 
        public int AutomaatStartOptionPlaylist
        {
            get { return int.Parse(this["AutomaatStartOptionPlaylist"].ToString()); }
            set { this["AutomaatStartOptionPlaylist"] = value; }
        }

        [ConfigurationProperty("AutomaatItemsToLoadForStopping", DefaultValue = "5")]
        public int AutomaatItemsToLoadForStopping
        {
            get { return int.Parse(this["AutomaatItemsToLoadForStopping"].ToString()); }
            set { this["AutomaatItemsToLoadForStopping"] = value; }
        }

        public AutomaatStartOptionPlaylistEnum AutomaatStartOptionPlaylistEnumValue
        {
            // A cast from int to an enum does not fail, so a stored value such as 4 comes back as
            // an unnamed AutomaatStartOptionPlaylistEnum value rather than an error; the default 1
            // gives StartPlaylistByTime.
            get { return (AutomaatStartOptionPlaylistEnum)this.AutomaatStartOptionPlaylist; }
        }
        
        [ConfigurationProperty("StartAutomaatWhenServerStarted", DefaultValue = false)]
        public bool StartAutomaatWhenServerStarted
        {
            // bool.Parse reads the text of the stored value, so both the typed false default and
            // an attribute string such as "true" or "True" give a bool.
            get { return bool.Parse(this["StartAutomaatWhenServerStarted"].ToString()); }
            set { this["StartAutomaatWhenServerStarted"] = value; }
        }

        [ConfigurationProperty("StartAutomaatWhenServerStartedWaitSeconds", DefaultValue = 10)]
        public int StartAutomaatWhenServerStartedWaitSeconds
        {
            get { return int.Parse(this["StartAutomaatWhenServerStartedWaitSeconds"].ToString()); }
            set { this["StartAutomaatWhenServerStartedWaitSeconds"] = value; }
        }

        /// <summary>
        /// The default text "Live" maps to code 2, so Automaat (1) is used only when the attribute
        /// sets it.
        /// </summary>
        [ConfigurationProperty("AfterBroadcastingBlockInLive", DefaultValue = "Live")]
        public AfterbroadcastingBlockInLiveEnum AfterBroadcastingBlockInLive
        {
            get { return (AfterbroadcastingBlockInLiveEnum)this["AfterBroadcastingBlockInLive"]; }
            set { this["AfterBroadcastingBlockInLive"] = value; }
        }

        [ConfigurationProperty("ServerPanicGenre", DefaultValue = "")]
        public string ServerPanicGenre
        {
            get { return this["ServerPanicGenre"].ToString() ?? string.Empty; }
            set { this["ServerPanicGenre"] = value; }
        }

        /// <summary>
        /// The VTRec settings are plain integers with defaults 0 and 100, read through the same
        /// text-and-parse step as the other integer settings.
        /// </summary>
        [ConfigurationProperty("VTRecMixSpeed", DefaultValue = 0)]
        public int VTRecMixSpeed
        {
            get { return int.Parse(this["VTRecMixSpeed"].ToString()); }
            set { this["VTRecMixSpeed"] = value; }
        }

        [ConfigurationProperty("VTRecBackgroundAudioStreams", DefaultValue = 100)]
        public int VTRecBackgroundAudioStreams
        {
            get { return int.Parse(this["VTRecBackgroundAudioStreams"].ToString()); }
            set { this["VTRecBackgroundAudioStreams"] = value; }
        }

        [ConfigurationProperty("VTRecIntroCompensation", DefaultValue = 0)]
        public int VTRecIntroCompensation
        {
            get { return int.Parse(this["VTRecIntroCompensation"].ToString()); }
            set { this["VTRecIntroCompensation"] = value; }
        }

        [ConfigurationProperty("VTRecOuttroCompensation", DefaultValue = 0)]
        public int VTRecOuttroCompensation
        {
            get { return int.Parse(this["VTRecOuttroCompensation"].ToString()); }
            set { this["VTRecOuttroCompensation"] = value; }
        }
    }
}
