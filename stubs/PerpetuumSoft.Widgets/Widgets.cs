// Stand-in for the PerpetuumSoft widget library: gauges, LEDs, sliders and switches as plain
// controls that hold their value and paint it (a bar for a value between Minimum and Maximum,
// the text for the LED and the panels) inside their bevel.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PerpetuumSoft.Widgets
{
    public enum BevelStyle { None, Flat, Inset, Lowered, Raised }
    public enum ButtonBehaviour { Button, Switcher }
    public enum Orientation { Horizontal, Vertical }
    public enum ScaleColorMode { SingleColor, Gradient }
    public enum SliderElementsPosition { None, Left, Right, Both }
    public enum SliderStyle { Standard, Poko }

    public class Bevel
    {
        public BevelStyle Style { get; set; } = BevelStyle.Flat;
        public bool InnerBorder { get; set; }
        public bool OutterBorder { get; set; }
    }

    public class DigitsSettings
    {
        public Color ActiveColor { get; set; } = Color.Lime;
        public Color InactiveColor { get; set; } = Color.FromArgb(30, 30, 30);
        public int DigitHeight { get; set; } = 20;
        public int DigitWidth { get; set; } = 12;
        public int DigitSpace { get; set; } = 2;
        public int SegmentSpace { get; set; } = 1;
        public int SegmentThickness { get; set; } = 2;
    }

    /// <summary>
    /// A widget: its bevel, and its text in the middle.
    /// </summary>
    public class Widget : Control
    {
        public Widget()
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        public Bevel Bevel { get; } = new Bevel();
        public string StringRegKey { get; set; }
        public string[] Labels { get; set; }
        public SliderElementsPosition LabelsPosition { get; set; }
        public SliderElementsPosition TicksPosition { get; set; }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            PaintContent(e.Graphics, ClientRectangle);
            if (Bevel.Style == BevelStyle.Inset || Bevel.Style == BevelStyle.Lowered)
                ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, Border3DStyle.SunkenOuter);
            else if (Bevel.Style != BevelStyle.None)
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }

        protected virtual void PaintContent(Graphics pGraphics, Rectangle pBounds)
        {
            TextRenderer.DrawText(pGraphics, Text, Font, pBounds, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }

    /// <summary>
    /// A widget with a value between Minimum and Maximum, painted as a filled bar.
    /// </summary>
    public class ValueWidget : Widget
    {
        private int _minimum;
        private int _maximum = 100;
        private int _value;

        public int Minimum
        {
            get { return _minimum; }
            set { _minimum = value; Value = _value; }
        }

        public int Maximum
        {
            get { return _maximum; }
            set { _maximum = value; Value = _value; }
        }

        public int Value
        {
            get { return _value; }
            set
            {
                int clipped = Math.Max(_minimum, Math.Min(_maximum, value));
                if (clipped == _value) return;
                _value = clipped;
                Invalidate();
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public Orientation Orientation { get; set; }
        public Color StartColor { get; set; } = Color.Green;
        public Color MiddleColor { get; set; } = Color.Yellow;
        public Color EndColor { get; set; } = Color.Red;
        public Color DangerColor { get; set; } = Color.Red;
        public Color WarningColor { get; set; } = Color.Orange;
        public int DangerValue { get; set; } = int.MaxValue;
        public int WarningValue { get; set; } = int.MaxValue;

        public event EventHandler ValueChanged;

        /// <summary>
        /// The share of the range that the value fills, 0 to 1.
        /// </summary>
        public double Fraction => _maximum == _minimum ? 0 : (double)(_value - _minimum) / (_maximum - _minimum);

        protected override void PaintContent(Graphics pGraphics, Rectangle pBounds)
        {
            Color colour = _value >= DangerValue ? DangerColor : _value >= WarningValue ? WarningColor : StartColor;
            Rectangle bar = Orientation == Orientation.Vertical
                ? new Rectangle(pBounds.X, pBounds.Bottom - (int)(pBounds.Height * Fraction), pBounds.Width, (int)(pBounds.Height * Fraction))
                : new Rectangle(pBounds.X, pBounds.Y, (int)(pBounds.Width * Fraction), pBounds.Height);
            using (var brush = new SolidBrush(colour))
                pGraphics.FillRectangle(brush, bar);
            base.PaintContent(pGraphics, pBounds);
        }
    }

    /// <summary>
    /// Seven-segment display of its text.
    /// </summary>
    public class DigitalLED : Widget
    {
        public DigitalLED()
        {
            BackColor = Color.Black;
        }

        public DigitsSettings Digits { get; } = new DigitsSettings();

        /// <summary>
        /// The text is drawn in a bold monospace font sized from DigitHeight and coloured with
        /// ActiveColor. InactiveColor and the width, space and segment settings are never used
        /// here, though the library draws segment digits with them.
        /// </summary>
        protected override void PaintContent(Graphics pGraphics, Rectangle pBounds)
        {
            using (var font = new Font(FontFamily.GenericMonospace, Math.Max(6, Digits.DigitHeight * 0.75f), FontStyle.Bold, GraphicsUnit.Pixel))
                TextRenderer.DrawText(pGraphics, Text, font, pBounds, Digits.ActiveColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }

    public class AdvancedLevel : ValueWidget
    {
        public int BarIndent { get; set; }
        public int BarWidth { get; set; }
        public int Increment { get; set; } = 1;
        public int IndicatorWidth { get; set; }
        public ScaleColorMode ScaleColorMode { get; set; }
        public int TicksSubDivisionsCount { get; set; }
    }

    /// <summary>
    /// A slider: dragging with the mouse sets the value.
    /// </summary>
    public class AdvancedSlider : ValueWidget
    {
        public Color ActiveBarColor { get; set; }
        public Color ActiveLedColor { get; set; }
        public Color InactiveLedColor { get; set; }
        public int TicksCount { get; set; }
        public int TicksLenght { get; set; }
        public Size SliderSize { get; set; }
        public SliderStyle SliderStyle { get; set; }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            SetFromMouse(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left) SetFromMouse(e);
        }

        private void SetFromMouse(MouseEventArgs e)
        {
            if (!Enabled) return;
            double fraction = Orientation == Orientation.Vertical ? 1 - (double)e.Y / Math.Max(1, Height) : (double)e.X / Math.Max(1, Width);
            Value = Minimum + (int)Math.Round(Math.Max(0, Math.Min(1, fraction)) * (Maximum - Minimum));
        }
    }

    public class AdvancedTank : ValueWidget
    {
        public int BarIndent { get; set; }
        public int BarWidth { get; set; }
        public int IndicatorWidth { get; set; }
    }

    public class AdvancedThermometer : ValueWidget { }
    public class CircularGauge : ValueWidget { }
    public class Dial : ValueWidget { }
    public class Knob : ValueWidget { }
    public class LevelBar : ValueWidget { }
    public class LevelSlider : AdvancedSlider { }
    public class Meter : ValueWidget { }
    public class RotarySlider : AdvancedSlider { }
    public class Slider : AdvancedSlider { }
    public class SlidingGauge : ValueWidget { }
    public class Compas : ValueWidget { }
    public class Odometer : ValueWidget
    {
        public bool ShowGradient { get; set; }
    }

    public class ProgressBar : ValueWidget { }
    public class Oscilloscope : ValueWidget { }

    public class AnalogClock : Widget
    {
        private readonly Timer _timer = new Timer { Interval = 1000, Enabled = true };

        public AnalogClock()
        {
            _timer.Tick += (s, e) => Text = DateTime.Now.ToString("HH:mm:ss");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _timer.Dispose();
            base.Dispose(disposing);
        }
    }

    public class DigitalClock : AnalogClock { }
    public class DisplayPanel : Widget { }
    public class Matrix : Widget { }
    public class MultimediaButton : Widget { }

    public class MultiPositionSwitch : Widget
    {
        public string[] Cases { get; set; }
    }

    /// <summary>
    /// A switch: a click turns it on or off.
    /// </summary>
    public class Switch : Widget
    {
        public bool On { get; set; }

        protected override void OnClick(EventArgs e)
        {
            On = !On;
            Invalidate();
            base.OnClick(e);
        }

        protected override void PaintContent(Graphics pGraphics, Rectangle pBounds)
        {
            using (var brush = new SolidBrush(On ? Color.LimeGreen : Color.DimGray))
                pGraphics.FillRectangle(brush, pBounds);
            base.PaintContent(pGraphics, pBounds);
        }
    }

    public class PowerSwitch : Switch
    {
        public ButtonBehaviour Behaviour { get; set; }
    }

    public class Light : Switch { }
    public class ShapeLed : Switch { }
}
