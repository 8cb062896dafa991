/*
 * Names the user and playlist to unlock by two GUIDs.
 */
using System;

namespace JalleRio.Alnofen.CarmenSystem.API.VTRec.Data
{
    public class VTRecUnlockPlaylistData
    {
        public Guid UserId { get; set; }
        public Guid PlaylistId { get; set; }
    }
}
