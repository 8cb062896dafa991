/*
 * Entity for one entry of a time-signal playlist. type_item selects which of the nullable links
 * (audio item, news item, campaign pingle or audio file, info plan pingle or spot) holds the
 * content, and blokgroup places it before or after the signal or in neither group. ToString labels
 * the entry from that type.
 */
using System;
using System.Collections.Generic;
using Alnofen.DataModel.Interfaces;

namespace Alnofen.DataModel
{
	public class tijdsein_playlistitem : IDataEntitie
	{

		/// <summary>
		/// The values are fixed, so the byte stored in type_item maps to the same member.
		/// </summary>
		public enum TypeEnum { TijdseinAudioItem = 0, TijdseinNewsItem = 1, TijdseinCPlanPingle = 2, TijdseinCPlanAudioFile = 3, TijdseinInfoPlanPingle = 4, TijdseinInfoPlanSpotAudio = 5 }
		/// <summary>
		/// Adds None (2) next to the Before and After values used by tijdsein_blok.
		/// </summary>
		public enum BlokGroup { Before = 0, After = 1, None = 2 }

		public tijdsein_playlistitem()
		{
			this.serverplaylist = new HashSet<serverplaylist>();
		}

		public Guid id { get; set; }
		public int position { get; set; }
		public Guid? tijdsein_audioitem_id { get; set; }
		public Guid? tijdsein_newsitem_id { get; set; }
		public byte type_item { get; set; }
		public Guid id_tijdseinplaylist { get; set; }
		public Guid? tijdsein_cplanpingles_id { get; set; }
		public Guid? tijdsein_cplanaudiofiles_id { get; set; }
		public Guid? tijdsein_infoplanpingles_id { get; set; }
		public Guid? tijdsein_infoplanspots_id { get; set; }
		/// <summary>
		/// An int, while type_item is a byte; both are read by casting to the nested enums.
		/// </summary>
		public int blokgroup { get; set; }

		public virtual cplanaudiofiles cplanaudiofiles { get; set; }
		public virtual cplanpingles cplanpingles { get; set; }
		public virtual infoplanpingles infoplanpingles { get; set; }
		public virtual infoplanspots infoplanspots { get; set; }
		public virtual newsitems newsitems { get; set; }
		public virtual ICollection<serverplaylist> serverplaylist { get; set; }
		public virtual tijdsein_audioitem tijdsein_audioitem { get; set; }
		public virtual tijdsein_playlist tijdsein_playlist { get; set; }

		public bool CheckOnRelation()
		{
			return true;
		}

		public override string ToString()
		{
			// The case order differs from the enum order but each value has its own branch.
			// type_item 6 or higher returns only the class name.
			switch((TypeEnum)type_item)
			{
				case TypeEnum.TijdseinAudioItem:
					return $"[tijdsein - audioitem] {tijdsein_audioitem}";
				case TypeEnum.TijdseinNewsItem:
					return $"[tijdsein - newsitem] {newsitems}";
				case TypeEnum.TijdseinCPlanAudioFile:
					return $"[tijdsein - cplan audiofile] {cplanaudiofiles}";
				case TypeEnum.TijdseinCPlanPingle:
					return $"[tijdsein - cplan pingle] {cplanpingles}";
				case TypeEnum.TijdseinInfoPlanPingle:
					return $"[tijdsein - infoplan pingle] {infoplanpingles}";
				case TypeEnum.TijdseinInfoPlanSpotAudio:
					return $"[tijdsein - inofplan spot] {infoplanspots}";
				default:
					return base.ToString();
			}
		}
	}

}
