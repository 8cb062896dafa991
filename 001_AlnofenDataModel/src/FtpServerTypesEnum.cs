/*
 * FTP server kinds FTP, FTPES and FTPS, numbered 0 to 2.
 */
using System.Runtime.CompilerServices;

namespace Alnofen.DataModel
{
	public enum FtpServerTypesEnum
    {
        FTP = 0,
        FTPES = 1,
        FTPS = 2
    }
}
