/*
 * Keeps a server playlist in a binding list of serverplaylistData objects, built from the database
 * one playlist hour at a time. Init clears the hour's tijdsein playlists, loads the hour,
 * recalculates playtimes and then marks the hour as shown on the user interface. Each loaded item
 * is subscribed to pSrvData_PropertyChanged, which turns item changes into binding-list updates,
 * data source records and immediate or deferred playtime recalculation. Loaded hours are tracked
 * in _loadedplaylisthours, and RemovePlaylistHour only flags them. RemoveFromServerplaylist closes
 * the item's audio player outside slave mode and then either disposes the item at once or defers
 * that while it is still shown.
 */
using Alnofen.DataModel;
using MongoDB.Bson;
using MongoDB.Driver;
using MongoDB.Driver.Core.WireProtocol.Messages;
using JalleRio.Alnofen.CarmenSystem.Audio.Player;
using JalleRio.Alnofen.CarmenSystem.BusinessEntities;
using JalleRio.Alnofen.CarmenSystem.Configuration;
using JalleRio.Alnofen.CarmenSystem.Configuration.ServerConfig;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2.Data;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;

namespace JalleRio.Alnofen.CarmenSystem.Modules.Server2
{
    public partial class serverplaylistAdmin
    {
        #region private members
        private Random _random = new Random();
        /// <summary>
        /// One entry per loaded hour, looked up by DateHourPlaylist; entries are flagged with
        /// MustRemoved rather than taken out of this list here.
        /// </summary>
        List<LoadedPlaylistInServerplaylistData> _loadedplaylisthours = new List<LoadedPlaylistInServerplaylistData>();
        /// <summary>
        /// Only read in this code: while it is set, the property-changed handler skips its logging
        /// and the recalculation request for "inerror".
        /// </summary>
        private bool _calculatePlaytimesBusy;
        #endregion

        #region constructor
        public serverplaylistAdmin()
        {
            // The change queue is a ConcurrentQueue, so it can be filled from threads other than
            // the one that created this object.
            ServerPlaylistBindingList = new ServerplaylistBindingList<serverplaylistData>();
            ServerplaylistDataChange = new ConcurrentQueue<serverplaylistDatasourceData>();
        }
        #endregion

        #region public methods
        public void Init(DateTime pStartHour, bool pResetPlaylist)
        {
            // Tijdsein playlists belonging to this hour are removed and saved in their own context
            // before the hour is loaded; the Include pulls in the items and their serverplaylist
            // rows for the removal.
            using (AlnofenEntities entities = new AlnofenEntities())
            {
                // delete old tijdsein playlists
                foreach (tijdsein_playlist tpl in entities.tijdsein_playlist.Include("tijdsein_playlistitem.serverplaylist").Where(x => x.playlists.datehour == pStartHour).ToList())
                {
                    tijdsein_playlistBE.RemoveTijdseinPlaylistByObject(entities, tpl);
                }

                entities.SaveChanges();
            }

            // Order matters: items must exist before playtimes are calculated, and the hour must
            // be in _loadedplaylisthours before ShowHourOnUserInterface can find it.
            LoadPlaylistHour(pStartHour, pResetPlaylist);

            //Recalculate the playtimes within 1 second from inittime
            CalculatePlaytimes(null, "Init");

            ShowHourOnUserInterface(pStartHour);
        }

