/*
 * Creates, times and deletes single items of a playlist commercial block, each wrapping one plan
 * audio file. Timing and the audio item both come straight from the linked cplanaudiofiles. Remove
 * clears the item's server playlist entries before the item leaves the context.
 */
using Alnofen.DataModel;
using Alnofen.DataModel.Interfaces;
using System;
using System.Linq;

namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{

    public class playlistcommercialblockitemBE
//---------------------------------------
    {
        public static void GetTimes(playlistcommercialblockitems pCommercialBlockItem, out TimeSpan pStartTime, out TimeSpan pMixTime, out TimeSpan pEoP, out TimeSpan pDuration)
//-----------------------------------------------------------------------------------
        {
            cplanaudiofileBE.GetTimes(pCommercialBlockItem.cplanaudiofiles, out pStartTime, out pMixTime, out pEoP, out pDuration);
        }

        public static playlistcommercialblockitems Create(cplanaudiofiles pAudioFile, cplancampagnes pCplanCampagne, int pPosition, CPlanIPlanPositionEnum pPositionType)
//-----------------------------------------------------------------------------------
        {
            // position_type keeps the enum as its int value.
            return new playlistcommercialblockitems
            {
                id = System.Guid.NewGuid(),
                position = pPosition,
                cplancampagnes = pCplanCampagne,
                cplanaudiofiles = pAudioFile,
                position_type = (int)pPositionType,
            };
        }

        /// <summary>
        /// Server playlist entries are removed when CanRemoved allows, otherwise only unlinked from
        /// this item. With pRemovePlaylistCommercialBlockIfEmpty set, the item leaves its block's
        /// collection, and a block left with zero items has its playlists cleared and is removed as
        /// well.
        /// </summary>
        public static void Remove(AlnofenEntities pDc, playlistcommercialblockitems pItem,
                                  bool pRemovePlaylistCommercialBlockIfEmpty)
//----------------------------------------------------------------
        {
            // remove the serverplaylist items
            foreach (var vServerPlaylist in pItem.serverplaylist.ToList())
            {
                if (vServerPlaylist.CanRemoved())
                {
                    serverplaylistBE.RemoveServerPlaylistItem(pDc, vServerPlaylist);
                }
                else
                {
                    // Clearing the link keeps the entry in the server playlist, no longer tied to
                    // the item being deleted.
                    vServerPlaylist.playlistcommercialblockitems = null;
                }
            }

            // Remove commercialblock if it is empty
            if (pRemovePlaylistCommercialBlockIfEmpty)
            {
                playlistcommercialblock vCommercialBlock = pItem.playlistcommercialblock;
                pItem.playlistcommercialblock.playlistcommercialblockitems.Remove(pItem);

                if (vCommercialBlock.playlistcommercialblockitems.Count == 0)
                {
                    vCommercialBlock.playlists = null;
                    pDc.playlistcommercialblock.Remove(vCommercialBlock);
                }
            }

            pDc.playlistcommercialblockitems.Remove(pItem);

        }

        public static IAudioItem GetAudioItem(playlistcommercialblockitems pCommercialBlockItem)
//-----------------------------------------------------------------------------------------------------------
        {
            // Returns the linked cplanaudiofiles as the IAudioItem that
            // playlistcommercialblockBE.GetDuration measures.
            return pCommercialBlockItem.cplanaudiofiles;
        }
    }
}
