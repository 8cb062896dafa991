using System.Runtime.CompilerServices;

namespace Alnofen.DataModel
{
	/// <summary>
	/// Implicit numbering from 0, for example Voicetrack is 10 and Logcom is 13. Reordering or
	/// inserting members shifts stored values.
	/// </summary>
	public enum TypeAudioItemsEnum
    {
        Tracks = 0,
        Jingles,
        Tijdsein,
        Audiofile,
        NewsItem,
        Feed,
        CplanPingle,
        CplanAudiofile,
        IplanAudiofile,
        IplanPingle,
        Voicetrack,
        ItemSpot,
        Item,
        Logcom,
        Stream
    }
}
