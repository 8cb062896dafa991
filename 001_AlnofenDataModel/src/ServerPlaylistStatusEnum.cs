/*
 * Server playlist states with explicit, gapped numbers (0, 6 to 8, 10, 20, 30), so reordering the
 * members leaves the values unchanged.
 */
using System.Runtime.CompilerServices;

namespace Alnofen.DataModel
{
    public enum ServerPlaylistStatusEnum
    {
        ReadyToLoad = 0,
        Played = 6,
        Playing = 7,
        PlayingAndFadeoutForStopping = 8,
        Removed = 10,
        EventSet = 20,
        Read_only = 30
    }
}
