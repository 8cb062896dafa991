/*
 * Switches the server between live and Automaat mode, keeps empty Automaat players loaded on a
 * timer, and inserts playlist items at a chosen position. All shared state is in
 * ServerData.Default and serverplaylistAdmin.ServerPlaylistBindingList. LiveSwitch changes the
 * ServerStatus flags; before going live, CloseAutomaatPlayersWhenSwitchLiveAutomaat closes
 * Automaat players that are loaded and waiting. CheckAutomaatPlayersTimerFunction runs a fixed
 * series of checks that may load the next Automaat item, switch between feeds, or start one stream
 * that is due soon. InsertPlaylistItemByTimer checks the target position and may close a preloaded
 * Automaat player before it inserts through ServerControl.Serverplaylist.
 */
using Alnofen.DataModel.Interfaces;
using log4net;
using MongoDB.Bson;
using MongoDB.Driver;
using Newtonsoft.Json;
using JalleRio.Alnofen.CarmenSystem.Audio.Player;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Windows.Forms;




namespace JalleRio.Alnofen.CarmenSystem.Modules.Server2
{
	public partial class ServerControl
	{
		private void LiveSwitch(bool pEnabled)
		{
			log.InfoFormat("LiveSwitch: " + pEnabled.ToString());
			if (pEnabled)
			{
				// Enabling live when the Live flag is already set does nothing.
				if ((ServerData.Default.ServerStatus & ServerData.ServerStatusEnum.Live) == ServerData.ServerStatusEnum.Live)
				{
					return;
				}

				// If waiting Automaat players were handled, Live is OR-ed into the current status,
				// so an Automaat flag stays set. The compound assignment writes
				// ServerData.Default.ServerStatus before ServerStatusChange receives the combined
				// value.
				if (CloseAutomaatPlayersWhenSwitchLiveAutomaat())
				{
					ServerStatusChange(ServerData.Default.ServerStatus |= ServerData.ServerStatusEnum.Live);
					return;
				}

				// With no waiting Automaat players, the status is replaced by Live alone, which
				// clears any Automaat flag.
				ServerStatusChange(ServerData.ServerStatusEnum.Live);
			}
			else
			{
				// Disabling live when Automaat is not set is handed to AutomaatSwitch. Otherwise
				// the status becomes Automaat alone, which clears Live.
				if ((ServerData.Default.ServerStatus & ServerData.ServerStatusEnum.Automaat) != ServerData.ServerStatusEnum.Automaat)
				{
					AutomaatSwitch(true, false);
				}
				else
				{
				        ServerStatusChange(ServerData.ServerStatusEnum.Automaat);
                        foreach (CarmenAudioPlayer player in ServerData.Default.CarmenAudioPlayerDataCollection.Where(x => x.PlayerType == PlayerTypeEnum.AutomaatPlayer && x.IsPlayingAnItem()))
				        {
				            // Turns mix fade-out triggers back on for playing Automaat items. They
				            // are turned off when live is enabled and no playing item is set for
				            // an event.
				            player.EnableMixFadeoutTriggersForCurrentPlaying(true);
				        }
                    
                }
            }
		}

		/// <summary>
		/// Returns false only when no Automaat player is loaded and waiting; otherwise it closes
		/// some or all of them and returns true. If a playing Automaat item is set for an event and
		/// its event playlist ID is found, waiting players whose item is in that event's list are
		/// kept, the others are closed, and ToPlayGuid is set to that ID. In every other case, all
		/// waiting players are closed.
		/// </summary>
		private bool CloseAutomaatPlayersWhenSwitchLiveAutomaat()
		{
			var loadedAndWaitingPlayingAutomaatPlayers = ServerData.Default.GetLoadedAndWaitingPlayingAutomaatPlayers();
			if (!loadedAndWaitingPlayingAutomaatPlayers.Any())
			{
				return false;
			}

			// The query is lazy, so Count() and First() each run it again against the current
			// collection.
			var list = ServerData.Default.CarmenAudioPlayerDataCollection.Where(x =>
				x.PlayerType == PlayerTypeEnum.AutomaatPlayer && x.IsPlayingAnItem() && EventPlaylistSupport.IsSetForEvent(x.GetPlayingCarmenAudioFile.ServerplaylistData));
			if (list.Count() > 0)
			{
				// Only the first playing player whose item is set for an event decides which event
				// playlist is kept.
				var eventPlaylistIdWhereItemIsMember =
						EventPlaylistSupport.GetEventPlaylistIDWhereItemIsMember(list.First().GetPlayingCarmenAudioFile
							.ServerplaylistData.ID);
				if (eventPlaylistIdWhereItemIsMember != Guid.Empty)
				{
					foreach (var carmenAudioPlayer in loadedAndWaitingPlayingAutomaatPlayers)
					{
						// A waiting player is kept only when its item ID is in the
						// ToPlayItemsAsEvent list for the event playlist.
						if (ServerData.Default.ToPlayItemsAsEvent[eventPlaylistIdWhereItemIsMember].Where(a=>a.ID == carmenAudioPlayer.GetPlayingCarmenAudioFile.ServerplaylistData.ID).Count() == 0)
						{
							carmenAudioPlayer.ClosePlayer(null);
						}
					}

					ServerData.Default.ToPlayGuid = eventPlaylistIdWhereItemIsMember;
				}
				else
				{
					foreach (var carmenAudioPlayer2 in loadedAndWaitingPlayingAutomaatPlayers)
					{
						carmenAudioPlayer2.ClosePlayer(null);
					}
				}
			}
			else
			{
				foreach (var carmenAudioPlayer3 in loadedAndWaitingPlayingAutomaatPlayers)
				{
					carmenAudioPlayer3.ClosePlayer(null);
				}

				// The collection is queried again after the closes above, so the loop below sees
				// the current player states.
				list = ServerData.Default.CarmenAudioPlayerDataCollection.Where(x =>
					x.PlayerType == PlayerTypeEnum.AutomaatPlayer && x.IsPlayingAnItem());
				foreach (var carmenAudioPlayer4 in list)
				{
					carmenAudioPlayer4.EnableMixFadeoutTriggersForCurrentPlaying(false);
				}
			}

			return true;
		}

