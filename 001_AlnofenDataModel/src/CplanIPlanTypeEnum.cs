/*
 * Byte-sized plan kinds, RotateBlock or Reminders, each carrying a Dutch Description label.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Alnofen.DataModel
{
	public enum CplanIPlanTypeEnum : byte
    {
        [Description("Roterende blok")]
        RotateBlock = 0,
        [Description("1 of meerdere spots in één blok")]
        Reminders = 1
    }
}
