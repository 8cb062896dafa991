/*
 * Entity placing one info plan spot inside a playlist's info plan block. Server playlist rows can
 * refer back to it.
 */
using System;
using System.Collections.Generic;
using Alnofen.DataModel.Interfaces;

namespace Alnofen.DataModel
{
	public class playlistinfoplan_items : IDataEntitie
	{
		public playlistinfoplan_items()
		{
			this.serverplaylist = new HashSet<serverplaylist>();
		}

		public Guid id { get; set; }
		public Guid infoplanspot_id { get; set; }
		public Guid playlistinfoplan_id { get; set; }

		public virtual infoplanspots infoplanspots { get; set; }
		public virtual playlistinfoplan playlistinfoplan { get; set; }
		public virtual ICollection<serverplaylist> serverplaylist { get; set; }

		public bool CheckOnRelation()
		{
			return true;
		}
	}
}
