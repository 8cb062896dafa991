/*
 * Byte-sized planner actions: None, RemovePreviousPlanning or AddToCurrentPlanning.
 */
using System.Runtime.CompilerServices;

namespace Alnofen.DataModel
{
	public enum CPlansettingsPlannerActionEnum : byte
    {
        None = 0,
        RemovePreviousPlanning = 1,
        AddToCurrentPlanning = 2
    }
}