        /// <summary>
        /// The checks run in order, and each one tests again for an empty Automaat player, because
        /// an earlier check may already have loaded one. Exceptions from loading are logged and not
        /// rethrown, so the later feed and stream steps still run.
        /// </summary>
        private void CheckAutomaatPlayersTimerFunction()
        {
            // While the Tijdsein playlist is being built, the whole tick is skipped.
            if (ServerData.Default.TijdseinCurrentStatus == ServerData.TijdseinStatus.BusyWaitToBuildTijdseinPlaylistAndLoadNextPlaylist)
            {
                LogData(nameof(CheckAutomaatPlayersTimerFunction), "BusyWaitToBuildTijdseinPlaylistAndLoadNextPlaylist. Do nothing", false);
                return;
            }
            if (ServerData.Default.CarmenAudioPlayerDataCollection.Where((a) => { return a.PlayerType == PlayerTypeEnum.AutomaatPlayer && a.IsEmpty; }).Count() > 0)
            {
                // Loads only when the Tijdsein status is WaitForceStartTijdsein or TijdseinPlaying
                // and an available, not yet loaded Tijdsein item exists for the current UTC hour.
                if (ServerData.Default.TijdseinCurrentStatus == ServerData.TijdseinStatus.WaitForceStartTijdsein || ServerData.Default.TijdseinCurrentStatus == ServerData.TijdseinStatus.TijdseinPlaying)
                {
                    try
                    {
                        if (serverplaylistAdmin.ServerPlaylistBindingList.Where((x) => { return x.DateHourPlaylist.Equals(ServerData.Default.CurrentHourUtc) && x.IsTijdseinItem && (x.LoadInAutomaat == false) && x.IsAvailableToSelectForLoadingAndPlaying; }).Count() > 0)
                        {
                            LogData(nameof(CheckAutomaatPlayersTimerFunction), "Because of tijdsein", false);
                            LoadNextItemInAutomaat();
                        }
                    }
                    catch (Exception e)
                    {
                        LogData(nameof(CheckAutomaatPlayersTimerFunction), "FOUT in Tijdsein." + e.Message, false);
                    }
                }
            }

            if (ServerData.Default.CarmenAudioPlayerDataCollection.Where((a) => { return a.PlayerType == PlayerTypeEnum.AutomaatPlayer && a.IsEmpty; }).Count() > 0)
            {
                // A playing commercial block, a playing info block or a set ToPlayPlaylist each
                // allow a load.
                if (ServerData.Default.CommercialBlockIsPlaying != null || ServerData.Default.InfoBlockIsPlaying != null || ServerData.Default.ToPlayPlaylist != null)
                {
                    try
                    {
                        LoadNextItemInAutomaat();
                    }
                    catch (Exception e)
                    {
                        LogData(nameof(CheckAutomaatPlayersTimerFunction), "FOUT in deel commerciablock." + e.Message, false);
                    }
                }
            }

            if (ServerData.Default.CarmenAudioPlayerDataCollection.Where((a) => { return a.PlayerType == PlayerTypeEnum.AutomaatPlayer && a.IsEmpty; }).Count() > 0)
            {
                bool bl1 = serverplaylistAdmin.ServerPlaylistBindingList.Any((a) => { return a.IsTijdseinItem && a.IsAvailableForLoadingAutomaatPlayer; });
                // A load is allowed during SwitchHourBusy or TijdseinPlaying when any Tijdsein
                // item can be loaded into an Automaat player. Otherwise it is allowed only when
                // neither live nor feed is enabled. Example: live off, feed off, NextHourIsLive
                // true and status WaitForceStartTijdsein gives false, so no load.
                bool bl5 = ((ServerData.Default.TijdseinCurrentStatus == ServerData.TijdseinStatus.SwitchHourBusy || ServerData.Default.TijdseinCurrentStatus == ServerData.TijdseinStatus.TijdseinPlaying) && bl1);
                if (!bl5)
                {
                    bl5 = (!ServerData.Default.LiveEnabled && !ServerData.Default.FeedEnabled);
                    if (ServerData.Default.NextHourIsLive && ServerData.Default.TijdseinCurrentStatus == ServerData.TijdseinStatus.WaitForceStartTijdsein)
                    {
                        bl5 = (false);
                    }
                }
                if (bl5)
                {
                    try
                    {
                        LoadNextItemInAutomaat();
                    }
                    catch (Exception e)
                    {
                        LogData(nameof(CheckAutomaatPlayersTimerFunction), "FOUT LoadNextItemInAutomaat. ", true, e);
                    }
                }
            }

            // Takes a snapshot of items from the current hour onward. FeedId becomes Guid.Empty
            // when an item has no PlaylistItem or no feeds.
            var serverPlaylistDataList = serverplaylistAdmin.ServerPlaylistBindingList.Where((a) => { return a.DateHourPlaylist >= ServerData.Default.CurrentHourUtc; }).Select(
                (a) =>
                {
                    return new
                    {
                        a.ID,
                        a.DateHourPlaylist,
                        a.PositionServerPlaylist,
                        a.IsPlaying,
                        a.IsAvailable,
                        a.IsFeed,
                        FeedId = a.PlaylistItem != null && a.PlaylistItem.feeds != null ? a.PlaylistItem.feeds.id : Guid.Empty
                    };
                }).ToList();
            // Finds the playing feed item with the lowest playlist position.
            var currentplayfeed = serverPlaylistDataList.Where(a => a.IsPlaying && a.IsFeed).OrderBy(a => a.PositionServerPlaylist).FirstOrDefault();
            if (currentplayfeed != null)
            {
                // Takes the first available feed item that is not playing. It follows binding list
                // order, not position order.
                var availablswitchitem =
                    serverPlaylistDataList.Where((a) => { return a.IsFeed && a.IsAvailable && !a.IsPlaying; }).FirstOrDefault();
                if (availablswitchitem != null && availablswitchitem.IsFeed)
                {
                    // A different feed ID stops the current feed's player and starts the new item.
                    // With the same feed ID, the waiting item is disabled instead, so the running
                    // feed carries on. Two items that both have Guid.Empty count as the same feed.
                    if (availablswitchitem.FeedId != currentplayfeed.FeedId)
                    {
                        LogData(nameof(CheckAutomaatPlayersTimerFunction), "Current Feed stopsound.", false);
                        // The snapshot holds anonymous copies, so the real item is looked up again
                        // by ID.
                        var serverPlaylistData = serverplaylistAdmin.ServerPlaylistBindingList.Where((a) => { return a.ID == availablswitchitem.ID; }).FirstOrDefault();
                        if (serverPlaylistData != null)
                        {
                            LogData(nameof(CheckAutomaatPlayersTimerFunction), "Do PlayNextItemByAutomaat.", false);
                            var currentFeedData = serverplaylistAdmin.ServerPlaylistBindingList.Where((a) => { return a.ID == currentplayfeed.ID; }).FirstOrDefault();
                            if (currentFeedData != null && currentFeedData.GetCarmenAudioPlayerRelated != null)
                            {
                                currentFeedData.GetCarmenAudioPlayerRelated.StopSound(null, 0);
                            }
                            PlayNextItemByAutomaat(serverPlaylistData, false);
                        }
                    }
                    else
                    {
                        var serverPlaylistData2 = serverplaylistAdmin.ServerPlaylistBindingList.Where((a) => { return a.ID == availablswitchitem.ID; }).FirstOrDefault();
                        if (serverPlaylistData2 != null)
                        {
                            serverPlaylistData2.Disabled = true;
                        }
                    }
                }
            }

            // Streams in the 15 second window are reconnected one per tick. For
            // example, a stream due at 12:00:00 is reconnected once the time passes 11:59:45.
            var toReconecctstreamdata = serverplaylistAdmin.ServerPlaylistBindingList.FirstOrDefault(a =>
                a.IsStream && a.StreamReconnectedDone == false && a.PlayTime > TimeControl.CurrentTimeUtc
                && (a.PlayTime - TimeControl.CurrentTimeUtc).TotalSeconds < 15 &&
                a.GetCarmenAudioPlayerRelated != null && a.GetCarmenAudioPlayerRelated.IsPlayingAnItem() == false);
            // Nothing starts unless Automaat is running. StreamReconnectedDone stops the same
            // stream from being started again on a later tick.
            if (ServerData.Default.AutomaatRunning && toReconecctstreamdata != null)
            {
                LogData(nameof(CheckAutomaatPlayersTimerFunction), "Start stream. " + toReconecctstreamdata.ToString(), false);
                toReconecctstreamdata.GetCarmenAudioPlayerRelated.StartStream();
                toReconecctstreamdata.StreamReconnectedDone = true;
            }
        }

