/*
 * Exposes a configuration section of typed settings read through the ConfigurationSection indexer,
 * each property using the same attribute name as its ConfigurationProperty attribute. The two
 * integer settings turn the stored value into text and parse it. The boolean and Guid settings
 * unbox the stored object directly. Nothing is cached, so every get reads the current
 * configuration value.
 */
using System;
using System.Configuration;

namespace JalleRio.Alnofen.CarmenSystem.Configuration.BuilderConfig
{
    public sealed class BuilderSection : ConfigurationSection
    {
        [ConfigurationProperty("ArtistInterval", DefaultValue = "40")]
        public int ArtistInterval
        {
            get
            {
                // The stored value is turned into text and parsed, so both a typed int and a
                // numeric attribute string read as the same integer.
                int rtnval = 40;
                int.TryParse(this["ArtistInterval"].ToString(), out rtnval);
                return rtnval;
            }

            set
            {
                // Values outside 0 to 99 are dropped without an error and the stored value stays
                // as it was; for example, setting 120 over a stored 40 leaves 40.
                if (value >= 0 && value <= 99)
                {
                    this["ArtistInterval"] = value;
                }
            }
        }

        [ConfigurationProperty("AudioFilesMixDefaultValue", DefaultValue = "-500")]
        public int AudioFilesMixDefaultValue
        {
            get
            {
                int rtnval = -500;
                int.TryParse(this["AudioFilesMixDefaultValue"].ToString(), out rtnval);
                return rtnval;
            }

            set
            {
                this["AudioFilesMixDefaultValue"] = value;
            }
        }

        [ConfigurationProperty("PaniekGenreTracksEnabled", DefaultValue = false)]
        public bool PaniekGenreTracksEnabled
        {
            get 
            {
                return (bool)this["PaniekGenreTracksEnabled"];
            }

            set
            {
                this["PaniekGenreTracksEnabled"] = value;
            }
        }

        [ConfigurationProperty("PaniekGenreTracksId")]
        public Guid PaniekGenreTracksId
        {
            get 
            {
                return (Guid)this["PaniekGenreTracksId"];
            }

            set
            {
                this["PaniekGenreTracksId"] = value;
            }
        }

        [ConfigurationProperty("PaniekGenreJinglesEnabled", DefaultValue = false)]
        public bool PaniekGenreJinglesEnabled
        {
            get
            {
                return (bool)this["PaniekGenreJinglesEnabled"];
            }

            set
            {
                this["PaniekGenreJinglesEnabled"] = value;
            }
        }

        [ConfigurationProperty("PaniekGenreJinglesId")]
        public Guid PaniekGenreJinglesId
        {
            get 
            {
                return (Guid)this["PaniekGenreJinglesId"];
            }
            set
            {
                this["PaniekGenreJinglesId"] = value;
            }
        }

    }
}
