/*
 * Entity that ties a playlist to an info plan block. It owns the info plan items chosen for that
 * placement and the server playlist rows that refer to it.
 */
using System;
using System.Collections.Generic;
using Alnofen.DataModel.Interfaces;

namespace Alnofen.DataModel
{
	public class playlistinfoplan : IDataEntitie
	{
		public playlistinfoplan()
		{
			// Both collections start as empty HashSets, so items can be added to a new entity
			// before it is loaded or saved.
			this.playlistinfoplan_items = new HashSet<playlistinfoplan_items>();
			this.serverplaylist = new HashSet<serverplaylist>();
		}

		public Guid id { get; set; }
		public Guid playlist_id { get; set; }
		public Guid infoplanblock_id { get; set; }

		public virtual playlists playlists { get; set; }
		public virtual ICollection<playlistinfoplan_items> playlistinfoplan_items { get; set; }
		public virtual ICollection<serverplaylist> serverplaylist { get; set; }
		public virtual infoplanblocks infoplanblocks { get; set; }

		public bool CheckOnRelation()
		{
			return true;
		}
	}
}
