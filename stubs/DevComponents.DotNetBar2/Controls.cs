// Stand-in for the DevComponents DotNetBar control library: its labels, buttons, panels, forms and
// input controls, each on the WinForms control it acts like.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class LabelX : Label
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eBorderType BorderType { get; set; }

        /// <summary>
        /// Horizontal alignment of the text.
        /// </summary>
        public StringAlignment TextAlignment
        {
            get { return TextAlign == ContentAlignment.MiddleCenter ? StringAlignment.Center : TextAlign == ContentAlignment.MiddleRight ? StringAlignment.Far : StringAlignment.Near; }
            set { TextAlign = value == StringAlignment.Center ? ContentAlignment.MiddleCenter : value == StringAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft; }
        }
    }

    /// <summary>
    /// A button; with sub items it opens them as a drop-down menu when clicked.
    /// </summary>
    public class ButtonX : Button
    {
        public ButtonX()
        {
            SubItems = new SubItemsCollection();
        }

        public eButtonColor ColorTable { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public SubItemsCollection SubItems { get; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (SubItems.Count > 0)
                BaseItem.CreateMenu(SubItems).Show(this, new Point(0, Height));
        }

        /// <summary>
        /// The text markup that the code uses: a part in &lt;font color='#RRGGBB'&gt;...&lt;/font&gt; in that colour.
        /// </summary>
        private static readonly Regex FontMarkup = new Regex("<font color='(#[0-9A-Fa-f]{6})'>(.*?)</font>");

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!FontMarkup.IsMatch(Text))
            {
                base.OnPaint(e);
                return;
            }
            ButtonRenderer.DrawButton(e.Graphics, ClientRectangle, !Enabled ? System.Windows.Forms.VisualStyles.PushButtonState.Disabled : Focused ? System.Windows.Forms.VisualStyles.PushButtonState.Default : System.Windows.Forms.VisualStyles.PushButtonState.Normal);
            // Split gives the plain text, the colour and the coloured text in turn; the runs are centred as one line.
            string[] parts = FontMarkup.Split(Text);
            var runs = new System.Collections.Generic.List<Tuple<string, Color>>();
            for (int i = 0; i < parts.Length; i++)
            {
                if (i % 3 == 0) runs.Add(Tuple.Create(parts[i], Enabled ? ForeColor : SystemColors.GrayText));
                else if (i % 3 == 2) runs.Add(Tuple.Create(parts[i], Enabled ? ColorTranslator.FromHtml(parts[i - 1]) : SystemColors.GrayText));
            }
            using (var format = (StringFormat)StringFormat.GenericTypographic.Clone())
            {
                format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
                float[] widths = runs.Select(r => e.Graphics.MeasureString(r.Item1, Font, PointF.Empty, format).Width).ToArray();
                float x = Math.Max(0, (Width - widths.Sum()) / 2);
                float y = (Height - Font.GetHeight(e.Graphics)) / 2;
                for (int i = 0; i < runs.Count; i++)
                {
                    using (var brush = new SolidBrush(runs[i].Item2))
                        e.Graphics.DrawString(runs[i].Item1, Font, brush, x, y, format);
                    x += widths[i];
                }
            }
        }
    }

    /// <summary>
    /// A panel that paints its style's background colour and border.
    /// </summary>
    public class PanelEx : Panel
    {
        public Color CanvasColor { get; set; }
        public Color DisabledBackColor { get; set; }
        public ItemStyle Style { get; } = new ItemStyle();

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (!Style.BackColor1.Color.IsEmpty)
            {
                using (var brush = new SolidBrush(Style.BackColor1.Color))
                    e.Graphics.FillRectangle(brush, ClientRectangle);
            }
            else
            {
                base.OnPaintBackground(e);
            }
            if (Style.Border != eBorderType.None)
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, Style.BorderColor.Color.IsEmpty ? SystemColors.ControlDark : Style.BorderColor.Color, ButtonBorderStyle.Solid);
        }
    }

    public class OfficeForm : Form
    {
        public bool EnableGlass { get; set; }
    }

    public class Office2007Form : OfficeForm
    {
    }

    /// <summary>
    /// Shows a message box.
    /// </summary>
    public static class MessageBoxEx
    {
        public static DialogResult Show(string pText)
        {
            return MessageBox.Show(pText);
        }

        public static DialogResult Show(IWin32Window pOwner, string pText, string pCaption, MessageBoxButtons pButtons, MessageBoxIcon pIcon)
        {
            return MessageBox.Show(pOwner, pText, pCaption, pButtons, pIcon);
        }
    }

    /// <summary>
    /// Tooltips with a header and a body.
    /// </summary>
    public class SuperTooltip : Component
    {
        private readonly ToolTip _toolTip = new ToolTip();

        public SuperTooltipInfo DefaultTooltipSettings { get; set; } = new SuperTooltipInfo();
        public string LicenseKey { get; set; }

        public void SetSuperTooltip(Control pControl, SuperTooltipInfo pInfo)
        {
            _toolTip.SetToolTip(pControl, pInfo == null ? null : string.IsNullOrEmpty(pInfo.HeaderText) ? pInfo.BodyText : pInfo.HeaderText + Environment.NewLine + pInfo.BodyText);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _toolTip.Dispose();
            base.Dispose(disposing);
        }
    }

    public class SuperTooltipInfo
    {
        public SuperTooltipInfo()
        {
        }

        public SuperTooltipInfo(string pHeader, string pFooter, string pBody, Image pBodyImage, Image pFooterImage, eTooltipColor pColor)
        {
            HeaderText = pHeader;
            FooterText = pFooter;
            BodyText = pBody;
            Color = pColor;
        }

        public SuperTooltipInfo(string pHeader, string pFooter, string pBody, Image pBodyImage, Image pFooterImage, eTooltipColor pColor, bool pHeaderVisible, bool pFooterVisible, Size pCustomSize)
            : this(pHeader, pFooter, pBody, pBodyImage, pFooterImage, pColor)
        {
        }

        public string HeaderText { get; set; }
        public string FooterText { get; set; }
        public string BodyText { get; set; }
        public eTooltipColor Color { get; set; }
    }
}

