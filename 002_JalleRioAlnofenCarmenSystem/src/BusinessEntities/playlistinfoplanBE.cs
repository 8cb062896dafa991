using Alnofen.DataModel;
using System.Linq;

namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
    public class playlistinfoplanBE
//-------------------------
    {
        /// <summary>
        /// Deletes the plan only when every item and every server playlist entry could be removed;
        /// otherwise it keeps the remainder.
        /// </summary>
        public static void Remove(AlnofenEntities pDc, playlistinfoplan pPlaylistInfoPlan, bool pForceRemove)
//---------------------------------------------------------------------------------
        {
            foreach (var vInfoItem in pPlaylistInfoPlan.playlistinfoplan_items.ToList())
            {
                if (playlistinfoplan_itemsBE.Remove(pDc, vInfoItem, pForceRemove))
                {
                    // if all serverplaylist items of this item can be removed, the item itself can also be removed
                    pPlaylistInfoPlan.playlistinfoplan_items.Remove(vInfoItem);
                }
            }

            // Runs even when some items stay behind, and the count check below decides about the
            // plan itself.
            serverplaylistBE.RemovePlaylistInfoPlan(pDc, pPlaylistInfoPlan);

            // delete the playlistinfoplan if no item and no serverplaylistitems are still connected
            if (pPlaylistInfoPlan.serverplaylist.Count == 0 && pPlaylistInfoPlan.playlistinfoplan_items.Count == 0)
            {
                pDc.playlistinfoplan.Remove(pPlaylistInfoPlan);
            }
        }
    }
}
