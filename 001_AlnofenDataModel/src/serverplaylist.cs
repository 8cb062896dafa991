/*
 * Entity for one row that a playout server plays at a given time. The int type tells which
 * nullable link (playlist item, commercial block item, campaign pingle, info plan pingle or spot,
 * time-signal item) the row describes. The flag property, CanRemoved and ToString all branch on
 * that type or the status byte.
 */
using System;
using Alnofen.DataModel.Interfaces;

namespace Alnofen.DataModel
{
    public class serverplaylist : IDataEntitie
	{
		public Guid id { get; set; }
		public Guid? playlistitem_id { get; set; }
		public Guid serverid { get; set; }
		/// <summary>
		/// Zero is the only status for which CanRemoved returns true.
		/// </summary>
		public byte status { get; set; }
		public Guid? followupid { get; set; }
		public byte displaystatus { get; set; }
		public DateTime playtime { get; set; }
		public bool inerror { get; set; }
		public Guid? playlistcommercialblockitem_id { get; set; }
		public int type { get; set; }
		public int position { get; set; }
		public Guid? cplanpingel_id { get; set; }
		public Guid? playlistcommercialblockforpingel_id { get; set; }
		public Guid? playlistinfoplanitem_id { get; set; }
		public Guid? infoplanpingle_id { get; set; }
		public Guid? playlistinfoplanrelated_id { get; set; }
		public Guid? tijdsein_playlistitem_id { get; set; }

		public virtual cplanpingles cplanpingles { get; set; }
		public virtual infoplanpingles infoplanpingles { get; set; }
		public virtual playlistcommercialblock playlistcommercialblock { get; set; }
		public virtual playlistcommercialblockitems playlistcommercialblockitems { get; set; }
		public virtual playlistinfoplan playlistinfoplan { get; set; }
		public virtual playlistinfoplan_items playlistinfoplan_items { get; set; }
		public virtual playlistitems playlistitems { get; set; }
		public virtual tijdsein_playlistitem tijdsein_playlistitem { get; set; }

		public bool CheckOnRelation()
		{
			return true;
		}

		/// <summary>
		/// Groups the two placeholder pingle types with the real info plan pingle type, the same
		/// three-way set that ToString uses.
		/// </summary>
		public bool IsInfoplanPingle
		{
			get
			{
				return (type == ((int)ServerPlaylistTypeEnum.InfoPlanPlaceholderPingle) || type == ((int)ServerPlaylistTypeEnum.InfoPlanPlaceholderPingleOptional))
					|| (type == ((int)ServerPlaylistTypeEnum.InfoPlanPingle));
			}
		}

		/// <summary>
		/// A row can be removed only while its status is still 0; any other status blocks removal.
		/// </summary>
		public bool CanRemoved()
		{
			return status == 0;
		}

		public override string ToString()
		{
			// The type decides which linked entity supplies the text. When that link is null, the
			// fallback names the type. For example, a CommercialBlock row without a loaded item
			// gives "serverplaylist - type: CommercialBlock". Any other type uses the playlist
			// item prefixed with "(SP)", or else the class name.
			if((type == ((int)ServerPlaylistTypeEnum.CampagnePingle))
				|| (type == ((int)ServerPlaylistTypeEnum.CampagnePingleOptional))
				|| (type == ((int)ServerPlaylistTypeEnum.CampagneAudioFile)))
				return cplanpingles?.ToString() ?? $"serverplaylist - type: {((ServerPlaylistTypeEnum)type)}";
			else if(type == ((int)ServerPlaylistTypeEnum.CommercialBlock))
				return playlistcommercialblockitems?.ToString() ?? $"serverplaylist - type: {((ServerPlaylistTypeEnum)type)}";
			else if((type == ((int)ServerPlaylistTypeEnum.InfoPlanPlaceholderPingle))
				|| (type == ((int)ServerPlaylistTypeEnum.InfoPlanPlaceholderPingleOptional))
				|| (type == ((int)ServerPlaylistTypeEnum.InfoPlanPingle)))
				return infoplanpingles?.ToString() ?? $"serverplaylist - type: {((ServerPlaylistTypeEnum)type)}";
			else if(type == ((int)ServerPlaylistTypeEnum.InfoPlanSpot))
				return playlistinfoplan_items?.infoplanspots.ToString() ?? $"serverplaylist - type: {((ServerPlaylistTypeEnum)type)}";
			else if (playlistitems != null)
				return $"(SP) {playlistitems.ToString()}";
			else
				return base.ToString();
		}
	}
}
