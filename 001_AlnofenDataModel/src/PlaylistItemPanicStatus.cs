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
        // The names the rest of the program uses for the same states.
        None = NoPanicItem,
        Undefined = NoPanicItem,
        ItemFromPanicCategory = PanicDuringBuildingPlaylist,
        PlaylistItemPanic = PanicDuringBuildingPlaylist,
        Panic_now = PanicDuringPlaying,
        Permanent = 3
    }
}