        /// <summary>
        /// With SetTop or SetBelow the item is always inserted. Otherwise the target with
        /// SetOnPositionWithId must exist, must be a playlist, info or commercial item, and must be
        /// neither played nor playing. If it is not found, the method returns without inserting.
        /// </summary>
        private void InsertPlaylistItemByTimer(global::Alnofen.DataModel.Interfaces.IAudioItem pAudioItemToAdd, bool SetTop, bool SetBelow, Guid SetOnPositionWithId)
        {
            bool bl = false;

            serverplaylistData srvplitem = null;

            if (SetTop)
            {
                bl = true;
            }
            else
            if (SetBelow)
            {
                bl = true;
            }
            else
            {
                srvplitem = serverplaylistAdmin.ServerPlaylistBindingList.Where((a) => { return a.ID == SetOnPositionWithId; }).FirstOrDefault();
                if (srvplitem == null)
                {
                    return;
                }
                else
                {
                    bl = ((srvplitem.IsPlaylistAudioItem == true || srvplitem.IsInfoOrCommercialAudioItem == true) && srvplitem.IsPlayed == false && srvplitem.IsPlaying == false);
                    // For an info or commercial item, the target moves to the item with the lowest
                    // position in the same block and the same hour. The insert then lands at the
                    // block's start instead of inside the block.
                    if (bl && srvplitem.IsInfoOrCommercialAudioItem)
                    {
                        var dfdfdfd = serverplaylistAdmin.ServerPlaylistBindingList.Where((a) =>
                        {
                            return (
                                (a.DateHourPlaylist.Equals(srvplitem.DateHourPlaylist)
                                &&
                                ((srvplitem.IsCommercialBlockAudioItem
                                && a.IsCommercialBlockAudioItem
                                && a.PlaylistItemCommercial.PlaylistCommerciaBlock.Equals(srvplitem.PlaylistItemCommercial.PlaylistCommerciaBlock))
                                || (srvplitem.IsInfoBlockAudioItem && a.IsInfoBlockAudioItem && a.PlaylistInfoplanItem.PlaylistInfoPlanBlock.Equals(srvplitem.PlaylistInfoplanItem.PlaylistInfoPlanBlock)))));
                        }).OrderBy(a => a.PositionServerPlaylist);
                        srvplitem = dfdfdfd.First();
                    }

                    // For a target that has a player and is not linked, the Automaat item whose
                    // PlayTime is latest and not earlier than the target's is closed. Example:
                    // target at 10:05 with Automaat items loaded at 10:05 and 10:08 closes the
                    // 10:08 player.
                    if (bl && srvplitem.GetCarmenAudioPlayerRelated != null && !srvplitem.IsLinked)
                    {
                        var spd = serverplaylistAdmin.ServerPlaylistBindingList.Where((x) => { return x.GetCarmenAudioPlayerRelated != null && x.GetCarmenAudioPlayerRelated.PlayerType == PlayerTypeEnum.AutomaatPlayer && x.PlayTime >= srvplitem.PlayTime; }).OrderBy(x => x.PlayTime).LastOrDefault();
                        if (spd != null)
                        {
                            spd.GetCarmenAudioPlayerRelated.ClosePlayer(null);
                        }
                    }
                }
            }

            if (bl)
            {
                // A null result from the insert ends the method with no player or bar message
                // updates.
                serverplaylistData srvplitemdata = ServerControl.Serverplaylist.InsertPlaylistItem(pAudioItemToAdd, SetTop, SetBelow, SetOnPositionWithId);
                if (srvplitemdata == null)
                {
                    return;
                }
                if (srvplitemdata.IsLinked)
                {
                    // An inserted linked item passes its link group for loading or removing
                    // players, with an empty second list.
                    LoadOrRemovePlayersForLinkToggle(new List<serverplaylistLinkData> { new serverplaylistLinkData { serverplaylistData = srvplitemdata, LinkGroup = srvplitemdata.LinkGroup.Value } }, new List<serverplaylistLinkData>());
                }

                SetBarMessage(null, false, true);
            }
        }
    }
}
