/*
 * Byte-sized play states of a server playlist item, from Idle (0) to PlayedBySemiLive (5).
 */
using System.Runtime.CompilerServices;

namespace Alnofen.DataModel
{
	public enum PlaylistItemServerPlayStatus : byte
    {
        PlayedBySemiLive = 5,
        Error = 4,
        PlayedByAutomaat = 3,
        Playing = 2,
        Loaded = 1,
        Idle = 0
    }
}
