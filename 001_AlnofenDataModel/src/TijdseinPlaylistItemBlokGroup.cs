using System.Runtime.CompilerServices;

namespace Alnofen.DataModel
{
	/// <summary>
	/// None is 2, so a default 0 reads as Before.
	/// </summary>
	public enum TijdseinPlaylistItemBlokGroup
    {
        Before = 0,
        After = 1,
        None = 2,
        // The names the rest of the program uses.
        BeforePip = Before,
        AfterPip = After
    }
}
