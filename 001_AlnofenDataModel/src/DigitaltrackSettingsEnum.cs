using System;

namespace Alnofen.DataModel
{
	/// <summary>
	/// Flags on a byte: at most eight bits are available and 16 is already used.
	/// </summary>
	[Flags()]
	public enum DigitaltrackSettingsEnum : byte
	{
		UseInAutomation = 1,
		UseInLiveModes = 2,
		UseAsOpener = 4,
		UseAsPromoVolger = 8,
		UseAsUitvulTune = 16
	}
}
