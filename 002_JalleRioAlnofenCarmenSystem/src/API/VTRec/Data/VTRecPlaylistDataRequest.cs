/*
 * Request with a user GUID and the IncludeVTDone flag, passed unvalidated.
 */
using System;

namespace JalleRio.Alnofen.CarmenSystem.API.VTRec.Data
{
    public class VTRecPlaylistDataRequest
    {
        public Guid UserId { get; set; }
        public bool IncludeVTDone { get; set; }
    }
}
