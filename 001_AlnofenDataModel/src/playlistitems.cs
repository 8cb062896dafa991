/*
 * Entity for one entry of a playlist. The byte type_item selects which of the many nullable
 * foreign keys and navigation properties carries the content. ToString and the two flag properties
 * read that type to label the entry or classify it.
 */
using Alnofen.DataModel.Interfaces;
using System;
using System.Collections.Generic;

namespace Alnofen.DataModel
{
	public class playlistitems : IDataEntitie
	{
		public playlistitems()
		{
			this.serverplaylist = new HashSet<serverplaylist>();
		}

		public Guid id_playlist { get; set; }
		/// <summary>
		/// A byte, so positions within one playlist range from 0 to 255.
		/// </summary>
		public byte position { get; set; }
		public Guid id { get; set; }
		/// <summary>
		/// Cast to PlaylistItemTypeEnum in ToString and the flags below; a byte with no matching
		/// member falls to the default branch.
		/// </summary>
		public byte type_item { get; set; }
		public Guid? digitaltrack_id { get; set; }
		public Guid? jingle_id { get; set; }
		public Guid? audiofile { get; set; }
		public byte? server_status { get; set; }
		public byte? panic_status { get; set; }
		public Guid? feed_id { get; set; }
		public Guid? newsitems_id { get; set; }
		public Guid? playlistitems_mixdata_id { get; set; }
		public Guid? voicetrack_id { get; set; }
		public Guid? formatslists_id { get; set; }
		public Guid? cplancommercialblock_id { get; set; }
		public Guid? infoplanblocks_id { get; set; }
		public Guid? items_id { get; set; }
		public string data { get; set; }
		public Guid? stream_id { get; set; }

		public virtual audiofiles audiofiles { get; set; }
		public virtual cplancommercialblock cplancommercialblock { get; set; }
		public virtual digitaltracks digitaltracks { get; set; }
		public virtual feeds feeds { get; set; }
		public virtual formatslists formatslists { get; set; }
		public virtual jingles jingles { get; set; }
		public virtual newsitems newsitems { get; set; }
		public virtual playlists playlists { get; set; }
		public virtual voicetracks voicetracks { get; set; }
		public virtual ICollection<serverplaylist> serverplaylist { get; set; }
		public virtual infoplanblocks infoplanblocks { get; set; }
		public virtual items items { get; set; }
		public virtual playlistitems_mixdata playlistitems_mixdata { get; set; }
		public virtual streams streams { get; set; }

		public override string ToString()
		{
			// Reading a lazy navigation property or calling the related object's ToString can
			// throw; any exception falls back to the plain type name.
			try
			{
				switch ((PlaylistItemTypeEnum)type_item)
				{
					case PlaylistItemTypeEnum.AudioFile:
						// A null navigation property interpolates as an empty string, so an
						// unloaded AudioFile entry still yields "[AudioFile] ".
						return $"[AudioFile] {audiofiles }";
					case PlaylistItemTypeEnum.Jingle:
						return $"[Jingle] {jingles }";
					case PlaylistItemTypeEnum.Track:
						return $"[Track] {digitaltracks }";
					case PlaylistItemTypeEnum.Feed:
						return $"[Feed] {feeds }";
					case PlaylistItemTypeEnum.NewsItem:
						return $"[newsitem] {newsitems }";
					case PlaylistItemTypeEnum.Voicetrack:
						return $"[voicetrack] {voicetracks }";
					case PlaylistItemTypeEnum.CommercialBlock:
						return $"[commblock] {cplancommercialblock}";
					case PlaylistItemTypeEnum.InfoBlock:
						return $"[infoblock] {infoplanblocks}";
					case PlaylistItemTypeEnum.Item:
						return $"[item] {items}";
					case PlaylistItemTypeEnum.Event:
						// Event and Repeat entries have no own content link and show the formats
						// list they belong to, or nothing after the tag when it is null.
						return $"[Gebeurtenis] {(formatslists?.ToString() ?? "")}";
					case PlaylistItemTypeEnum.Repeat:
						return $"[Herhaling] {(formatslists?.ToString() ?? "")}";
					case PlaylistItemTypeEnum.Stream:
						return $"[Stream] {streams }";
					default:
						// For example, a type_item value outside the enum gives "[Unknown type] "
						// followed by the full class name.
						return $"[Unknown type] {base.ToString() }";
				}
			}
			catch
			{
				return base.ToString();
			}
		}

		/// <summary>
		/// True for commercial and info plan blocks, the two item types that expand into several
		/// server playlist rows.
		/// </summary>
		public bool IsBlockOfPlaylistItems => type_item == ((byte)PlaylistItemTypeEnum.CommercialBlock) || type_item == ((byte)PlaylistItemTypeEnum.InfoBlock);

		public bool IsEvent => type_item == ((byte)PlaylistItemTypeEnum.Event);
    }
}
