using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PerpetuumSoft.Widgets;


namespace JalleRio.Alnofen.CarmenSystem
{
    /// <summary>
    /// Test window holding one of each widget from the widgets library, laid out on an 800x450
    /// client area.
    /// </summary>
    public class FormPerpertuumsoft : Form
    {
        private System.ComponentModel.IContainer components;
        private PerpetuumSoft.Widgets.Switch switch1;
        private PerpetuumSoft.Widgets.AdvancedLevel advancedLevel1;
        private PerpetuumSoft.Widgets.AdvancedSlider advancedSlider1;
        private PerpetuumSoft.Widgets.AdvancedTank advancedTank1;
        private PerpetuumSoft.Widgets.AdvancedThermometer advancedThermometer1;
        private PerpetuumSoft.Widgets.AnalogClock analogClock1;
        private PerpetuumSoft.Widgets.CircularGauge circularGauge1;
        private PerpetuumSoft.Widgets.Compas compas1;
        private PerpetuumSoft.Widgets.Dial dial1;
        private PerpetuumSoft.Widgets.DigitalClock digitalClock1;
        private PerpetuumSoft.Widgets.DigitalLED digitalLED1;
        private PerpetuumSoft.Widgets.DisplayPanel displayPanel1;
        private PerpetuumSoft.Widgets.Knob knob1;
        private PerpetuumSoft.Widgets.LevelBar levelBar1;
        private PerpetuumSoft.Widgets.LevelSlider levelSlider1;
        private PerpetuumSoft.Widgets.Light light1;
        private PerpetuumSoft.Widgets.Matrix matrix1;
        private PerpetuumSoft.Widgets.Meter meter1;
        private PerpetuumSoft.Widgets.MultimediaButton multimediaButton1;
        private PerpetuumSoft.Widgets.MultiPositionSwitch multiPositionSwitch1;
        private PerpetuumSoft.Widgets.Odometer odometer1;
        private PerpetuumSoft.Widgets.Oscilloscope oscilloscope1;
        private PerpetuumSoft.Widgets.PowerSwitch powerSwitch1;
        private PerpetuumSoft.Widgets.ProgressBar progressBar1;
        private PerpetuumSoft.Widgets.RotarySlider rotarySlider1;
        private PerpetuumSoft.Widgets.ShapeLed shapeLed1;
        private PerpetuumSoft.Widgets.Slider slider1;
        private PerpetuumSoft.Widgets.SlidingGauge slidingGauge1;
        private PerpetuumSoft.Widgets.Switch switch2;