        public void LoadPlaylistHour(DateTime pHour, bool pResetPlaylist)
        {
            playlists pl = null;
            List<serverplaylistData> pldatalist = new List<serverplaylistData>();
            using (AlnofenEntities entities = new AlnofenEntities())
            {
                // Get playlist for playlist hour
                pl = playlistBE.GetPlaylistForServer(pHour, entities);

                //Sort (Reorganize) the playlistitems on position
                byte position = 0;
                // Positions are renumbered from 0 in their current order, e.g. 3, 7, 10 become 0,
                // 1, 2, and SaveChanges at the end stores them. Because the counter is a byte, the
                // 257th item wraps back to 0 in C#'s default unchecked context.
                foreach (var playlistitem in pl.playlistitems.OrderBy(a => a.position))
                {
                    playlistitem.position = position++;
                }

                // Create serverplaylistData counterpart for tijdseinitem
                var tij = pl.tijdsein_playlist.FirstOrDefault();
                // Tijdsein items are added to pldatalist ahead of all regular playlist items, in
                // their own position order, using the configured tijdsein mix speed.
                if (tij != null)
                {
                    foreach (tijdsein_playlistitem tpl in tij.tijdsein_playlistitem.OrderBy(a => a.position))
                    {
                        var tplitem = TijdseinPlaylistItemBE.GetAudioItem(tpl);             
                        serverplaylistData srv = new serverplaylistData(tpl, ServerConfiguration.Default.AutomaatSection.TijdseinMixSnelheid, false, entities, tplitem);
                        pldatalist.Add(srv);
                    }
                }

                //Create serverplaylistData counterpart for playlist item
                foreach (var playlistitem in pl.playlistitems.OrderBy(a => a.position))
                {
                    //Skip the jingle if it was inactive
                    if (playlistitem.type_item == 2 && playlistitem.jingles.active != 1)
                        continue;

                    //Skip the multimedia (traffic) item if it was inactive
                    if (playlistitem.type_item == 9 && !playlistitem.items.active)
                        continue;

                    // A type 7 item is a commercial block and a type 8 item is an infoplan block;
                    // each is expanded into one serverplaylistData per planned item, and a null
                    // result adds nothing. Every other type maps one-to-one.
                    if (playlistitem.type_item.Equals(7))
                    {
                        var avl = cplangeneralBE.GetPlayItemsForHourAndBlock(playlistitem.cplancommercialblock.id, playlistitem.playlists);
                        if (avl != null)
                        {
                            foreach (cplangeneralBE.PlaylistItemCommercial pli in avl)
                            {
                                serverplaylistData srv = new serverplaylistData(pli, playlistitem, false, entities, pli.AudioItem);
                                pldatalist.Add(srv);
                            }
                        }
                    }
                    else if (playlistitem.type_item.Equals(8))
                    {
                        var infoplanitems = infoplangeneralBE.GetPlayItemsForHourAndBlock(playlistitem.infoplanblocks.id, playlistitem.playlists);
                        if (infoplanitems != null)
                        {
                            foreach (infoplangeneralBE.PlaylistItemInfoplan infoplanitem in infoplanitems)
                            {
                                serverplaylistData srv = new serverplaylistData(infoplanitem, playlistitem, false, entities, infoplanitem.AudioItem);
                                pldatalist.Add(srv);
                            }
                        }

                    }
                    else
                    {
                        global::Alnofen.DataModel.Interfaces.IAudioItem audioitem = PlaylistItemBE.GetAudioItemOfPlaylistItem(
                            playlistitem);
                        serverplaylistData srv = new serverplaylistData(playlistitem, false, entities, audioitem);
                        pldatalist.Add(srv);
                    }
                }

                // Add playlistitems to server playlist
                foreach (serverplaylistData srv in pldatalist)
                {
                    // All items are added and subscribed before any Disabled flags are set below.
                    AddToServerplaylist(srv);
                }                
            
                // Addapt disabled flag of commercial items if the belonging commercial block cannot be broadcasted
                foreach (var block in pldatalist.Where(a => a.IsCommercialBlockAudioItem).GroupBy(a => a.PlaylistItemCommercial.PlaylistCommerciaBlock))
                {
                    if (block.Any())
                    {
                        // Whether a block can be broadcast is decided from its first item only,
                        // and the result applies to every item of that block.
                        if (!CommercialOrInfoBlockCanBeBroadcasted(block.First()))
                        {
                            // Set disabled flags of seria
                            foreach (serverplaylistData srv in block)
                            {
                                srv.Disabled = true;
                            }
                        }
                    }
                }

                // Addapt disabled flag of infoplan items if the belonging infoplan block cannot be broadcasted
                foreach (var block in pldatalist.Where(a => a.IsInfoBlockAudioItem).GroupBy(a => a.PlaylistInfoplanItem.PlaylistInfoPlanBlock))
                {
                    if (block.Any())
                    {
                        if (!CommercialOrInfoBlockCanBeBroadcasted(block.First()))
                        {
                            // Set disabled flags of seria
                            foreach (serverplaylistData srv in block)
                            {
                                srv.Disabled = true;
                            }
                        }
                    }
                }

                // The hour is recorded before playtimes are calculated and before SaveChanges.
                _loadedplaylisthours.Add(new LoadedPlaylistInServerplaylistData(pl));
                // Recalculate the playtimes of serverplaylistData
                CalculatePlaytimes(null, "LoadPlaylistHour");

                // Saves the renumbered positions together with any entity changes made while
                // building the items.
                entities.SaveChanges();
            }
        }

        public void ShowHourOnUserInterface(DateTime pHour)
        {
            // Does nothing if the hour was never loaded.
            var Playlist = _loadedplaylisthours.Where(x => x.DateHourPlaylist == pHour).FirstOrDefault();

            if (Playlist != null)
            {
                Playlist.ShowOnUserInterface = true;
                // ToList ends the enumeration of the binding list before any item's
                // ShowOnUserInterface is changed; the handler for that property updates the
                // binding list.
                foreach (var guid in ServerPlaylistBindingList.Where(x => x.DateHourPlaylist == pHour).Select(i => i.Guid).ToList())
                {
                    ServerPlaylistBindingList.Where(x => x.Guid == guid).First().ShowOnUserInterface = true;
                }
            }
        }

