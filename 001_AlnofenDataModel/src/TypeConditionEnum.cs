using System.Runtime.CompilerServices;

namespace Alnofen.DataModel
{
	/// <summary>
	/// Byte-backed. 11 is unused, and numbers may be persisted, so they should stay fixed.
	/// </summary>
	public enum TypeConditionEnum : byte
    {
        Unknown = 0,
        Genre = 1,
        Taal = 2,
        Tempo = 3,
        Jaartal = 4,
        Stemming = 5,
        Stem = 6,
        Score = 7,
        Opener = 8,
        Volger = 9,
        JingleCategory = 10,
        RandomTrackSelection = 12,
        Subgenre = 13,
        Nationality = 14,
        UseInAutomaat = 15,
        // The names the rest of the program uses for the same conditions.
        Language = Taal,
        Mood = Stemming,
        Voice = Stem,
        SubGenre = Subgenre,
        Year = Jaartal,
        Category = JingleCategory,
        AutomatiekSchema = UseInAutomaat,
        // Conditions on the settings bits of tracks and of jingles.
        DigitaltrackCategorie = 16,
        JingleCategorie = 17
    }
}
