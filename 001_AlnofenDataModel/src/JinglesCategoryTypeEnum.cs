/*
 * Jingle category choices: Alles (0) or Jingles (1).
 */
using System.Runtime.CompilerServices;

namespace Alnofen.DataModel
{
	public enum JinglesCategoryTypeEnum
    {
        Alles = 0,
        Jingles = 1
    }
}
