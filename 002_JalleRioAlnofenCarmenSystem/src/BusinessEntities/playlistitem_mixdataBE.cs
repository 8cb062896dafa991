/*
 * Keeps the mix and fade timing of a playlist item in its attached playlistitems_mixdata record,
 * stored as milliseconds. Each CreateOrModify overload converts its input (a MixObjects, another
 * mixdata row, raw doubles or TimeSpans) and passes it to ModifyPlaylistItemMixData, which creates
 * the record on first use and copies the five values. CreateMixDataForPlaylist fills in missing
 * records from each item's audio item, and GetPlaylistItemMixData builds a detached record with an
 * empty id.
 */
using Alnofen.DataModel;
using Alnofen.DataModel.Interfaces;

using JalleRio.Alnofen.CarmenSystem.Mixeditor3.Data;


using System;
using System.Linq;


namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
    public class playlistitem_mixdataBE
    {
        public static void RemoveFromDatasource(AlnofenEntities pDc, playlistitems_mixdata pRemoveObject)
        {
            // Exceptions from Remove are caught and ignored. The removal is only staged in the
            // context until SaveChanges is called elsewhere.
            try
            {
                pDc.playlistitems_mixdata.Remove(pRemoveObject);
            }
            catch { }
        }

        /// <summary>
        /// Maak een nieuw playlsitem_mixdata item
        /// </summary>
        /// <param name="pMixobject"></param>
        /// <param name="pPlaylistItem"></param>
        public static void CreateOrModifyPlaylistItemMixData(MixObjects pMixobject, playlistitems pPlaylistItem)
        {
            // Maps the MixObjects fields directly: first Mixtime, then the start and length of the
            // fade-in and the fade-out.
            ModifyPlaylistItemMixData(pPlaylistItem, pMixobject.Mixtime, pMixobject.FadeIn.Start, pMixobject.FadeIn.Lengte, pMixobject.FadeOut.Start, pMixobject.FadeOut.Lengte);
        }

        /// <summary>
        /// Een nieuw playlistitem_mixdata op basis van een andere playlistitem_mixdata
        /// </summary>
        /// <param name="pAnotherPlaylistMixData"></param>
        /// <param name="pPlaylistItem"></param>
        public static void CreateOrModifyPlaylistItemMixData(playlistitems_mixdata pAnotherPlaylistMixData, playlistitems pPlaylistItem)
        {
            // Copies the timings from another record by turning its millisecond doubles back into
            // TimeSpans. The target keeps its own record or gets a new one, so the source row is
            // never attached to this item.
            ModifyPlaylistItemMixData(pPlaylistItem, TimeSpan.FromMilliseconds(pAnotherPlaylistMixData.mix), TimeSpan.FromMilliseconds(pAnotherPlaylistMixData.fadeinstart), TimeSpan.FromMilliseconds(pAnotherPlaylistMixData.fadeinlength), TimeSpan.FromMilliseconds(pAnotherPlaylistMixData.fadeoutstart), TimeSpan.FromMilliseconds(pAnotherPlaylistMixData.fadeoutlength));
        }

        /// <summary>
        /// Create or Modify na een audiosplit waarbij we het playlistunieid wisselen van het orginele item
        /// </summary>
        /// <param name="USePlaylistMixDataId"></param>
        /// <param name="pMix"></param>
        /// <param name="pFadeInStart"></param>
        /// <param name="pFadeInLength"></param>
        /// <param name="pFadeOutStart"></param>
        /// <param name="pFadeOutLength"></param>
        /// <param name="pPlaylistItem"></param>
        public static void CreateOrModifyPlaylistItemMixData(Guid USePlaylistMixDataId, TimeSpan pMix, TimeSpan pFadeInStart, TimeSpan pFadeInLength, TimeSpan pFadeOutStart, TimeSpan pFadeOutLength, playlistitems pPlaylistItem)
        {
            // Creating the record here fixes its id to the given one, so ModifyPlaylistItemMixData
            // finds it non-null and does not create one with a fresh Guid. A record that already
            // exists keeps its own id.
            if (pPlaylistItem.playlistitems_mixdata == null)
            {
                pPlaylistItem.playlistitems_mixdata = new playlistitems_mixdata() { id = USePlaylistMixDataId };
            }
            ModifyPlaylistItemMixData(pPlaylistItem, pMix, pFadeInStart, pFadeInLength, pFadeOutStart, pFadeOutLength);
        }

        public static void CreateOrModifyPlaylistItemMixData(playlistitems pPlaylistItem, double pMix, double pFadeInStart, double pFadeInLength, double pFadeOutStart, double pFadeOutLength)
        {
            ModifyPlaylistItemMixData(pPlaylistItem, TimeSpan.FromMilliseconds(pMix), TimeSpan.FromMilliseconds(pFadeInStart), TimeSpan.FromMilliseconds(pFadeInLength), TimeSpan.FromMilliseconds(pFadeOutStart), TimeSpan.FromMilliseconds(pFadeOutLength));
        }


        /// <summary>
        /// Creates the mixdata record with a new Guid when it is absent, stores each TimeSpan as
        /// TotalMilliseconds, and then sets the foreign key.
        /// </summary>
        public static void ModifyPlaylistItemMixData(playlistitems pPlaylistItem, TimeSpan pMix, TimeSpan pFadeInStart, TimeSpan pFadeInLength, TimeSpan pFadeOutStart, TimeSpan pFadeOutLength)
        {
            if (pPlaylistItem.playlistitems_mixdata == null)
            {
                pPlaylistItem.playlistitems_mixdata = new playlistitems_mixdata() { id = Guid.NewGuid() };
            }
            pPlaylistItem.playlistitems_mixdata.mix = pMix.TotalMilliseconds;
            pPlaylistItem.playlistitems_mixdata.fadeinstart = pFadeInStart.TotalMilliseconds;
            pPlaylistItem.playlistitems_mixdata.fadeinlength = pFadeInLength.TotalMilliseconds;
            pPlaylistItem.playlistitems_mixdata.fadeoutstart = pFadeOutStart.TotalMilliseconds;
            pPlaylistItem.playlistitems_mixdata.fadeoutlength = pFadeOutLength.TotalMilliseconds;

            // Keeps the foreign key equal to the record's id, including when a new record was just
            // created above.
            pPlaylistItem.playlistitems_mixdata_id = pPlaylistItem.playlistitems_mixdata.id;
        }


        
        /// <summary>
        /// Haal de MixGegevens op van het AudioItem
        /// </summary>
        /// <param name="pMixObject"></param>
        /// <returns></returns>
        public static playlistitems_mixdata GetPlaylistItemMixData(MixObjects pMixObject)
        {
            // The id is Guid.Empty, so the result only holds values and is not tied to any stored
            // row.
            return new playlistitems_mixdata
            {
                id = Guid.Empty,
                mix = pMixObject.Mixtime.TotalMilliseconds,
                fadeinstart = pMixObject.FadeIn.Start.TotalMilliseconds,
                fadeinlength = pMixObject.FadeIn.Lengte.TotalMilliseconds,
                fadeoutstart = pMixObject.FadeOut.Start.TotalMilliseconds,
                fadeoutlength = pMixObject.FadeOut.Lengte.TotalMilliseconds
            };
        }

        public static void CreateMixDataForPlaylist(playlists Playlist, AlnofenEntities dc)
        {
            // Events and blocks are skipped. Only items without mixdata get new values, so
            // existing timings are left untouched.
            foreach (var pli in Playlist.playlistitems.Where(a => !a.IsEvent && !a.IsBlockOfPlaylistItems).OrderBy(a => a.position))
            {
                if (pli.playlistitems_mixdata == null)
                {
                    var ai = PlaylistItemBE.GetAudioItemOfPlaylistItem(pli);
                    // Defaults come from the audio item. Mix and fade-out start both use ai.mix,
                    // fade-in starts at ai.autostart with zero length, and the fade-out length is
                    // the audio item's fade length.
                    ModifyPlaylistItemMixData(pli, TimeSpan.FromMilliseconds(ai.mix), TimeSpan.FromMilliseconds(ai.autostart), TimeSpan.Zero, TimeSpan.FromMilliseconds(ai.mix), TimeSpan.FromMilliseconds(ai.FadeOutData.fadelength));
                }
            }
        }
    }
}