namespace DevComponents.DotNetBar.Controls
{
    public class CheckBoxX : CheckBox
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eDotNetBarStyle Style { get; set; }

        /// <summary>
        /// The value the check box stands for; "Y" or true checks it.
        /// </summary>
        public object CheckValue
        {
            get { return Checked ? "Y" : "N"; }
            set { Checked = value is bool b ? b : string.Equals(value as string, "Y", StringComparison.OrdinalIgnoreCase); }
        }
    }

    /// <summary>
    /// A busy indicator: a dot circling while IsRunning is set.
    /// </summary>
    public class CircularProgress : Control
    {
        private readonly Timer _timer = new Timer { Interval = 100 };
        private int _step;

        public CircularProgress()
        {
            DoubleBuffered = true;
            _timer.Tick += (s, e) => { _step = (_step + 1) % 12; Invalidate(); };
        }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eDotNetBarStyle Style { get; set; }

        public bool IsRunning
        {
            get { return _timer.Enabled; }
            set { _timer.Enabled = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!IsRunning) return;
            int size = Math.Min(Width, Height) - 4;
            double angle = _step * Math.PI / 6;
            var centre = new PointF(Width / 2f, Height / 2f);
            float radius = size / 2f - 2;
            using (var brush = new SolidBrush(ForeColor))
                e.Graphics.FillEllipse(brush, centre.X + (float)(Math.Cos(angle) * radius) - 2, centre.Y + (float)(Math.Sin(angle) * radius) - 2, 4, 4);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _timer.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// A combo box; in the owner-drawn modes it draws its items' texts itself, as the DotNetBar control does.
    /// </summary>
    public class ComboBoxEx : ComboBox
    {
        public eDotNetBarStyle Style { get; set; }

        /// <summary>
        /// As on Windows, a value that is not in the list leaves the selection as it is; Mono's combo box clears it.
        /// </summary>
        public new object SelectedItem
        {
            get { return base.SelectedItem; }
            set { if (value == null || Items.Contains(value)) base.SelectedItem = value; }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, e.Bounds, e.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            e.DrawFocusRectangle();
        }
    }

    /// <summary>
    /// A data grid. Mono's grid joins its columns to the items' properties only when DataSource is
    /// set, so a binding source that gets its list later is set again, as the grid on Windows joins them then.
    /// </summary>
    public class DataGridViewX : DataGridView
    {
        protected override void OnDataSourceChanged(EventArgs e)
        {
            base.OnDataSourceChanged(e);
            if (DataSource is BindingSource source)
            {
                source.DataSourceChanged -= BindingSourceListChanged;
                source.DataSourceChanged += BindingSourceListChanged;
            }
        }

        private void BindingSourceListChanged(object sender, EventArgs e)
        {
            if (sender != DataSource || !Columns.Cast<DataGridViewColumn>().Any(c => !string.IsNullOrEmpty(c.DataPropertyName) && !c.IsDataBound)) return;
            DataSource = null;
            DataSource = sender;
        }
    }

    public class ProgressBarX : ProgressBar
    {
        public ProgressBarX()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
    }

    /// <summary>
    /// A text box that shows its watermark text while it is empty.
    /// </summary>
    public class TextBoxX : TextBox
    {
        public ElementStyle Border { get; } = new ElementStyle();
        public string WatermarkText { get; set; }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // Paint the watermark over an empty, unfocused box.
            if (m.Msg == 0xF && string.IsNullOrEmpty(Text) && !Focused && !string.IsNullOrEmpty(WatermarkText))
            {
                using (Graphics g = CreateGraphics())
                    TextRenderer.DrawText(g, WatermarkText, Font, ClientRectangle, SystemColors.GrayText, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            }
        }
    }
}

namespace DevComponents.DotNetBar.ScrollBar
{
    public class HScrollBarAdv : HScrollBar
    {
    }
}

namespace DevComponents.Editors
{
    public class InputButtonSettings
    {
        public DevComponents.DotNetBar.eShortcut Shortcut { get; set; }
    }

    /// <summary>
    /// A whole-number input between MinValue and MaxValue.
    /// </summary>
    public class IntegerInput : NumericUpDown
    {
        public IntegerInput()
        {
            Minimum = int.MinValue;
            Maximum = int.MaxValue;
        }

        public DevComponents.DotNetBar.ElementStyle BackgroundStyle { get; } = new DevComponents.DotNetBar.ElementStyle();
        public InputButtonSettings ButtonFreeText { get; } = new InputButtonSettings();

        public int MinValue
        {
            get { return (int)Minimum; }
            set { Minimum = value; }
        }

        public int MaxValue
        {
            get { return (int)Maximum; }
            set { Maximum = value; }
        }

        public new int Value
        {
            get { return (int)base.Value; }
            set { base.Value = Math.Max(Minimum, Math.Min(Maximum, value)); }
        }

        public bool ShowUpDown { get; set; } = true;
    }
}
