/*
 * Stores settings for a set of keys: an Enabled flag, a HardwarePid number and one text value for
 * each of the 31 keys, Key0 to Key30. Each key has its own typed property backed by an attribute
 * of the same name, and every one defaults to an empty string. GetKeyValue and SetKeyValue let
 * callers address a key by number instead of by property name. They build the property name and go
 * through reflection, so the numbered properties and these two methods must keep the same naming.
 */
using System.Configuration;

namespace JalleRio.Alnofen.CarmenSystem.Configuration.ServerConfig
{
    /// <summary>
    /// The class is not sealed, so GetType() in the helpers returns a subclass's type when one is
    /// used, and the inherited Key properties are still found there.
    /// </summary>
    public class XKeysSection : ConfigurationSection
    {
        [ConfigurationProperty("Enabled", DefaultValue = "false")]
        public bool Enabled
        {
            // The getter unboxes directly as a bool; the default is false.
            get { return (bool)this["Enabled"]; }
            set { this["Enabled"] = value; }
        }

        [ConfigurationProperty("HardwarePid", DefaultValue = 0)]
        public int HardwarePid
        {
            // The default is 0, and the getter unboxes as an int, so the stored value must be an
            // int.
            get { return (int)this["HardwarePid"]; }
            set { this["HardwarePid"] = value; }
        }

        /// <summary>
        /// Key0 through Key30 follow one pattern: a string attribute named exactly like the
        /// property, defaulting to empty, cast to string on read. Adding or renaming one changes
        /// which keys GetKeyValue and SetKeyValue can reach, because they look up properties by
        /// name.
        /// </summary>
        [ConfigurationProperty("Key0", DefaultValue = "")]
        public string Key0
        {
            get { return (string)this["Key0"]; }
            set { this["Key0"] = value; }
        }

        [ConfigurationProperty("Key1", DefaultValue = "")]
        public string Key1
        {
            get { return (string)this["Key1"]; }
            set { this["Key1"] = value; }
        }

        [ConfigurationProperty("Key2", DefaultValue = "")]
        public string Key2
        {
            get { return (string)this["Key2"]; }
            set { this["Key2"] = value; }
        }

        [ConfigurationProperty("Key3", DefaultValue = "")]
        public string Key3
        {
            get { return (string)this["Key3"]; }
            set { this["Key3"] = value; }
        }

        [ConfigurationProperty("Key4", DefaultValue = "")]
        public string Key4
        {
            get { return (string)this["Key4"]; }
            set { this["Key4"] = value; }
        }

        [ConfigurationProperty("Key5", DefaultValue = "")]
        public string Key5
        {
            get { return (string)this["Key5"]; }
            set { this["Key5"] = value; }
        }

        [ConfigurationProperty("Key6", DefaultValue = "")]
        public string Key6
        {
            get { return (string)this["Key6"]; }
            set { this["Key6"] = value; }
        }

        [ConfigurationProperty("Key7", DefaultValue = "")]
        public string Key7
        {
            get { return (string)this["Key7"]; }
            set { this["Key7"] = value; }
        }

        [ConfigurationProperty("Key8", DefaultValue = "")]
        public string Key8
        {
            get { return (string)this["Key8"]; }
            set { this["Key8"] = value; }
        }

        [ConfigurationProperty("Key9", DefaultValue = "")]
        public string Key9
        {
            get { return (string)this["Key9"]; }
            set { this["Key9"] = value; }
        }

        [ConfigurationProperty("Key10", DefaultValue = "")]
        public string Key10
        {
            get { return (string)this["Key10"]; }
            set { this["Key10"] = value; }
        }

        [ConfigurationProperty("Key11", DefaultValue = "")]
        public string Key11
        {
            get { return (string)this["Key11"]; }
            set { this["Key11"] = value; }
        }

        [ConfigurationProperty("Key12", DefaultValue = "")]
        public string Key12
        {
            get { return (string)this["Key12"]; }
            set { this["Key12"] = value; }
        }

        [ConfigurationProperty("Key13", DefaultValue = "")]
        public string Key13
        {
            get { return (string)this["Key13"]; }
            set { this["Key13"] = value; }
        }

