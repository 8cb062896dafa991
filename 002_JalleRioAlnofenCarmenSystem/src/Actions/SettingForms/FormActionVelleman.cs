/*
 * Edits a settings string of 24 comma-separated integers through a dialog of checkboxes and number
 * inputs. Entries 0–7 are digital states (0 = no change, 1 = aan, 2 = uit), entries 8–15 are
 * analog enable flags (0 or 1), and entries 16–23 are analog output values. OnLoad parses the
 * Values property into the controls, and the OK handler writes the controls back in the same
 * order. The OK handler then rebuilds DescriptionOnForm with the static GetValueDescription, which
 * other code can also call without a form. The digital On/Off pairs are kept mutually exclusive by
 * handlers that share the _handleEvent flag, and each analog checkbox enables its own number
 * input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DevComponents.DotNetBar;

namespace JalleRio.Alnofen.CarmenSystem.Actions.SettingForms
{
    public partial class FormActionVelleman : Office2007Form, IActionsUserControl
    {
        #region Constructor
        /// <summary>
        /// The controls start with the designer defaults: every checkbox unchecked and every analog
        /// input disabled at 255.
        /// </summary>
        public FormActionVelleman()
        {
            InitializeComponent();
        }
        #endregion
        #region On Load
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Values is read here, so it has to be assigned before the form loads. An empty string
            // skips parsing, and the designer defaults stay in place.
            if (Values.Length > 0)
            {
                // Needs at least 24 integer entries: fewer throw ArgumentOutOfRangeException at
                // the first missing index, and a non-numeric entry throws FormatException. For
                // example, "1,0,2,0,..." sets digital 1 to aan and digital 3 to uit.
                List<int> Digitals = Values.Split(',').Select(a => int.Parse(a)).ToList();
                // Setting Checked here fires the CheckedChanged handlers below, so loading follows
                // the same exclusivity rules as a user click.
                SetDigitalCheckboxValue(Digitals[0], checkBoxXDigital1On, checkBoxXDigital1Off);
                SetDigitalCheckboxValue(Digitals[1], checkBoxXDigital2On, checkBoxXDigital2Off);
                SetDigitalCheckboxValue(Digitals[2], checkBoxXDigital3On, checkBoxXDigital3Off);
                SetDigitalCheckboxValue(Digitals[3], checkBoxXDigital4On, checkBoxXDigital4Off);
                SetDigitalCheckboxValue(Digitals[4], checkBoxXDigital5On, checkBoxXDigital5Off);
                SetDigitalCheckboxValue(Digitals[5], checkBoxXDigital6On, checkBoxXDigital6Off);
                SetDigitalCheckboxValue(Digitals[6], checkBoxXDigital7On, checkBoxXDigital7Off);
                SetDigitalCheckboxValue(Digitals[7], checkBoxXDigital8On, checkBoxXDigital8Off);
                // Checking an analog flag fires its handler, which enables the matching number
                // input, so whether an input can be edited follows the loaded flag.
                SetAnalogCheckboxValue(Digitals[8], checkBoxXAnalog1On);
                SetAnalogCheckboxValue(Digitals[9], checkBoxXAnalog2On);
                SetAnalogCheckboxValue(Digitals[10], checkBoxXAnalog3On);
                SetAnalogCheckboxValue(Digitals[11], checkBoxXAnalog4On);
                SetAnalogCheckboxValue(Digitals[12], checkBoxXAnalog5On);
                SetAnalogCheckboxValue(Digitals[13], checkBoxXAnalog6On);
                SetAnalogCheckboxValue(Digitals[14], checkBoxXAnalog7On);
                SetAnalogCheckboxValue(Digitals[15], checkBoxXAnalog8On);
                // Values are restored even for channels whose flag is 0, because the OK handler
                // saves every input whatever its enabled state.
                SetAnalogValue(Digitals[16], integerInputAnalog1);
                SetAnalogValue(Digitals[17], integerInputAnalog2);
                SetAnalogValue(Digitals[18], integerInputAnalog3);
                SetAnalogValue(Digitals[19], integerInputAnalog4);
                SetAnalogValue(Digitals[20], integerInputAnalog5);
                SetAnalogValue(Digitals[21], integerInputAnalog6);
                SetAnalogValue(Digitals[22], integerInputAnalog7);
                SetAnalogValue(Digitals[23], integerInputAnalog8);
            }
            // The label is updated on every load, including when Values was empty.
            this.labelX1.Text = DescriptionOnForm;
        }
        #endregion
        #region Button OK
        /// <summary>
        /// The order of the appends must match the indices OnLoad reads (digital 0–7, flags 8–15,
        /// values 16–23), or a saved string loads into the wrong controls. The local list shadows
        /// the Values property, so the property is reached through this.Values.
        /// </summary>
        private void buttonXOK_Click(object sender, EventArgs e)
        {
            List<int> Values = new List<int>();
            GetCheckboxDigitalValue(checkBoxXDigital1On, checkBoxXDigital1Off, ref Values);
            GetCheckboxDigitalValue(checkBoxXDigital2On, checkBoxXDigital2Off, ref Values);
            GetCheckboxDigitalValue(checkBoxXDigital3On, checkBoxXDigital3Off, ref Values);
            GetCheckboxDigitalValue(checkBoxXDigital4On, checkBoxXDigital4Off, ref Values);
            GetCheckboxDigitalValue(checkBoxXDigital5On, checkBoxXDigital5Off, ref Values);
            GetCheckboxDigitalValue(checkBoxXDigital6On, checkBoxXDigital6Off, ref Values);
            GetCheckboxDigitalValue(checkBoxXDigital7On, checkBoxXDigital7Off, ref Values);
            GetCheckboxDigitalValue(checkBoxXDigital8On, checkBoxXDigital8Off, ref Values);
            GetCheckboxAnalogValue(checkBoxXAnalog1On, ref Values);
            GetCheckboxAnalogValue(checkBoxXAnalog2On, ref Values);
            GetCheckboxAnalogValue(checkBoxXAnalog3On, ref Values);
            GetCheckboxAnalogValue(checkBoxXAnalog4On, ref Values);
            GetCheckboxAnalogValue(checkBoxXAnalog5On, ref Values);
            GetCheckboxAnalogValue(checkBoxXAnalog6On, ref Values);
            GetCheckboxAnalogValue(checkBoxXAnalog7On, ref Values);
            GetCheckboxAnalogValue(checkBoxXAnalog8On, ref Values);

            GetAnalogValue(integerInputAnalog1, ref Values);
            GetAnalogValue(integerInputAnalog2, ref Values);
            GetAnalogValue(integerInputAnalog3, ref Values);
            GetAnalogValue(integerInputAnalog4, ref Values);
            GetAnalogValue(integerInputAnalog5, ref Values);
            GetAnalogValue(integerInputAnalog6, ref Values);
            GetAnalogValue(integerInputAnalog7, ref Values);
            GetAnalogValue(integerInputAnalog8, ref Values);
            // For example, the list [1,0,2,...] becomes "1,0,2,...", which is the format OnLoad
            // and GetValueDescription parse.
            this.Values = string.Join(",", Values.ToArray());
            this.DescriptionOnForm = GetValueDescription(this.Values);
            // Setting DialogResult on a modally shown form closes it and reports OK to the caller.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }
        #endregion
        #region Functions
        /// <summary>
        /// Appends 1 if On is checked, otherwise 2 if Off is checked, otherwise 0. On takes
        /// precedence if both are checked, although the change handlers keep that from happening.
        /// </summary>
        private void GetCheckboxDigitalValue(DevComponents.DotNetBar.Controls.CheckBoxX CheckboxOn, DevComponents.DotNetBar.Controls.CheckBoxX CheckboxOff, ref List<int> Values)
        {
            if (CheckboxOn.Checked)
            {
                Values.Add(1);
                return;
            }
            else if (CheckboxOff.Checked)
            {
                Values.Add(2);
                return;
            }
            Values.Add(0);
        }
        /// <summary>
        /// Any value other than 1 or 2, including 0, leaves both boxes of the pair unchecked.
        /// </summary>
        private void SetDigitalCheckboxValue(int Value, DevComponents.DotNetBar.Controls.CheckBoxX CheckboxOn, DevComponents.DotNetBar.Controls.CheckBoxX CheckboxOff)
        {
            CheckboxOn.Checked = Value == 1;
            CheckboxOff.Checked = Value == 2;
        }
        /// <summary>
        /// Appends 1 for a checked flag and 0 otherwise, so each analog channel adds exactly one
        /// entry.
        /// </summary>
        private void GetCheckboxAnalogValue(DevComponents.DotNetBar.Controls.CheckBoxX CheckboxForOn, ref List<int> Values)
        {
            if (CheckboxForOn.Checked)
            {
                Values.Add(1);
                return;
            }
            Values.Add(0);
        }
        /// <summary>
        /// Only a value of exactly 1 checks the box; any other number unchecks it.
        /// </summary>
        private void SetAnalogCheckboxValue(int Value, DevComponents.DotNetBar.Controls.CheckBoxX CheckboxOn)
        {
            CheckboxOn.Checked = Value == 1;
        }
        /// <summary>
        /// Appends the current number even when the input is disabled, so the value survives a
        /// round trip while its flag is off.
        /// </summary>
        private void GetAnalogValue(DevComponents.Editors.IntegerInput Integerinput, ref List<int> Values)
        {
            Values.Add(Integerinput.Value);
        }
        private void SetAnalogValue(int Value, DevComponents.Editors.IntegerInput Integerinput)
        {
            Integerinput.Value = Value;
        }
        #endregion
        #region Public Properties
        /// <summary>
        /// The comma-separated string of 24 integers, read on load and replaced when OK is clicked.
        /// </summary>
        public string Values { get; set; }
        /// <summary>
        /// Shown in labelX1 on load and overwritten with the generated summary when OK is clicked.
        /// </summary>
        public string DescriptionOnForm { get; set; }
        #endregion
        #region Digital Check Box Changed
        /// <summary>
        /// Shared by all sixteen digital handlers. While one handler unchecks its partner, the
        /// partner's handler sees false and returns at once, so the two handlers do not call back
        /// into each other.
        /// </summary>
        bool _handleEvent = true;
        /// <summary>
        /// Runs on both check and uncheck and always clears the partner. That means at most one of
        /// the pair is checked, and unchecking On leaves both clear, which is saved as 0.
        /// </summary>
        private void checkBoxXDigital1On_CheckedChanged(object sender, EventArgs e)
        {
            if (!this._handleEvent)
            {
                return;
            }
            this._handleEvent = false;
            this.checkBoxXDigital1Off.Checked = false;
            this._handleEvent = true;
        }
        /// <summary>
        /// Mirror of the On handler: checking uit clears aan for channel 1.
        /// </summary>
        private void checkBoxXDigital1Off_CheckedChanged(object sender, EventArgs e)
        {
            if (!this._handleEvent)
            {
                return;
            }
            this._handleEvent = false;
            this.checkBoxXDigital1On.Checked = false;
            this._handleEvent = true;
        }
        private void checkBoxXDigital2On_CheckedChanged(object sender, EventArgs e)
        {
            if (!this._handleEvent)
            {
                return;
            }
            this._handleEvent = false;
            this.checkBoxXDigital2Off.Checked = false;
            this._handleEvent = true;
        }
        private void checkBoxXDigital2Off_CheckedChanged(object sender, EventArgs e)
        {
            if (!this._handleEvent)
            {
                return;
            }
            this._handleEvent = false;
            this.checkBoxXDigital2On.Checked = false;
            this._handleEvent = true;
        }
        private void checkBoxXDigital3On_CheckedChanged(object sender, EventArgs e)
        {
            if (!this._handleEvent)
            {
                return;
            }
            this._handleEvent = false;
            this.checkBoxXDigital3Off.Checked = false;
            this._handleEvent = true;
        }
        private void checkBoxXDigital3Off_CheckedChanged(object sender, EventArgs e)
        {
            if (!this._handleEvent)
            {
                return;
            }
            this._handleEvent = false;
            this.checkBoxXDigital3On.Checked = false;
            this._handleEvent = true;
        }
        private void checkBoxXDigital4On_CheckedChanged(object sender, EventArgs e)
        {
            if (!this._handleEvent)
            {
                return;
            }
            this._handleEvent = false;
            this.checkBoxXDigital4Off.Checked = false;
            this._handleEvent = true;
        }
        private void checkBoxXDigital4Off_CheckedChanged(object sender, EventArgs e)
        {
            if (!this._handleEvent)
            {
                return;
            }
            this._handleEvent = false;
            this.checkBoxXDigital4On.Checked = false;
            this._handleEvent = true;
        }
        private void checkBoxXDigital5On_CheckedChanged(object sender, EventArgs e)
        {
            if (!this._handleEvent)
            {
                return;
            }
            this._handleEvent = false;
            this.checkBoxXDigital5Off.Checked = false;
            this._handleEvent = true;
        }
        private void checkBoxXDigital5Off_CheckedChanged(object sender, EventArgs e)
        {
            if (!this._handleEvent)
            {
                return;
            }
            this._handleEvent = false;
            this.checkBoxXDigital5On.Checked = false;
            this._handleEvent = true;
        }
        private void checkBoxXDigital6On_CheckedChanged(object sender, EventArgs e)
        {
            if (!this._handleEvent)
            {
                return;
            }
            this._handleEvent = false;
            this.checkBoxXDigital6Off.Checked = false;
            this._handleEvent = true;
        }
        private void checkBoxXDigital6Off_CheckedChanged(object sender, EventArgs e)
        {
            if (!this._handleEvent)
            {
                return;
            }
            this._handleEvent = false;
            this.checkBoxXDigital6On.Checked = false;
            this._handleEvent = true;
        }
        private void checkBoxXDigital7On_CheckedChanged(object sender, EventArgs e)
        {
            if (!this._handleEvent)
            {
                return;
            }
            this._handleEvent = false;
            this.checkBoxXDigital7Off.Checked = false;
            this._handleEvent = true;
        }
        private void checkBoxXDigital7Off_CheckedChanged(object sender, EventArgs e)
        {
            if (!this._handleEvent)
            {
                return;
            }
            this._handleEvent = false;
            this.checkBoxXDigital7On.Checked = false;
            this._handleEvent = true;
        }
        private void checkBoxXDigital8On_CheckedChanged(object sender, EventArgs e)
        {
            if (!this._handleEvent)
            {
                return;
            }
            this._handleEvent = false;
            this.checkBoxXDigital8Off.Checked = false;
            this._handleEvent = true;
        }
        /// <summary>
        /// Same pattern as every pair above, for channel 8 uit.
        /// </summary>
        private void checkBoxXDigital8Off_CheckedChanged(object sender, EventArgs e)
        {
            if (!this._handleEvent)
            {
                return;
            }
            this._handleEvent = false;
            this.checkBoxXDigital8On.Checked = false;
            this._handleEvent = true;
        }
        #endregion
        #region Analog Check Box Changed
        /// <summary>
        /// The number input can be edited only while its flag is checked. This also runs during
        /// OnLoad when the flag is set from Values.
        /// </summary>
        private void checkBoxXAnalog1On_CheckedChanged(object sender, EventArgs e)
        {
            this.integerInputAnalog1.Enabled = this.checkBoxXAnalog1On.Checked;
        }

        private void checkBoxXAnalog2On_CheckedChanged(object sender, EventArgs e)
        {
            this.integerInputAnalog2.Enabled = this.checkBoxXAnalog2On.Checked;
        }

        private void checkBoxXAnalog3On_CheckedChanged(object sender, EventArgs e)
        {
            this.integerInputAnalog3.Enabled = this.checkBoxXAnalog3On.Checked;
        }

        private void checkBoxXAnalog4On_CheckedChanged(object sender, EventArgs e)
        {
            this.integerInputAnalog4.Enabled = this.checkBoxXAnalog4On.Checked;
        }

        private void checkBoxXAnalog5On_CheckedChanged(object sender, EventArgs e)
        {
            this.integerInputAnalog5.Enabled = this.checkBoxXAnalog5On.Checked;
        }

        private void checkBoxXAnalog6On_CheckedChanged(object sender, EventArgs e)
        {
            this.integerInputAnalog6.Enabled = this.checkBoxXAnalog6On.Checked;
        }

        private void checkBoxXAnalog7On_CheckedChanged(object sender, EventArgs e)
        {
            this.integerInputAnalog7.Enabled = this.checkBoxXAnalog7On.Checked;
        }

        /// <summary>
        /// Channel 8 follows the same rule as channels 1–7.
        /// </summary>
        private void checkBoxXAnalog8On_CheckedChanged(object sender, EventArgs e)
        {
            this.integerInputAnalog8.Enabled = this.checkBoxXAnalog8On.Checked;
        }
        #endregion
        #region Value Detail Description
        /// <summary>
        /// Get Description on Form with value
        /// </summary>
        public static string GetValueDescription(string Values)
        {
            // Uses the same parse as OnLoad. An empty string splits into one empty entry, and
            // int.Parse throws FormatException on it.
            List<int> _Values = Values.Split(',').Select(a => int.Parse(a)).ToList();
            StringBuilder sb = new StringBuilder();
            // Entries 16–23 produce no text of their own; they are only read through the i + 8
            // offset from entries 8–15.
            for (int i = 0; i < _Values.Count; i++)
            {
                if (i >= 0 && i <= 7)
                {
                    int val = _Values[i];
                    // A digital state of 0 adds nothing, so channels with no change are left out
                    // of the summary.
                    if (val == 1 || val == 2)
                    {
                        // The separator goes in only after earlier text, so the summary never
                        // starts with a comma.
                        if (sb.Length > 0) sb.Append(", ");
                        if (i <= 7)
                        {
                            sb.Append($"Digital {i + 1} ");
                        }
                        if (val == 1)
                        {
                            sb.Append("aan");
                        }
                        if (val == 2)
                        {
                            sb.Append("uit");
                        }
                    }
                }
                else if (i >= 8 && i <= 15)
                {
                    // Only a flag of exactly 1 is reported; a flag of 0 hides the channel's stored
                    // value.
                    if (_Values[i] == 1)
                    {
                        if (sb.Length > 0) sb.Append(", ");
                        // i - 7 turns indices 8–15 into channel numbers 1–8. For example, a flag
                        // of 1 at index 9 with 128 at index 17 gives "Analoog 2 (uitvoer: 128)".
                        // Any set flag needs the list to reach index i + 8.
                        sb.Append($"Analoog {i - 7} (uitvoer: {_Values[i + 8]})");
                    }
                }
            }
            // For example, "1,0,2,0,0,0,0,0,0,1,0,0,0,0,0,0,0,128,..." yields "Digital 1 aan,
            // Digital 3 uit, Analoog 2 (uitvoer: 128)". The result is an empty string when nothing
            // is set.
            return sb.ToString();
        }
        #endregion
    }
}
