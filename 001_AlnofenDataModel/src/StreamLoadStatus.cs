/*
 * Stream connection states, numbered implicitly from 0 to 7 in declaration order, so inserting a
 * member renumbers every member after it.
 */
using System.Runtime.CompilerServices;

namespace Alnofen.DataModel
{
    public enum StreamLoadStatus
    {
        None,
        Connecting,
        Connected,
        Buffering,
        Ready,
        ReconnectWait,
        Reconnecting,
        ReadyToConnect // set ready for auto connecting
    }
}