        [ConfigurationProperty("Key14", DefaultValue = "")]
        public string Key14
        {
            get { return (string)this["Key14"]; }
            set { this["Key14"] = value; }
        }

        [ConfigurationProperty("Key15", DefaultValue = "")]
        public string Key15
        {
            get { return (string)this["Key15"]; }
            set { this["Key15"] = value; }
        }

        [ConfigurationProperty("Key16", DefaultValue = "")]
        public string Key16
        {
            get { return (string)this["Key16"]; }
            set { this["Key16"] = value; }
        }

        [ConfigurationProperty("Key17", DefaultValue = "")]
        public string Key17
        {
            get { return (string)this["Key17"]; }
            set { this["Key17"] = value; }
        }

        [ConfigurationProperty("Key18", DefaultValue = "")]
        public string Key18
        {
            get { return (string)this["Key18"]; }
            set { this["Key18"] = value; }
        }

        [ConfigurationProperty("Key19", DefaultValue = "")]
        public string Key19
        {
            get { return (string)this["Key19"]; }
            set { this["Key19"] = value; }
        }

        [ConfigurationProperty("Key20", DefaultValue = "")]
        public string Key20
        {
            get { return (string)this["Key20"]; }
            set { this["Key20"] = value; }
        }

        [ConfigurationProperty("Key21", DefaultValue = "")]
        public string Key21
        {
            get { return (string)this["Key21"]; }
            set { this["Key21"] = value; }
        }

        [ConfigurationProperty("Key22", DefaultValue = "")]
        public string Key22
        {
            get { return (string)this["Key22"]; }
            set { this["Key22"] = value; }
        }

        [ConfigurationProperty("Key23", DefaultValue = "")]
        public string Key23
        {
            get { return (string)this["Key23"]; }
            set { this["Key23"] = value; }
        }

        [ConfigurationProperty("Key24", DefaultValue = "")]
        public string Key24
        {
            get { return (string)this["Key24"]; }
            set { this["Key24"] = value; }
        }

        [ConfigurationProperty("Key25", DefaultValue = "")]
        public string Key25
        {
            get { return (string)this["Key25"]; }
            set { this["Key25"] = value; }
        }

        [ConfigurationProperty("Key26", DefaultValue = "")]
        public string Key26
        {
            get { return (string)this["Key26"]; }
            set { this["Key26"] = value; }
        }

        [ConfigurationProperty("Key27", DefaultValue = "")]
        public string Key27
        {
            get { return (string)this["Key27"]; }
            set { this["Key27"] = value; }
        }

        [ConfigurationProperty("Key28", DefaultValue = "")]
        public string Key28
        {
            get { return (string)this["Key28"]; }
            set { this["Key28"] = value; }
        }

        [ConfigurationProperty("Key29", DefaultValue = "")]
        public string Key29
        {
            get { return (string)this["Key29"]; }
            set { this["Key29"] = value; }
        }

        [ConfigurationProperty("Key30", DefaultValue = "")]
        public string Key30
        {
            get { return (string)this["Key30"]; }
            set { this["Key30"] = value; }
        }

        /// <summary>
        /// Looks up the public property named "Key" plus the number on the runtime type and returns
        /// its value as text; for example, 7 reads Key7. Numbers outside 0 to 30, including
        /// negatives, name no property, so GetProperty returns null and the call throws a
        /// NullReferenceException.
        /// </summary>
        public string GetKeyValue(int number)
        {
            string name = $"Key{number}";
            // GetValue runs the property getter, so the result matches what Key{number} returns
            // directly; ToString on that string returns the same text.
            return GetType().GetProperty(name).GetValue(this).ToString();
        }

        /// <summary>
        /// Writes through the matching Key property's setter, so the value lands in the same
        /// configuration attribute as a direct assignment; for example, SetKeyValue(3, "F1") has
        /// the same effect as Key3 = "F1". A number without a matching property makes the lookup
        /// return null, and the call throws a NullReferenceException.
        /// </summary>
        public void SetKeyValue(int number, string value)
        {
            string name = $"Key{number}";
            GetType().GetProperty(name).SetValue(this, value);
        }
    }
}
