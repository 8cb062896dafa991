/*
 * Defines the mix editor's configuration: a section with background, grid and text colours that
 * fall back to fixed defaults when they equal Color.Empty, plus a collection of per-track wave
 * themes keyed by Id. The collection's integer indexer does not fail for an index at or past the
 * end. It returns a new, unstored default theme instead, and gives even and odd positions
 * different line colours, so unconfigured neighbouring tracks differ.
 */
using System;
using System.Configuration;
using System.Drawing;
using JalleRio.Alnofen.CarmenSystem.MixEditor3.Theme;

namespace JalleRio.Alnofen.CarmenSystem.Themese.Mixeditor
{
    public class MixeditorTheme : ConfigurationSection
    {
        #region MixEditor

        #region Background

        /// <summary>
        /// Unset, the background becomes RGB (57,60,57).
        /// </summary>
        [ConfigurationProperty("BackgroundColor")]
        public Color BackgroundColor
        {
            get
            {
                if ((Color)this["BackgroundColor"] == Color.Empty)
                {
                    this["BackgroundColor"] = Color.FromArgb(57, 60, 57);
                }
                return (Color)this["BackgroundColor"];
            }
        }

        [ConfigurationProperty("ColorTimelinesgrid")]
        public Color ColorTimelinesgrid
        {
            get
            {
                if ((Color)this["ColorTimelinesgrid"] == Color.Empty)
                {
                    this["ColorTimelinesgrid"] = Color.Gray;
                }
                return (Color)this["ColorTimelinesgrid"];
            }
        }

        [ConfigurationProperty("Colortimelinezerosec")]
        public Color Colortimelinezerosec
        {
            get
            {
                if ((Color)this["Colortimelinezerosec"] == Color.Empty)
                {
                    this["Colortimelinezerosec"] = Color.DarkGray;
                }
                return (Color)this["Colortimelinezerosec"];
            }
        }

        /// <summary>
        /// Despite its name, this holds a Color, not a Brush; unset, it is Gray.
        /// </summary>
        [ConfigurationProperty("BrushTextTime")]
        public Color BrushTextTime
        {
            get
            {
                if ((Color)this["BrushTextTime"] == Color.Empty)
                {
                    this["BrushTextTime"] = Color.Gray;
                }
                return (Color)this["BrushTextTime"];
            }
        }

        [ConfigurationProperty("ColorBetweenWaves")]
        public Color ColorBetweenWaves
        {
            get
            {
                if ((Color)this["ColorBetweenWaves"] == Color.Empty)
                {
                    this["ColorBetweenWaves"] = Color.LightGray;
                }
                return (Color)this["ColorBetweenWaves"];
            }
        }

        #endregion

        #region WaveColor


        /// <summary>
        /// Has no fallback; the configuration system supplies the collection, so callers index it
        /// directly.
        /// </summary>
        [ConfigurationProperty("ExtensionWaveThemese")]
        public WaveThemesCollection ExtensionWaveThemese
        {
            get
            {
                return ((WaveThemesCollection)(this["ExtensionWaveThemese"]));
            }
        }


        #endregion
        #endregion


    }



    #region WaveThemesCollection
    /// <summary>
    /// Tells the configuration system which element type the collection holds.
    /// </summary>
    [ConfigurationCollection(typeof(WaveTheme))]
    public class WaveThemesCollection : ConfigurationElementCollection
    {
        public WaveThemesCollection()
        {
        }
        /// <summary>
        /// Called by the configuration system for each child element it reads, so every entry is a
        /// WaveTheme.
        /// </summary>
        protected override ConfigurationElement CreateNewElement()
        {
            return new WaveTheme();
        }

        protected override Object GetElementKey(ConfigurationElement element)
        {
            // Reading Id generates one when the attribute is missing, so every element has a key
            // by the time it is stored.
            return ((WaveTheme)element).Id;
        }

        public void Add(WaveTheme element)
        {
            this.BaseAdd(element);
        }
        public void Remove(string key)
        {
            this.BaseRemove(key);
        }
        public void Clear()
        {
            BaseClear();
        }

        /// <summary>
        /// Hides the base indexer. With 2 stored themes, index 1 returns the stored theme, index 2
        /// returns a new theme with line colour (82,170,173), and index 3 returns a new theme whose
        /// ColorLine falls back to (0,174,82). New themes are never added, so each such call
        /// returns a separate object and changes to it are not kept.
        /// </summary>
        public new WaveTheme this[int index]
        {
            get
            {
                WaveTheme waveTheme = null;
                if (index < this.Count)
                {
                    // We have an index - get the group                   
                    waveTheme = (WaveTheme)BaseGet(index);

                }
                else
                {
                    // No index exists, create new group
                    waveTheme = new WaveTheme();
                }

                // Even indexes (0, 2, 4…) without a stored element get ColorLine set to
                // (82,170,173). Stored elements and tracks 1, 3… keep their own colour.
                if (index % 2 == 0 && index >= this.Count)
                {
                    // Only the new, unstored element is changed; the loaded configuration
                    // is left as it is.
                    waveTheme.ColorLine = Color.FromArgb(82, 170, 173);
                }

                return waveTheme;
            }

        }
    }
    #endregion WaveThemesCollection
}
