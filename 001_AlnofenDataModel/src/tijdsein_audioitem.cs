/*
 * Entity for a time-signal audio item. It implements the shared audio item interface by mapping
 * its own columns and returning fixed values for members it lacks. Schedule entries in
 * tijdsein_audioschema place it on weekdays and hours, and CheckOnRelation reports whether any
 * exist.
 */
using System;
using System.Collections.Generic;
using Alnofen.DataModel.Interfaces;

namespace Alnofen.DataModel
{
	public class tijdsein_audioitem : IDataEntitie, IAudioItem, ITijdseinAudio
	{
		public tijdsein_audioitem()
		{
			this.tijdsein_playlistitem = new HashSet<tijdsein_playlistitem>();
			this.tijdsein_audioschema = new HashSet<tijdsein_audioschema>();
		}

		public Guid id { get; set; }
		public string title { get; set; }
		public string description { get; set; }
		public string soundfile { get; set; }
		public string checksum { get; set; }
		public int mix { get; set; }
		public int voorlooptijd { get; set; }
		public DateTime lastplayed { get; set; }
		public int countplayed { get; set; }
		// The item's fade row, which the audio item loaders include.
		public Nullable<System.Guid> fade { get; set; }
		public virtual digitalfade digitalfade { get; set; }
		public string peakfilename { get; set; }
		public int duration { get; set; }
		public string sounddisk { get; set; }
		public string soundpath { get; set; }
		public int sourceid { get; set; }
		public int timesonair { get; set; }
		public DateTime? lasttimeonair { get; set; }

		public virtual ICollection<tijdsein_playlistitem> tijdsein_playlistitem { get; set; }
		public virtual ICollection<tijdsein_audioschema> tijdsein_audioschema { get; set; }

		public bool AsAudioItemReady { get; set; }

		public tijdsein_audioitem This => this;

		/// <summary>
		/// An item counts as set only when it has a sound file name.
		/// </summary>
		public bool IsSet => !string.IsNullOrEmpty(soundfile);

		public bool CheckOnRelation()
		{
			// True only when at least one schedule entry references the item. Reading Count may
			// trigger a lazy load of the collection.
			return tijdsein_audioschema.Count > 0;
		}

		public override string ToString()
		{
			return string.IsNullOrEmpty(title) ? "Tijdsein: geen title" : title;
		}


		/// <summary>
		/// For example, sourceid 42 gives "TS42".
		/// </summary>
		public string SourceIdentity => $"TS{sourceid}";

		/// <summary>
		/// Fixed at zero; assignments are discarded, as with intro, outtro and cue below.
		/// </summary>
		public int autostart { get => 0; set { } }

		/// <summary>
		/// The mix value is passed as given and also as its absolute value. For example, mix -300
		/// gives FadeData(-300, 300).
		/// </summary>
		public IFadeData FadeOutData => new FadeData(mix, Math.Abs(mix));

		/// <summary>
		/// Always Tijdsein; the setter ignores the value.
		/// </summary>
		public TypeAudioItemsEnum TypeAudioItem { get => TypeAudioItemsEnum.Tijdsein; set { } }

		/// <summary>
		/// Yields the default date when lasttimeonair is null.
		/// </summary>
		DateTime IAudioItem.lasttimeonair { get => lasttimeonair.GetValueOrDefault(); set => lasttimeonair = value; }
		/// <summary>
		/// Time-signal items have no intro, outro or cue points, so these report 0.
		/// </summary>
		public int intro { get => 0; set { } }
		public int outtro { get => 0; set { } }
		public int cue { get => 0; set { } }

		public int? bitrate { get; set; }

		public ICollection<streamsurls> streamsurls { get; set; }
	}
}
