/*
 * Handles a playlist commercial block: totals its timing, creates blocks and their items, and
 * deletes a block with everything tied to it. GetTimes walks cplanpingles, then each item with
 * cplanpingles1 after all but the last, then cplanpingles2, adding each part's start-to-mix span.
 * Remove first handles the server playlist entries that point at the block through three pingle
 * slots, then its items, then the block itself.
 */
using Alnofen.DataModel;
using System;
using System.Linq;

namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{

    public class playlistcommercialblockBE
    {
        /// <summary>
        /// Only pMixTime accumulates, and the start time stays zero. Example with no pingles: item
        /// A with start 0 s, mix 30 s, end 31 s, and item B with start 1 s, mix 20 s, end 21 s give
        /// mix 30 + 19 = 49 s and end of play 49 + (21 − 20) = 50 s.
        /// </summary>
        public static void GetTimes(playlistcommercialblock pCommercialBlock, out TimeSpan pStartTime, out TimeSpan pMixTime, out TimeSpan pEoP, out TimeSpan pDuration)
//----------------------------------------------------------------------------------------------------
        {
            pStartTime = TimeSpan.Zero;
            pMixTime = TimeSpan.Zero;
            pEoP = TimeSpan.Zero;
            pDuration = TimeSpan.Zero;

            TimeSpan vStartTime = TimeSpan.Zero;
            TimeSpan vMixTime = TimeSpan.Zero;
            TimeSpan vEoP = TimeSpan.Zero;
            TimeSpan vDuration = TimeSpan.Zero;

            if (pCommercialBlock.cplancommercialblock.cplanpingles != null)
            {
                cplanpingleBE.GetTimes(pCommercialBlock.cplancommercialblock.cplanpingles, out vStartTime, out vMixTime, out vEoP, out vDuration);
                pMixTime += (vMixTime - vStartTime);
            }

            foreach (var vItem in pCommercialBlock.playlistcommercialblockitems)
            {
                playlistcommercialblockitemBE.GetTimes(vItem, out vStartTime, out vMixTime, out vEoP, out vDuration);

                pMixTime += (vMixTime - vStartTime);

                // als het blok een pingel tussen de items heeft en het is niet het laatste item
                // dan de tussen pingel ook tellen
                if (pCommercialBlock.playlistcommercialblockitems.Last().Equals(vItem) == false
                    && pCommercialBlock.cplancommercialblock.cplanpingles1 != null)
                {
                    // Counted once after every item except the last, so three items add it twice.
                    cplanpingleBE.GetTimes(pCommercialBlock.cplancommercialblock.cplanpingles1, out vStartTime, out vMixTime, out vEoP, out vDuration);
                    pMixTime += (vMixTime - vStartTime);
                }
            }

            if (pCommercialBlock.cplancommercialblock.cplanpingles2 != null)
            {
                cplanpingleBE.GetTimes(pCommercialBlock.cplancommercialblock.cplanpingles2, out vStartTime, out vMixTime, out vEoP, out vDuration);
                pMixTime += (vMixTime - vStartTime);
            }

            // The tail after the mix point comes from the last GetTimes call above: cplanpingles2
            // if set, else the last item, else cplanpingles. With none of them, every value is
            // zero.
            pEoP = pMixTime.Add(vEoP - vMixTime);
            pDuration = pEoP;
        }


        /// <summary>
        /// Sums each item's play-to-mix length in milliseconds; pingles are not included, and an
        /// empty block gives 0.
        /// </summary>
        public static int GetDuration(playlistcommercialblock pCommercialBlock)
//------------------------------------------------------
        {
            int Result = 0;

            foreach (playlistcommercialblockitems vItem in pCommercialBlock.playlistcommercialblockitems)
            {
                var s = playlistcommercialblockitemBE.GetAudioItem(vItem);
                Result += (int)AudioItemBE.GetDurationOfPlayToMix(s).TotalMilliseconds;
            }

            return Result;
        }

        public static playlistcommercialblock Create(cplancommercialblock pCommercialblock)
//------------------------------------------------------------------
        {
            // The new block has a fresh id and its plan block link but no items;
            // InsertPlaylistItem adds those.
            return new playlistcommercialblock { id = System.Guid.NewGuid(), cplancommercialblock = pCommercialblock };
        }

        public static playlistcommercialblockitems InsertPlaylistItem(
    playlistcommercialblock pPlaylistCommercialBlock,
    cplanaudiofiles pAudioFile,
    cplancampagnes pCplanCampagne,
    int pPosition,
    CPlanIPlanPositionEnum pPositionType)
//------------------------------------------------------
        {
            playlistcommercialblockitems aItem = playlistcommercialblockitemBE.Create(pAudioFile, pCplanCampagne, pPosition, pPositionType);

            // The item is only appended to the block's collection.
            pPlaylistCommercialBlock.playlistcommercialblockitems.Add(aItem);

            return aItem;
        }

        /// <summary>
        /// Pingle entries are handled first, then the items, and the block leaves pDc last. For
        /// each pingle slot, an entry whose playlistcommercialblockforpingel_id is this block is
        /// removed if CanRemoved allows. Otherwise that id is cleared, so the entry stays in the
        /// server playlist.
        /// </summary>
        public static void Remove(AlnofenEntities pDc, playlistcommercialblock pPlaylistCommercialBlock)
//---------------------------------------------------------------------------------
        {
            // remove last pingel in serverplaylist connected to a playlistcommercialitem
            if (pPlaylistCommercialBlock.cplancommercialblock.cplanpinglesStartAvailable != null)
            {
                // gebruikt een clone list zodat er eerst alles geremoved kan worden voordat de server het aanvraagt
                foreach (serverplaylist vServerPlaylist in pPlaylistCommercialBlock.cplancommercialblock.cplanpinglesStartAvailable.serverplaylist.Where(s => s.playlistcommercialblockforpingel_id == pPlaylistCommercialBlock.id).ToList())
                {
                    if (vServerPlaylist.CanRemoved())
                    {
                        serverplaylistBE.RemoveServerPlaylistItem(pDc, vServerPlaylist);
                    }
                    else
                    {
                        vServerPlaylist.playlistcommercialblockforpingel_id = null;
                    }
                }
            }

            if (pPlaylistCommercialBlock.cplancommercialblock.cplanpinglesBetweenAvailable != null)
            {
                foreach (serverplaylist vServerPlaylist in pPlaylistCommercialBlock.cplancommercialblock.cplanpinglesBetweenAvailable.serverplaylist.Where(s => s.playlistcommercialblockforpingel_id == pPlaylistCommercialBlock.id).ToList())
                {
                    if (vServerPlaylist.CanRemoved())
                    {
                        serverplaylistBE.RemoveServerPlaylistItem(pDc, vServerPlaylist);
                    }
                    else
                    {
                        vServerPlaylist.playlistcommercialblockforpingel_id = null;
                    }
                }
            }

            if (pPlaylistCommercialBlock.cplancommercialblock.cplanpinglesLastAvailable != null)
            {
                foreach (serverplaylist vServerPlaylist in pPlaylistCommercialBlock.cplancommercialblock.cplanpinglesLastAvailable.serverplaylist.Where(s => s.playlistcommercialblockforpingel_id == pPlaylistCommercialBlock.id).ToList())
                {
                    if (vServerPlaylist.CanRemoved())
                    {
                        serverplaylistBE.RemoveServerPlaylistItem(pDc, vServerPlaylist);
                    }
                    else
                    {
                        vServerPlaylist.playlistcommercialblockforpingel_id = null;
                    }
                }
            }

            // remove playlistcommercialblockitems, because no primary key set in the database
            foreach (playlistcommercialblockitems vItem in pPlaylistCommercialBlock.playlistcommercialblockitems.ToList())
            {
                // The item is taken out of the collection first. False is passed so the item's
                // Remove leaves this block alone, since the block is removed below.
                pPlaylistCommercialBlock.playlistcommercialblockitems.Remove(vItem);
                playlistcommercialblockitemBE.Remove(pDc, vItem, false);
            }

            pDc.playlistcommercialblock.Remove(pPlaylistCommercialBlock);
        }
    }
}