        public void RemovePlaylistHour(DateTime pDateTime)
        {
            // Flags every loaded hour up to and including pDateTime. Nothing is removed from the
            // list here.
            foreach (var pl in _loadedplaylisthours.Where(x => x.DateHourPlaylist <= pDateTime))
            {
                pl.MustRemoved = true;
            }
        }
        #endregion

        #region private methods
        /// <summary>
        /// The data source record is set before the handler is attached, and the item only appears
        /// in the binding list after both.
        /// </summary>
        private void AddToServerplaylist(serverplaylistData pSrvData)
        {
            SetDatasourceData(pSrvData, pSrvData.IsPlayed, pSrvData.IsEvent);

            // Subscribe to serverplaylistData PropertyChanged event
            pSrvData.PropertyChanged += pSrvData_PropertyChanged;

            ServerPlaylistBindingList.AddPlaylistItem(pSrvData);
        }

        private void RemoveFromServerplaylist(serverplaylistData pSrvData, bool IsRemovedFromDataSource)
        {
            LogData("RemoveFromServerplaylist. Remove: " + pSrvData?.ToString(), null);

            //Unlink if possible
            if (pSrvData.IsLinked && pSrvData.GetCarmenAudioPlayerRelated != null)
                LinkToggle(pSrvData);

            // In slave mode the player is left alone. For a feed item the player stays open while
            // any feed in the list, which can include this one, has its player in FeedOpen.
            if (ServerConfiguration.Default.AutomaatSection.ServerMode != AutomaatSection.ServerModeEnum.Slave)
            {
                //Here the media plaeyer will be closed
                bool IsPlayerNeeded = false;

                if (pSrvData.IsFeed && pSrvData.GetCarmenAudioPlayerRelated != null)
                {
                    //Some (other) feed is open
                    IsPlayerNeeded = ServerPlaylistBindingList.Any(a => a.IsFeed
                    && a.GetCarmenAudioPlayerRelated != null && a.GetCarmenAudioPlayerRelated.GetSetFeedStatus == CarmenAudioPlayer.FeedStatus.FeedOpen);
                }
                if (!IsPlayerNeeded && pSrvData.GetCarmenAudioPlayerRelated != null)
                {
                    log.InfoFormat("RemoveFromServerplaylist, close " + pSrvData.ToString());
                    pSrvData.GetCarmenAudioPlayerRelated.ClosePlayer();

                    //Without DoEvents, the close did not work somehow 30-01-2024
                    Application.DoEvents();
                }
            }

            // When the item is already gone from the data source, it is unsubscribed,
            // uninitialised and removed at once.
            if (IsRemovedFromDataSource)
            {
                //Unsubscribe to serverplaylistData PropertyChanged event
                pSrvData.PropertyChanged -= pSrvData_PropertyChanged;

                //Disposes the serverplayalistData-object
                pSrvData.Uninit();

                ServerPlaylistBindingList.RemovePlaylistItem(pSrvData);
            }
            else
            {
                /*
                 * When the AftersaveInDatasourceRemoveFromBindinglist is not set to true
                 * then when adding a new item to the database and then deleting it again immediately,
                 * the disposed serverplaylistData will be picked up by the PLTE. This results in a crash (possibly)
                 * because the new added item is not removed from the bindinglist.
                 * It will still bve shown in the GUI but will be removed when it will come for playing or closing.
                 * 
                 * 2019-03-15 13:13
                 */
                if (pSrvData.ShowOnUserInterface)
                {
                    // The flag is set before ShowOnUserInterface is cleared, so it is already in
                    // place when that change reaches pSrvData_PropertyChanged.
                    pSrvData.AfterSaveInDataSourceRemoveFromBindinglist = true;
                    //(Indirectly) Release the PLTE locking of this serverplaylistData item 
                    pSrvData.ShowOnUserInterface = false;
                }
                else
                {
                    //Unsubscribe to serverplaylistData PropertyChanged event
                    pSrvData.PropertyChanged -= pSrvData_PropertyChanged;

                    //Disposes the serverplayalistData-object
                    pSrvData.Uninit();

                    ServerPlaylistBindingList.RemovePlaylistItem(pSrvData);
                }
            }
        }

        #endregion

        #region properties
        /// <summary>
        /// Returns false when no hour is loaded at all. Otherwise the current UTC hour is looked up
        /// under LockObjectPlaylist, and First throws if that hour is not loaded. Only the entity's
        /// playlistitems are counted, not tijdsein or expanded block items.
        /// </summary>
        public bool CurrentPlaylistIsEmpty
        {
            get
            {
                if (_loadedplaylisthours.Count == 0)
                {
                    return false;
                }

                LoadedPlaylistInServerplaylistData pl = null;
                lock (LockObjectPlaylist)
                {
                    pl = _loadedplaylisthours.Where(x => x.DateHourPlaylist.Equals(ServerData.Default.CurrentHourUtc)).First();
                }

                return (pl.Playlist.playlistitems.Count() == 0);
            }
        }

