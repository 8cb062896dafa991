/*
 * Entity grouping the time-signal items generated for one playlist, with a status byte matching
 * the nested StatusEnum.
 */
using Alnofen.DataModel.Interfaces;
using System;
using System.Collections.Generic;

namespace Alnofen.DataModel
{
	public class tijdsein_playlist:IDataEntitie
	{
		/// <summary>
		/// Status enum
		/// </summary>
		public enum StatusEnum : byte { Unknown = 0, Ready = 1 }

		public tijdsein_playlist()
		{
			this.tijdsein_playlistitem = new HashSet<tijdsein_playlistitem>();
		}

		public Guid id { get; set; }
		/// <summary>
		/// StatusEnum defines only Unknown (0) and Ready (1).
		/// </summary>
		public byte status { get; set; }
		public Guid playlist_id { get; set; }

		public virtual playlists playlists { get; set; }
		public virtual ICollection<tijdsein_playlistitem> tijdsein_playlistitem { get; set; }

		public bool CheckOnRelation()
		{
			return true;
		}
	}
}
