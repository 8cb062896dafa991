/*
 * Describes one wave track's colours as a configuration element and converts them to a
 * ThemeWaveSpoor. Each getter fills in a default when its attribute is missing and stores it in
 * the element, so a generated Id stays the same for that element and serves as its collection key.
 * Only ColorLine can be set from code.
 */
using System;
using System.Configuration;
using System.Drawing;
using JalleRio.Alnofen.CarmenSystem.MixEditor3.Theme;

namespace JalleRio.Alnofen.CarmenSystem.Themese.Mixeditor
{
    public class WaveTheme : ConfigurationElement
    {
        #region Id
        [ConfigurationProperty("Id")]
        public string Id
        {
            get
            {
                if (string.IsNullOrEmpty(this["Id"] as string))
                {
                    // The fallback Id is the first two hex digits of a new GUID, giving one of 256
                    // values.
                    this["Id"] = Guid.NewGuid().ToString().Substring(0,2);
                }
                return this["Id"].ToString();
            }
        }
        #endregion Id
        #region ColorLine
        [ConfigurationProperty("ColorLine")]
        public Color ColorLine
        {
            get
            {
                if ((Color)this["ColorLine"] == Color.Empty)
                {
                    this["ColorLine"] = Color.FromArgb(0, 174, 82);
                }
                return (Color)this["ColorLine"];
            }
            set
            {
                this["ColorLine"] = value;                
            }
        }
        #endregion

        #region TextColor
        [ConfigurationProperty("TextColor")]
        public Brush TextColor
        {
            get
            {
                // TextColor is a reference type, so the missing case is null rather than
                // Color.Empty.
                if (this["TextColor"] == null) 
                {
                    // Brushes.Gray is a shared system brush, so code that reads this property must
                    // not dispose it.
                    this["TextColor"] = Brushes.Gray;
                }
                return (Brush)this["TextColor"];
            }
        }
        #endregion

        #region FadeLine
        [ConfigurationProperty("FadeLine")]
        public Color FadeLine
        {
            get
            {
                if ((Color)this["FadeLine"] == Color.Empty)
                {
                    this["FadeLine"] = Color.Yellow;
                }
                return (Color)this["FadeLine"];
            }
        }

        #endregion
        public ThemeWaveSpoor ConvertToThemeWaveSpoor()
        {
            // Reading each getter here also writes any missing defaults into this element.
            ThemeWaveSpoor returnThemeWaveSpoor = new ThemeWaveSpoor()
            {
                ColorLine = ColorLine,
                FadeLine = FadeLine,
                TextColor = TextColor
            };

            return returnThemeWaveSpoor;
        }

    }
}
