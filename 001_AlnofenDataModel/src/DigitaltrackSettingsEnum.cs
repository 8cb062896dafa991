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
		UseAsUitvulTune = 16,
		// The names the rest of the program uses for the same flags.
		Auto = UseInAutomation,
		Automaat = UseInAutomation,
		Live = UseInLiveModes,
		Opener = UseAsOpener,
		PromoVolger = UseAsPromoVolger,
		Uitvul = UseAsUitvulTune,
		Mix = 32,
		Uitzonderingen = 64
	}
}
