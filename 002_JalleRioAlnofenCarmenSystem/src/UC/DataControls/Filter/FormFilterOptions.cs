/*
 * Filter dialog that keeps a list of filter rows for tracks or jingles and reports their combined
 * MongoDB filter to subscribers. The constructor can rebuild rows from a saved filter string by
 * walking its JSON tokens and calling AddFilterControl for each recognized field. Each row's
 * change and remove events route back to ExecuteFilter, which ANDs the selected rows and raises
 * the event matching _type. Reset empties the panel and raises each subscribed event with a null
 * filter and a count of zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using DevComponents.DotNetBar;
using JalleRio.Alnofen.CarmenSystem.Properties;
using Alnofen.DataModel;
using JalleRio.Alnofen.CarmenSystem.UC.DataControls.Filter;
using JalleRio.Alnofen.CarmenSystem.Support;
using Newtonsoft.Json;
using JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels;
using MongoDB.Driver;
using System.Text.RegularExpressions;

namespace JalleRio.Alnofen.CarmenSystem.UC.DataControls.Filter
{
	public class FormFilterOptions : OfficeForm
	{
		/// <summary>
		/// Chooses the icon, which row getter ExecuteFilter calls and which event it raises.
		/// </summary>
		private readonly TypeAudioItemsEnum _type;
		/// <summary>
		/// Passed unchanged to every row created by AddFilterControl.
		/// </summary>
		private bool _includeBewaarTracks { get; set; }

		private System.ComponentModel.IContainer components = null;
		private ButtonX buttonX1;
		private FlowLayoutPanel flowLayoutPanel1;
		private PictureBox pictureBox1;
		private ButtonX buttonX3;

		public event ExecuteFilterTracksDelegate ExecuteFilterTracksEvent;
		/// <summary>
		/// TotalFilters is the panel's full control count, so it includes rows that have no
		/// selection.
		/// </summary>
		public delegate void ExecuteFilterTracksDelegate(object sender, FilterDefinition<Track> Filters, int TotalFilters);

		public event ExecuteFilterJinglesDelegate ExecuteFilterJinglesEvent;
		public delegate void ExecuteFilterJinglesDelegate(object sender, FilterDefinition<Jingle> Filters, int TotalFilters);


		public FormFilterOptions(TypeAudioItemsEnum Type, string FilterJson, bool IncludeBewaarTracks)
		{
			_type = Type;
			_includeBewaarTracks = IncludeBewaarTracks;
			// Must run before the steps below, which use pictureBox1 and flowLayoutPanel1.
			InitializeComponent();

			switch (_type)
			{
				case TypeAudioItemsEnum.Track:
					this.pictureBox1.Image = Resources.Music1;
					break;
				case TypeAudioItemsEnum.Jingle:
					this.pictureBox1.Image = Resources.FileMusic1;
					break;
			}

			if (FilterJson != null)
			{
				// Rewrites shell-style tokens into quoted strings so JsonTextReader accepts them.
				// "/i" is replaced before "/", so /Pop/i becomes "Pop" rather than "Pop"i.
				// NumberLong(...) is wrapped in quotes as a whole.
				using (var reader = new JsonTextReader(new StringReader(FilterJson.Replace(@"/i", "\"").Replace(@"/", "\"").Replace(@"NumberLong", "\"NumberLong").Replace(@")", ")\""))))
				{
					while (reader.Read())
					{
						if (reader.Value != null)
						{
							// Property names arrive as string values, so the cases below match
							// field names.
							if (reader.ValueType == typeof(string))
							{
								switch ((string)reader.Value)
								{
									case "TrackType":
										// Each case reads one more token to reach the value that
										// follows the field name.
										reader.Read();
										AddFilterControl(FilterData.FilterNamesEnum.TrackType, reader.Value.ToString());
										break;
									case "Genre1":
										reader.Read();
										AddFilterControl(FilterData.FilterNamesEnum.Genre, reader.Value.ToString());
										break;
									case "Subgenre1":
										reader.Read();
										AddFilterControl(FilterData.FilterNamesEnum.Subgenre, reader.Value.ToString());
										break;
									case "Tempo":
										reader.Read();
										AddFilterControl(FilterData.FilterNamesEnum.Tempo, reader.Value.ToString());
										break;
									case "Language":
										reader.Read();
										AddFilterControl(FilterData.FilterNamesEnum.Taal, reader.Value.ToString());
										break;
									case "Mood":
										reader.Read();
										AddFilterControl(FilterData.FilterNamesEnum.Stemming, reader.Value.ToString());
										break;
									case "Nationality":
										reader.Read();
										AddFilterControl(FilterData.FilterNamesEnum.Nationaliteit, reader.Value.ToString());
										break;
									case "Voice":
										reader.Read();
										AddFilterControl(FilterData.FilterNamesEnum.Stem, reader.Value.ToString());
										break;
									case "Category":
										reader.Read();
										AddFilterControl(FilterData.FilterNamesEnum.JingleCategorie, reader.Value.ToString());
										break;
									case "Year":
										reader.Read();
										// $eq|2014
										if (reader.Value != null)
										{
											AddFilterControl(FilterData.FilterNamesEnum.Jaartal, "$eq|" + reader.Value.ToString());
										}
										else
										{
											reader.Read();
											var year1 = reader.Value.ToString();

											reader.Read();
											AddFilterControl(FilterData.FilterNamesEnum.Jaartal, year1 + "|" + reader.Value.ToString());

											reader.Read();
											// This read lands on either a second operator name or
											// the closing brace, whose value is null.
											if (reader.Value != null)
											{
												var year2 = reader.Value.ToString();

												reader.Read();
												AddFilterControl(FilterData.FilterNamesEnum.Jaartal, year2 + "|" + reader.Value.ToString());
											}
										}
										break;
									case "PlaydurationInMs":
										// Skips the start of the object and the first operator
										// name to reach the lower bound. Two more reads skip the
										// second operator name to reach the upper bound. The token
										// order is assumed to be fixed.
										reader.Read();
										reader.Read();
										reader.Read();
										var time1 = Convert.ToInt32(reader.Value);
										reader.Read();
										reader.Read();
										var time2 = Convert.ToInt32(reader.Value);
										AddFilterControl(FilterData.FilterNamesEnum.AfspeelTijd, time1 + "|" + time2);
										break;
									case "Settings":
										reader.Read();
										reader.Read();
										reader.Read();
										// Only the first single digit in the value text is used,
										// so text containing "12" gives 1.
										int settingValue = Convert.ToInt32(Regex.Match(reader.Value.ToString(), @"\d").Value);
										var setting = (DigitaltrackSettingsEnum)((byte)settingValue);
										AddFilterControl(FilterData.FilterNamesEnum.TrackOpties, setting.ToString());
										break;
								}
							}
						}
					}
				}
			}

		}

		private void FormFilterOptions_Load(object sender, EventArgs e)
		{
			FormHelpers.SetCenterOnParent(this);
		}

		private void buttonX1_Click(object sender, EventArgs e)
		{
			// Adds a blank row for the user to fill in.
			AddFilterControl(FilterData.FilterNamesEnum.Empty, null);

		}

		private void AddFilterControl(FilterData.FilterNamesEnum FilterName, string Value)
		{
			UCFilterOption myControl = new UCFilterOption(_type, FilterName, Value, _includeBewaarTracks);
			myControl.Width = flowLayoutPanel1.Width - 10;
			// Removing a row renumbers the rest and detaches its change handler before the filter
			// is rerun without it.
			myControl.RemoveUserControlEvent += new EventHandler((o, args) =>
			{
				int index = this.flowLayoutPanel1.Controls.IndexOf((UserControl)o);
				flowLayoutPanel1.Controls.Remove((UserControl)o);
				RenumberControls();
				((UCFilterOption)o).DataChangedEvent -= Uc_DataChangedEvent;
				ExecuteFilter();
			});
			flowLayoutPanel1.Controls.Add(myControl);
			RenumberControls();
			((UCFilterOption)myControl).DataChangedEvent += Uc_DataChangedEvent;
		}

		private void Uc_DataChangedEvent(object sender, EventArgs e)
		{
			ExecuteFilter();
		}

		/// <summary>
		/// Numbers rows 1 to n in panel order, skipping any control that is not a filter row.
		/// </summary>
		private void RenumberControls()
		{
			int number = 1;
			foreach (Control element in this.flowLayoutPanel1.Controls)
			{
				UCFilterOption uc = element as UCFilterOption;
				if (uc != null)
				{
					uc.FilterNumber = number++;
				}
			}
		}

		/// <summary>
		/// Leaves the builder null when no row has a selection. The event is invoked without a null
		/// check, so a subscriber must exist for the current type.
		/// </summary>
		private void ExecuteFilter()
		{
			if (_type == TypeAudioItemsEnum.Track)
			{
				FilterDefinition<Track> builder = null;
				foreach (Control element in this.flowLayoutPanel1.Controls)
				{
					UCFilterOption uc = element as UCFilterOption;
					if (uc != null)
					{
						if (uc.FilterSelected())
						{
							// MongoDB's & operator joins definitions with AND, so every selected
							// row must match.
							if (builder == null)
								builder = uc.GetValueTrack();
							else
								builder = builder & uc.GetValueTrack();
						}
					}
				}
				ExecuteFilterTracksEvent(this, builder, flowLayoutPanel1.Controls.Count);
			}
			else
			{
				if (_type == TypeAudioItemsEnum.Jingle)
				{
					FilterDefinition<Jingle> builder = null;
					foreach (Control element in this.flowLayoutPanel1.Controls)
					{
						UCFilterOption uc = element as UCFilterOption;
						if (uc != null)
						{
							if (uc.FilterSelected())
							{
								if (builder == null)
									builder = uc.GetValueJingle();
								else
									builder = builder & uc.GetValueJingle();
							}
						}
					}
					ExecuteFilterJinglesEvent(this, builder, flowLayoutPanel1.Controls.Count);
				}
			}
		}

		private void buttonX3_Click(object sender, EventArgs e)
		{
			// Cleared rows keep their change handlers, but they are no longer in the panel.
			this.flowLayoutPanel1.Controls.Clear();
			RenumberControls();
			if (ExecuteFilterTracksEvent != null)
			{
				ExecuteFilterTracksEvent(this, null, 0);
			}
			if (ExecuteFilterJinglesEvent != null)
			{
				ExecuteFilterJinglesEvent(this, null, 0);
			}
		}

		/// <summary>
		/// Releases designer components before the base form cleanup runs.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. The image set here is replaced in the constructor for tracks and
		/// jingles.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFilterOptions));
			this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.buttonX3 = new DevComponents.DotNetBar.ButtonX();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonX1
			// 
			this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonX1.Image = Resources.Plus1;
			this.buttonX1.Location = new System.Drawing.Point(12, 12);
			this.buttonX1.Name = "buttonX1";
			this.buttonX1.Size = new System.Drawing.Size(48, 35);
			this.buttonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.buttonX1.TabIndex = 0;
			this.buttonX1.Click += new System.EventHandler(this.buttonX1_Click);
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.flowLayoutPanel1.Location = new System.Drawing.Point(12, 53);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(784, 348);
			this.flowLayoutPanel1.TabIndex = 1;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox1.Image = Resources.FileMusic1;
			this.pictureBox1.Location = new System.Drawing.Point(746, 12);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(50, 34);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 2;
			this.pictureBox1.TabStop = false;
			// 
			// buttonX3
			// 
			this.buttonX3.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonX3.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonX3.Image = Resources.Restart;
			this.buttonX3.Location = new System.Drawing.Point(12, 407);
			this.buttonX3.Name = "buttonX3";
			this.buttonX3.Size = new System.Drawing.Size(78, 37);
			this.buttonX3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.buttonX3.TabIndex = 4;
			this.buttonX3.Text = "Reset";
			this.buttonX3.Click += new System.EventHandler(this.buttonX3_Click);
			// 
			// FormFilterOptions
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(221)))), ((int)(((byte)(238)))));
			this.ClientSize = new System.Drawing.Size(808, 448);
			this.Controls.Add(this.buttonX3);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.flowLayoutPanel1);
			this.Controls.Add(this.buttonX1);
			this.DoubleBuffered = true;
			this.EnableGlass = false;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormFilterOptions";
			this.Text = "Filter";
			this.Load += new System.EventHandler(this.FormFilterOptions_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
