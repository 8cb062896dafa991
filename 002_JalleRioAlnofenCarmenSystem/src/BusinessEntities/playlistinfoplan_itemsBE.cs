/*
 * Deletes an info plan item together with its server playlist entries, and gives the item's
 * infoplanspots as its audio item.
 */
using Alnofen.DataModel;
using Alnofen.DataModel.Interfaces;
using System.Linq;

namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
    internal class playlistinfoplan_itemsBE
//------------------------------------
    {
        /// <summary>
        /// With pForceRemove, every entry is removed whatever CanRemoved says. The result is true
        /// only when every entry went, and only then does the item leave pDc; an item with no
        /// entries is removed and returns true.
        /// </summary>
        public static bool Remove(AlnofenEntities pDc, playlistinfoplan_items pItem, bool pForceRemove)
//---------------------------------------------------------------
        {
            bool vResult = true;

            foreach (serverplaylist vServerPlaylist in pItem.serverplaylist.ToList())
            {
                // Each entry that can be removed is removed; if any entry cannot be removed,
                // the item is kept.
                bool vCanRemove = (pForceRemove || vServerPlaylist.CanRemoved());
                if (vCanRemove)
                {
                    serverplaylistBE.RemoveServerPlaylistItem(pDc, vServerPlaylist);
                    // The entry also leaves the item's own collection; the loop runs over a ToList
                    // copy, so this does not disturb it.
                    pItem.serverplaylist.Remove(vServerPlaylist);
                }
                else
                {
                    vResult = false;
                }
            }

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
