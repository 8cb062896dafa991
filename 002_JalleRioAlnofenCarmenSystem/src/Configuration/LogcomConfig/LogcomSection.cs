/*
 * Describes the recording settings section and its per-hour bitrate table. LogcomSection holds
 * flat values plus a HourSettings collection, and reading Hours fills that collection with a
 * default schedule whenever it holds no entries. HourSettingCollection keys each
 * HourSettingElement by its weekday number and hour, so each weekday-hour pair maps to one key,
 * and InitDefault builds the full 7 by 24 grid. HourSettingElement also formats its bitrate in
 * kilobits for display.
 */
using System;
using System.Configuration;

namespace JalleRio.Alnofen.CarmenSystem.Configuration.LogcomConfig
{
    public sealed class LogcomSection : ConfigurationSection
    {
        [ConfigurationProperty("CaptureDevice")]
        public string CaptureDevice
        {
            get { return this["CaptureDevice"].ToString(); }
            set { this["CaptureDevice"] = value; }
        }

        [ConfigurationProperty("RecordingFrequency", DefaultValue = "44100")]
        public int RecordingFrequency
        {
            get { return (int)this["RecordingFrequency"]; }
            set { this["RecordingFrequency"] = value; }
        }

        [ConfigurationProperty("SaveFolder", DefaultValue = "")]
        public string SaveFolder
        {
            get { return this["SaveFolder"].ToString(); }
            set { this["SaveFolder"] = value; }
        }

        [ConfigurationProperty("RemoveAudiofilesEnabled", DefaultValue = false)]
        public bool RemoveAudiofilesEnabled
        {
            get { return (bool)this["RemoveAudiofilesEnabled"]; }
            set { this["RemoveAudiofilesEnabled"] = value; }
        }

        [ConfigurationProperty("RemoveAudiofilesHours", DefaultValue = 720)]
        public int RemoveAudiofilesHours
        {
            // The setter stores text and the getter converts back with Convert.ToInt32, so the
            // value reads the same whether the configuration holds a string or a boxed int; the
            // default is 720.
            get { return Convert.ToInt32(this["RemoveAudiofilesHours"]); }
            set { this["RemoveAudiofilesHours"] = value.ToString(); }
        }

        [ConfigurationProperty("CommunicationServicesHostname", DefaultValue = "")]
        public string CommunicationServicesHostname
        {
            get { return this["CommunicationServicesHostname"].ToString(); }
            set { this["CommunicationServicesHostname"] = value; }
        }

        /// <summary>
        /// This is kept as a string rather than a number, so callers convert it themselves before
        /// use.
        /// </summary>
        [ConfigurationProperty("CommunicationServicesPortNumber", DefaultValue = "")]
        public string CommunicationServicesPortNumber
        {
            get { return this["CommunicationServicesPortNumber"].ToString(); }
            set { this["CommunicationServicesPortNumber"] = value; }
        }

        [ConfigurationProperty("HourSettings"), ConfigurationCollection(typeof(HourSettingCollection))]
        public HourSettingCollection Hours
        {
            get 
            {
                // This getter seeds the schedule lazily: when the section was loaded without any
                // HourSetting entries, the first read adds 168 defaults, so callers never get an
                // empty table. A non-empty collection is returned unchanged, even if it covers
                // fewer than 168 pairs.
                if ((this["HourSettings"] as HourSettingCollection).Count == 0)
                {
                    (this["HourSettings"] as HourSettingCollection).InitDefault();
                }
                return this["HourSettings"] as HourSettingCollection;
            }
        }

        [ConfigurationProperty("StartRecordingByApplicationStart", DefaultValue = "1")]
        public string StartRecordingByApplicationStart
        {
            get { return this["StartRecordingByApplicationStart"].ToString(); }
            set { this["StartRecordingByApplicationStart"] = value; }
        }
    }

    public class HourSettingElement : ConfigurationElement
    {
        [ConfigurationProperty("Weekday", IsRequired = true)]
        public DayOfWeek Weekday
        {
            get { return (DayOfWeek)this["Weekday"]; }
            set { this["Weekday"] = value; }
        }

        [ConfigurationProperty("Hour", IsRequired = true)]
        public int Hour
        {
            get { return (int)this["Hour"]; }
            set { this["Hour"] = value; }
        }

        [ConfigurationProperty("Bitrate", IsRequired = true)]
        public int Bitrate
        {
            get { return (int)this["Bitrate"]; }
            set { this["Bitrate"] = value; }
        }

        /// <summary>
        /// This is the collection key, built from the weekday's numeric value and the hour; for
        /// example, Tuesday at 14 gives "2|14" and Sunday at 0 gives "0|0".
        /// </summary>
        public string IndexName
        {
            get { return string.Format("{0}|{1}", (((int)Weekday)).ToString(), Hour.ToString()); }
        }

        public override string ToString()
        {
            // Integer division drops the remainder, so a bitrate of 256000 shows as "256 Kbit" and
            // 128500 as "128 Kbit".
            return string.Format("{0} Kbit", (this.Bitrate / 1000).ToString());
        }
    }

    public class HourSettingCollection : ConfigurationElementCollection
    {
        /// <summary>
        /// Adds one element per weekday and hour in enum order, Sunday first, giving 7 × 24 = 168
        /// entries, each with Bitrate 256000. Hours calls it only when the collection is empty, so
        /// no key is added twice from there.
        /// </summary>
        public void InitDefault()
        {
            foreach (DayOfWeek day in Enum.GetValues(typeof(DayOfWeek)))
            {
                for (int hour = 0; hour < 24; hour++)
                {
                    HourSettingElement setting = (HourSettingElement)this.CreateNewElement();
                    setting.Weekday = day;
                    setting.Hour = hour;
                    setting.Bitrate = 256000;

                    this.BaseAdd(setting);
                }
            }
        }

        public HourSettingElement this[int index]
        {
            get { return (HourSettingElement)BaseGet(index); }
            set
            {
                // Replaces in place: any element already at the index is removed first, then the
                // new one is inserted at that same index, so the other elements keep their
                // positions.
                if (BaseGet(index) != null)
                {
                    BaseRemoveAt(index);
                }

                BaseAdd(index, value);
            }
        }

        public override ConfigurationElementCollectionType CollectionType
        {
            get { return ConfigurationElementCollectionType.BasicMap; }
        }

        protected override string ElementName
        {
            get { return "HourSetting"; }
        }

        protected override bool IsElementName(string elementName)
        {
            // Only the exact, case-sensitive name "HourSetting" is accepted; null or empty names
            // are rejected before the comparison.
            bool isElement = false;
            if (!string.IsNullOrEmpty(elementName))
                isElement = elementName.Equals("HourSetting");

            return isElement;
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((HourSettingElement)element).IndexName;
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new HourSettingElement();
        }
    }
}
