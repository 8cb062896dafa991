using System.Runtime.CompilerServices;

namespace Alnofen.DataModel
{
	/// <summary>
	/// Not is 2, so a default 0 reads as a daylight-saving start hour.
	/// </summary>
	public enum PlaylistHourDaylightsavingEnum
    {
        HourIsStartDaylightSaving = 0,
        HourIsEndDaylightSaving = 1,
        Not = 2,
        // The names the rest of the program uses: the hour daylight saving starts in is short, the one it ends in long.
        None = Not,
        ToShortHour = HourIsStartDaylightSaving,
        ToLongHour = HourIsEndDaylightSaving
    }
}
