/*
 * Request naming a playlist and a user, plus a Lock flag carried unchanged.
 */
using System;

namespace JalleRio.Alnofen.CarmenSystem.API.VTRec.Data
{
    public class VTRecPlaylistItemDataRequest
    {
        public Guid PlaylistId { get; set; }
        public Guid UserId { get; set; }
        public bool Lock { get; set; }
    }
}
