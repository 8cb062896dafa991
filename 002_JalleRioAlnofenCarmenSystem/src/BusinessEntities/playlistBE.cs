/*
 * Finds, creates and edits the playlist for one hour of one system edition through an Entity
 * Framework context. Playlist items carry byte positions that the insert, remove and switch
 * methods shift to keep them in order. GetPlaylistForServer and GetPlaylist save a new playlist at
 * once when they create one. AddPanicToPlaylist also saves. InsertPlaylistItem,
 * SwitchPlaylistItems, the mix-data methods, ClearPlaylist and ResetPlaylist only change entities
 * and never call SaveChanges. GetPlaylistForServer filters on the static currentSystemEdition,
 * while GetPlaylist reads the default edition again on each call.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Alnofen.DataModel;
using JalleRio.Alnofen.CarmenSystem.DateTimeType;
using System.Reflection;
using JalleRio.Alnofen.CarmenSystem.Support;
using log4net;

namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
    public class playlistBE
    {
        /// <summary>
        /// Edition id shared by all calls of GetPlaylistForServer. Guid.Empty means not loaded yet;
        /// the first call fills it from the default edition, and this class never changes it again.
        /// </summary>
        public static Guid currentSystemEdition = Guid.Empty;

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public static playlists GetPlaylistForServer(DateTime pHour, AlnofenEntities pDc)
        {
            if (currentSystemEdition == Guid.Empty)
            {
                currentSystemEdition = systemeditionsBE.GetDefault(pDc).id;
            }

            // Existence is checked with a cheap Any query first, so the heavy Include query below
            // only runs when a matching row is present.
            log.InfoFormat("playlistBE.GetPlaylistForServer. Check exists");
            Boolean PlaylistExists = pDc.playlists.Any(a => a.systemedition_id == currentSystemEdition &&
                                                            a.datehour.Equals(pHour));
            log.InfoFormat("playlistBE.GetPlaylistForServer. Check exists. Result: " + PlaylistExists);
            
            if (PlaylistExists == false)
            {
                // A new playlist is saved at once and returned without any related data loaded.
                playlists pl = new playlists()
                {
                    id = Guid.NewGuid()
                };
                // The lookups compare datehour with pHour exactly. A later call therefore finds
                // this row only when pHour equals the hour that ConvertToHour produced.
                pl.datehour = DateTimeFunctions.ConvertToHour(pHour);
                pl.status = (byte)PlaylistStatusEnum.ClosedPlaying;
                pl.systemedition_id = currentSystemEdition;
                pl.formats = null;

                pl.locked = false;
                pl.lockedtype = 0;

                pDc.playlists.Add(pl);
                pDc.SaveChanges();
                return pl;
            }
            else
            {
                playlists pl = null;

                // Any exception during the load is logged and retried after two seconds, with no
                // limit on attempts. The loop ends after the first query that completes. That
                // query can still return null if the row disappeared after the existence check,
                // and then null is returned.
                while(pl == null)
                {
                    try
                    {
                        log.InfoFormat("playlistBE.GetPlaylistForServer. Get playlist");

                        // The whole item graph is loaded in one query with AsNoTracking, so the
                        // returned entities are not tracked by pDc. Changes to them are not saved
                        // by pDc.SaveChanges.
                        pl = pDc.playlists
                            .Include("playlistitems.audiofiles.digitalfade")
                            .Include("playlistitems.infoplanblocks.infoplanpingles1")
                            .Include("playlistitems.infoplanblocks.infoplanpingles2")
                            .Include("playlistitems.cplancommercialblock.cplanpingles1")
                            .Include("playlistitems.cplancommercialblock.cplanpingles2")

                            .Include("playlistitems.digitaltracks.digitalartist")
                            .Include("playlistitems.digitaltracks.digitalartist1")
                            .Include("playlistitems.digitaltracks.digitalfade")

                            .Include("playlistitems.feeds")

                            .Include("playlistitems.formatslists.formats")


                            .Include("playlistitems.infoplanblocks")

                            .Include("playlistitems.jingles")
                            .Include("playlistitems.jingles.digitalfade")
                            .Include("playlistitems.jingles.digitaltempo")

                            .Include("playlistitems.newsitems")
                            .Include("playlistitems.playlistitems_mixdata")
                            .Include("playlistitems.voicetracks")
                            .Include("playlistitems.items")

                            .Include("playlistitems.streams.digitalfade")
                            .Include("playlistitems.streams.streamsurls")

                            .Include("formats")

                            .Include("playlistcommercialblock.playlistcommercialblockitems")
                            .Include("playlistinfoplan.playlistinfoplan_items")

                            .Include("tijdsein_playlist.tijdsein_playlistitem.cplanaudiofiles")
                            .Include("tijdsein_playlist.tijdsein_playlistitem.cplanpingles")
                            .Include("tijdsein_playlist.tijdsein_playlistitem.infoplanpingles")
                            .Include("tijdsein_playlist.tijdsein_playlistitem.infoplanspots")
                            .Include("tijdsein_playlist.tijdsein_playlistitem.newsitems")
                            .Include("tijdsein_playlist.tijdsein_playlistitem.tijdsein_audioitem")
                            .AsNoTracking()
                            .Where(a => a.systemedition_id == currentSystemEdition && a.datehour.Equals(pHour))
                            .FirstOrDefault();

                        log.InfoFormat("playlistBE.GetPlaylistForServer. Get playlist done.");
                        break;
                    }
                    catch(Exception ex)
                    {
                      log.Error("PlaylistBE error.", ex);
                        System.Threading.Thread.Sleep(2000);
                    }
                }               

                return pl;
            }
        }

        /// <summary>
        /// Loads the playlist of the default edition for pHour, with the related data chosen by the
        /// Include flags. When pCreateWhenNotExists is true, a missing playlist is created and
        /// saved with pCreateFormat.
        /// </summary>
        public static playlists GetPlaylist(DateTime pHour, AlnofenEntities pDc, Boolean pCreateWhenNotExists = false,
            formats pCreateFormat = null, LoadPlaylistIncludeOptionsEnum Include = LoadPlaylistIncludeOptionsEnum.None)
        {
            systemeditions edition = systemeditionsBE.GetDefault(pDc);

            IQueryable<playlists> ds = pDc.playlists.AsQueryable();
            // Include is tested as bit flags, and each set flag adds its own Include paths. For
            // example, ForVolgendePlaylist | IncludeTijdsein loads both groups. None adds no
            // Include at all.
            if ((((int)Include) & ((int)LoadPlaylistIncludeOptionsEnum.ForVolgendePlaylist))
                    == (int)LoadPlaylistIncludeOptionsEnum.ForVolgendePlaylist)
            {
                ds = ds.Include("playlistitems.audiofiles.digitalfade")
                    .Include("playlistitems.infoplanblocks.infoplanpingles1")
                    .Include("playlistitems.infoplanblocks.infoplanpingles2")

                    .Include("playlistitems.cplancommercialblock.cplanpingles1")
                    .Include("playlistitems.cplancommercialblock.cplanpingles2")

                    .Include("playlistitems.digitaltracks.digitalartist")
                    .Include("playlistitems.digitaltracks.digitalartist1")
                    .Include("playlistitems.digitaltracks.digitalfade")

                    .Include("playlistitems.feeds")

                    .Include("playlistitems.formatslists.formats")


                    .Include("playlistitems.infoplanblocks")

                    .Include("playlistitems.jingles")
                    .Include("playlistitems.jingles.digitalfade")

                    .Include("playlistitems.newsitems")
                    .Include("playlistitems.playlistitems_mixdata")
                    .Include("playlistitems.voicetracks")
                    .Include("playlistitems.items")

                    .Include("playlistitems.streams")

                    .Include("formats");
            }

            if ((((int)Include) & ((int)LoadPlaylistIncludeOptionsEnum.SimpleLoad))
               == (int)LoadPlaylistIncludeOptionsEnum.SimpleLoad)
            {
                ds = ds.Include("playlistitems")
                    .Include("formats");
            }
            if ((((int)Include) & ((int)LoadPlaylistIncludeOptionsEnum.IncludePlaylistBlocks))
                    == (int)LoadPlaylistIncludeOptionsEnum.IncludePlaylistBlocks)
            {
                ds = ds.Include("playlistcommercialblock.playlistcommercialblockitems")
                    .Include("playlistinfoplan.playlistinfoplan_items");
            }

            if ((((int)Include) & ((int)LoadPlaylistIncludeOptionsEnum.IncludeTijdsein))
                    == (int)LoadPlaylistIncludeOptionsEnum.IncludeTijdsein)
            {
                ds = ds
                    .Include("tijdsein_playlist.playlists")
                    .Include("tijdsein_playlist.tijdsein_playlistitem.cplanaudiofiles")
                    .Include("tijdsein_playlist.tijdsein_playlistitem.cplanpingles")
                    .Include("tijdsein_playlist.tijdsein_playlistitem.infoplanpingles")
                    .Include("tijdsein_playlist.tijdsein_playlistitem.infoplanspots")
                    .Include("tijdsein_playlist.tijdsein_playlistitem.newsitems")
                    .Include("tijdsein_playlist.tijdsein_playlistitem.tijdsein_audioitem");
            }

            // This query is tracked, unlike the one in GetPlaylistForServer, so the caller can
            // change the result and save it through pDc.
            playlists pl = ds
                    .FirstOrDefault(x =>
                        x.datehour.Equals(pHour) &&
                        x.systemeditions.id.Equals(edition.id)
                    );

            if (pl == null)
            {
                if (pCreateWhenNotExists == true)
                {
                    // Unlike GetPlaylistForServer, this links the edition entity itself and sets
                    // formats from pCreateFormat, which may be null.
                    playlists pl2 = new playlists()
                    {
                        id = Guid.NewGuid()
                    };
                    pl2.datehour = DateTimeFunctions.ConvertToHour(pHour);
                    pl2.status = (byte)PlaylistStatusEnum.ClosedPlaying;
                    pl2.systemeditions = edition;
                    pl2.formats = pCreateFormat;

                    pl2.locked = false;
                    pl2.lockedtype = 0;

                    pDc.playlists.Add(pl2);
                    pDc.SaveChanges();
                    return pl2;
                }
                else
                {
                    // Returns null when the playlist is missing and creation was not requested.
                    return null;
                }
            }
            else
            {
                return pl;
            }
        }


        /// <summary>
        /// Adds pInsertedItem to the playlist and gives it a position. Without pPosition, or with a
        /// pPosition past the end, the item goes after the last one. Otherwise it takes pPosition
        /// and the items from there on move up by one. Nothing is saved here.
        /// </summary>
        public static void InsertPlaylistItem(playlists pPlaylist, byte? pPosition, playlistitems pInsertedItem)
        {
            pPlaylist.playlistitems.Add(pInsertedItem);

            // A count of one means the new item is the only item. Adding to an empty ClosedPlaying
            // playlist moves it to Opening.
            if (pPlaylist.playlistitems.Count == 1)
            {
                pInsertedItem.position = 0;
                //when empty the playlist is in the same status like a new playlist, so set the status to 'opening'
                if (pPlaylist.status == (Byte)PlaylistStatusEnum.ClosedPlaying)
                    pPlaylist.status = (Byte)PlaylistStatusEnum.Opening;
            }
            else
            {
                // The inserted item is already in the collection, so the position value it had on
                // entry also takes part in this ordering.
                playlistitems lastposition
                    = pPlaylist.playlistitems.OrderBy(p => p.position).Last();
                if (pPosition == null || (int)pPosition > lastposition.position)
                {
                    //simply add
                    pInsertedItem.position = (byte)(lastposition.position + 1);
                }
                else
                {
                    // This finds the item at pPosition, or the nearest one before it if there is a
                    // gap. Every item at or after pPosition moves up by one.
                    playlistitems currentitemtoreplace = pPlaylist.playlistitems
                        .Where(p => p.position <= pPosition)
                        .OrderBy(p => p.position)
                        .Last();

                    playlistitems currentpreviousitemtoreplace = pPlaylist.playlistitems
                        .Where(p => p.position < pPosition)
                        .OrderBy(p => p.position)
                        .LastOrDefault();

                    // Example: positions 0,1,2 with pPosition 1. The new item gets 1, and the old
                    // 1 and 2 become 2 and 3. With pPosition null or 5, the new item would get 3
                    // instead.
                    pInsertedItem.position = (byte)pPosition;

                    // spread
                    foreach (playlistitems p in pPlaylist.playlistitems
                        .Where(p => p.position >= pPosition)
                        .OrderBy(p => p.position))
                    {
                        // The inserted item also matches position >= pPosition, so it is skipped
                        // by id to keep the position it was just given.
                        if (p.id == pInsertedItem.id) continue;
                        //play items shift 1
                        p.position = (byte)(p.position + 1);
                    }
                }
            }
        }

        /// <summary>
        /// Appends a panic item to the playlist whose datehour equals playlisthour. This lookup
        /// does not filter on system edition. The method does nothing when no playlist matches, and
        /// otherwise saves at once.
        /// </summary>
        public static void AddPanicToPlaylist(AlnofenEntities dc, DateTime playlisthour, playlistitems panicitem)
        {
            playlists pl = dc.playlists.FirstOrDefault(p => p.datehour == playlisthour);
            if (pl == null)
            { return; }

            panicitem.playlists = pl;

            dc.playlistitems.Add(panicitem);
            // The position is taken from the playlist's item count when this line runs.
            panicitem.position = (byte)pl.playlistitems.Count;

            // change status
            if (pl.status == (Byte)PlaylistStatusEnum.ClosedPlaying)
            { pl.status = (Byte)PlaylistStatusEnum.Opening; }

            dc.SaveChanges();
        }

        /// <summary>
        /// Returns false and changes nothing when PlaylistItemBE.RemoveFromPlaylistAllowed refuses
        /// the item. Otherwise it removes the item's server playlist entries, takes the item out of
        /// the playlist and closes the gap it leaves.
        /// </summary>
        public static Boolean RemovePlaylistItem(AlnofenEntities pDc, playlistitems pRemoveitem)
        {           
            if (PlaylistItemBE.RemoveFromPlaylistAllowed(pRemoveitem) == false)
            { return false; }

            playlists pLst = pRemoveitem.playlists;
            // ToList copies the entries before removing them, so the collection is not enumerated
            // while it is being changed.
            foreach (serverplaylist i in pRemoveitem.serverplaylist.ToList())
            {
                serverplaylistBE.RemoveServerPlaylistItem(pDc, i);               
            }
            pRemoveitem.serverplaylist.Clear();

            pLst.playlistitems.Remove(pRemoveitem);

          
            // Example: removing position 2 from 0..4 turns 3 and 4 into 2 and 3, so the positions
            // stay continuous.
            foreach (playlistitems p in pLst.playlistitems
                        .Where(p => p.position > pRemoveitem.position)
                        .OrderBy(p => p.position))
                    {
                        //play items shift -1
                        p.position = (byte)(p.position - 1);
                    }
            

            PlaylistItemBE.Remove(pRemoveitem, pDc);

            return true;
        }

        /// <summary>
        /// Swaps the positions of two items, but only when both belong to the same playlist.
        /// Otherwise it returns without any change.
        /// </summary>
        public static void SwitchPlaylistItems(playlistitems pItemIsMoving, playlistitems pPlaceToInsert)
        {
            if (pItemIsMoving.playlists.id.Equals(pPlaceToInsert.playlists.id) == false)
            { return; }

            Byte oldpos = pPlaceToInsert.position;
            pPlaceToInsert.position = pItemIsMoving.position;
            pItemIsMoving.position = oldpos;

            // After the swap, each item that already has mix data gets its mix value reset from
            // its audio item. Items without mix data are left without it.
            if (pItemIsMoving.playlistitems_mixdata != null)
            { pItemIsMoving.playlistitems_mixdata.mix = (double)PlaylistItemBE.GetAudioItemOfPlaylistItem(pItemIsMoving).mix; }

            if (pPlaceToInsert.playlistitems_mixdata != null)
            { pPlaceToInsert.playlistitems_mixdata.mix = (double)PlaylistItemBE.GetAudioItemOfPlaylistItem(pPlaceToInsert).mix; }
        }

        /// <summary>
        /// Reuses the item's mix data if it has some, or creates and attaches a new record. The mix
        /// and fade-out values are then copied from the item's audio item, and the fade-in is set
        /// to zero.
        /// </summary>
        public static void CreateOrResetMixDataForItem(playlistitems pPlItemToCreateMix)
        {
            playlistitems_mixdata pm = null;
            if (pPlItemToCreateMix.playlistitems_mixdata != null)
            {
                pm = pPlItemToCreateMix.playlistitems_mixdata;
            }
            else
            {
                pm = new playlistitems_mixdata()
                {
                    id = Guid.NewGuid()
                };
                pPlItemToCreateMix.playlistitems_mixdata = pm;
            }

            global::Alnofen.DataModel.Interfaces.IAudioItem audioitem = PlaylistItemBE.GetAudioItemOfPlaylistItem(pPlItemToCreateMix);

            pm.mix = (double)audioitem.mix;
            pm.fadeinstart = 0;
            pm.fadeinlength = 0;
            pm.fadeoutstart = (double)audioitem.FadeOutData.fadestart;
            pm.fadeoutlength = (double)audioitem.FadeOutData.fadelength;
        }


        /// <summary>
        /// Removes every item through PlaylistItemBE.Remove, then empties the collection. ToList
        /// keeps the loop safe while items are removed, and nothing is saved here.
        /// </summary>
        public static void ClearPlaylist(AlnofenEntities pDc, playlists pPlaylist)
        {
            foreach (playlistitems pl in pPlaylist.playlistitems.ToList())
            {
                PlaylistItemBE.Remove(pl, pDc);
            }
            pPlaylist.playlistitems.Clear();
        }

        public static Dictionary<playlistitems, DateTime> CalculatePlayTimes(playlists pPlaylist)
        {
            // Timing starts at startplaying when it is set, and at the playlist hour otherwise.
            DateTime HourTimeBegin = pPlaylist.datehour;
            if (pPlaylist.startplaying != null)
                HourTimeBegin = (DateTime)pPlaylist.startplaying;


            // Each item is wrapped as an IPlayTime so PlaylistHelpers.CalculatePlayTimes can fill
            // in its PlayTime. The result is then mapped back into a dictionary keyed by the
            // original playlistitems entity.
            List<global::Alnofen.DataModel.Interfaces.IPlayTime> pitems = pPlaylist.playlistitems.Select(pl => new VTPlaylistItem(pl, pPlaylist.datehour)).Cast<global::Alnofen.DataModel.Interfaces.IPlayTime>().ToList();
            PlaylistHelpers.CalculatePlayTimes(pitems, null, HourTimeBegin);

            Dictionary<playlistitems, DateTime> output = new Dictionary<playlistitems, DateTime>();
            foreach (var item in pitems)
            {
                output.Add(item.PlaylistItem, item.PlayTime);
            }

            return output;
        }

        /// <summary>
        /// Returns each item to the new server state by dropping its mix data and setting
        /// server_status to New. With a null pDc, the mix data is only unlinked from the item, not
        /// removed from the data source, and server playlist entries are left untouched.
        /// </summary>
        public static void ResetPlaylist(AlnofenEntities pDc, playlists pPlaylist)
        {
            foreach (playlistitems pl in pPlaylist.playlistitems)
            {
                if (pl.playlistitems_mixdata != null)
                {
                    if (pDc != null)
                    {
                        playlistitem_mixdataBE.RemoveFromDatasource(pDc, pl.playlistitems_mixdata);
                    }

                    pl.playlistitems_mixdata = null;
                    pl.playlistitems_mixdata_id = null;
                }

                pl.server_status = (byte)PlaylistItemServerStatusEnum.ServerItemStatusNew;

                if (pDc != null)
                {
                    // As in RemovePlaylistItem, the entries are copied with ToList before each is
                    // removed. The collection is then cleared.
                    foreach (serverplaylist spl in pl.serverplaylist.ToList())
                    {
                        serverplaylistBE.RemoveServerPlaylistItem(pDc, spl);
                    }
                    pl.serverplaylist.Clear();
                }
            }
        }
    }
}
