/*
 * Voice track entity exposed as an IAudioItem. Only id, isrecorded, soundfile, duration, fade,
 * digitalfade, peakfilename, AsAudioItemReady and streamsurls hold data. The other IAudioItem
 * members return fixed values (0, null, "Voice track" or DateTime.MinValue) and their setters
 * discard writes, so anything assigned through the interface is lost. The constructor starts
 * playlistitems as an empty set.
 */
using Alnofen.DataModel.Interfaces;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Alnofen.DataModel
{
	public class voicetracks : IDataEntitie, IFormatItem, IAudioItem
	{
		public Guid id { get; set; }
		public bool isrecorded { get; set; }
		public string soundfile { get; set; }
		public int duration { get; set; }
		// The item's fade row, which the audio item loaders include.
		public Nullable<System.Guid> fade { get; set; }
		public virtual digitalfade digitalfade { get; set; }
		public string peakfilename { get; set; }
		public bool AsAudioItemReady { get; set; }

		public bool CheckOnRelation()
		{
			return true;
		}

		public virtual ICollection<playlistitems> playlistitems { get; set; }

		public voicetracks()
		{
			this.playlistitems = new HashSet<playlistitems>();
		}

		#region IFormatItem Members

		public override string ToString()
		{
			return string.Format("[Voice track] File: {0}", (this.soundfile == null ? "(not set)" : this.soundfile));
		}

		#endregion

		#region IAudioItem Members

		/// <summary>
		/// True once soundfile is non-empty. ToString prints "(not set)" only when soundfile is
		/// null, so an empty name prints as blank.
		/// </summary>
		public bool IsSet
		{
			get { return !string.IsNullOrEmpty(this.soundfile); }
		}

		public int sourceid
		{
			get { return 0; }
		}

		public string SourceIdentity
		{
			get { return "VT"; }
		}

		public string sounddisk
		{
			get { return null; }
			set {  }
		}

		public string soundpath
		{
			get { return null; }
			set {  }
		}

		public int autostart
		{
			get { return 0; }
			set {  }
		}

		public int mix
		{
			get { return 0; }
			set {  }
		}

		public int intro
		{
			get { return 0; }
			set {  }
		}

		public int outtro
		{
			get { return 0; }
			set {  }
		}

		public int cue
		{
			get { return 0; }
			set {  }
		}

		public string title
		{
			get { return "Voice track"; }
			set {  }
		}

		public string checksum
		{
			get { return null; }
			set {  }
		}

		/// <summary>
		/// Ignores the digitalfade row and always returns a new FadeData with start 0, length 0 and
		/// no row.
		/// </summary>
		public IFadeData FadeOutData
		{
			get { return new FadeData(0, 0); }
		}

		/// <summary>
		/// Always reads Voicetrack, which is 10 in TypeAudioItemsEnum, and drops any assigned
		/// value.
		/// </summary>
		public TypeAudioItemsEnum TypeAudioItem
		{
			get { return TypeAudioItemsEnum.Voicetrack; }
			set {  }
		}

		public int timesonair
		{
			get { return 0; }
			set {  }
		}

		public DateTime lasttimeonair
		{
			get { return DateTime.MinValue; }
			set {  }
		}

		public int? bitrate
		{
			get { return null; }
			set { }
		}

		public ICollection<streamsurls> streamsurls { get; set; }
		#endregion
	}
}