        public FormPerpertuumsoft()
        {
            // Every widget field stays null until this runs, so it must come first.
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // With disposing false (finalizer path) managed members must not be touched. The
            // widgets in Controls are disposed by base.Dispose, not here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Controls.Add puts index 0 on top, so among the widgets stacked at (-23,-46),
        /// oscilloscope1 draws above the ones added after it.
        /// </summary>
        private void InitializeComponent()
        {
            this.switch1 = new PerpetuumSoft.Widgets.Switch();
            this.advancedLevel1 = new PerpetuumSoft.Widgets.AdvancedLevel();
            this.advancedSlider1 = new PerpetuumSoft.Widgets.AdvancedSlider();
            this.advancedTank1 = new PerpetuumSoft.Widgets.AdvancedTank();
            this.advancedThermometer1 = new PerpetuumSoft.Widgets.AdvancedThermometer();
            this.analogClock1 = new PerpetuumSoft.Widgets.AnalogClock();
            this.circularGauge1 = new PerpetuumSoft.Widgets.CircularGauge();
            this.compas1 = new PerpetuumSoft.Widgets.Compas();
            this.dial1 = new PerpetuumSoft.Widgets.Dial();
            this.digitalClock1 = new PerpetuumSoft.Widgets.DigitalClock();
            this.digitalLED1 = new PerpetuumSoft.Widgets.DigitalLED();
            this.displayPanel1 = new PerpetuumSoft.Widgets.DisplayPanel();
            this.knob1 = new PerpetuumSoft.Widgets.Knob();
            this.levelBar1 = new PerpetuumSoft.Widgets.LevelBar();
            this.levelSlider1 = new PerpetuumSoft.Widgets.LevelSlider();
            this.light1 = new PerpetuumSoft.Widgets.Light();
            this.matrix1 = new PerpetuumSoft.Widgets.Matrix();
            this.meter1 = new PerpetuumSoft.Widgets.Meter();
            this.multimediaButton1 = new PerpetuumSoft.Widgets.MultimediaButton();
            this.multiPositionSwitch1 = new PerpetuumSoft.Widgets.MultiPositionSwitch();
            this.odometer1 = new PerpetuumSoft.Widgets.Odometer();
            this.oscilloscope1 = new PerpetuumSoft.Widgets.Oscilloscope();
            this.powerSwitch1 = new PerpetuumSoft.Widgets.PowerSwitch();
            this.progressBar1 = new PerpetuumSoft.Widgets.ProgressBar();
            this.rotarySlider1 = new PerpetuumSoft.Widgets.RotarySlider();
            this.shapeLed1 = new PerpetuumSoft.Widgets.ShapeLed();
            this.slider1 = new PerpetuumSoft.Widgets.Slider();
            this.slidingGauge1 = new PerpetuumSoft.Widgets.SlidingGauge();
            this.switch2 = new PerpetuumSoft.Widgets.Switch();
            this.SuspendLayout();
            // 
            // switch1
            // 
            this.switch1.Bevel.Style = PerpetuumSoft.Widgets.BevelStyle.Lowered;
            this.switch1.Location = new System.Drawing.Point(74, 380);
            this.switch1.Name = "switch1";
            this.switch1.Size = new System.Drawing.Size(32, 48);
            this.switch1.StringRegKey = "{DGAADDAAC0AAC3AADGAADIAADEAADCAADAAACXAAC9AAC3AADNAABRAAAKAACEAAB3AACIAACMAACHAACIAACEAAB7AACGAACHAACOAACHAA}";
            this.switch1.TabIndex = 0;
            this.switch1.Text = "switch1";
            // 
            // advancedLevel1
            // 
            this.advancedLevel1.Bevel.Style = PerpetuumSoft.Widgets.BevelStyle.Lowered;
            this.advancedLevel1.Labels = new string[0];
            this.advancedLevel1.Location = new System.Drawing.Point(247, 132);
            this.advancedLevel1.Name = "advancedLevel1";
            this.advancedLevel1.Size = new System.Drawing.Size(200, 100);
            this.advancedLevel1.StringRegKey = "{DGAADDAAC0AAC3AADGAADIAADEAADCAADAAACXAAC9AAC3AADNAABRAAAKAACEAAB3AACIAACMAACHAACIAACEAAB7AACGAACHAACOAACHAA}";
            this.advancedLevel1.TabIndex = 1;
            this.advancedLevel1.Text = "advancedLevel1";
            // 
            // advancedSlider1
            // 
            this.advancedSlider1.Bevel.Style = PerpetuumSoft.Widgets.BevelStyle.Lowered;
            this.advancedSlider1.Labels = new string[0];
            this.advancedSlider1.Location = new System.Drawing.Point(52, 87);
            this.advancedSlider1.Name = "advancedSlider1";
            this.advancedSlider1.Size = new System.Drawing.Size(192, 100);
            this.advancedSlider1.SliderSize = new System.Drawing.Size(20, 20);
            this.advancedSlider1.StringRegKey = "{DGAADDAAC0AAC3AADGAADIAADEAADCAADAAACXAAC9AAC3AADNAABRAAAKAACEAAB3AACIAACMAACHAACIAACEAAB7AACGAACHAACOAACHAA}";
            this.advancedSlider1.TabIndex = 2;
            this.advancedSlider1.Text = "advancedSlider1";
            // 
            // advancedTank1
            // 
            this.advancedTank1.BarIndent = 25;
            this.advancedTank1.BarWidth = 30;
            this.advancedTank1.Bevel.Style = PerpetuumSoft.Widgets.BevelStyle.Lowered;
            this.advancedTank1.IndicatorWidth = 35;
            this.advancedTank1.Labels = new string[0];
            this.advancedTank1.Location = new System.Drawing.Point(123, 194);
            this.advancedTank1.Name = "advancedTank1";
            this.advancedTank1.Orientation = PerpetuumSoft.Widgets.Orientation.Vertical;
            this.advancedTank1.Size = new System.Drawing.Size(100, 200);
            this.advancedTank1.StringRegKey = "{DGAADDAAC0AAC3AADGAADIAADEAADCAADAAACXAAC9AAC3AADNAABRAAAKAACEAAB3AACIAACMAACHAACIAACEAAB7AACGAACHAACOAACHAA}";
            this.advancedTank1.TabIndex = 3;
            this.advancedTank1.Text = "advancedTank1";
            // 
            // advancedThermometer1
            // 
            this.advancedThermometer1.Bevel.Style = PerpetuumSoft.Widgets.BevelStyle.Lowered;
            this.advancedThermometer1.Labels = new string[0];
            this.advancedThermometer1.Location = new System.Drawing.Point(318, 225);
            this.advancedThermometer1.Name = "advancedThermometer1";
            this.advancedThermometer1.Size = new System.Drawing.Size(192, 100);
            this.advancedThermometer1.StringRegKey = "{DGAADDAAC0AAC3AADGAADIAADEAADCAADAAACXAAC9AAC3AADNAABRAAAKAACEAAB3AACIAACMAACHAACIAACEAAB7AACGAACHAACOAACHAA}";
            this.advancedThermometer1.TabIndex = 4;
            this.advancedThermometer1.Text = "advancedThermometer1";
            // 
            // analogClock1
            // 
            this.analogClock1.Bevel.Style = PerpetuumSoft.Widgets.BevelStyle.Lowered;
            this.analogClock1.Location = new System.Drawing.Point(-23, -46);
            this.analogClock1.Name = "analogClock1";
            this.analogClock1.Size = new System.Drawing.Size(136, 136);
            this.analogClock1.StringRegKey = "{DGAADDAAC0AAC3AADGAADIAADEAADCAADAAACXAAC9AAC3AADNAABRAAAKAACEAAB3AACIAACMAACHAACIAACEAAB7AACGAACHAACOAACHAA}";
            this.analogClock1.TabIndex = 5;
            this.analogClock1.Text = "analogClock1";
            // 
            // circularGauge1
            // 
            this.circularGauge1.Bevel.Style = PerpetuumSoft.Widgets.BevelStyle.Lowered;
            this.circularGauge1.Location = new System.Drawing.Point(-23, -46);
            this.circularGauge1.Name = "circularGauge1";
            this.circularGauge1.Size = new System.Drawing.Size(168, 168);
            this.circularGauge1.StringRegKey = "{DGAADDAAC0AAC3AADGAADIAADEAADCAADAAACXAAC9AAC3AADNAABRAAAKAACEAAB3AACIAACMAACHAACIAACEAAB7AACGAACHAACOAACHAA}";
            this.circularGauge1.TabIndex = 6;
            this.circularGauge1.Text = "circularGauge1";
            // 
            // compas1
            // 
            this.compas1.Bevel.Style = PerpetuumSoft.Widgets.BevelStyle.Lowered;
            this.compas1.Location = new System.Drawing.Point(-23, -46);
            this.compas1.Name = "compas1";
            this.compas1.Size = new System.Drawing.Size(168, 168);
            this.compas1.StringRegKey = "{DGAADDAAC0AAC3AADGAADIAADEAADCAADAAACXAAC9AAC3AADNAABRAAAKAACEAAB3AACIAACMAACHAACIAACEAAB7AACGAACHAACOAACHAA}";
            this.compas1.TabIndex = 7;
            this.compas1.Text = "compas1";
            // 
            // dial1
            // 
            this.dial1.Bevel.Style = PerpetuumSoft.Widgets.BevelStyle.Lowered;
            this.dial1.Location = new System.Drawing.Point(-23, -46);
            this.dial1.Name = "dial1";
            this.dial1.Size = new System.Drawing.Size(128, 128);
            this.dial1.StringRegKey = "{DGAADDAAC0AAC3AADGAADIAADEAADCAADAAACXAAC9AAC3AADNAABRAAAKAACEAAB3AACIAACMAACHAACIAACEAAB7AACGAACHAACOAACHAA}";
            this.dial1.TabIndex = 8;
            this.dial1.Text = "dial1";
            // 
            // digitalClock1
            // 
            this.digitalClock1.Bevel.Style = PerpetuumSoft.Widgets.BevelStyle.Lowered;
            this.digitalClock1.Location = new System.Drawing.Point(168, 241);
            this.digitalClock1.Name = "digitalClock1";
            this.digitalClock1.Size = new System.Drawing.Size(112, 48);
            this.digitalClock1.StringRegKey = "{DGAADDAAC0AAC3AADGAADIAADEAADCAADAAACXAAC9AAC3AADNAABRAAAKAACEAAB3AACIAACMAACHAACIAACEAAB7AACGAACHAACOAACHAA}";
            this.digitalClock1.TabIndex = 9;
            // 
            // digitalLED1
            // 
            this.digitalLED1.BackColor = System.Drawing.Color.Black;
            this.digitalLED1.Bevel.Style = PerpetuumSoft.Widgets.BevelStyle.Lowered;
            this.digitalLED1.Location = new System.Drawing.Point(-23, -46);
            this.digitalLED1.Name = "digitalLED1";
            this.digitalLED1.Size = new System.Drawing.Size(168, 48);
            this.digitalLED1.StringRegKey = "{DGAADDAAC0AAC3AADGAADIAADEAADCAADAAACXAAC9AAC3AADNAABRAAAKAACEAAB3AACIAACMAACHAACIAACEAAB7AACGAACHAACOAACHAA}";
            this.digitalLED1.TabIndex = 10;
            this.digitalLED1.Text = "digitalLED1";
            // 
            // displayPanel1
            // 
            this.displayPanel1.Bevel.Style = PerpetuumSoft.Widgets.BevelStyle.Lowered;
            this.displayPanel1.Location = new System.Drawing.Point(357, 360);
            this.displayPanel1.Name = "displayPanel1";
            this.displayPanel1.Size = new System.Drawing.Size(75, 23);
            this.displayPanel1.TabIndex = 11;
            // 
            // knob1
            // 
            this.knob1.Bevel.Style = PerpetuumSoft.Widgets.BevelStyle.Lowered;
            this.knob1.Location = new System.Drawing.Point(379, 132);
            this.knob1.Name = "knob1";
            this.knob1.Size = new System.Drawing.Size(128, 128);
            this.knob1.StringRegKey = "{DGAADDAAC0AAC3AADGAADIAADEAADCAADAAACXAAC9AAC3AADNAABRAAAKAACEAAB3AACIAACMAACHAACIAACEAAB7AACGAACHAACOAACHAA}";
            this.knob1.TabIndex = 12;
            this.knob1.Text = "knob1";
            // 
            // levelBar1
            // 
            this.levelBar1.Bevel.Style = PerpetuumSoft.Widgets.BevelStyle.Lowered;
            this.levelBar1.Location = new System.Drawing.Point(393, -39);
            this.levelBar1.Name = "levelBar1";
            this.levelBar1.Size = new System.Drawing.Size(24, 128);
            this.levelBar1.StringRegKey = "{DGAADDAAC0AAC3AADGAADIAADEAADCAADAAACXAAC9AAC3AADNAABRAAAKAACEAAB3AACIAACMAACHAACIAACEAAB7AACGAACHAACOAACHAA}";
            this.levelBar1.TabIndex = 13;
            // 
            // levelSlider1
            // 
            this.levelSlider1.Bevel.Style = PerpetuumSoft.Widgets.BevelStyle.Lowered;
            this.levelSlider1.Location = new System.Drawing.Point(-23, -46);
            this.levelSlider1.Name = "levelSlider1";
            this.levelSlider1.Size = new System.Drawing.Size(24, 128);
            this.levelSlider1.StringRegKey = "{DGAADDAAC0AAC3AADGAADIAADEAADCAADAAACXAAC9AAC3AADNAABRAAAKAACEAAB3AACIAACMAACHAACIAACEAAB7AACGAACHAACOAACHAA}";
            this.levelSlider1.TabIndex = 14;
            // 
            // light1
            // 
            this.light1.Bevel.Style = PerpetuumSoft.Widgets.BevelStyle.Lowered;
            this.light1.Location = new System.Drawing.Point(13, 225);
            this.light1.Name = "light1";
            this.light1.Size = new System.Drawing.Size(24, 24);
            this.light1.StringRegKey = "{DGAADDAAC0AAC3AADGAADIAADEAADCAADAAACXAAC9AAC3AADNAABRAAAKAACEAAB3AACIAACMAACHAACIAACEAAB7AACGAACHAACOAACHAA}";
            this.light1.TabIndex = 15;
            // 
            // matrix1
            // 
            this.matrix1.Bevel.Style = PerpetuumSoft.Widgets.BevelStyle.Lowered;
            this.matrix1.Location = new System.Drawing.Point(-23, -46);
            this.matrix1.Name = "matrix1";
            this.matrix1.Size = new System.Drawing.Size(200, 100);
            this.matrix1.StringRegKey = "{DGAADDAAC0AAC3AADGAADIAADEAADCAADAAACXAAC9AAC3AADNAABRAAAKAACEAAB3AACIAACMAACHAACIAACEAAB7AACGAACHAACOAACHAA}";
            this.matrix1.TabIndex = 16;
            this.matrix1.Text = "matrix1";
            // 
            // meter1
            // 
            this.meter1.Bevel.Style = PerpetuumSoft.Widgets.BevelStyle.Lowered;
            this.meter1.Location = new System.Drawing.Point(301, 326);
            this.meter1.Name = "meter1";
            this.meter1.Size = new System.Drawing.Size(168, 96);
            this.meter1.StringRegKey = "{DGAADDAAC0AAC3AADGAADIAADEAADCAADAAACXAAC9AAC3AADNAABRAAAKAACEAAB3AACIAACMAACHAACIAACEAAB7AACGAACHAACOAACHAA}";
            this.meter1.TabIndex = 17;
            this.meter1.Text = "meter1";
            // 
            // multimediaButton1
            // 
            this.multimediaButton1.Bevel.Style = PerpetuumSoft.Widgets.BevelStyle.Lowered;
            this.multimediaButton1.Location = new System.Drawing.Point(348, 264);
            this.multimediaButton1.Name = "multimediaButton1";
            this.multimediaButton1.Size = new System.Drawing.Size(36, 24);
            this.multimediaButton1.StringRegKey = "{DGAADDAAC0AAC3AADGAADIAADEAADCAADAAACXAAC9AAC3AADNAABRAAAKAACEAAB3AACIAACMAACHAACIAACEAAB7AACGAACHAACOAACHAA}";
            this.multimediaButton1.TabIndex = 18;
            this.multimediaButton1.Text = "multimediaButton1";
            // 
            // multiPositionSwitch1
            // 
            this.multiPositionSwitch1.Bevel.Style = PerpetuumSoft.Widgets.BevelStyle.Lowered;
            this.multiPositionSwitch1.Cases = new string[0];
            this.multiPositionSwitch1.Location = new System.Drawing.Point(301, 342);
            this.multiPositionSwitch1.Name = "multiPositionSwitch1";
            this.multiPositionSwitch1.Size = new System.Drawing.Size(180, 170);
            this.multiPositionSwitch1.StringRegKey = "{DGAADDAAC0AAC3AADGAADIAADEAADCAADAAACXAAC9AAC3AADNAABRAAAKAACEAAB3AACIAACMAACHAACIAACEAAB7AACGAACHAACOAACHAA}";
            this.multiPositionSwitch1.TabIndex = 19;
            this.multiPositionSwitch1.Text = "multiPositionSwitch1";
            // 
            // odometer1
            // 
            this.odometer1.Bevel.Style = PerpetuumSoft.Widgets.BevelStyle.Lowered;
            this.odometer1.Location = new System.Drawing.Point(286, 300);
            this.odometer1.Name = "odometer1";
            this.odometer1.ShowGradient = true;
            this.odometer1.Size = new System.Drawing.Size(75, 23);
            this.odometer1.StringRegKey = "{DGAADDAAC0AAC3AADGAADIAADEAADCAADAAACXAAC9AAC3AADNAABRAAAKAACEAAB3AACIAACMAACHAACIAACEAAB7AACGAACHAACOAACHAA}";
            this.odometer1.TabIndex = 20;
            this.odometer1.Text = "odometer1";
            // 
            // oscilloscope1
            // 
            this.oscilloscope1.BackColor = System.Drawing.Color.Black;
            this.oscilloscope1.Bevel.Style = PerpetuumSoft.Widgets.BevelStyle.Lowered;
            this.oscilloscope1.ForeColor = System.Drawing.Color.Green;
            this.oscilloscope1.Location = new System.Drawing.Point(-23, -46);
            this.oscilloscope1.Name = "oscilloscope1";
            this.oscilloscope1.Size = new System.Drawing.Size(168, 128);
            this.oscilloscope1.StringRegKey = "{DGAADDAAC0AAC3AADGAADIAADEAADCAADAAACXAAC9AAC3AADNAABRAAAKAACEAAB3AACIAACMAACHAACIAACEAAB7AACGAACHAACOAACHAA}";
            this.oscilloscope1.TabIndex = 21;
            this.oscilloscope1.Text = "oscilloscope1";
            // 
            // powerSwitch1
            // 
            this.powerSwitch1.Behaviour = PerpetuumSoft.Widgets.ButtonBehaviour.Switcher;
            this.powerSwitch1.Bevel.Style = PerpetuumSoft.Widgets.BevelStyle.Lowered;
            this.powerSwitch1.Location = new System.Drawing.Point(474, 194);
            this.powerSwitch1.Name = "powerSwitch1";
            this.powerSwitch1.Size = new System.Drawing.Size(32, 48);
            this.powerSwitch1.StringRegKey = "{DGAADDAAC0AAC3AADGAADIAADEAADCAADAAACXAAC9AAC3AADNAABRAAAKAACEAAB3AACIAACMAACHAACIAACEAAB7AACGAACHAACOAACHAA}";
            this.powerSwitch1.TabIndex = 22;
            this.powerSwitch1.Text = "powerSwitch1";
            // 
            // progressBar1
            // 
            this.progressBar1.Bevel.Style = PerpetuumSoft.Widgets.BevelStyle.Lowered;
            this.progressBar1.EndColor = System.Drawing.Color.LightBlue;
            this.progressBar1.Location = new System.Drawing.Point(585, 215);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(128, 16);
            this.progressBar1.StringRegKey = "{DGAADDAAC0AAC3AADGAADIAADEAADCAADAAACXAAC9AAC3AADNAABRAAAKAACEAAB3AACIAACMAACHAACIAACEAAB7AACGAACHAACOAACHAA}";
            this.progressBar1.TabIndex = 23;
            // 
            // rotarySlider1
            // 
            this.rotarySlider1.Bevel.Style = PerpetuumSoft.Widgets.BevelStyle.Lowered;
            this.rotarySlider1.Location = new System.Drawing.Point(247, 393);
            this.rotarySlider1.Name = "rotarySlider1";
            this.rotarySlider1.Size = new System.Drawing.Size(75, 23);
            this.rotarySlider1.StringRegKey = "{DGAADDAAC0AAC3AADGAADIAADEAADCAADAAACXAAC9AAC3AADNAABRAAAKAACEAAB3AACIAACMAACHAACIAACEAAB7AACGAACHAACOAACHAA}";
            this.rotarySlider1.TabIndex = 24;
            this.rotarySlider1.Text = "rotarySlider1";
            // 
            // shapeLed1
            // 
            this.shapeLed1.Bevel.Style = PerpetuumSoft.Widgets.BevelStyle.Lowered;
            this.shapeLed1.Location = new System.Drawing.Point(24, 255);
            this.shapeLed1.Name = "shapeLed1";
            this.shapeLed1.Size = new System.Drawing.Size(75, 23);
            this.shapeLed1.StringRegKey = "{DGAADDAAC0AAC3AADGAADIAADEAADCAADAAACXAAC9AAC3AADNAABRAAAKAACEAAB3AACIAACMAACHAACIAACEAAB7AACGAACHAACOAACHAA}";
            this.shapeLed1.TabIndex = 25;
            this.shapeLed1.Text = "shapeLed1";
            // 
            // slider1
            // 
            this.slider1.Bevel.Style = PerpetuumSoft.Widgets.BevelStyle.Lowered;
            this.slider1.Location = new System.Drawing.Point(145, 318);
            this.slider1.Name = "slider1";
            this.slider1.Size = new System.Drawing.Size(192, 64);
            this.slider1.StringRegKey = "{DGAADDAAC0AAC3AADGAADIAADEAADCAADAAACXAAC9AAC3AADNAABRAAAKAACEAAB3AACIAACMAACHAACIAACEAAB7AACGAACHAACOAACHAA}";
            this.slider1.TabIndex = 26;
            // 
            // slidingGauge1
            // 
            this.slidingGauge1.Bevel.Style = PerpetuumSoft.Widgets.BevelStyle.Lowered;
            this.slidingGauge1.Location = new System.Drawing.Point(544, 376);
            this.slidingGauge1.Name = "slidingGauge1";
            this.slidingGauge1.Size = new System.Drawing.Size(75, 23);
            this.slidingGauge1.StringRegKey = "{DGAADDAAC0AAC3AADGAADIAADEAADCAADAAACXAAC9AAC3AADNAABRAAAKAACEAAB3AACIAACMAACHAACIAACEAAB7AACGAACHAACOAACHAA}";
            this.slidingGauge1.TabIndex = 27;
            this.slidingGauge1.Text = "slidingGauge1";
            // 
            // switch2
            // 
            this.switch2.Bevel.Style = PerpetuumSoft.Widgets.BevelStyle.Lowered;
            this.switch2.Location = new System.Drawing.Point(112, 276);
            this.switch2.Name = "switch2";
            this.switch2.Size = new System.Drawing.Size(32, 48);
            this.switch2.StringRegKey = "{DGAADDAAC0AAC3AADGAADIAADEAADCAADAAACXAAC9AAC3AADNAABRAAAKAACEAAB3AACIAACMAACHAACIAACEAAB7AACGAACHAACOAACHAA}";
            this.switch2.TabIndex = 28;
            this.switch2.Text = "switch2";
            // 
            // FormPerpertuumsoft
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.switch2);
            this.Controls.Add(this.slidingGauge1);
            this.Controls.Add(this.slider1);
            this.Controls.Add(this.shapeLed1);
            this.Controls.Add(this.rotarySlider1);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.powerSwitch1);
            this.Controls.Add(this.oscilloscope1);
            this.Controls.Add(this.odometer1);
            this.Controls.Add(this.multiPositionSwitch1);
            this.Controls.Add(this.multimediaButton1);
            this.Controls.Add(this.meter1);
            this.Controls.Add(this.matrix1);
            this.Controls.Add(this.light1);
            this.Controls.Add(this.levelSlider1);
            this.Controls.Add(this.levelBar1);
            this.Controls.Add(this.knob1);
            this.Controls.Add(this.displayPanel1);
            this.Controls.Add(this.digitalLED1);
            this.Controls.Add(this.digitalClock1);
            this.Controls.Add(this.dial1);
            this.Controls.Add(this.compas1);
            this.Controls.Add(this.circularGauge1);
            this.Controls.Add(this.analogClock1);
            this.Controls.Add(this.advancedThermometer1);
            this.Controls.Add(this.advancedTank1);
            this.Controls.Add(this.advancedSlider1);
            this.Controls.Add(this.advancedLevel1);
            this.Controls.Add(this.switch1);
            this.Name = "FormPerpertuumsoft";
            this.Text = "FormPerpertuumsoft";
            this.ResumeLayout(false);

        }
    }
}
