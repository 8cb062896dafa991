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
        TijdseinVlottend = 2
    }
}
