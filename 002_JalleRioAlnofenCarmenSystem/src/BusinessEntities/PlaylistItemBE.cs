/*
 * Creates, reloads, resolves and deletes playlist items, where the type_item byte picks which one
 * reference an item carries: a track, jingle, audio file, news item, feed, voice track, stream,
 * item, commercial block or info block. CreatePlaylistItem looks the referenced entity up in the
 * supplied context and sets the type, panic and server status, and LoadRelatedObjectsFromDc later
 * re-fetches that reference by its id. GetAudioItemOfPlaylistItem turns an item into an audio
 * item, and the timing helpers use that audio item unless the item has its own
 * playlistitems_mixdata, whose values then take over. Display helpers build artist, title and year
 * text for each type. Remove detaches server playlist rows and references before deleting the item
 * from the context.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Alnofen.DataModel;

namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
    /// <summary>
    /// All members are static and keep no state. Apart from the Guid overload of
    /// GetAudioItemOfPlaylistItem, which opens its own context, they work on entities or a context
    /// the caller passes in, and none of them calls SaveChanges.
    /// </summary>
    public class PlaylistItemBE
    {
        /// <summary>
        /// pAudioItem is read only for its id, and only for the looked-up types. Commercial and
        /// info blocks are attached as passed. Funnel and Repeat get only their type. The new item
        /// is not added to dc, so the caller must attach it.
        /// </summary>
        public static playlistitems CreatePlaylistItem(PlaylistItemTypeEnum pType, global::Alnofen.DataModel.Interfaces.IAudioItem pAudioItem,
            cplancommercialblock pCommBlock, infoplanblocks pInfoPlanBlock, PlaylistItemPanicStatus pPanicStatus, AlnofenEntities dc)
        {
            // The id is generated here, so the item has its key before it is saved.
            var result = new playlistitems() { id = Guid.NewGuid() };

            switch (pType)
            {
                case PlaylistItemTypeEnum.AudioFiles:
                    // First() throws if no row has the id. Including digitalfade loads the fade
                    // data together with the audio file.
                    result.audiofiles = dc.audiofiles.Include(p => p.digitalfade).Where(a => a.id == pAudioItem.id).First();
                    result.type_item = (byte)PlaylistItemTypeEnum.AudioFiles;
                    break;
                case PlaylistItemTypeEnum.Jingle:
                    result.jingles = dc.jingles.Include(p => p.digitalfade).Where(a => a.id == pAudioItem.id).First();
                    result.type_item = (byte)PlaylistItemTypeEnum.Jingle;
                    break;
                case PlaylistItemTypeEnum.Track:
                    // Both artist links are loaded, and GetArtist later reads digitalartist.artist
                    // from the track.
                    result.digitaltracks = dc.digitaltracks.Include(p => p.digitalfade).Include(p => p.digitalartist).Include(p => p.digitalartist1).Where(a => a.id == pAudioItem.id).First();

                    result.type_item = (byte)PlaylistItemTypeEnum.Track;
                    break;
                case PlaylistItemTypeEnum.Newsitems:
                    result.newsitems = dc.newsitems.Where(a => a.id == pAudioItem.id).First();
                    result.type_item = (byte)PlaylistItemTypeEnum.Newsitems;
                    break;
                case PlaylistItemTypeEnum.Feeds:
                    result.feeds = dc.feeds.Where(a => a.id == pAudioItem.id).First();
                    result.type_item = (byte)PlaylistItemTypeEnum.Feeds;
                    break;
                case PlaylistItemTypeEnum.VoiceTrack:
                    // A voice track is not looked up. A new empty record with its own Guid is
                    // created, and pAudioItem is ignored.
                    result.voicetracks = new voicetracks { id = Guid.NewGuid() };
                    result.type_item = (byte)PlaylistItemTypeEnum.VoiceTrack;
                    break;
                case PlaylistItemTypeEnum.CommercialBlock:
                    result.cplancommercialblock = pCommBlock;
                    result.type_item = (byte)PlaylistItemTypeEnum.CommercialBlock;
                    break;
                case PlaylistItemTypeEnum.InfoBlock:
                    result.infoplanblocks = pInfoPlanBlock;
                    result.type_item = (byte)PlaylistItemTypeEnum.InfoBlock;
                    break;
                case PlaylistItemTypeEnum.Items:
                    result.items = dc.items.Where(a => a.id == pAudioItem.id).First();
                    result.type_item = (byte)PlaylistItemTypeEnum.Items;
                    break;
                // Funnel and Repeat carry no reference. Repeat items are resolved later from their
                // data string or format JSON.
                case PlaylistItemTypeEnum.Funnel:
                    result.type_item = (byte)PlaylistItemTypeEnum.Funnel;
                    break;
                case PlaylistItemTypeEnum.Repeat:
                    result.type_item = (byte)PlaylistItemTypeEnum.Repeat;
                    break;
                case PlaylistItemTypeEnum.CarmenStreams:
                    result.streams = dc.streams.Where(a => a.id == pAudioItem.id).First();
                    result.type_item = (byte)PlaylistItemTypeEnum.CarmenStreams;
                    break;
            }

            // Every new item starts with server status NiceToHave, the same value Reset restores.
            result.panic_status = (byte)pPanicStatus;
            result.server_status = (byte)PlaylistItemServerStatus.NiceToHave;
            return result;
        }

        /// <summary>
        /// Replaces the item's current reference with the matching entity from dc. The reference
        /// must already be set, because its id is read inside the query. CommercialBlock,
        /// InfoBlock, Items, Funnel and Repeat items are left as they are. In the track case only
        /// digitalartist is included, not digitalartist1.
        /// </summary>
        public static void LoadRelatedObjectsFromDc(playlistitems plitem, AlnofenEntities dc)
        {
            switch ((PlaylistItemTypeEnum)plitem.type_item)
            {
                case PlaylistItemTypeEnum.AudioFiles:
                    plitem.audiofiles = dc.audiofiles.Include(p => p.digitalfade).Where(a => a.id == plitem.audiofiles.id).First();
                    break;
                case PlaylistItemTypeEnum.Jingle:
                    plitem.jingles = dc.jingles.Include(p => p.digitalfade).Where(a => a.id == plitem.jingles.id).First();
                    break;
                case PlaylistItemTypeEnum.Track:
                    plitem.digitaltracks = dc.digitaltracks.Include(p => p.digitalartist).Include(p => p.digitalfade).Where(a => a.id == plitem.digitaltracks.id).First();
                    break;
                case PlaylistItemTypeEnum.Newsitems:
                    plitem.newsitems = dc.newsitems.Include(p => p.digitalfade).Where(a => a.id == plitem.newsitems.id).First();
                    break;
                case PlaylistItemTypeEnum.Feeds:
                    plitem.feeds = dc.feeds.Where(a => a.id == plitem.feeds.id).First();
                    break;
                case PlaylistItemTypeEnum.VoiceTrack:
                    plitem.voicetracks = dc.voicetracks.Include(p => p.digitalfade).Where(a => a.id == plitem.voicetracks.id).First();
                    break;
                case PlaylistItemTypeEnum.CarmenStreams:
                    plitem.streams = dc.streams.Include(p => p.digitalfade).Where(a => a.id == plitem.streams.id).First(); 
                    break;
            }
        }

        /// <summary>
        /// Opens its own context and returns null when no playlist item has the id. The audio item
        /// is built while the context is still open, and the context is disposed when the method
        /// returns.
        /// </summary>
        public static global::Alnofen.DataModel.Interfaces.IAudioItem GetAudioItemOfPlaylistItem(Guid pPlaylistItem)
        {
            using (var dc = new AlnofenEntities())
            {
                playlistitems playlistitem = dc.playlistitems.Where(a => a.id == pPlaylistItem).FirstOrDefault();
                if (playlistitem != null)
                {
                    return GetAudioItemOfPlaylistItem(playlistitem);
                }
            }
            return null;
        }
        /// <summary>
        /// Uses the parent playlist's datehour as the play time, so playlists must be loaded and
        /// not null.
        /// </summary>
        public static global::Alnofen.DataModel.Interfaces.IAudioItem GetAudioItemOfPlaylistItem(playlistitems pPlaylistItem)
        {
            return GetAudioItemOfPlaylistItem(pPlaylistItem, pPlaylistItem.playlists.datehour, false);
        }

        /// <summary>
        /// Dispatches on type_item. pWhenPlayingUtc matters only for Items and Repeat.
        /// CommercialBlock, InfoBlock and Funnel return null, so callers must handle a null audio
        /// item. A type that is not listed throws InvalidProgramException.
        /// </summary>
        public static global::Alnofen.DataModel.Interfaces.IAudioItem GetAudioItemOfPlaylistItem(playlistitems pPlaylistItem, DateTime pWhenPlayingUtc, bool ItemGetRandomSpot)
        {
            if (pPlaylistItem.type_item == (byte)PlaylistItemTypeEnum.Track)
            {
                return digitaltrackBE.GetAudioItem(pPlaylistItem.digitaltracks);
            }
            else if (pPlaylistItem.type_item == (byte)PlaylistItemTypeEnum.Jingle)
            {
                return jinglesBE.GetAudioItem(pPlaylistItem.jingles);
            }
            else if (pPlaylistItem.type_item == (byte)PlaylistItemTypeEnum.AudioFiles)
            {
                return audiofilesBE.GetAudioItem(pPlaylistItem.audiofiles);
            }
            else if (pPlaylistItem.type_item == (byte)PlaylistItemTypeEnum.Feeds)
            {
                return feedBE.GetAudioItem(pPlaylistItem.feeds);
            }
            else if (pPlaylistItem.type_item == (byte)PlaylistItemTypeEnum.Newsitems)
            {
                return newsitemBE.GetAudioItem(pPlaylistItem.newsitems);
            }
            else if (pPlaylistItem.type_item == (byte)PlaylistItemTypeEnum.VoiceTrack)
            {
                return voicetrackBE.GetAudioItem(pPlaylistItem.voicetracks);
            }
            else if (pPlaylistItem.type_item == (byte)PlaylistItemTypeEnum.Items)
            {
                return itemsBE.GetAudioItem(pPlaylistItem.items, pWhenPlayingUtc);
            }
            else if (pPlaylistItem.type_item == (int)PlaylistItemTypeEnum.CommercialBlock)
            {
                return null;
            }
            else if (pPlaylistItem.type_item == (byte)PlaylistItemTypeEnum.InfoBlock)
            {
                return null;
            }
            else if (pPlaylistItem.type_item == (byte)PlaylistItemTypeEnum.Funnel)
            {
                return null;
            }
            else if (pPlaylistItem.type_item == (byte)PlaylistItemTypeEnum.Repeat)
            {                
                // A non-empty data string on the item wins. Otherwise the repeat settings are
                // parsed from the format list's JSON, and when there is no formatslists, ?. passes
                // null to FromJson.
                if (!string.IsNullOrEmpty(pPlaylistItem.data))
                {
                    return logcomBE.GetAudioItem(pPlaylistItem.data, pWhenPlayingUtc);
                }
                else 
                { 
                return logcomBE.GetAudioItem(global::Alnofen.DataModel.FormatDataRepeat.FromJson(pPlaylistItem.formatslists?.formatdata), pWhenPlayingUtc);
                }
            }
            else if (pPlaylistItem.type_item == (byte)PlaylistItemTypeEnum.CarmenStreams)
            { 
                return streamsBE.GetAudioItem(pPlaylistItem.streams);
            }
            else throw new InvalidProgramException("PlaylistItemBE:GetAudioitemOfPlaylistItem - argument type missing.");
        }

        /// <summary>
        /// Deletes server playlist rows first, then clears every reference, then removes the item
        /// from pDc. The loop runs over a ToList copy, so the collection can change while rows are
        /// removed. Referenced entities other than a voice track are only detached, not deleted,
        /// and the caller must save.
        /// </summary>
        public static void Remove(playlistitems pItem, AlnofenEntities pDc)
        {
            foreach (var item in pItem.serverplaylist.ToList())
            {
                serverplaylistBE.RemoveServerPlaylistItem(pDc, item);
            }
            pItem.serverplaylist.Clear();

            pItem.audiofiles = null;
            pItem.digitaltracks = null;
            pItem.jingles = null;
            pItem.playlists = null;
            pItem.newsitems = null;
            pItem.cplancommercialblock = null;
            pItem.infoplanblocks = null;
            pItem.items = null;
            pItem.streams = null;
            // Only a voice track is owned by the item, so only its file is removed, and only when
            // one is attached.
            if (pItem.voicetracks != null)
            {
                voicetrackBE.RemoveVoicetrackFile(pItem.voicetracks, pDc);
                pItem.voicetracks = null;
            }

            pDc.playlistitems.Remove(pItem);
        }

        /// <summary>
        /// True only for types that hold a single piece of content. CommercialBlock, InfoBlock,
        /// Items, Funnel and Repeat items cannot be removed this way.
        /// </summary>
        public static bool RemoveFromPlaylistAllowed(playlistitems pPlaylistItem)
        {
            var typePlitem = (PlaylistItemTypeEnum)pPlaylistItem.type_item;
            return (typePlitem == PlaylistItemTypeEnum.AudioFiles ||
                typePlitem == PlaylistItemTypeEnum.Feeds ||
                typePlitem == PlaylistItemTypeEnum.Jingle ||
                typePlitem == PlaylistItemTypeEnum.Newsitems ||
                typePlitem == PlaylistItemTypeEnum.Track ||
                typePlitem == PlaylistItemTypeEnum.VoiceTrack ||
                typePlitem == PlaylistItemTypeEnum.CarmenStreams);
        }

        /// <summary>
        /// Gets a random track id for pSelectDate from the cache. Guid.Empty means nothing was
        /// found, and the code then falls back to any track. Returns null if both lookups give
        /// Guid.Empty or the track is not in pDc. The new item has status Panic_now and is not
        /// added to pDc.
        /// </summary>
        public static playlistitems GetPanicPlaylistItemsToPlaylist(AlnofenEntities pDc, PlaylistItemPanicStatus pPanicType, DateTime pSelectDate)
        {
            playlistitems plitem = null;

            Guid audioitemid = CarmenSystem.Caching.CacheObjects.DefaultInstance.RandomTrackForPanic(pSelectDate);
            if (audioitemid == System.Guid.Empty)
            {
                audioitemid = CarmenSystem.Caching.CacheObjects.DefaultInstance.RandomTrackAny();
            }

            if (audioitemid != Guid.Empty)
            {
                var pItem = pDc.digitaltracks.Where(a => a.id == audioitemid).FirstOrDefault();
                if (pItem != null)
                {
                    plitem = PlaylistItemBE.CreatePlaylistItem(PlaylistItemTypeEnum.Track,
                        pItem,
                        null, null,
                        PlaylistItemPanicStatus.Panic_now,
                        pDc);
                }
            }
            return plitem;
        }

        /// <summary>
        /// Only six audio item kinds map to a playlist type, and any other kind throws
        /// ApplicationException. The default assigned to result is always overwritten before it is
        /// returned.
        /// </summary>
        public static PlaylistItemTypeEnum GetTypeByAudioItem(global::Alnofen.DataModel.Interfaces.IAudioItem pAudioItem)
        {
            var result = default(PlaylistItemTypeEnum);
            switch (pAudioItem.TypeAudioItem)
            {
                case TypeAudioItemsEnum.audiofile: result = PlaylistItemTypeEnum.AudioFiles; break;
                case TypeAudioItemsEnum.newsitem: result = PlaylistItemTypeEnum.Newsitems; break;
                case TypeAudioItemsEnum.jingle: result = PlaylistItemTypeEnum.Jingle; break;
                case TypeAudioItemsEnum.feed: result = PlaylistItemTypeEnum.Feeds; break;
                case TypeAudioItemsEnum.Track: result = PlaylistItemTypeEnum.Track; break;
                case TypeAudioItemsEnum.carmenstream: result = PlaylistItemTypeEnum.CarmenStreams; break;
                default: throw new ApplicationException("GetItemByTypeAudioitem: cannot find the type by TypeAudioitemsEnum");
            }

            return result;
        }

        /// <summary>
        /// Mix data overrides the audio item's start point. For example, fadeinstart 1500 gives a
        /// start of 1.5 s.
        /// </summary>
        public static TimeSpan GetStartPosition(playlistitems pPlaylistItem)
        {
            if (pPlaylistItem.playlistitems_mixdata != null)
            {
                return TimeSpan.FromMilliseconds(pPlaylistItem.playlistitems_mixdata.fadeinstart);
            }
            else 
            {
                return AudioItemBE.GetStartPosition(GetAudioItemOfPlaylistItem(pPlaylistItem));
            }
        }

        /// <summary>
        /// When the play-to-mix duration is zero, the mix point is not read and zero is returned.
        /// Otherwise the mix value in milliseconds comes from mix data if present, else from the
        /// audio item.
        /// </summary>
        public static TimeSpan GetMixPosition(playlistitems pPlaylistItem)
        {
            if (GetDurationOfPlayToMix(pPlaylistItem) == TimeSpan.Zero)
            {
                return TimeSpan.Zero;
            }
            else
            {
                return TimeSpan.FromMilliseconds(pPlaylistItem.playlistitems_mixdata != null ? pPlaylistItem.playlistitems_mixdata.mix : GetAudioItemOfPlaylistItem(pPlaylistItem).mix);
            }
        }

        /// <summary>
        /// With mix data the result is the duration plus the mix offset. For example, a 180 s
        /// duration with mix 2000 gives 182 s. A zero duration is returned unchanged, so no offset
        /// is added to an item with no length.
        /// </summary>
        public static TimeSpan GetDurationOfPlayToMix(playlistitems pPlaylistItem)
        {
            if (pPlaylistItem.playlistitems_mixdata != null)
            {
                TimeSpan dur = GetDuration(pPlaylistItem);
                if (dur == TimeSpan.Zero)
                {
                    return dur;
                }
                return dur + TimeSpan.FromMilliseconds(pPlaylistItem.playlistitems_mixdata.mix);
            }
            else 
            {
                return AudioItemBE.GetDurationOfPlayToMix(GetAudioItemOfPlaylistItem(pPlaylistItem));
            }
        }

        /// <summary>
        /// With mix data the result is GetDurationOfEnd plus fadeoutstart plus fadeoutlength. For
        /// example, a duration of 200000 ms with fadeinstart 1000 gives 199 s, and adding
        /// fadeoutstart 3000 and fadeoutlength 2000 gives 204 s. A zero end duration stays zero.
        /// </summary>
        public static TimeSpan GetDurationOfPlayToFadeOut(playlistitems pPlaylistItem)
        {
            if (pPlaylistItem.playlistitems_mixdata != null)
            {
                TimeSpan dur = GetDurationOfEnd(pPlaylistItem);
                if (dur == TimeSpan.Zero)
                {
                    return dur;
                }
                return dur + (TimeSpan.FromMilliseconds(pPlaylistItem.playlistitems_mixdata.fadeoutstart) + TimeSpan.FromMilliseconds(pPlaylistItem.playlistitems_mixdata.fadeoutlength));
            }
            else
            {
                return AudioItemBE.GetDurationOfPlayToFadeOut(GetAudioItemOfPlaylistItem(pPlaylistItem));
            }
        }

        /// <summary>
        /// Always taken from the audio item, and mix data is ignored.
        /// </summary>
        public static TimeSpan GetDuration(playlistitems pPlaylistitems)
        {
            return AudioItemBE.GetDuration(GetAudioItemOfPlaylistItem(pPlaylistitems));
        }

        /// <summary>
        /// CommercialBlock, InfoBlock and Funnel return zero before any audio item is resolved,
        /// because theirs would be null. With mix data the result is the audio item's duration
        /// minus fadeinstart, so 200000 ms minus 1000 ms gives 199 s.
        /// </summary>
        public static TimeSpan GetDurationOfEnd(playlistitems pPlaylistItem)
        {
            PlaylistItemTypeEnum type = (PlaylistItemTypeEnum)pPlaylistItem.type_item;

            if ((type == PlaylistItemTypeEnum.CommercialBlock) ||
                (type == PlaylistItemTypeEnum.InfoBlock) ||
                (type == PlaylistItemTypeEnum.Funnel))
            {
                return TimeSpan.Zero;
            }
            else if (pPlaylistItem.playlistitems_mixdata != null)
            {
                return TimeSpan.FromMilliseconds(GetAudioItemOfPlaylistItem(pPlaylistItem).duration) - TimeSpan.FromMilliseconds(pPlaylistItem.playlistitems_mixdata.fadeinstart);
            }
            else 
            {
                return AudioItemBE.GetDurationOfEnd(GetAudioItemOfPlaylistItem(pPlaylistItem));
            }
        }

        /// <summary>
        /// Tracks, news items and streams use their entities, and the command and block types use
        /// fixed or numbered labels. Funnel is not handled, so it falls through to the exception
        /// like any other type that is not listed.
        /// </summary>
        public static string GetArtist(playlistitems pPlaylistItem)
        {
            if (pPlaylistItem.type_item == (int)PlaylistItemTypeEnum.Track)
            {
                return pPlaylistItem.digitaltracks.digitalartist.artist;
            }
            else if (pPlaylistItem.type_item == (int)PlaylistItemTypeEnum.Jingle)
            {
                return "Jingle";
            }
            else if (pPlaylistItem.type_item == (int)PlaylistItemTypeEnum.AudioFiles)
            {
                return "Audiobestand";
            }
            else if (pPlaylistItem.type_item == (int)PlaylistItemTypeEnum.Feeds)
            {
                return "Extern";
            }
            else if (pPlaylistItem.type_item == (int)PlaylistItemTypeEnum.Newsitems)
            {
                return pPlaylistItem.newsitems.ToString();
            }
            else if (pPlaylistItem.type_item == (int)PlaylistItemTypeEnum.VoiceTrack)
            {
                return "Voice track";
            }
            else if (pPlaylistItem.type_item == (int)PlaylistItemTypeEnum.CommercialBlock)
            {
                return $"Commercial blok #{pPlaylistItem.cplancommercialblock.number}";
            }
            else if (pPlaylistItem.type_item == (int)PlaylistItemTypeEnum.InfoBlock)
            {
                return $"Info blok #{pPlaylistItem.infoplanblocks.number}";
            }
            else if (pPlaylistItem.type_item == (int)PlaylistItemTypeEnum.Items)
            {
                return $"Item '{pPlaylistItem.items.name}'";
            }
            else if (pPlaylistItem.type_item == (int)PlaylistItemTypeEnum.Repeat)
            {
                return "Herhaling";
            }
            else if (pPlaylistItem.type_item == (int)PlaylistItemTypeEnum.CarmenStreams)
            {
                return pPlaylistItem.streams.ToString();
            }
            else
                throw new ApplicationException("playlistitemDisplay:Artist - Unknown type");
        }

        /// <summary>
        /// Returns text per type. Funnel, or any type that is not listed, throws
        /// ApplicationException.
        /// </summary>
        public static string GetTitle(playlistitems pPlaylistItem)
        {
            if (pPlaylistItem.type_item == (int)PlaylistItemTypeEnum.Track)
            {
                return pPlaylistItem.digitaltracks.title;
            }
            else if (pPlaylistItem.type_item == (int)PlaylistItemTypeEnum.Jingle)
            {
                return pPlaylistItem.jingles.title;
            }
            else if (pPlaylistItem.type_item == (int)PlaylistItemTypeEnum.AudioFiles)
            {
                return pPlaylistItem.audiofiles.soundfile;
            }
            else if (pPlaylistItem.type_item == (int)PlaylistItemTypeEnum.Feeds)
            {
                return pPlaylistItem.feeds.soundcard_description;
            }
            else if (pPlaylistItem.type_item == (int)PlaylistItemTypeEnum.Newsitems)
            {
                return pPlaylistItem.newsitems.description;
            }
            else if (pPlaylistItem.type_item == (int)PlaylistItemTypeEnum.VoiceTrack)
            {
                return String.Empty;
            }
            else if (pPlaylistItem.type_item == (int)PlaylistItemTypeEnum.CommercialBlock)
            {
                // Counts the items of the first linked planned commercial block, and shows 0 when
                // there is none.
                int n = 0;
                if (pPlaylistItem.cplancommercialblock.playlistcommercialblock.Count > 0)
                {
                    n = pPlaylistItem.cplancommercialblock.playlistcommercialblock.First().playlistcommercialblockitems.Count;
                }
                return $"Reed gepland: {n}";
            }
            else if (pPlaylistItem.type_item == (int)PlaylistItemTypeEnum.InfoBlock)
            {
                // Counts the items of the first linked planned info block in the same way.
                int n = 0;
                if (pPlaylistItem.infoplanblocks.playlistinfoplan.Count > 0)
                {
                    n = pPlaylistItem.infoplanblocks.playlistinfoplan.First().playlistinfoplan_items.Count;
                }
                return $"Reed gepland: {n}";
            }
            else if (pPlaylistItem.type_item == (byte)PlaylistItemTypeEnum.Items)
            {
                // File items show nothing and inactive items show a fixed label. Otherwise the
                // item is resolved at the playlist's datehour. Spots items then show
                // SelectedItemSpotsByRandom, or nothing when it is null, and the other kinds show
                // the resolved soundfile.
                if (pPlaylistItem.items.ItemsType == ItemsTypeEnum.File) return string.Empty;
                if (pPlaylistItem.items.active == false) return ("(niet actief)");
                var item = itemsBE.GetAudioItem(pPlaylistItem.items, pPlaylistItem.playlists.datehour);

                if (pPlaylistItem.items.ItemsType == ItemsTypeEnum.Spots)
                {
                    if (pPlaylistItem.items.SelectedItemSpotsByRandom == null) return string.Empty;
                    return pPlaylistItem.items.SelectedItemSpotsByRandom.ToString();
                }
                else 
                    return item.soundfile;
            }
            else if (pPlaylistItem.type_item == (int)PlaylistItemTypeEnum.Repeat)
            {
                // Resolves the same way as GetAudioItemOfPlaylistItem for Repeat, using the
                // playlist's datehour, and shows the resolved item's title.
                global::Alnofen.DataModel.Interfaces.IAudioItem item = null;
                if (!string.IsNullOrEmpty(pPlaylistItem.data))
                {
                    item = logcomBE.GetAudioItem(pPlaylistItem.data, pPlaylistItem.playlists.datehour);
                }
                else
                {                    
                    item = logcomBE.GetAudioItem(global::Alnofen.DataModel.FormatDataRepeat.FromJson(pPlaylistItem.formatslists?.formatdata), pPlaylistItem.playlists.datehour);
                }
                return item.title;
            }
            else if (pPlaylistItem.type_item == (int)PlaylistItemTypeEnum.CarmenStreams)
            {
                return string.Empty;
            }
            else
                throw new ApplicationException("playlistitemDisplay:Artist - Unknown type");
        }

        /// <summary>
        /// Only tracks have a year. A year of 0 is treated as unknown and gives an empty string, as
        /// do all other types.
        /// </summary>
        public static string GetYear(playlistitems pPlaylistItem)
        {
            if (pPlaylistItem.type_item == (int)PlaylistItemTypeEnum.Track)
            {
                if (pPlaylistItem.digitaltracks.year != 0)
                {
                    return pPlaylistItem.digitaltracks.year.ToString();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Sets the server status back to the creation value. The change is not saved here.
        /// </summary>
        public static void Reset(playlistitems pPlaylistItem)
        {
            pPlaylistItem.server_status = ((byte)PlaylistItemServerStatus.NiceToHave);
        }

        /// <summary>
        /// Commercial and info blocks keep their position, and every other type can be moved.
        /// </summary>
        public static bool CanMovedInPlaylist(playlistitems pPlaylistItem)
        {
            PlaylistItemTypeEnum type = (PlaylistItemTypeEnum)pPlaylistItem.type_item;
            return !(type == PlaylistItemTypeEnum.CommercialBlock || type == PlaylistItemTypeEnum.InfoBlock);
        }
    }
}
