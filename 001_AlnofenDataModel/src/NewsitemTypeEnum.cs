using System.Runtime.CompilerServices;

namespace Alnofen.DataModel
{
	public enum NewsitemTypeEnum
    {
        /// <summary>
        /// -1 for unknown. 5–10 are unused, and items start at 11.
        /// </summary>
        Unkown = -1,
        NationaalNews = 0,
        NationaalSport = 1,
        RegionaalNews = 2,
        RegionaalSport = 3,
        Weerbericht = 4,
        Item1 = 11,
        Item2 = 12,
        Item3 = 13,
        Item4 = 14,
        Item5 = 15
    }
}
