namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
	using JalleRio.Alnofen.CarmenSystem.Support;
	using System;
	using System.Linq;
	using global::Alnofen.DataModel;
	using System.Collections.Generic;

	/// <summary>
	/// General Business entity class that works across cplan tables.
	/// </summary>
	public class cplangeneralBE
	{
		/// <summary>
		/// Gets a PlaylistItemCommercial that combines all associated records/pingles etc. for a specific <paramref name="pCommercialBlockId"/> and <paramref name="pPlaylistId"/>.
		/// It can be used to play a complete commercial block, including all pingles before start, between commercials and after completion.
		/// </summary>
		/// <param name="pCommercialBlockId">the <see cref="playlistcommercialblock"/> where the source from by the <see cref="PlaylistItemCommercial"/> will be obtained from.</param>
		/// <param name="pPlaylistId">The <see cref="playlists"/> to get the audio audio items from.</param>
		/// <returns>A IList that can be used to enumerate.</returns>
		public static List<PlaylistItemCommercial> GetPlayItemsForHourAndBlock(Guid pCommercialBlockId, playlists pPlaylistId)
		{
			// The play order is start jingle, then commercials with a jingle between each pair,
			// then the end jingle.
			var lList = new List<PlaylistItemCommercial>();
			var lPosition = 0;

			// If the playlist has no block with this id, the result is an empty list, not null.
			var lPlaylistBlock =
				pPlaylistId.playlistcommercialblock.Where(a => a.cplancommercialblock_id == pCommercialBlockId)
					.FirstOrDefault();
			if (lPlaylistBlock != null)
			{
				// The start jingle is added only when the block has one, and it takes position 0.
				if (lPlaylistBlock.cplancommercialblock.cplanpinglesStartAvailable != null)
				{
					lList.Add(new PlaylistItemCommercial
					{
						TypeItem = PlaylistItemCommercial.Type.StartPingle,
						PlaylistCommerciaBlock = lPlaylistBlock,
						Position = lPosition++,
						ServerPlaylistId = lPlaylistBlock.serverplaylist.Count > 0 ? lPlaylistBlock.serverplaylist.First().id : Guid.Empty
					});
				}

				// Items are sorted by their stored position before they get sequential positions
				// here.
				var lItemsForPlaylistBlock = lPlaylistBlock.playlistcommercialblockitemsAvailable.ToList().OrderBy(x => x.position);
				if (lItemsForPlaylistBlock.Count() == 0)
				{
					// A block with no commercials returns null, even if a start jingle was already
					// added, so callers must check for null.
					lList = null;
				}
				else
				{
					foreach (var lItem in lItemsForPlaylistBlock)
					{
						lList.Add(new PlaylistItemCommercial
						{
							PlaylistCommercialBlockItem = lItem,
							TypeItem = PlaylistItemCommercial.Type.CommercialItem,
							PlaylistCommerciaBlock = lPlaylistBlock,
							Position = lPosition++,
							ServerPlaylistId = lPlaylistBlock.serverplaylist.Count > 0 ? lPlaylistBlock.serverplaylist.First().id : Guid.Empty
						});

						// No between-jingle follows the last commercial. For example, 3
						// commercials with all jingles give 1 + 3 + 2 + 1 = 7 items at positions 0
						// to 6.
						if (lPlaylistBlock.cplancommercialblock.cplanpinglesBetweenAvailable != null && !lItemsForPlaylistBlock.Last().Equals(lItem))
						{
							lList.Add(new PlaylistItemCommercial
							{
								TypeItem = PlaylistItemCommercial.Type.BetweenPingle,
								PlaylistCommerciaBlock = lPlaylistBlock,
								Position = lPosition++,
								ServerPlaylistId = lPlaylistBlock.serverplaylist.Count > 0 ? lPlaylistBlock.serverplaylist.First().id : Guid.Empty
							});
						}
					}
				}

				// The null check skips the end jingle when the block had no commercials.
				if (lList != null && lPlaylistBlock.cplancommercialblock.cplanpinglesLastAvailable != null)
				{
					lList.Add(new PlaylistItemCommercial
					{
						TypeItem = PlaylistItemCommercial.Type.EndPingle,
						PlaylistCommerciaBlock = lPlaylistBlock,
						Position = lPosition++,
						ServerPlaylistId = lPlaylistBlock.serverplaylist.Count > 0 ? lPlaylistBlock.serverplaylist.First().id : Guid.Empty
					});
				}
			}
			return lList;
		}

		/// <summary>
		/// Describes the commercial item to be played.
		/// </summary>
		public class PlaylistItemCommercial
		{
			/// <summary>
			/// The type of commercial item to be played.
			/// </summary>
			public enum Type
			{
				/// <summary>
				/// A starting pingle to play
				/// </summary>
				StartPingle,
				/// <summary>
				/// A pingle to play between items in the list.
				/// </summary>
				BetweenPingle,
				/// <summary>
				/// The ending pingle to play at the end the list.
				/// </summary>
				EndPingle,
				/// <summary>
				/// A commercial audio file to play.
				/// </summary>
				CommercialItem
			}

			/// <summary>
			/// Gets the cplan pingle related to this item, based on <see cref="TypeItem"/>. If this item is a commercial item, then this value is null.
			/// </summary>
			/// <value>The cplan pingle.</value>
			public cplanpingles CPlanPingle
			{
				get
				{
					// The jingle is read live from the block, so the block's navigation must still
					// be loaded when this is read.
					if (TypeItem == Type.StartPingle)
					{
						return PlaylistCommerciaBlock.cplancommercialblock.cplanpinglesStartAvailable;
					}
					if (TypeItem == Type.BetweenPingle)
					{
						return PlaylistCommerciaBlock.cplancommercialblock.cplanpinglesBetweenAvailable;
					}
					if (TypeItem == Type.EndPingle)
					{
						return PlaylistCommerciaBlock.cplancommercialblock.cplanpinglesLastAvailable;
					}
					return null;
				}
			}

			/// <summary>
			/// Gets the cplan audio file commercial. If this item is not a commercial item, then this value is null.
			/// </summary>
			/// <value>The commercial audio file.</value>
			public cplanaudiofiles CPlanAudioFile
			{
				get
				{
					// For commercial items, PlaylistCommercialBlockItem must be set, or this
					// throws.
					return TypeItem == Type.CommercialItem ? PlaylistCommercialBlockItem.cplanaudiofiles : null;
				}
			}

			/// <summary>
			/// Gets the applicable audio item, either <see cref="CPlanPingle"/> or <see cref="CPlanAudioFile"/>.
			/// </summary>
			/// <value>The audio item.</value>
			public global::Alnofen.DataModel.Interfaces.IAudioItem AudioItem
			{
				get
				{
					if (TypeItem == Type.StartPingle || TypeItem == Type.BetweenPingle || TypeItem == Type.EndPingle)
					{
						return CPlanPingle;
					}
					return TypeItem == Type.CommercialItem ? CPlanAudioFile : null;
				}
			}

			/// <summary>
			/// Gets or sets the playlist commercial block item to get a <see cref="cplanaudiofiles"/> from.
			/// </summary>
			/// <value>The play list commercial block item.</value>
			public playlistcommercialblockitems PlaylistCommercialBlockItem
			{
				get;
				set;
			}

			/// <summary>
			/// Gets or sets the playlist commercial block item.
			/// </summary>
			/// <value>The play list commercial block.</value>
			public playlistcommercialblock PlaylistCommerciaBlock { get; set; }

			/// <summary>
			/// Gets or sets the type of this item to play.
			/// </summary>
			/// <value>The type.</value>
			public Type TypeItem { get; set; }

			/// <summary>
			/// Gets or sets the position am audio item should be played at in the play list.
			/// </summary>
			/// <value>The position.</value>
			public int Position { get; set; }

			/// <summary>
			/// Gets or sets the server playlist identifier.
			/// </summary>
			/// <value>The server playlist identifier.</value>
			public Guid ServerPlaylistId { get; set; }
		}
	}
}
