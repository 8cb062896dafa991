/*
 * Save result as an IsSaved flag plus a Message string.
 */
namespace JalleRio.Alnofen.CarmenSystem.API.VTRec.Data
{
    public class VTRecSavePlaylistResponse
    {
        public bool IsSaved { get; set; }
        public string Message { get; set; }
    }
}
