/*
 * A WinForms filter input that offers five labelled track settings in a drop-down and turns the
 * chosen one into a MongoDB filter on the track Settings bit field. A value passed to SetValue is
 * applied only in OnLoad, after the option table and list are built. Each selection change raises
 * DataChangedEvent.
 */
namespace JalleRio.Alnofen.CarmenSystem.UC.DataControls.Filter
{
    using global::Alnofen.DataModel;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using MongoDB.Driver;
    using JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public class UCFilterType4 : UserControl, IFilterInputControl
    {
        private string value;
        private static Dictionary<string, DigitaltrackSettingsEnum> _options;
        private LabelX labelX1;
        private ComboBoxEx comboBoxExOptions;

        public UCFilterType4()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The table is static and shared by all instances, so each load replaces it for every
            // instance.
            _options = new Dictionary<string, DigitaltrackSettingsEnum>();
            _options.Add("opener", DigitaltrackSettingsEnum.Opener);
            _options.Add("promo volger", DigitaltrackSettingsEnum.PromoVolger);
            _options.Add("uitvul tune", DigitaltrackSettingsEnum.Uitvul);
            _options.Add("voor automaat", DigitaltrackSettingsEnum.Automaat);
            _options.Add("voor live", DigitaltrackSettingsEnum.Live);

            foreach (KeyValuePair<string, DigitaltrackSettingsEnum> item in _options)
            {
                this.comboBoxExOptions.Items.Add(item.Key);
            }

            // Starting on the first entry means a selection exists after load even when no stored
            // value is given.
            this.comboBoxExOptions.SelectedIndex = 0;
            if(value!=null)
            {
                // The stored text must parse as a DigitaltrackSettingsEnum member; otherwise
                // Enum.Parse throws, and First throws if the parsed value is not one of the five
                // mapped values.
                DigitaltrackSettingsEnum selected = (DigitaltrackSettingsEnum)Enum.Parse(typeof(DigitaltrackSettingsEnum), value);
                this.comboBoxExOptions.SelectedItem = _options.First(a => a.Value == selected).Key;
                DataChangedEvent(this, null);
            }
           
        }

        public event EventHandler DataChangedEvent;

        public FilterData.FilterOption FilterOption { get; set; }
        public FilterDefinition<Track> GetValueForTrack()
        {
            if (this.comboBoxExOptions.SelectedItem == null)
            {
                return null;
            }
            // Maps the displayed label back to its enum value by exact key text.
            DigitaltrackSettingsEnum val = _options.First(a => a.Key == this.comboBoxExOptions.SelectedItem.ToString()).Value;

            // This matches tracks where Settings AND val is non-zero, so a track with several
            // setting bits matches each of them.
            return Builders<Track>.Filter.BitsAnySet(a=>a.Settings,(long)val);
          
        }

        public FilterDefinition<Jingle> GetValueForJingle()
        {
            // Jingles have no setting filter here, so this always throws.
            throw new InvalidOperationException();
        }



        public bool FilterSelected()
        {
            return this.comboBoxExOptions.SelectedItem != null;
        }

        /// <summary>
        /// Null or empty input leaves any earlier value in place.
        /// </summary>
        public void SetValue(string Value)
        {
            if (string.IsNullOrEmpty(Value))
            {
                return;
            }
            this.value = Value;
        }

        private void comboBoxExOptions_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataChangedEvent(this, null);
        }

        private void InitializeComponent()
        {
            this.labelX1 = new LabelX();
            this.comboBoxExOptions = new ComboBoxEx();
            this.SuspendLayout();
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX1.Location = new Point(3, 1);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new Size(21, 17);
            this.labelX1.TabIndex = 1;
            this.labelX1.Text = "is:";
            // 
            // comboBoxExOptions
            // 
            this.comboBoxExOptions.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.comboBoxExOptions.DisplayMember = "Text";
            this.comboBoxExOptions.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboBoxExOptions.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxExOptions.FormattingEnabled = true;
            this.comboBoxExOptions.ItemHeight = 15;
            this.comboBoxExOptions.Location = new Point(25, 0);
            this.comboBoxExOptions.Name = "comboBoxExOptions";
            this.comboBoxExOptions.Size = new Size(176, 21);
            this.comboBoxExOptions.Style = eDotNetBarStyle.StyleManagerControlled;
            this.comboBoxExOptions.TabIndex = 2;
            this.comboBoxExOptions.SelectedIndexChanged += new EventHandler(this.comboBoxExOptions_SelectedIndexChanged);
            // 
            // UCFilterType4
            // 
            this.Controls.Add(this.comboBoxExOptions);
            this.Controls.Add(this.labelX1);
            this.Name = "UCFilterType4";
            this.Size = new Size(207, 21);
            this.ResumeLayout(false);
        }
    }
}
