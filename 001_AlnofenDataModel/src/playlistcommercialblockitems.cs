/*
 * Entity for one commercial placed in a playlist's commercial block. It links a campaign, an
 * optional campaign audio file and the owning block, and server playlist rows point back to it.
 */
using Alnofen.DataModel.Interfaces;
using System;
using System.Collections.Generic;

namespace Alnofen.DataModel
{
    public class playlistcommercialblockitems : IDataEntitie
    {
		/// <summary>
		/// The explicit numbers keep any stored integer tied to the same member even if the members
		/// are reordered.
		/// </summary>
		public enum PositionTypeEnum { Random = 0, First = 1, AtBegin = 2, Middle = 3, AtLast = 4, Latest = 5 }

		public playlistcommercialblockitems()
		{
			this.serverplaylist = new HashSet<serverplaylist>();
		}

		public Guid id { get; set; }
		public Guid? cplanaudiofile_id { get; set; }
		public int position { get; set; }
		public Guid playlistcommercialblock_id { get; set; }
		public int position_type { get; set; }
		public Guid cplancampagne_id { get; set; }

		public virtual cplanaudiofiles cplanaudiofiles { get; set; }
		public virtual cplancampagnes cplancampagnes { get; set; }
		public virtual playlistcommercialblock playlistcommercialblock { get; set; }
		public virtual ICollection<serverplaylist> serverplaylist { get; set; }

		public bool CheckOnRelation()
		{
			return true;
		}

		/// <summary>
		/// Returns an empty string when cplanaudiofiles is null, which is possible because
		/// cplanaudiofile_id is nullable.
		/// </summary>
		public override string ToString()
		{
			return cplanaudiofiles != null ? cplanaudiofiles.ToString() : string.Empty;
		}
	}
}
