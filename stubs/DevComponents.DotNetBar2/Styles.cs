// Stand-in for the DevComponents DotNetBar control library: the style settings and enumerations
// that Carmen's designer code sets. The stand-in controls draw in the plain WinForms style, so
// these values are kept but do not change the look.
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public enum eBorderType { None, SingleLine, Etched, Raised, Sunken }
    public enum eButtonColor { Orange, OrangeWithBackground, Magenta, MagentaWithBackground, BlueWithBackground }
    public enum eColorSchemePart { None, BarDockedBorder, ItemText, PanelBackground, PanelBackground2, PanelBorder, PanelText }
    public enum eCornerType { Inherit, Square, Rounded, Diagonal }
    public enum eDockSide { None, Left, Right, Top, Bottom, Document }
    public enum eDotNetBarStyle { OfficeXP, Office2000, Office2003, VS2005, Office2007, Windows7, Metro, StyleManagerControlled, Office2010, OfficeMobile2014, VS2017 }
    public enum eShortcut { None, F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12 }
    public enum eTabStripAlignment { Top, Bottom, Left, Right }
    public enum eTooltipColor { Default, System, Office2007, Lime, Blue, Yellow, Gray }

    /// <summary>
    /// Background and border style of a control.
    /// </summary>
    public class ElementStyle
    {
        public string Class { get; set; } = string.Empty;
        public eCornerType CornerType { get; set; }
    }

    /// <summary>
    /// A colour or a part of the colour scheme.
    /// </summary>
    public class ColorEx
    {
        public Color Color { get; set; }
        public eColorSchemePart ColorSchemePart { get; set; }
    }

    /// <summary>
    /// Style of a PanelEx; the panel paints its BackColor1 and its border from it.
    /// </summary>
    public class ItemStyle
    {
        public StringAlignment Alignment { get; set; }
        public ColorEx BackColor1 { get; } = new ColorEx();
        public ColorEx BackColor2 { get; } = new ColorEx();
        public ColorEx BorderColor { get; } = new ColorEx();
        public ColorEx ForeColor { get; } = new ColorEx();
        public eBorderType Border { get; set; }
        public eCornerType CornerType { get; set; }
        public int GradientAngle { get; set; }
    }
}
