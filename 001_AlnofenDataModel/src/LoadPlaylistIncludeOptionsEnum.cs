using System;
using System.Runtime.CompilerServices;

namespace Alnofen.DataModel
{
	/// <summary>
	/// Flags: options combine. For example 5 means complete playlist items plus commercial and info
	/// blocks.
	/// </summary>
	[Flags()]
    public enum LoadPlaylistIncludeOptionsEnum : int
    {
        None = 0,
        PlaylistItemsComplete = 1,
        TijdseinItems = 2,
        CommercialAndInfoBlocks = 4,
        PlaylistItemsOnly = 8,
        // The names the rest of the program uses for the same options.
        SimpleLoad = PlaylistItemsOnly,
        IncludeTijdsein = TijdseinItems,
        IncludePlaylistBlocks = CommercialAndInfoBlocks,
        ForVolgendePlaylist = 16
    }
}
