/*
 * Keeps the server playlist in ServerPlaylistBindingList tidy and answers lookups on it.
 * CheckPlaylist prunes items whose playlist hour lies before the current hour. The other methods
 * find neighbouring items by PositionServerPlaylist or PlayTime: the next item to play, the next
 * available item, or the commercial and info blocks an item belongs to. CheckPlaylist and both
 * GetNextAvailable lookups hold LockObjectPlaylist, while the remaining lookups read the list
 * without it.
 */
using MongoDB.Driver;
using JalleRio.Alnofen.CarmenSystem.Configuration;
using JalleRio.Alnofen.CarmenSystem.Configuration.ServerConfig;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2.Data;
using Alnofen.DataModel;

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace JalleRio.Alnofen.CarmenSystem.Modules.Server2
{
	public partial class serverplaylistAdmin
    {
		/// <summary>
		/// Does nothing in Slave mode. With forNextHour set, removeNotBefore takes the forced
		/// time-signal start only when four things hold: no feed player is playing, no automaat
		/// player is playing a stream, that start is still in the future, and the coming type is
		/// within 5 seconds. Otherwise it stays MinValue and nothing is protected.
		/// </summary>
		public void CheckPlaylist(bool forNextHour = false)
		{
			if (ServerConfiguration.Default.AutomaatSection.ServerMode == AutomaatSection.ServerModeEnum.Slave)
				return;
			
			lock (LockObjectPlaylist)
			{
				DateTime removeNotBefore = DateTime.MinValue;
				if (forNextHour)
				{
					if (!ServerData.Default.CarmenAudioPlayerDataCollection.Any(a => a.PlayerType == PlayerTypeEnum.Feed && a.IsPlayingAnItem()))
					{
						if (!ServerData.Default.CarmenAudioPlayerDataCollection.Any(a => a.PlayerType == PlayerTypeEnum.AutomaatPlayer &&
							a.IsPlayingAnItem() &&
							a.GetPlayingCarmenAudioFile != null &&
							a.GetPlayingCarmenAudioFile.ServerplaylistData.IsStream))
						{
							if (ServerData.Default.TijdseinTimeToForceStartTijdsein != null)
							{
								if (ServerData.Default.TijdseinTimeToForceStartTijdsein.Value > TimeControl.CurrentTimeUtc)
								{
									if (ServerData.Default.TijdseinComingType != null)
									{
										if (ServerData.Default.TijdseinComingType.Value == ServerTijdseinValuesEnum.TijdseinComing_within5Seconds)
										{
											removeNotBefore = ServerData.Default.TijdseinTimeToForceStartTijdsein.Value;
										}
									}
								}
							}
						}
					}

				}
				LogData("CheckPlaylist", "removeNotBefore: " + removeNotBefore.ToString());

				// A link group of a past hour is removed only as a whole, and only when every
				// member is played and no longer tied to a player. A single pending member keeps
				// the entire group.
				List<IGrouping<Guid, serverplaylistData>> byRealGroupItem = ServerPlaylistBindingList.Where(a => a.DateHourPlaylist < ServerData.Default.CurrentHourUtc && a.IsLinked).GroupBy(a => a.LinkGroup.Value).ToList();
				foreach (var linkedgroup in byRealGroupItem)
				{
					if (linkedgroup.Where(a => a.GetCarmenAudioPlayerRelated == null && a.IsPlayed).Count() == linkedgroup.Count())
					{
						foreach (var linkedgroupitem in linkedgroup)
						{
							RemoveFromServerplaylist(linkedgroupitem, false);
						}
					}
				}

				// ToList takes a snapshot, so removing items does not alter the sequence being
				// iterated.
				foreach (serverplaylistData srvPlaylist in ServerPlaylistBindingList.Where(a => a.DateHourPlaylist < ServerData.Default.CurrentHourUtc && !a.IsLinked).ToList())
				{
					if (srvPlaylist.IsPlaying == false)
					{
						// An item is kept when its PlayTime is earlier than the protection time.
						// For example, with removeNotBefore at 10:00:04, an item at 09:59:50
						// stays; once removeNotBefore is MinValue, it is removed.
						if (!removeNotBefore.Equals(DateTime.MinValue) && srvPlaylist.PlayTime < removeNotBefore)
						{
							LogData("CheckPlaylist", "not remove: " + srvPlaylist + ", checktime: " + removeNotBefore.ToString());
						}
						else
						{
							RemoveFromServerplaylist(srvPlaylist, false);
						}
					}
				}
				// Loaded-hour records marked MustRemoved are dropped only once no item of that
				// hour remains in the list.
				foreach (LoadedPlaylistInServerplaylistData plist in _loadedplaylisthours.Where(a => a.MustRemoved).ToList())
				{
					if (ServerPlaylistBindingList.Where(a => a.DateHourPlaylist == plist.DateHourPlaylist).Count() == 0)
					{
						_loadedplaylisthours.Remove(plist);
					}
				}
			}
		}
		public void ChangeDifferentPlayTime(serverplaylistData pSrvPlaylist, TimeSpan pDifferentInTime)
		{
			// Subtracts the offset, so 10:00:30 minus 00:00:10 gives 10:00:20, and a negative
			// offset moves the item later.
			pSrvPlaylist.PlayTime -= pDifferentInTime;
		}
		public serverplaylistData GetPlaylistItemForNextCommercialBlock()
		{
			// Takes the first match in list order, not the earliest PlayTime, among commercial
			// items of the current hour due now or later.
			serverplaylistData found = ServerPlaylistBindingList.Where(x => x.DateHourPlaylist.Equals(ServerData.Default.CurrentHourUtc) && x.IsCommercialBlockAudioItem && x.PlayTime >= TimeControl.CurrentTimeUtc).FirstOrDefault();
			if (found != null)
				return found;

			return null;
		}
		/// <summary>
		/// Vind eerste serverplaylist bij commerciele blok van bijpassende srvplaylist
		/// </summary>
		public List<serverplaylistData> GetFirstServerplaylistDataOfCommercialInfoBlock(serverplaylistData pSelected)
		{
			
			// Returns null rather than an empty list for items outside info or commercial blocks.
			if (!pSelected.IsInfoOrCommercialAudioItem)
				return null;

			List<serverplaylistData> Found = new List<serverplaylistData>();
			// Walks backwards: it collects pSelected's block, then inspects the item just before
			// that block. If that item is also info or commercial, it repeats from there, so
			// adjacent blocks merge. The walk stops at the list start or at a non-block item.
			while (true)
			{
				List<serverplaylistData> group = GetCommercialInfoBlockItemsRelated(pSelected);
				
				Found.AddRange(group);

				serverplaylistData getPrev = ServerPlaylistBindingList
					.Where(x => x.PositionServerPlaylist < group.First().PositionServerPlaylist)
					.OrderBy(x => x.PositionServerPlaylist)
					.LastOrDefault();
				if (getPrev == null)
					break;
				if (!getPrev.IsInfoOrCommercialAudioItem)
					break;
				
				pSelected = getPrev;
			}
					
			return Found.OrderBy(x => x.PositionServerPlaylist).ToList();
		}
		/// <summary>
		/// Haal alle srvplaylists op die bij deze zelfde blok horen (info, commerciale)
		/// </summary>
		public List<serverplaylistData> GetCommercialInfoBlockItemsRelated(serverplaylistData pSelected)
		{
			// Only time-signal-free items of the same Playlist qualify, matched on the commercial
			// block or the info plan block according to pSelected's kind.
			return ServerPlaylistBindingList.Where(x => !x.IsTijdseinItem && x.Playlist.Equals(pSelected.Playlist) &&
				((pSelected.IsCommercialBlockAudioItem && x.IsCommercialBlockAudioItem && x.PlaylistItemCommercial.PlaylistCommerciaBlock.Equals(pSelected.PlaylistItemCommercial.PlaylistCommerciaBlock)) ||
				 (pSelected.IsInfoBlockAudioItem && x.IsInfoBlockAudioItem && x.PlaylistInfoplanItem.PlaylistInfoPlanBlock.Equals(pSelected.PlaylistInfoplanItem.PlaylistInfoPlanBlock))))
				.OrderBy(x => x.PositionServerPlaylist).ToList();
		}
		public serverplaylistData GetNextPlayingServerItem()
		{
			// A set StartPosition overrides the played history.
			if (StartPosition != null)
				return StartPosition;

			// Null when nothing has played yet, or when the last played, error-free item is the
			// final position.
			serverplaylistData lastplayed = ServerPlaylistBindingList.Where(x => x.IsPlayed && !x.inerror).OrderBy(x => x.PositionServerPlaylist).LastOrDefault();
			if (lastplayed != null)
			{
				return ServerPlaylistBindingList.Where(x => x.PositionServerPlaylist > lastplayed.PositionServerPlaylist)
					.OrderBy(x => x.PositionServerPlaylist).FirstOrDefault();
			}
			return null;
		}
		public serverplaylistData GetNextAvailablePlaylistItemByItem(serverplaylistData PlaylistItem)
		{
			serverplaylistData found = null;

			lock (LockObjectPlaylist)
			{
				// First match in list order, not sorted, after the given position.
				found = ServerPlaylistBindingList.Where(a => a.PositionServerPlaylist > PlaylistItem.PositionServerPlaylist && !a.IsEvent && a.IsAvailable).FirstOrDefault();
			}

			return found;
		}
		public serverplaylistData GetNextAvailablePlaylistItemByTime(serverplaylistData PlaylistItem)
		{
			serverplaylistData found = null;
			lock (LockObjectPlaylist)
			{
				// Requires both a later PlayTime and a later position, then picks the earliest
				// PlayTime.
				found = ServerPlaylistBindingList.Where(a => a.PlayTime > PlaylistItem.PlayTime &&
				!a.IsEvent &&
				a.PositionServerPlaylist > PlaylistItem.PositionServerPlaylist
				&& a.IsAvailable
				).OrderBy(a => a.PlayTime).FirstOrDefault();
			}

			return found;
		}

	}
}
