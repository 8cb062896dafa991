using Alnofen.DataModel;
using Alnofen.DataModel.Interfaces;
using System.Linq;

namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
    internal class playlistinfoplan_itemsBE
//------------------------------------
    {
        /// <summary>
        /// Returns whether the item was deleted.
        /// </summary>
        public static bool Remove(AlnofenEntities pDc, playlistinfoplan_items pItem, bool pForceRemove)
//---------------------------------------------------------------
        {
            bool vResult = true;

            foreach (serverplaylist vServerPlaylist in pItem.serverplaylist.ToList())
            {
                // vResult is overwritten on each pass, so only the last entry decides whether the
                // item is removed; earlier entries that cannot be removed are skipped silently.
                vResult = (pForceRemove || vServerPlaylist.CanRemoved());
                if (vResult)
                {
                    serverplaylistBE.RemoveServerPlaylistItem(pDc, vServerPlaylist);
                    pItem.serverplaylist.Remove(vServerPlaylist);
                }
            }

            // With no server playlist entries, the item is always removed.
            if (vResult) pDc.playlistinfoplan_items.Remove(pItem);

            return vResult;
        }

        public static IAudioItem GetAudioItem(playlistinfoplan_items pInfoItem)
//--------------------------------------------------------
        {
            return pInfoItem.infoplanspots;
        }
    }
}
