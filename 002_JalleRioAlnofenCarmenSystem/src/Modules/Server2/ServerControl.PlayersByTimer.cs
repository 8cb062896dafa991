/*
 * Loads and empties audio players when a timer fires. Live, jingle and jingle-pad players are
 * filled either from a server playlist entry found by its ID or directly from an audio item, and
 * feed players are started or stopped along with a matching server-status change. Each loader
 * closes its target player first, then passes one or more CarmenAudioFile objects to
 * LoadPlayerWithCarmenAudioFileServer. A linked playlist entry brings in every entry that shares
 * its LinkGroup, ordered by PlayTime, so the group loads in play order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MongoDB.Driver;
using MongoDB.Bson;

using Alnofen.DataModel;

using JalleRio.Alnofen.CarmenSystem.Modules.Server2.Data;
using JalleRio.Alnofen.CarmenSystem.Audio.Player;
using log4net;

namespace JalleRio.Alnofen.CarmenSystem.Modules.Server2
{
    public partial class ServerControl
    {
        /// <summary>
        /// Finds the playlist entry by ID and returns before touching the player if it is missing.
        /// Track and info/commercial entries load into pCap, while jingles are routed to the player
        /// returned by GetJinglePlayerForSemiliveBySettings.
        /// </summary>
        private void Liveplayer_LoadByTimer(CarmenAudioPlayer pCap, Guid pSrvPlaylistDataId)
        {
            serverplaylistData srvPlaylistData = null;
            // The binding list is read under LockObjectPlaylist here and again at the group query.
            lock (serverplaylistAdmin.LockObjectPlaylist)
            {
                srvPlaylistData = serverplaylistAdmin.ServerPlaylistBindingList.Where(x => x.ID == pSrvPlaylistDataId).FirstOrDefault();
            }
            if (srvPlaylistData == null) return;

            List<serverplaylistData> spinnerdatas = null;
            if (srvPlaylistData.IsLinked)
            {
                lock (serverplaylistAdmin.LockObjectPlaylist)
                {
                    // IsLinked is tested before LinkGroup.Value, so && stops Value from being read
                    // on unlinked entries. For example, group entries at 10:00, 10:02 and 10:01
                    // load as 10:00, 10:01, 10:02.
                    spinnerdatas = serverplaylistAdmin.ServerPlaylistBindingList.Where(x => x.IsLinked && x.LinkGroup.Value.Equals(srvPlaylistData.LinkGroup.Value)).OrderBy(x => x.PlayTime).ToList();
                }
            }
            else
            {
                // A one-item list lets the same loop serve unlinked entries.
                spinnerdatas = new List<serverplaylistData>() { srvPlaylistData };
            }

            //close the player before loading again
            pCap.ClosePlayer();
            foreach (serverplaylistData spinning in spinnerdatas)
            {
                // Info/commercial is tested first, so such an entry goes to pCap even if it is
                // also flagged as a jingle.
                if (spinning.IsInfoOrCommercialAudioItem)
                {
                    LoadPlayerWithCarmenAudioFileServer(pCap, new CarmenAudioFile(spinning, pCap), null, true);
                }
                else if (spinning.IsTrack)
                {
                    //load without decoding, otherwise it will just be removed by CrossFadeFilesCheck with sample 0
                    LoadPlayerWithCarmenAudioFileServer(pCap, new CarmenAudioFile(spinning, pCap), null, true);
                }
                else if (spinning.IsJingle)
                {
                    // An entry without a link group is passed as Guid.Empty.
                    CarmenAudioPlayer jinglePlayer = GetJinglePlayerForSemiliveBySettings(spinning.LinkGroup == null ? Guid.Empty : spinning.LinkGroup.Value, pCap);
                    // With no jingle player available, this jingle is skipped and the remaining
                    // entries still load.
                    if (jinglePlayer != null)
                        LoadPlayerWithCarmenAudioFileServer(jinglePlayer, new CarmenAudioFile(spinning, jinglePlayer), null, true);
                }
            }
        }

        /// <summary>
        /// Loads a bare audio item into the live player from position zero. No owning player is
        /// given to CarmenAudioFile.
        /// </summary>
        private void Liveplayer_LoadByTimer(CarmenAudioPlayer pCap, global::Alnofen.DataModel.Interfaces.IAudioItem pAudioItem)
        {
            //close the player before loading again
            pCap.ClosePlayer();
            CarmenAudioFile file = new CarmenAudioFile(pAudioItem, null, CarmenAudioFile.StartSettingsEnum.StartOnZero);

            LoadPlayerWithCarmenAudioFileServer(pCap, file, null, true);
        }

        /// <summary>
        /// Same as the live version, but playback starts at the cue point instead of zero.
        /// </summary>
        private void Jingleplayer_LoadByTimer(CarmenAudioPlayer pCap, global::Alnofen.DataModel.Interfaces.IAudioItem pAudioItem)
        {
            //close the player before loading again
            pCap.ClosePlayer();

            LoadPlayerWithCarmenAudioFileServer(pCap, new CarmenAudioFile(pAudioItem, null, CarmenAudioFile.StartSettingsEnum.StartOnCue), null, true);
        }

        /// <summary>
        /// Does nothing if the ID is unknown or the entry is not a jingle. pCap is closed before
        /// the linked-group checks, so if those checks return early, pCap stays empty.
        /// </summary>
        private void Jingleplayer_LoadByTimer(CarmenAudioPlayer pCap, Guid pSrvPlaylistDataId)
        {
            serverplaylistData jinglePlaylistData = serverplaylistAdmin.ServerPlaylistBindingList.Where(x => x.ID == pSrvPlaylistDataId).FirstOrDefault();
            if (jinglePlaylistData == null)
                return;
            if (jinglePlaylistData.IsJingle)
            {
                //close the player before loading again
                pCap.ClosePlayer();
                if (jinglePlaylistData.IsLinked)
                {
                    // If any player already has LoadWithLinkGroup set to this group, the group is
                    // treated as loaded and nothing more happens.
                    if (ServerData.Default.CarmenAudioPlayerDataCollection.Where(x => x.LoadWithLinkGroup.Equals(jinglePlaylistData.LinkGroup)).Count() > 0)
                        return;

                    //get all the jingles
                    IOrderedEnumerable<serverplaylistData> jingles = serverplaylistAdmin.ServerPlaylistBindingList.Where(x => x.IsLinked && x.LinkGroup.Value.Equals(jinglePlaylistData.LinkGroup.Value)).OrderBy(x => x.PlayTime);

                    // Takes the first JingleInJingle player with an empty playlist. If none
                    // exists, no entry of the group is loaded.
                    CarmenAudioPlayer jij = ServerData.Default.CarmenAudioPlayerDataCollection.Where(x => x.PlayerType == PlayerTypeEnum.JingleInJingle && x.GetTotalPlaylistItems == 0).FirstOrDefault();
                    if (jij == null)
                        return;

                    foreach (serverplaylistData jingle in jingles)
                    {
                        // Non-jingle and info/commercial entries of the group go to the
                        // jingle-in-jingle player, and plain jingles go to pCap. The triggering
                        // entry is part of the group, so it lands in pCap.
                        if (!jingle.IsJingle || jingle.IsInfoOrCommercialAudioItem)
                        {
                            LoadPlayerWithCarmenAudioFileServer(jij, new CarmenAudioFile(jingle, jij), null, true);
                        }
                        else if (jingle.IsJingle)
                        {
                            LoadPlayerWithCarmenAudioFileServer(pCap, new CarmenAudioFile(jingle, pCap), null, true);
                        }
                    }
                }
                else
                {
                    LoadPlayerWithCarmenAudioFileServer(pCap, new CarmenAudioFile(jinglePlaylistData, pCap), null, true);
                }
            }
        }

        /// <summary>
        /// Items that are not JingleAudioItem are rejected before the close, so the pad keeps
        /// whatever it already had.
        /// </summary>
        private void Jinglepad_LoadByTimer(CarmenAudioPlayer pCap, global::Alnofen.DataModel.Interfaces.IAudioItem pAudioItem)
        {
            if (pAudioItem.TypeAudioItem != TypeAudioItemsEnum.JingleAudioItem)
                return;

            //close the player before loading again
            pCap.ClosePlayer();
            CarmenAudioFile file = new CarmenAudioFile(pAudioItem, null, CarmenAudioFile.StartSettingsEnum.StartOnCue);

            LoadPlayerWithCarmenAudioFileServer(pCap, file, null, true);
        }

        /// <summary>
        /// Uses the same lookup, group check and routing as Jingleplayer_LoadByTimer with a
        /// playlist ID, applied to a jingle-pad player.
        /// </summary>
        private void Jinglepad_LoadByTimer(CarmenAudioPlayer pCap, Guid pSrvPlaylistDataId)
        {
            serverplaylistData jinglePlaylistData = serverplaylistAdmin.ServerPlaylistBindingList.Where(x => x.ID == pSrvPlaylistDataId).FirstOrDefault();
            if (jinglePlaylistData == null)
                return;
            if (jinglePlaylistData.IsJingle)
            {
                //close the player before loading again
                pCap.ClosePlayer();
                if (jinglePlaylistData.IsLinked)
                {
                    if (ServerData.Default.CarmenAudioPlayerDataCollection.Where(x => x.LoadWithLinkGroup.Equals(jinglePlaylistData.LinkGroup)).Count() > 0)
                        return;

                    //get all the jingles
                    IOrderedEnumerable<serverplaylistData> jingles = serverplaylistAdmin.ServerPlaylistBindingList.Where(x => x.IsLinked && x.LinkGroup.Value.Equals(jinglePlaylistData.LinkGroup.Value)).OrderBy(x => x.PlayTime);

                    CarmenAudioPlayer jij = ServerData.Default.CarmenAudioPlayerDataCollection.Where(x => x.PlayerType == PlayerTypeEnum.JingleInJingle && x.GetTotalPlaylistItems == 0).FirstOrDefault();
                    if (jij == null)
                        return;

                    foreach (serverplaylistData jingle in jingles)
                    {
                        if (!jingle.IsJingle || jingle.IsInfoOrCommercialAudioItem)
                        {
                            LoadPlayerWithCarmenAudioFileServer(jij, new CarmenAudioFile(jingle, jij), null, true);
                        }
                        else if (jingle.IsJingle)
                        {
                            LoadPlayerWithCarmenAudioFileServer(pCap, new CarmenAudioFile(jingle, pCap), null, true);
                        }
                    }
                }
                else
                {
                    LoadPlayerWithCarmenAudioFileServer(pCap, new CarmenAudioFile(jinglePlaylistData, pCap), null, true);
                }
            }
        }

        /// <summary>
        /// Empties pads that hold items, reads this pad's jingles from the database, and loads each
        /// one into the JinglePad player whose PlayerId equals the jingle's slot number.
        /// </summary>
        private void JinglePad_LoadJinglePadByTimer(jinglepad pJinglePadToLoad)
        {
            JinglePad_CloseAllJinglePadsByTimer(false);
            List<jinglepadjingle> jpjs;
            // AsNoTracking returns detached entities, and the projection reads digitalfade and
            // digitaltempo as separate fields next to the jingle.
            using (AlnofenEntities db = new AlnofenEntities()) { jpjs = db.jinglepad_jingles.AsNoTracking().Where(j => j.jinglepad_id == pJinglePadToLoad.id).Select(j => new jinglepadjingle { jingle = j.jingles, jinglefade = j.jingles.digitalfade, jingletempo = j.jingles.digitaltempo, number = j.number }).ToList(); }

            foreach (jinglepadjingle jp in jpjs)
            {
                // The fade and tempo read alongside are written back onto the jingle object before
                // it is loaded.
                jp.jingle.digitalfade = jp.jinglefade;
                jp.jingle.digitaltempo = jp.jingletempo;
                // First() throws if no JinglePad player has this PlayerId, and that stops the
                // loading of the remaining slots.
                CarmenAudioPlayer pjpa = ServerData.Default.CarmenAudioPlayerDataCollection.Where(a => a.PlayerType == PlayerTypeEnum.JinglePad && a.PlayerId == jp.number).First();
                LoadPlayerWithCarmenAudioFileServer(pjpa, new CarmenAudioFile(jp.jingle, null, CarmenAudioFile.StartSettingsEnum.StartOnCue), null, true);
            }
        }

        /// <summary>
        /// Closes every jingle-pad player that holds items. When pCloseSemilive is true, it also
        /// closes pads tied to a link group, even if they are empty.
        /// </summary>
        private void JinglePad_CloseAllJinglePadsByTimer(bool pCloseSemilive)
        {
            foreach (CarmenAudioPlayer jinglepadplayer in ServerData.Default.CarmenAudioPlayerDataCollection.Where(x => x.PlayerType == PlayerTypeEnum.JinglePad))
            {
                if ((jinglepadplayer.LoadWithLinkGroup != Guid.Empty && pCloseSemilive) || jinglepadplayer.GetTotalPlaylistItems > 0)
                    jinglepadplayer.ClosePlayer();
            }
        }

        private void FeedByTimer(CarmenAudioPlayer pFeedPlayer, bool pStart)
        {
            // The start branch runs only when the feed player has items; an empty player falls
            // through to the stop branch even when pStart is true.
            if (pStart && pFeedPlayer.GetTotalPlaylistItems > 0)
            {
                // In Automaat mode, automaat players that are loaded and waiting are closed so
                // they cannot start over the feed.
                if ((ServerData.Default.ServerStatus & ServerData.ServerStatusEnum.Automaat) == ServerData.ServerStatusEnum.Automaat)
                {
                    List<CarmenAudioPlayer> playersToClose = ServerData.Default.GetLoadedAndWaitingPlayingAutomaatPlayers();
                    if (playersToClose.Count > 0)
                    {
                        foreach (CarmenAudioPlayer player in playersToClose)
                        {
                            player.ClosePlayer();
                        }
                    }
                }

                // If no automaat player is playing, the feed starts at once and the status becomes
                // exactly Live|Feed, which drops Automaat.
                if (ServerData.Default.GetPlayingAutomaatPlayers().Count == 0)
                {
                    pFeedPlayer.PlaySound(null, true);
                    ServerStatusChange(ServerData.ServerStatusEnum.Live | ServerData.ServerStatusEnum.Feed);
                }
                else
                {
                    // Otherwise the feed is flagged to open after the automaat player finishes.
                    pFeedPlayer.FeedOpenAfterAutomaat = true;
                    // |= writes Live|Feed into ServerData.Default.ServerStatus itself and keeps
                    // Automaat; the combined value is then passed to ServerStatusChange.
                    ServerStatusChange(ServerData.Default.ServerStatus |= ServerData.ServerStatusEnum.Live | ServerData.ServerStatusEnum.Feed);
                }
            }
            else
            {
                // Stopping clears the pending open-after-automaat flag so a stopped feed cannot
                // start later.
                pFeedPlayer.FeedOpenAfterAutomaat = false;
                pFeedPlayer.StopSound(null, 0);
                // The status falls back to Automaat if that flag is still set, otherwise to Live;
                // Feed is dropped in both cases.
                if ((ServerData.Default.ServerStatus & ServerData.ServerStatusEnum.Automaat) == ServerData.ServerStatusEnum.Automaat)
                {
                    ServerStatusChange(ServerData.ServerStatusEnum.Automaat);
                }
                else
                {
                    ServerStatusChange(ServerData.ServerStatusEnum.Live);
                }
            }
        }
    }
}
