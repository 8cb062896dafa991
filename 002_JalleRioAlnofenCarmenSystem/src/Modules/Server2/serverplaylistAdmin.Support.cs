/*
 * Helpers for the server playlist administrator that work on the static ServerPlaylistBindingList,
 * which all instances share. LinkToggleNewGroup splits a link group at a given item.
 * ChangeStartPosition resets loaded or next items from a chosen item onward and records that item
 * as StartPosition. CommercialOrInfoBlockCanBeBroadcasted checks whether a commercial or info
 * block still has a usable non-pingle item. SetDatasourceData turns an item into a snapshot record
 * and enqueues it on ServerplaylistDataChange. The ID lookups take the static LockObjectPlaylist,
 * while the other members read the list without it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2.Data;
using JalleRio.Alnofen.CarmenSystem.Configuration;
using Alnofen.DataModel.Interfaces;
using log4net;

namespace JalleRio.Alnofen.CarmenSystem.Modules.Server2
{
    public partial class serverplaylistAdmin
    {
        /// <summary>
        /// Logger for the declaring type, written to by LogData.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Makes pSrvData the start of a new link group and returns the IDs of the items moved, or
        /// an empty list when nothing changes. Example: a group holds positions 1 to 5 and pSrvData
        /// is at 4. Before is [1,2,3] and after is [4,5]. Item 3 becomes LinkEnd of the old group,
        /// 4 becomes LinkBegin and 5 becomes LinkEnd of a fresh Guid, and the IDs of 4 and 5 are
        /// returned.
        /// </summary>
        public List<Guid> LinkToggleNewGroup(serverplaylistData pSrvData)
        {
            List<Guid> returnval = new List<Guid>();

            if (!pSrvData.IsLinked)
            {
                return returnval;
            }

            // Earlier members of the same group, sorted by position.
            List<serverplaylistData> pSrvBeforeLinkitems = ServerPlaylistBindingList.Where(x =>
                x.IsLinked
                && x.LinkGroup.Equals(pSrvData.LinkGroup)
                && x.PositionServerPlaylist < pSrvData.PositionServerPlaylist
                ).OrderBy(x => x.PositionServerPlaylist).ToList();

            // Uses >=, so this set includes pSrvData itself when it is in the list, plus every
            // later member of the group.
            List<serverplaylistData> pSrvAfterLinkitems = ServerPlaylistBindingList.Where(x =>
                x.IsLinked
                && x.LinkGroup.Equals(pSrvData.LinkGroup)
                && x.PositionServerPlaylist >= pSrvData.PositionServerPlaylist
                ).OrderBy(x => x.PositionServerPlaylist).ToList();

            // With exactly one item before, that item would be left as a lone member of the old
            // group; with none, pSrvData already begins the group. In both cases nothing is
            // regrouped and the empty list is returned.
            if (pSrvBeforeLinkitems.Count() <= 1)
            {
                // na een gebroken link groep, hoeft de first item niet apart te worden gezet.
                return returnval;
            }

            // Fewer than two items from pSrvData onward would form a one-item group, so no split
            // is made.
            if (pSrvAfterLinkitems.Count() < 2)
            {
                return returnval;
            }

            // The last earlier item closes the old group, keeping its original group Guid.
            pSrvBeforeLinkitems.Last().LinkChange(serverplaylistData.LinkOption.LinkEnd, pSrvBeforeLinkitems.Last().LinkGroup);

            Guid pNewgroup = Guid.NewGuid();


            // The loop skips the first item, which gets LinkBegin after the loop. Every item, the
            // first one included, is still added to the returned IDs.
            foreach (serverplaylistData data in pSrvAfterLinkitems)
            {
                if (!pSrvAfterLinkitems.First().Equals(data))
                {
                    if (pSrvAfterLinkitems.Last().Equals(data))
                    {
                        data.LinkChange(serverplaylistData.LinkOption.LinkEnd, pNewgroup);
                    }
                    else
                    {
                        data.LinkChange(serverplaylistData.LinkOption.LinkFollow, pNewgroup);
                    }
                }
                returnval.Add(data.ID);
            }

            pSrvAfterLinkitems.First().LinkChange(serverplaylistData.LinkOption.LinkBegin, pNewgroup);

            return returnval;
        }

        public void ChangeStartPosition(Guid pSrvPlaylistDataId)
        {
            // An unknown ID returns before anything is reset or assigned.
            var pSrvPlaylistData = ServerPlaylistBindingList.Where(x => x.ID == pSrvPlaylistDataId).FirstOrDefault();
            if (pSrvPlaylistData == null)
            {
                return;
            }

            // Only loaded or next items that carry a playlist item, a commercial item or an info
            // plan item are considered. The query is materialized with ToList before the loop
            // runs.
            foreach (serverplaylistData srvPlData in ServerPlaylistBindingList.Where(x => x.IsLoaded || x.IsNext).Where(x => x.PlaylistItem is global::Alnofen.DataModel.playlistitems || x.PlaylistItemCommercial is BusinessEntities.cplangeneralBE.PlaylistItemCommercial || x.PlaylistInfoplanItem is BusinessEntities.infoplangeneralBE.PlaylistItemInfoplan).ToList())
            {
                // Items at or after the new start position are reset. Earlier items keep their
                // state.
                if (srvPlData.PositionServerPlaylist >= pSrvPlaylistData.PositionServerPlaylist)
                {
                    srvPlData.Reset();
                }
            }

            // StartPosition is assigned only after the resets.
            this.StartPosition = pSrvPlaylistData;
        }

        /// <summary>
        /// Returns true for any item that is not an info or commercial audio item. For a commercial
        /// block it returns true when some non-pingle item of the same block is not in error. For
        /// an info block it returns true when some non-pingle item of the same block is available.
        /// Otherwise it returns false.
        /// </summary>
        public bool CommercialOrInfoBlockCanBeBroadcasted(serverplaylistData pSrvPlaylistDataItemOfCommercialOrInfo)
        {
            if (pSrvPlaylistDataItemOfCommercialOrInfo.IsInfoOrCommercialAudioItem == false)
            {
                return true;
            }

            var srvPlaylistBlockitems = new List<serverplaylistData>();

            // The commercial test comes first, so an item flagged as both commercial and info is
            // judged as commercial.
            if (pSrvPlaylistDataItemOfCommercialOrInfo.IsCommercialBlockAudioItem)
            {
                // Block members are matched by Equals on the PlaylistCommerciaBlock of the given
                // item.
                srvPlaylistBlockitems.AddRange(ServerPlaylistBindingList.Where(a => a.IsCommercialBlockAudioItem
                    && (a.PlaylistItemCommercial.PlaylistCommerciaBlock).Equals(pSrvPlaylistDataItemOfCommercialOrInfo.PlaylistItemCommercial.PlaylistCommerciaBlock)).OrderBy(a => a.PositionInCommercialOrInfoBlock.Value).ToList());

                return srvPlaylistBlockitems.Where(a => a.IsCommercialBlockAudioItemButNotPingle && !a.inerror).Count() > 0;
            }

            if (pSrvPlaylistDataItemOfCommercialOrInfo.IsInfoBlockAudioItem)
            {
                // Block members are matched by Equals on the PlaylistInfoPlanBlock of the given
                // item.
                srvPlaylistBlockitems.AddRange(ServerPlaylistBindingList.Where(a => a.IsInfoBlockAudioItem
                    && (a.PlaylistInfoplanItem.PlaylistInfoPlanBlock).Equals(pSrvPlaylistDataItemOfCommercialOrInfo.PlaylistInfoplanItem.PlaylistInfoPlanBlock)).OrderBy(a => a.PositionInCommercialOrInfoBlock.Value).ToList());

                return srvPlaylistBlockitems.Where(a => a.IsInfoBlockAudioItemButNotPingle && a.IsAvailable).Count() > 0;
            }

            return false;
        }

        /// <summary>
        /// Wordt zowel voor commercialblocks als voor informatie blocks gebruikt.
        /// </summary>
        public ConcurrentQueue<serverplaylistDatasourceData> ServerplaylistDataChange { get; set; }

        private void SetDatasourceData(serverplaylistData pSrvPlData, bool IsPlayed, bool IsEventSet)
        {
            // In Slave server mode no records are produced.
            if (ServerConfiguration.Default.AutomaatSection.ServerMode == Configuration.ServerConfig.AutomaatSection.ServerModeEnum.Slave)
            {
                return;
            }

            // An item whose PlayTime is still DateTime.MinValue produces no record.
            if (pSrvPlData.PlayTime == DateTime.MinValue)
            {
                return;
            }

            // Each related entity becomes its id, or Guid.Empty when the reference is null. When
            // there is no playlist item or no mix data, PlaylistMixDataSet is false and every fade
            // and mix value is 0f. DisplayStatus is 0 when the item is shown on the user interface
            // and 1 otherwise.
            serverplaylistDatasourceData serverplaylistDatasourceNowdata = new serverplaylistDatasourceData()
            {
                ID = pSrvPlData.ID,
                PlayTime = pSrvPlData.PlayTime,
                Status = pSrvPlData.Serverplaylist.status,
                InError = pSrvPlData.Serverplaylist.inerror,
                cplanpingel_id = pSrvPlData.Serverplaylist.cplanpingles != null ? pSrvPlData.Serverplaylist.cplanpingles.id : Guid.Empty,
                infoplanpingle_id = pSrvPlData.Serverplaylist.infoplanpingles != null ? pSrvPlData.Serverplaylist.infoplanpingles.id : Guid.Empty,
                playlistcommercialblockforpingel_id = pSrvPlData.Serverplaylist.playlistcommercialblock != null ? pSrvPlData.Serverplaylist.playlistcommercialblock.id : Guid.Empty,
                playlistcommercialblockitem_id = pSrvPlData.Serverplaylist.playlistcommercialblockitems != null ? pSrvPlData.Serverplaylist.playlistcommercialblockitems.id : Guid.Empty,
                playlistinfoplanitem_id = pSrvPlData.Serverplaylist.playlistinfoplan_items != null ? pSrvPlData.Serverplaylist.playlistinfoplan_items.id : Guid.Empty,
                playlistinfoplanrelated_id = pSrvPlData.Serverplaylist.playlistinfoplan != null ? pSrvPlData.Serverplaylist.playlistinfoplan.id : Guid.Empty,
                playlistitem_id = pSrvPlData.Serverplaylist.playlistitems != null ? pSrvPlData.Serverplaylist.playlistitems.id : Guid.Empty,
                Position = pSrvPlData.Serverplaylist.position,
                tijdsein_playlistitem_id = pSrvPlData.Serverplaylist.tijdsein_playlistitem != null ? pSrvPlData.Serverplaylist.tijdsein_playlistitem.id : Guid.Empty,
                Type = pSrvPlData.Serverplaylist.type,
                PlaylistMixDataSet = pSrvPlData.PlaylistItem != null && pSrvPlData.PlaylistItem.playlistitems_mixdata != null,
                PlaylistMixData_FadeInStart = pSrvPlData.PlaylistItem != null && pSrvPlData.PlaylistItem.playlistitems_mixdata != null ? (float)pSrvPlData.PlaylistItem.playlistitems_mixdata.fadeinstart : 0f,
                PlaylistMixData_FadeInLength = pSrvPlData.PlaylistItem != null && pSrvPlData.PlaylistItem.playlistitems_mixdata != null ? (float)pSrvPlData.PlaylistItem.playlistitems_mixdata.fadeinlength : 0f,
                PlaylistMixData_FadeOutStart = pSrvPlData.PlaylistItem != null && pSrvPlData.PlaylistItem.playlistitems_mixdata != null ? (float)pSrvPlData.PlaylistItem.playlistitems_mixdata.fadeoutstart : 0f,
                PlaylistMixData_FadeOutLength = pSrvPlData.PlaylistItem != null && pSrvPlData.PlaylistItem.playlistitems_mixdata != null ? (float)pSrvPlData.PlaylistItem.playlistitems_mixdata.fadeoutlength : 0f,
                PlaylistMixData_Mix = pSrvPlData.PlaylistItem != null && pSrvPlData.PlaylistItem.playlistitems_mixdata != null ? (float)pSrvPlData.PlaylistItem.playlistitems_mixdata.mix : 0f,
                SetInStoreAsPlayed = IsPlayed,
                SetEvent = IsEventSet,
                DisplayStatus = pSrvPlData.ShowOnUserInterface ? (byte)0 : (byte)1
            };
            
            this.ServerplaylistDataChange.Enqueue(serverplaylistDatasourceNowdata);

            return;
        }

        /// <summary>
        /// The property has no getter and its setter body is empty, so assigning it has no effect.
        /// </summary>
        public bool UIUpdate
        {
            set
            {

            }
        }

        /// <summary>
        /// Assigned by ChangeStartPosition once the later items have been reset.
        /// </summary>
        public serverplaylistData StartPosition { get; set; }

        /// <summary>
        /// Looks up the item under LockObjectPlaylist and returns null when no item has the given
        /// ID.
        /// </summary>
        public serverplaylistData GetServerplaylistDataById(Guid serverplaylistId)
        {
            serverplaylistData data = null;
            lock (serverplaylistAdmin.LockObjectPlaylist)
            {
                data = ServerPlaylistBindingList.Where(a => a.ID == serverplaylistId).FirstOrDefault();
            }
            return data;
        }

        /// <summary>
        /// Finds the item under the lock. AudioItem is read after the lock is released.
        /// </summary>
        public IAudioItem GetAudioItem(Guid serverplaylistId)
        {
            serverplaylistData data = null;
            lock (serverplaylistAdmin.LockObjectPlaylist)
            {
                data = ServerPlaylistBindingList.Where(a => a.ID == serverplaylistId).FirstOrDefault();
            }
            return data.AudioItem;
        }

        /// <summary>
        /// Requires an exact DateTime match against DateHourPlaylist of a loaded hour. Returns null
        /// when no loaded hour matches.
        /// </summary>
        public global::Alnofen.DataModel.formats GetFormatsOfHour(DateTime DateTimeUtc)
        {
            LoadedPlaylistInServerplaylistData ppd = this._loadedplaylisthours.Where(a => a.DateHourPlaylist == DateTimeUtc).FirstOrDefault();
            if (ppd != null)
            {
                return ppd.GetFormats;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// A static list, so it is shared by every serverplaylistAdmin. Only this class can replace
        /// it.
        /// </summary>
        public static ServerplaylistBindingList<serverplaylistData> ServerPlaylistBindingList { get; private set; }
        
        /// <summary>
        /// Default settings: Schedule doesn't have to be Calculated.
        /// </summary>
        public bool CalculatePlaylistIsNeeded { get; private set; }

        /// <summary>
        /// Writes one semicolon-separated debug line made of a fixed prefix, the managed thread id,
        /// the function name and the message, with an empty string when the message is null. An
        /// exception thrown while logging is caught and logged at debug level, so it does not reach
        /// the caller.
        /// </summary>
        private void LogData(String Function, String Message = null)
        {
            try
            {
                {
                    log.DebugFormat("ServerplaylistAdmin;Thread {2};{0};{1}", Function, Message == null ? "" : Message, System.Threading.Thread.CurrentThread.ManagedThreadId.ToString());
                }
            }
            catch (Exception exp)
            {
                log.Debug("(CarmenAudioPlayer) EXCEPTION LogData.", exp);
            }

        }

        /// <summary>
        /// A static lock object shared across instances. GetServerplaylistDataById and GetAudioItem
        /// take it around their lookups in the binding list.
        /// </summary>
        public static object LockObjectPlaylist = new object();
    }
}
