using System.Runtime.CompilerServices;

namespace Alnofen.DataModel
{
    /// <summary>
    /// 0 means no time signal.
    /// </summary>
    public enum ServerTijdseinValuesEnum
    {
        GeenTijdsein = 0,
        TijdseinFixed = 1,
        TijdseinVlottend = 2,
        // The names the server uses for the time-signal values.
        None = GeenTijdsein,
        Aucun = GeenTijdsein,
        Full = TijdseinFixed,
        TenOutro = TijdseinVlottend,
        Live = 3,
        TijdseinComing_within5Seconds = 4
    }
}
