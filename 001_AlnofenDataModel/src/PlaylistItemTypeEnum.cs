using System.Runtime.CompilerServices;

namespace Alnofen.DataModel
{
	/// <summary>
	/// Byte-backed. 0 is the unknown default, and numbers may be persisted, so they should stay
	/// fixed.
	/// </summary>
	public enum PlaylistItemTypeEnum : byte
    {
        Unkown = 0,
        Track = 1,
        Jingle = 2,
        AudioFile = 3,
        Feed = 4,
        NewsItem = 5,
        Voicetrack = 6,
        CommercialBlock = 7,
        InfoBlock = 8,
        Item = 9,
        Event = 10,
        Repeat = 11,
        Stream = 12
    }
}
