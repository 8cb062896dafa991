using Alnofen.DataModel.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alnofen.DataModel
{
	/// <summary>
	/// Commercial block placed in one playlist, linking a planned commercial block to that
	/// playlist; it owns its items and any queue entries that point at it.
	/// </summary>
	public class playlistcommercialblock : IDataEntitie
	{
		/// <summary>
		/// Collections start empty so navigation code can add without a null check before the
		/// entity is loaded.
		/// </summary>
		public playlistcommercialblock()
		{
			this.playlistcommercialblockitems = new HashSet<playlistcommercialblockitems>();
			this.serverplaylist = new HashSet<serverplaylist>();
		}

		public Guid id { get; set; }
		public Guid cplancommercialblock_id { get; set; }
		public Guid playlist_id { get; set; }

		public virtual cplancommercialblock cplancommercialblock { get; set; }
		public virtual playlists playlists { get; set; }
		public virtual ICollection<playlistcommercialblockitems> playlistcommercialblockitems { get; set; }
		public virtual ICollection<serverplaylist> serverplaylist { get; set; }

		/// <summary>
		/// Items whose campaign and audio file both have record_status 1; anything else is left out
		/// of playout.
		/// </summary>
		public IEnumerable<playlistcommercialblockitems> playlistcommercialblockitemsAvailable
		{
			get
			{
				// Deferred query: it touches the lazy-loaded campaign and audio file of every
				// item, so a null campaign throws when enumerated; a missing audio file is skipped.
				var exlist = from a in playlistcommercialblockitems
							 where a.cplancampagnes.record_status == 1
								&& a.cplanaudiofiles != null
								&& a.cplanaudiofiles.record_status == 1
							 select a;

				return exlist;
			}
		}

		public bool CheckOnRelation()
		{
			return true;
		}
	}
}
