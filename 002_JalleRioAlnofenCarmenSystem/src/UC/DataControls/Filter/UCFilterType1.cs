/*
 * A WinForms filter input built on a single drop-down list. On load it fills the list from one
 * lookup table in the Alnofen entity context, chosen by FilterOption.Name, and on request it turns
 * the selected item's description into a MongoDB filter for tracks or jingles. FilterOption must
 * be set before the control loads, and SetValue must be called before load if an entry should be
 * preselected. Each selection change raises DataChangedEvent so the owner can react.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Alnofen.DataModel;
using MongoDB.Driver;
using JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels;
using JalleRio.Alnofen.CarmenSystem.UC.DataControls.Filter;
using FilterDefinition = MongoDB.Driver.FilterDefinition<JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels.Track>;
using static JalleRio.Alnofen.CarmenSystem.UC.DataControls.FilterData;

namespace JalleRio.Alnofen.CarmenSystem.UC.DataControls.Filter
{
	public class UCFilterType1 : UserControl, IFilterInputControl
	{
		/// <summary>
		/// Description passed to SetValue; it is only read in OnLoad to choose the initial
		/// selection, so setting it after load does not change the list.
		/// </summary>
		private string value;

		private IContainer components;

		private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx1;

		public UCFilterType1()
		{
			InitializeComponent();
			// Set after InitializeComponent so these replace the designer's DisplayMember of
			// "Text".
			comboBoxEx1.ValueMember = "id";
			comboBoxEx1.DisplayMember = "description";

		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			List<InputControlItem> list = null;

			// The context is disposed when this block ends, which is why every query is
			// materialised with ToList inside it.
			using (AlnofenEntities carmenContext = new AlnofenEntities())
			{
				switch (this.FilterOption.Name)
				{
					case FilterNamesEnum.TrackType:
					{
						// First throws if no track type with type 2 exists. That row is left out
						// of the list unless IncludeBewaarTracks is true.
						var tracktypeBewaarTracks = carmenContext.digitaltracktypes.First(a => a.type == 2);
						
						// Read without change tracking, sorted by description and projected to
						// InputControlItem, as in every case below.
						list = carmenContext.digitaltracktypes
							.AsNoTracking()
							.Where(a => this.IncludeBewaarTracks || a.id != tracktypeBewaarTracks.id)
							.OrderBy(a => a.description)
							.Select(a => new InputControlItem()
							{
								Id = a.id,
								Description = a.description
							}).ToList();
						break;
					}

					case FilterNamesEnum.Genre:
					{
						list = carmenContext.digitalgenre.AsNoTracking()
							.OrderBy(a => a.description)
							.Select(a => new InputControlItem()
							{
								Id = a.id,
								Description = a.description
							}).ToList();
						break;
					}

					case FilterNamesEnum.Subgenre:
					{
						list = carmenContext.digitalsubgenre.AsNoTracking()
							.OrderBy(a => a.description)
							.Select(a => new InputControlItem()
							{
								Id = a.id,
								Description = a.description
							}).ToList();
						break;
					}

					case FilterNamesEnum.Tempo:
					{
						list = carmenContext.digitaltempo.AsNoTracking()
							.OrderBy(a => a.description)
							.Select(a => new InputControlItem()
							{
								Id = a.id,
								Description = a.description
							}).ToList();
						break;
					}

					case FilterNamesEnum.Taal:
					{
						list = carmenContext.digitallanguage.AsNoTracking()
							.OrderBy(a => a.description)
							.Select(a => new InputControlItem()
							{
								Id = a.id,
								Description = a.description
							}).ToList();
						break;
					}

					case FilterNamesEnum.Stemming:
					{
						list = carmenContext.digitalmood.AsNoTracking()
							.OrderBy(a => a.description)
							.Select(a => new InputControlItem()
							{
								Id = a.id,
								Description = a.description
							}).ToList();
						break;
					}

					case FilterNamesEnum.Nationaliteit:
					{
						list = carmenContext.digitalnationality.AsNoTracking()
							.OrderBy(a => a.description)
							.Select(a => new InputControlItem()
							{
								Id = a.id,
								Description = a.description
							}).ToList();
						break;
					}

					case FilterNamesEnum.Stem:
					{
						list = carmenContext.digitalvoice.AsNoTracking()
							.OrderBy(a => a.description)
							.Select(a => new InputControlItem()
							{
								Id = a.id,
								Description = a.description
							}).ToList();
						break;
					}

					case FilterNamesEnum.JingleCategorie:
					{
						list = carmenContext.jinglescategorie.AsNoTracking()
							.OrderBy(a => a.description)
							.Select(a => new InputControlItem()
							{
								Id = a.id,
								Description = a.description
							}).ToList();
						break;
					}

					default:
					{
						// Any filter name without a lookup table here makes the control fail to
						// load.
						throw new ArgumentOutOfRangeException();
					}
				}
			}

			// list is non-null here because every case either assigns it or throws.
			comboBoxEx1.Items.AddRange(list.ToArray());
			if (comboBoxEx1.Items.Count > 0)
			{
				// With no SetValue, index 0 (the alphabetically first description) is chosen. If
				// value is "X" and no description equals it, FirstOrDefault gives null and IndexOf
				// gives -1, which leaves nothing selected. Setting SelectedIndex fires
				// SelectedIndexChanged, so DataChangedEvent can be raised during load.
				comboBoxEx1.SelectedIndex = (value != null) ? comboBoxEx1.Items.IndexOf(list.FirstOrDefault(a => a.Description == this.value)) : 0;
			}
		}

		public event EventHandler DataChangedEvent;

		public FilterOption FilterOption { get; set; }

		public bool IncludeBewaarTracks { get; set; }

		public FilterDefinition GetValueForTrack()
		{
			// SelectedItem.ToString returns the item's Description, trimmed. It is null only when
			// nothing is selected.
			string itemSelected = comboBoxEx1.SelectedItem?.ToString().Trim();
			if (itemSelected == null)
			{
				// An empty filter puts no condition on tracks.
				return FilterDefinition.Empty;
			}
			
			switch (this.FilterOption.Name)
			{
				case FilterNamesEnum.TrackType:
					return Builders<Track>.Filter.Eq(a => a.TrackType, itemSelected);
				case FilterNamesEnum.Genre:
					// A genre matches if it is in any of the three genre slots. Selecting "Jazz"
					// matches a track whose Genre2 is "Jazz" even when Genre1 differs.
					return Builders<Track>.Filter.Eq(a => a.Genre1, itemSelected) | Builders<Track>.Filter.Eq(a => a.Genre2, itemSelected) | Builders<Track>.Filter.Eq(a => a.Genre3, itemSelected);
				case FilterNamesEnum.Subgenre:
					return Builders<Track>.Filter.Eq(a => a.Subgenre1, itemSelected) | Builders<Track>.Filter.Eq(a => a.Subgenre2, itemSelected) | Builders<Track>.Filter.Eq(a => a.Subgenre3, itemSelected);
				case FilterNamesEnum.Taal:
					return Builders<Track>.Filter.Eq(a => a.Language, itemSelected);
				case FilterNamesEnum.Tempo:
					return Builders<Track>.Filter.Eq(a => a.Tempo, itemSelected);
				case FilterNamesEnum.Stemming:
					return Builders<Track>.Filter.Eq(a => a.Mood, itemSelected);
				case FilterNamesEnum.Nationaliteit:
					return Builders<Track>.Filter.Eq(a => a.Nationality, itemSelected);
				case FilterNamesEnum.Stem:
					return Builders<Track>.Filter.Eq(a => a.Voice, itemSelected);
				default:
					// JingleCategorie is loaded by OnLoad but has no track field here, so it
					// throws.
					throw new InvalidOperationException();
			}

			
		}

		/// <summary>
		/// Only Tempo and JingleCategorie map to jingle fields; every other filter name throws.
		/// </summary>
		public FilterDefinition<Jingle> GetValueForJingle()
		{
			string itemSelected = comboBoxEx1.SelectedItem?.ToString().Trim();
			if (itemSelected == null)
			{
				return FilterDefinition<Jingle>.Empty;
			}
			
			switch (this.FilterOption.Name)
			{
				case FilterNamesEnum.Tempo:
					return Builders<Jingle>.Filter.Eq(a => a.Tempo, itemSelected);
	
				case FilterNamesEnum.JingleCategorie:
					return Builders<Jingle>.Filter.Eq(a => a.Category, itemSelected);
				
				default:
					throw new InvalidOperationException();
			}

			
		}

		public bool FilterSelected()
		{
			return this.comboBoxEx1.SelectedItem != null;
		}

		/// <summary>
		/// Null or empty input is ignored, keeping any earlier value.
		/// </summary>
		public void SetValue(string Value)
		{
			if (string.IsNullOrEmpty(Value))
			{
				return;
			}

			this.value = Value;
		}

		private void comboBoxEx1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Sends null instead of EventArgs.Empty, so handlers must not dereference e.
			this.DataChangedEvent?.Invoke(this, null);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.comboBoxEx1 = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.SuspendLayout();
			// 
			// comboBoxEx1
			// 
			this.comboBoxEx1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.comboBoxEx1.DisplayMember = "Text";
			this.comboBoxEx1.DrawMode = DrawMode.OwnerDrawFixed;
			this.comboBoxEx1.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxEx1.FormattingEnabled = true;
			this.comboBoxEx1.ItemHeight = 15;
			this.comboBoxEx1.Location = new Point(0, 0);
			this.comboBoxEx1.Name = "comboBoxEx1";
			this.comboBoxEx1.Size = new Size(177, 21);
			this.comboBoxEx1.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
			this.comboBoxEx1.TabIndex = 0;
			this.comboBoxEx1.SelectedIndexChanged += new EventHandler(this.comboBoxEx1_SelectedIndexChanged);
			// 
			// UCFilterType1
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.comboBoxEx1);
			this.Name = "UCFilterType1";
			this.Size = new Size(183, 21);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// List entry whose ToString returns Description. That is the text the filter methods
		/// compare against the MongoDB fields.
		/// </summary>
		public class InputControlItem
		{
			public Guid Id { get; set; }

			public string Description { get; set; }

			public override string ToString()
			{
				return Description;
			}
		}
	}
}
