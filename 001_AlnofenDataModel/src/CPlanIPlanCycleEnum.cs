/*
 * Flag values for repeat cycles that combine bitwise; 0 means nothing is selected.
 */
using System;
using System.Runtime.CompilerServices;

namespace Alnofen.DataModel
{
    [Flags()]
    public enum CPlanIPlanCycleEnum
    {
        NothingSelected = 0,
        DayAtDat = 1,
        WeekAtWeek = 2,
        MonthAtMonth = 4
    }
}
