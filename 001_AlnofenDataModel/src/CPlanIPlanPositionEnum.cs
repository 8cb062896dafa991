/*
 * Position choices numbered 0 to 5, each carrying a Dutch Description attribute that code reading
 * DescriptionAttribute can show as a label.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Alnofen.DataModel
{
    public enum CPlanIPlanPositionEnum
    {
        [Description("Willekeurig")]
        Random = 0,
        [Description("Begin")]
        First = 1,
        [Description("Vooraan")]
        AtBegin = 2,
        [Description("Midden")]
        Middle = 3,
        [Description("Achteraan")]
        AtLast = 4,
        [Description("Als laatste")]
        Latest = 5
    }
}
