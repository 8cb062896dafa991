/*
 * Manages serverplaylist rows, which link one kind of source row such as a playlist item, tijdsein
 * item, commercial block item, pingle or infoplan item. It creates and resets these rows and
 * removes them in bulk or one at a time. GetAudioItem turns the integer type into the matching
 * navigation property and delegates to that entity's business class. GetItemWithRelatedData
 * eager-loads the navigation paths that GetAudioItem and the related timing code follow.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Alnofen.DataModel;
using Alnofen.DataModel.Interfaces;
using JetBrains.Annotations;

namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
    public class serverplaylistBE
    {
        /// <summary>
        /// Only the playlistitems link is set, with status and displaystatus at 0. The type field
        /// keeps its default value, which GetAudioItem reads as 0, the playlist item case.
        /// </summary>
        [NotNull]
        public static serverplaylist Create([NotNull] playlistitems pItem)
        {
            return new serverplaylist
            {
                id = Guid.NewGuid(),
                playlistitems = pItem,
                status = 0,
                displaystatus = 0
            };
        }

        /// <summary>
        /// Only status is cleared; displaystatus is left unchanged.
        /// </summary>
        public static void Reset([NotNull] serverplaylist pSrvPl)
        {
            pSrvPl.status = 0;
        }

        /// <summary>
        /// DateTime.MinValue selects every row. Any other value removes only the rows whose
        /// playlist datehour is at or after FromUTCHour; that set is copied with ToList before
        /// removal.
        /// </summary>
        public static void RemoveAllServerPlaylistItems([NotNull]AlnofenEntities pDc,DateTime FromUTCHour)
        {
            if (FromUTCHour != DateTime.MinValue)
            {
                foreach (serverplaylist sp in pDc.serverplaylist.Where(a =>a.playlistitems.playlists.datehour >= FromUTCHour).ToList())
                {
                    pDc.serverplaylist.Remove(sp);
                }
                
            }
            else
            {
                foreach (serverplaylist sp in pDc.serverplaylist)
                {
                    pDc.serverplaylist.Remove(sp);
                }
                
            }

        }
        public static void RemoveServerPlaylistItem(AlnofenEntities pDc, serverplaylist pRemove)
        {
            pDc.serverplaylist.Remove(pRemove);
        }

       

        /// <summary>
        /// Each matching row is removed from the context and also from the plan's own
        /// serverplaylist collection, so the loaded navigation does not keep the row.
        /// </summary>
        public static void RemovePlaylistInfoPlan(AlnofenEntities pDc, playlistinfoplan pPlaylistInfoPlan)
        {
            foreach (serverplaylist sp in pDc.serverplaylist.Where(x => x.playlistinfoplan.id.Equals(pPlaylistInfoPlan.id)).ToList())
            {
                RemoveServerPlaylistItem(pDc, sp);
                pPlaylistInfoPlan.serverplaylist.Remove(sp);
            }
        }




        /// <summary>
        /// Returns the object of PlaylistItem or PlaylistCommercialItem inside the 
        /// argument.
        /// </summary>
        /// <param name="pSrvPlaylist"></param>
        /// <returns></returns>

        [NotNull]
        public static IAudioItem GetAudioItem([NotNull]serverplaylist pSrvPlaylist)
        {
            // Type mapping: 0 is a playlist item, 1 a tijdsein item, 2 a commercial block item, 3
            // to 5 cplanpingles, 6 an infoplan item and 7 to 9 infoplanpingles. Pingles are
            // returned directly, and the other types go through their business class.
            if (pSrvPlaylist.type == 0)
                return PlaylistItemBE.GetAudioItemOfPlaylistItem(pSrvPlaylist.playlistitems);

            if (pSrvPlaylist.type == 2)
                return playlistcommercialblockitemBE.GetAudioItem(pSrvPlaylist.playlistcommercialblockitems);

            if (pSrvPlaylist.type == 3 ||
                pSrvPlaylist.type == 4 ||
                pSrvPlaylist.type == 5)
                return pSrvPlaylist.cplanpingles;

            if (pSrvPlaylist.type == 6)
                return playlistinfoplan_itemsBE.GetAudioItem(pSrvPlaylist.playlistinfoplan_items);

            if (pSrvPlaylist.type == 7 ||
                pSrvPlaylist.type == 8 ||
                pSrvPlaylist.type == 9)
                return pSrvPlaylist.infoplanpingles;

            if (pSrvPlaylist.type == 1)
                return TijdseinPlaylistItemBE.GetAudioItem(pSrvPlaylist.tijdsein_playlistitem);

            // Any type outside 0 to 9 ends here with an ApplicationException.
            throw new ApplicationException("serverplaylistBE:Getaudioitem - Argument type serverplaylist invalid.");
        }

        /// <summary>
        /// The Include paths load every relation that GetAudioItem and the timing helpers read, all
        /// in one query. FirstOrDefault returns null when no row has the given id.
        /// </summary>
        [NotNull]
        public static serverplaylist GetItemWithRelatedData(Guid ID, AlnofenEntities dc)
        {
            return dc.serverplaylist.Include("playlistitems")
               .Include("playlistitems.playlists")
               .Include("playlistitems.audiofiles")
               .Include("playlistinfoplan")
               .Include("playlistinfoplan.playlistinfoplan_items.infoplanspots")
               .Include("playlistitems.infoplanblocks.infoplanpingles")
               .Include("playlistitems.infoplanblocks.infoplanpingles1")
               .Include("playlistitems.infoplanblocks.infoplanpingles2")
               .Include("playlistcommercialblock.playlistcommercialblockitems.cplancampagnes")
               .Include("playlistcommercialblock.playlistcommercialblockitems.cplanaudiofiles")
               .Include("playlistitems.cplancommercialblock.cplanpingles")
               .Include("playlistitems.cplancommercialblock.cplanpingles1")
               .Include("playlistitems.cplancommercialblock.cplanpingles2")
               .Include("playlistitems.digitaltracks.digitalartist")
               .Include("playlistitems.digitaltracks.digitalartist1")
               .Include("playlistitems.digitaltracks.digitalfade")
               .Include("playlistitems.feeds")
               .Include("playlistitems.formatslists.formats")
               .Include("playlistitems.infoplanblocks")
               .Include("playlistitems.jingles.digitalfade")
               .Include("playlistitems.newsitems")
               .Include("playlistitems.playlistitems_mixdata")
               .Include("playlistitems.voicetracks")
               .Include("playlistitems.items")
               .Include("playlistitems.streams")
               .Include("playlistitems.playlistitems_mixdata")
                .Include("tijdsein_playlistitem.cplanaudiofiles")
                .Include("tijdsein_playlistitem.cplanpingles")
                .Include("tijdsein_playlistitem.infoplanpingles")
                .Include("tijdsein_playlistitem.infoplanspots")
                .Include("tijdsein_playlistitem.newsitems")
                .Include("tijdsein_playlistitem.tijdsein_audioitem")
                .Include("tijdsein_playlistitem.tijdsein_playlist.playlists")

               .FirstOrDefault(a => a.id == ID);

        }




    }
}
