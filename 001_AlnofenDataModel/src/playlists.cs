/*
 * Entity for one hourly playlist of a system edition. It carries its status, panic flag, lock
 * owner and lock type, and owns the playlist items, commercial blocks, info plan blocks and
 * time-signal playlists built for that hour. ToString gives a display line built from the hour and
 * edition.
 */
using System;
using System.Collections.Generic;
using Alnofen.DataModel.Interfaces;

namespace Alnofen.DataModel
{
    public class playlists : IDataEntitie
	{
		/// <summary>
		/// Status enum
		/// </summary>
		public enum StatusEnum : byte { Unknown = 0, Ready = 1, Sended = 2, IsPanic = 3, IsEmpty = 4 }

		/// <summary>
		/// Locked type enum
		/// </summary>
		public enum LockedType : byte { None = 0, VTRec = 1 }

		public playlists()
		{
			this.playlistcommercialblock = new HashSet<playlistcommercialblock>();
			this.playlistinfoplan = new HashSet<playlistinfoplan>();
			this.playlistitems = new HashSet<playlistitems>();
			this.tijdsein_playlist = new HashSet<tijdsein_playlist>();
		}

		public Guid id { get; set; }
		public DateTime datehour { get; set; }
		/// <summary>
		/// Stored as a byte that matches the byte-based StatusEnum above.
		/// </summary>
		public byte status { get; set; }
		public bool? panicplaylist { get; set; }
		public Guid? systemedition_id { get; set; }
		public DateTime? startplaying { get; set; }
		public Guid? buildwithformat_id { get; set; }
		public bool locked { get; set; }
		public Guid? lockedby { get; set; }
		/// <summary>
		/// An int, while LockedType is byte-based, so it needs a cast when compared with that enum.
		/// </summary>
		public int lockedtype { get; set; }

		public virtual formats formats { get; set; }
		public virtual ICollection<playlistcommercialblock> playlistcommercialblock { get; set; }
		public virtual ICollection<playlistinfoplan> playlistinfoplan { get; set; }
		public virtual ICollection<playlistitems> playlistitems { get; set; }
		public virtual systemeditions systemeditions { get; set; }
		public virtual users_account users_account { get; set; }
		public virtual ICollection<tijdsein_playlist> tijdsein_playlist { get; set; }

		public bool CheckOnRelation()
		{
			return true;
		}

		public override string ToString()
		{
			// ToLocalTime treats a DateTime of unspecified kind as UTC. The format uses the
			// current culture's full month name, a day without a leading zero and 24-hour time.
			return $"Playlist {datehour.ToLocalTime().ToString("d MMMM yyyy, HH:mm") } uur, editie {systemeditions }";
		}
	}
}
