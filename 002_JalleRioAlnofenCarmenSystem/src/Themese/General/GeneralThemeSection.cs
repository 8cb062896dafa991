/*
 * Supplies DataGridView colours from a configuration section as two fore/back pairs: a normal pair
 * and an alternative pair. Each colour is read with a fallback that is written back into the
 * section whenever the stored value equals Color.Empty. Two read-only properties combine each pair
 * into a new DataGridViewCellStyle by calling both colour getters, so every access returns a
 * separate object.
 */
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;

namespace JalleRio.Alnofen.CarmenSystem.Themese.General
{
    public class GeneralThemeSection : ConfigurationSection
    {
        #region Datagridview

        #region ForcolorBackcolor

        [ConfigurationProperty("DatagridViewCellStyleForeColor")]
        public Color DatagridViewCellStyleForeColor
        {
            get
            {
                if ((Color)this["DatagridViewCellStyleForeColor"] == Color.Empty)
                {
                    // The fallback is the ForeColor of a freshly created DataGridViewCellStyle,
                    // not a fixed colour.
                    this["DatagridViewCellStyleForeColor"] = new DataGridViewCellStyle().ForeColor;
                }
                return (Color)this["DatagridViewCellStyleForeColor"];
            }
        }

        [ConfigurationProperty("DatagridViewCellStyleBackColor")]
        public Color DatagridViewCellStyleBackColor
        {
            get
            {
                if ((Color)this["DatagridViewCellStyleBackColor"] == Color.Empty)
                {
                    this["DatagridViewCellStyleBackColor"] = new DataGridViewCellStyle().BackColor;
                }
                return (Color)this["DatagridViewCellStyleBackColor"];
            }
        }

        public DataGridViewCellStyle GetDataGridViewCellStyle
        {
            get
            {
                // A new style is built on each access, so a caller can change it without affecting
                // other callers or the stored colours.
                return new DataGridViewCellStyle
                {
                    ForeColor = DatagridViewCellStyleForeColor,
                    BackColor = DatagridViewCellStyleBackColor
                };
            }
        }

        #endregion

        #region AlternativeForcolorBackcolor
        [ConfigurationProperty("DatagridViewCellStyleAlternativeForeColor")]
        public Color DatagridViewCellStyleAlternativeForeColor
        {
            get
            {
                if ((Color)this["DatagridViewCellStyleAlternativeForeColor"] == Color.Empty)
                {
                    // The alternative text colour has the same fallback as the normal text colour.
                    this["DatagridViewCellStyleAlternativeForeColor"] = new DataGridViewCellStyle().ForeColor;
                }
                return (Color)this["DatagridViewCellStyleAlternativeForeColor"];
            }
        }

        [ConfigurationProperty("DatagridViewCellStyleAlternativeBackColor")]
        public Color DatagridViewCellStyleAlternativeBackColor
        {
            get
            {
                if ((Color)this["DatagridViewCellStyleAlternativeBackColor"] == Color.Empty)
                {
                    // Unlike the other three colours, the alternative background has a fixed
                    // fallback: an equal-channel grey of 237 on each channel.
                    this["DatagridViewCellStyleAlternativeBackColor"] = Color.FromArgb(237, 237, 237);
                }
                return (Color)this["DatagridViewCellStyleAlternativeBackColor"];
            }
        }

        public DataGridViewCellStyle GetDataGridViewCellStyleAlternative
        {
            get
            {
                // This getter also triggers the fallback writes for both alternative colours
                // before it builds the style.
                return new DataGridViewCellStyle
                {
                    ForeColor = DatagridViewCellStyleAlternativeForeColor,
                    BackColor = DatagridViewCellStyleAlternativeBackColor
                };
            }
        }
        #endregion
        #endregion
    }
}
