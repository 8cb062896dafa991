/*
 * Integer record flags: 1 means available and 0 means removed.
 */
using System.Runtime.CompilerServices;

namespace Alnofen.DataModel
{
	public static class DataFields
	{
        public const int RecordAvailable = 1;
        public const int RecordRemoved = 0; }
}
