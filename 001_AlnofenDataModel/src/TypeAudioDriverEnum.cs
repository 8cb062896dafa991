using System.Runtime.CompilerServices;

namespace Alnofen.DataModel
{
	/// <summary>
	/// Wasapi is 0 and therefore the default driver.
	/// </summary>
	public enum TypeAudioDriverEnum
    {
        Wasapi = 0,
        DirectSound = 1,
        ASIO = 2,
        // The names the rest of the program uses.
        WASAPI = Wasapi,
        DS = DirectSound
    }
}
