/*
 * Server playlist display states: Display (0) or Hide (1).
 */
using System.Runtime.CompilerServices;

namespace Alnofen.DataModel
{
    public enum ServerPlaylistDisplayStatusEnum
    {
        Display = 0,
        Hide = 1
    }
}
