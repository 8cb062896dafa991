/*
 * Resets the server playlist by passing the given UTC time to
 * serverplaylistBE.RemoveAllServerPlaylistItems inside a short-lived context, then saving the
 * staged changes once.
 */
using System;
using System.Windows.Forms;
using Alnofen.DataModel;

namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
    public class serverBE
    {
        public static void ResetServerPlaylist(DateTime FromUTCTime)
        {
            using (AlnofenEntities dc = new AlnofenEntities())
            {
                serverplaylistBE.RemoveAllServerPlaylistItems(dc, FromUTCTime);
                dc.SaveChanges();
            }
        }
    }
}