        /// <summary>
        /// True when no playlist item has panic_status 0: statuses 1, 1 give true, and 0, 1 give
        /// false. A null panic_status makes .Value throw. An empty playlist also gives true.
        /// </summary>
        public bool CurrentPlaylistIsPanic
        {
            get
            {
                if (_loadedplaylisthours.Count == 0)
                {
                    return false;
                }

                LoadedPlaylistInServerplaylistData pl;
                lock (LockObjectPlaylist)
                {
                    pl = _loadedplaylisthours.Where(x => x.DateHourPlaylist.Equals(ServerData.Default.CurrentHourUtc)).First();
                }

                return (pl.Playlist.playlistitems.Where(x => x.panic_status.Value == 0).Count() == 0);
            }
        }
        #endregion

        #region event listeners
        /// <summary>
        /// Dispatches on the property name. A Duration change recalculates playtimes for that
        /// item's hour at once, while FileChanged and inerror only set CalculatePlaylistIsNeeded,
        /// so the recalculation happens later.
        /// </summary>
        private void pSrvData_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            serverplaylistData srvData = (serverplaylistData)sender;

            //These loggings will be skipped when _calculatePlaytimesBusy is set.Too many logging info not needed cause these playtimes will be calculated soon again
            if (!_calculatePlaytimesBusy)
                LogData("pSrvData_PropertyChanged", srvData.ToString() + ", e.Property: " + e.PropertyName);

            if (e.PropertyName == "ShowOnUserInterface")
            {
                ServerPlaylistBindingList.ShoWOnUserInterface(srvData);
                SetDatasourceData(srvData, srvData.IsPlayed, srvData.IsEvent);
            }
            else if (e.PropertyName == "IsSetForEvent")
            {
                ServerPlaylistBindingList.ChangedDataPlaylistItem(srvData, e.PropertyName);
            }
            else if (e.PropertyName == "PositionServerPlaylist")
            {
                ServerPlaylistBindingList.ChangedDataPlaylistItem(srvData, e.PropertyName);
            }
            else if (e.PropertyName == "Duration")
            {
                ServerPlaylistBindingList.ChangedDataPlaylistItem(srvData, e.PropertyName);
                CalculatePlaytimes(srvData.DateHourPlaylist, "Property changed: Duration");
            }
            else if (e.PropertyName == "FileChanged") //We need a recalculation of playtimes plus updating to the database
            {
                ServerPlaylistBindingList.ChangedDataPlaylistItem(srvData, e.PropertyName);
                CalculatePlaylistIsNeeded = true;
            }
            else if (e.PropertyName == "SetEvent")
            {
                // Records the item as an event and not played, whatever the item's own flags say.
                SetDatasourceData(srvData, false, true);
            }
            else
            {
                // Each update runs in its own try block, so a failure in the binding-list update
                // still lets the data source update run; both errors are only logged.
                try { ServerPlaylistBindingList.ChangedDataPlaylistItem(srvData, e.PropertyName); }
                catch (Exception ex) { LogData("pSrvData_PropertyChanged", srvData.ToString() + ", 1error " + ex.ToString()); }
                try { SetDatasourceData(srvData, srvData.IsPlayed, false); }
                catch (Exception ex) { LogData("pSrvData_PropertyChanged", srvData.ToString() + ", 2error " + ex.ToString()); }

                if (!_calculatePlaytimesBusy && e.PropertyName == "inerror")
                {
                    //Recalculate the playtimes when some serverplaylistData gets in error
                    LogData("pSrvData_PropertyChanged", "RecalculatePlaytimes because of error");
                    CalculatePlaylistIsNeeded = true;
                }
            }
        }

        /// <summary>
        /// With sync, Invoke runs the calculation on the thread of the server playlist display
        /// control and waits for it to finish. Otherwise a new task is started and the method
        /// returns at once. A null DateHourPlaylist is passed through unchanged, as Init does.
        /// </summary>
        public void RecalculatePlaytimes(bool sync = false, DateTime? DateHourPlaylist = null)
        {
            if (sync)
            {
                ServerData.Default.ContainerControlOfDisplayServerplaylist.Invoke(new MethodInvoker(delegate { CalculatePlaytimes(DateHourPlaylist, "RecalculatePlayTimes in UI"); }), null);
            }
            else
            {
                var tk = new Task(delegate { CalculatePlaytimes(DateHourPlaylist, "RecalculatePlaytimes own task"); });
                tk.Start();
            }
        }
        #endregion        
    }

}
