using System.Runtime.CompilerServices;

namespace Alnofen.DataModel
{
	/// <summary>
	/// Numeric values may be persisted, so existing numbers should stay fixed.
	/// </summary>
	public enum StreamDirectionAudioDriverEnum
    {
        Input = 0,
        Output = 1,
        InputOutput = 2,
        // The name the rest of the program uses.
        Both = InputOutput
    }
}
