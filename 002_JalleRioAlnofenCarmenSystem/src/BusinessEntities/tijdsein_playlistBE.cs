/*
 * Builds the tijdsein playlist for one hour. First it removes any playlist already stored for that
 * hour. Then it appends items with one running sequence number: BeforePip blocks, then the
 * tijdsein audio item from the weekly schema, then AfterPip blocks. Removing the old playlist is
 * saved right away, but the new playlist is returned unsaved. GetTimes derives timing totals by
 * summing each item's times.
 */
using log4net;
using Alnofen.DataModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using JalleRio.Alnofen.CarmenSystem.BusinessEntities;
using EntityState = System.Data.Entity.EntityState;

namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
    public class tijdsein_playlistBE
    {
        /// <summary>
        /// Class-wide log4net logger used for Debug tracing while a playlist is built.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The removal inside this call is saved immediately. The returned playlist has status 1
        /// but is not added to the context or linked to an hour here.
        /// </summary>
        public static tijdsein_playlist CreateNewTijdseinPlaylist(AlnofenEntities pDc, DateTime pHourUtc)
        {
            RemoveTijdseinPlaylistByTime(pDc, pHourUtc);
            return new tijdsein_playlist()
            {
                id = Guid.NewGuid(),
                status = 1,
            };
        }

        /// <summary>
        /// Matches on the linked playlists' datehour being exactly equal to pHourUtc, so a value
        /// differing by any tick finds nothing. SaveChanges runs only when at least one playlist
        /// was removed.
        /// </summary>
        public static void RemoveTijdseinPlaylistByTime(AlnofenEntities pDc, DateTime pHourUtc)
        {
            List<tijdsein_playlist> lTijdseinPlaylists = pDc.tijdsein_playlist
                .Where(x => x.playlists.datehour.Equals(pHourUtc)).ToList();
            if (lTijdseinPlaylists.Any())
            {
                foreach (tijdsein_playlist lTijdseinPlaylist in lTijdseinPlaylists)
                {
                    RemoveTijdseinPlaylistByObject(pDc, lTijdseinPlaylist);
                }
                pDc.SaveChanges();
            }
        }

        /// <summary>
        /// Null is ignored. Items are removed before their parent, and the collection is copied
        /// with ToList because removal can change it while the loop runs. Nothing is saved here;
        /// the caller saves.
        /// </summary>
        public static void RemoveTijdseinPlaylistByObject(AlnofenEntities pDc, tijdsein_playlist pTijdseinPlaylist)
        {
            if (pTijdseinPlaylist == null)
            { return; }

            foreach (tijdsein_playlistitem lTijdseinPlaylistitem in pTijdseinPlaylist.tijdsein_playlistitem.ToList())
            { TijdseinPlaylistItemBE.Remove(pDc, lTijdseinPlaylistitem); }
            pDc.tijdsein_playlist.Remove(pTijdseinPlaylist);
        }

        /// <summary>
        /// Sums (mix − start) over all items into pMixTime. pEoP then adds the last item's (endMix
        /// − mix). For example, items spanning 0–10 s and 0–20 s to mix, with the last ending its
        /// mix at 25 s, give mix 30 s and EoP 30 + 5 = 35 s. pStartTime stays zero, and an empty
        /// playlist yields all zeros.
        /// </summary>
        public static void GetTimes(tijdsein_playlist pTijdseinPlaylist, out TimeSpan pStartTime, out TimeSpan pMixTime, out TimeSpan pEoP, out TimeSpan pDuration)
        {
            pStartTime = TimeSpan.Zero;
            pMixTime = TimeSpan.Zero;
            pEoP = TimeSpan.Zero;
            pDuration = TimeSpan.Zero;

            TimeSpan lStartTime = TimeSpan.Zero;
            TimeSpan lMixTime = TimeSpan.Zero;
            TimeSpan lEndMixTime = TimeSpan.Zero;
            TimeSpan lEoP = TimeSpan.Zero;

            foreach (tijdsein_playlistitem lTijdseinPlaylistitem in pTijdseinPlaylist.tijdsein_playlistitem)
            {
                TijdseinPlaylistItemBE.GetTimes(lTijdseinPlaylistitem, out lStartTime, out lMixTime, out lEndMixTime, out lEoP);
                pMixTime += (lMixTime - lStartTime);
            }
            pEoP = pMixTime.Add(lEndMixTime - lMixTime);
            pDuration = pEoP;
        }

        /// <summary>
        /// Builds, not saves.
        /// </summary>
        public static tijdsein_playlist BuildTijdseinPlaylist(AlnofenEntities pDc, DateTime pHourUtc)
        {
            // Builds in a fixed order: blocks before the time signal, the signal itself, then
            // blocks after it. lSequenceNr increases by one for each added item across all three
            // stages, so the order is kept in the items.
            log.Debug("BuildTijdseinPlaylist: Start");
            tijdsein_playlist lTijdseinPlaylist = CreateNewTijdseinPlaylist(pDc, pHourUtc);
            int lSequenceNr = 0;
            // Local time drives the news item checks and the audio schema slot, while the playlist
            // lookups below use the UTC hour.
            DateTime lDateLocal = pHourUtc.ToLocalTime();
            TijdseinPlaylistItemBlokGroup lBlokGroup = TijdseinPlaylistItemBlokGroup.BeforePip;

            // Blocks are ordered by number and materialized with ToList, so the loop runs over a
            // fixed list while it issues other queries on the same context.
            foreach (tijdsein_blok lTijdseinBlok in pDc.tijdsein_blok.Where(a => a.blokgroup == (int)TijdseinPlaylistItemBlokGroup.BeforePip)
                .OrderBy(a => a.number).ToList())
            {
                switch ((tijdsein_blok.TypeEnum)lTijdseinBlok.type)
                {
                    case tijdsein_blok.TypeEnum.Newsitem:
                        log.Debug("BuildTijdseinPlaylist: Before. Newsitem. " + lTijdseinBlok.newsitems);
                        // A news item is added only when both the hour check and the age check
                        // pass; otherwise the block adds nothing and uses no sequence number.
                        if (newsitemBE.AllowPlayingInHour(lTijdseinBlok.newsitems, lDateLocal) && newsitemBE.AllowPlayingOfAge(lTijdseinBlok.newsitems))
                        {
                            tijdsein_playlistitem lTijdseinPlaylistitem = TijdseinPlaylistItemBE.CreateTypeNewsItem(lTijdseinBlok, lSequenceNr++, lBlokGroup);
                            lTijdseinPlaylist.tijdsein_playlistitem.Add(lTijdseinPlaylistitem);
                        }
                        break;
                    case tijdsein_blok.TypeEnum.CPlanCommercialBlock:
                        // Blocks before the signal take their items from the playlist for the
                        // previous hour; for example, pHourUtc 14:00 reads the 13:00 playlist.
                        // Blocks after the signal use pHourUtc itself.
                        playlists lPlaylistPosibleCplans = playlistBE.GetPlaylist(pHourUtc.AddHours(-1), pDc);
                        List<cplangeneralBE.PlaylistItemCommercial> lPlaylistCommercialItems = cplangeneralBE.GetPlayItemsForHourAndBlock(lTijdseinBlok.cplancommercialblock.id, lPlaylistPosibleCplans);
                        if (lPlaylistCommercialItems != null)
                        {
                            foreach (cplangeneralBE.PlaylistItemCommercial lPlaylistItem in lPlaylistCommercialItems)
                            {
                                tijdsein_playlistitem lTijdseinPlaylistitem = TijdseinPlaylistItemBE.CreateTypeCPlanItem(lPlaylistItem, lSequenceNr++, lBlokGroup);
                                lTijdseinPlaylist.tijdsein_playlistitem.Add(lTijdseinPlaylistitem);
                                log.Debug("BuildTijdseinPlaylist: Before. CPlanCommercialBlock. " + lTijdseinPlaylistitem);
                            }
                        }
                        break;
                    case tijdsein_blok.TypeEnum.InfoPlanBlock:
                        playlists lPlaylistPosibleInfoplans = playlistBE.GetPlaylist(pHourUtc.AddHours(-1), pDc);
                        List<infoplangeneralBE.PlaylistItemInfoplan> lPlaylistInfoPlanblockItems = infoplangeneralBE.GetPlayItemsForHourAndBlock(lTijdseinBlok.infoplanblocks.id, lPlaylistPosibleInfoplans);
                        foreach (infoplangeneralBE.PlaylistItemInfoplan lPlaylistItem in lPlaylistInfoPlanblockItems)
                        {
                            tijdsein_playlistitem lTijdseinPlaylistitem = TijdseinPlaylistItemBE
                                .CreateTypeInfoPlanItem(lPlaylistItem, lSequenceNr++, lBlokGroup);
                            lTijdseinPlaylist.tijdsein_playlistitem.Add(lTijdseinPlaylistitem);
                            log.Debug("BuildTijdseinPlaylist: Before. InfoPlanCommercialBlock. " + lTijdseinPlaylistitem);
                        }
                        break;
                    default:
                        break;
                }
            }

            // The schema slot is found by local weekday and hour, the same way as in
            // tijdsein_audioschemaBE. The signal item is added only when both the row and its
            // audio item exist, and it gets no blok group.
            tijdsein_audioschema lTijdseinAudioschema = pDc.tijdsein_audioschema
                .Where(t => t.weekday == (int)lDateLocal.DayOfWeek && t.hour == lDateLocal.Hour)
                    .FirstOrDefault();

            if (lTijdseinAudioschema != null)
            {
                if (lTijdseinAudioschema.tijdsein_audioitem != null)
                {
                    tijdsein_playlistitem lTijdseinPlaylistitem = TijdseinPlaylistItemBE.CreateTypeTijdseinItem(lTijdseinAudioschema.tijdsein_audioitem, lSequenceNr++);
                    lTijdseinPlaylist.tijdsein_playlistitem.Add(lTijdseinPlaylistitem);
                }
            }

            // Items created from here on are tagged AfterPip.
            lBlokGroup = TijdseinPlaylistItemBlokGroup.AfterPip;
            foreach (tijdsein_blok lTijdseinBlok in pDc.tijdsein_blok.Where(a => a.blokgroup == (int)TijdseinPlaylistItemBlokGroup.AfterPip).OrderBy(a => a.number).ToList())
            {
                switch ((tijdsein_blok.TypeEnum)lTijdseinBlok.type)
                {
                    case tijdsein_blok.TypeEnum.Newsitem:
                        log.Debug("BuildTijdseinPlaylist: After. Newsitem. " + lTijdseinBlok.newsitems);
                        if (newsitemBE.AllowPlayingInHour(lTijdseinBlok.newsitems, lDateLocal) && newsitemBE.AllowPlayingOfAge(lTijdseinBlok.newsitems))
                        {
                            tijdsein_playlistitem lTijdseinPlaylistitem = TijdseinPlaylistItemBE.CreateTypeNewsItem(lTijdseinBlok, lSequenceNr++, lBlokGroup);
                            lTijdseinPlaylist.tijdsein_playlistitem.Add(lTijdseinPlaylistitem);
                        }
                        break;
                    case tijdsein_blok.TypeEnum.CPlanCommercialBlock:
                        // Uses the playlist for the hour being built rather than the previous one.
                        playlists lPlaylistPosibleCplans = playlistBE.GetPlaylist(pHourUtc, pDc);
                        List<cplangeneralBE.PlaylistItemCommercial> lPlaylistCommercialItems = cplangeneralBE.GetPlayItemsForHourAndBlock(lTijdseinBlok.cplancommercialblock.id, lPlaylistPosibleCplans);
                        if (lPlaylistCommercialItems != null)
                        {
                            foreach (cplangeneralBE.PlaylistItemCommercial lPlaylistItem in lPlaylistCommercialItems)
                            {
                                tijdsein_playlistitem lTijdseinPlaylistitem = TijdseinPlaylistItemBE.CreateTypeCPlanItem(lPlaylistItem, lSequenceNr++, lBlokGroup);
                                lTijdseinPlaylist.tijdsein_playlistitem.Add(lTijdseinPlaylistitem);
                                log.Debug("BuildTijdseinPlaylist: After. CPlanCommercialBlock. " + lTijdseinPlaylistitem);
                            }
                        }
                        break;
                    case tijdsein_blok.TypeEnum.InfoPlanBlock:
                        playlists lPlaylistPosibleInfoplans = playlistBE.GetPlaylist(pHourUtc, pDc);
                        List<infoplangeneralBE.PlaylistItemInfoplan> lPlaylistInfoPlanblockItems = infoplangeneralBE.GetPlayItemsForHourAndBlock(lTijdseinBlok.infoplanblocks.id, lPlaylistPosibleInfoplans);
                        foreach (infoplangeneralBE.PlaylistItemInfoplan lPlaylistItem in lPlaylistInfoPlanblockItems)
                        {
                            tijdsein_playlistitem lTijdseinPlaylistitem = TijdseinPlaylistItemBE
                                .CreateTypeInfoPlanItem(lPlaylistItem, lSequenceNr++, lBlokGroup);
                            lTijdseinPlaylist.tijdsein_playlistitem.Add(lTijdseinPlaylistitem);
                            log.Debug("BuildTijdseinPlaylist: After. InfoPlanCommercialBlock. " + lTijdseinPlaylistitem);
                        }
                        break;
                    default:
                        break;
                }
            }

            log.Debug("BuildTijdseinPlaylist: Total: " + lTijdseinPlaylist.tijdsein_playlistitem.Count);
            // Returned unsaved; the caller must add it to the context and save it.
            return lTijdseinPlaylist;

        }
    }
}
