/*
 * FTP connection modes: Active (0) or Passive (1).
 */
using System.Runtime.CompilerServices;

namespace Alnofen.DataModel
{
	public enum FtpConnectionTypesEnum
    {
        Active = 0,
        Passive = 1
    }
}
