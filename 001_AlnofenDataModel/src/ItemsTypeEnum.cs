using System;
using System.Runtime.CompilerServices;

namespace Alnofen.DataModel
{
	/// <summary>
	/// NotSet is 0, so default-initialised values read as unset.
	/// </summary>
	public enum ItemsTypeEnum
    {
        NotSet = 0,
        Random = 1,
        Dynamic = 2,
        // The names the rest of the program uses.
        Spots = Random,
        File = 3,
        soundfile = File
    }
}
