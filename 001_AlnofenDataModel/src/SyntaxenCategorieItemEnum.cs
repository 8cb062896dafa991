using System.Runtime.CompilerServices;

namespace Alnofen.DataModel
{
	/// <summary>
	/// Byte-backed; 0 is the unknown default.
	/// </summary>
	public enum SyntaxenCategorieItemEnum : byte
    {
        Unknown = 0,
        Tracks = 1,
        Jingles = 2,
        // The names the rest of the program uses.
        Track = Tracks,
        Jingle = Jingles,
        Jinglescategorien = 3,
        Spotify = 4
    }
}
