/*
 * Feed driver kinds: Windows (0) or ASIO (1).
 */
using System.Runtime.CompilerServices;

namespace Alnofen.DataModel
{
	public enum FeedDriverTypeEnum
    {
        Windows = 0,
        ASIO = 1
    }
}
