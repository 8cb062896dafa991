using System.Runtime.CompilerServices;

namespace Alnofen.DataModel
{
    /// <summary>
    /// Numeric values may be persisted, so existing numbers should stay fixed.
    /// </summary>
    public enum DigitalTrackTypeEnum
    {
        Alles = 0,
        Classics = 1,
        BewaarTracks = 2,
        Hits = 3,
        // The names the rest of the program uses.
        BewaarIn = BewaarTracks,
        BewaarStaging = 4,
        Muziek = 5,
        Track = Muziek
    }
}
