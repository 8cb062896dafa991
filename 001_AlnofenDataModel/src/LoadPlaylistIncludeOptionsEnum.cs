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
        PlaylistItemsOnly = 8
    }
}
