using System.Runtime.CompilerServices;

namespace Alnofen.DataModel
{
    /// <summary>
    /// Byte-backed; 0 means the item is not a panic item.
    /// </summary>
    public enum PlaylistItemPanicStatus : byte
    {
        NoPanicItem = 0,
        PanicDuringBuildingPlaylist = 1,
        PanicDuringPlaying = 2,
    }
}
