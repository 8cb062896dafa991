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
        Item5 = 15,
        // News types read from the news system's numeric ids (newsitemBE.GetTypeOfId) and
        // from the Powergold import; each has its own value, as each gets its own newsitems row.
        invalid = -2,
        Undefined = -3,
        Begin_uitzending = 20,
        Einde_uitzending = 21,
        Berichtindroppost = 22,
        Weer = 23,
        Verkeer = 24,
        Artkop = 25,
        Sportkop = 26,
        BinnenlandKop = 27,
        BuitenlandKop = 28,
        EconomieKop = 29,
        Nieuws = 30,
        Weersverwachting = 31,
        Verkeersupdate = 32,
        Filmpje = 33,
        Sport = 34,
        Extra003 = 35,
        Extra004 = 36,
        Extra005 = 37,
        Extra006 = 38,
        Extra007 = 39
    }
}
