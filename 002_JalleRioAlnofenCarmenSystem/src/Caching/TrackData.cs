/*
 * Holds a track's selection attributes in memory and answers the tests used when picking tracks.
 * It checks whether a genre, subgenre, language, mood, nationality, voice or tempo id matches and
 * how year and score compare. It also checks whether the track may play at a given hour and month,
 * and whether it is far enough from its latest plays. Each IsNotSelected method is the exact
 * negation of its IsSelected partner. Nullable ids without a value never match.
 */
using System;
using System.Collections.Generic;
namespace JalleRio.Alnofen.CarmenSystem.Caching
{
    public class TrackData
    {
        public TrackData()
        {
            // The dictionary starts empty. CanSelectedByDateTime needs an entry for the weekday it
            // checks, or the lookup throws KeyNotFoundException.
            WeekdayPlayHours =
                new Dictionary<DayOfWeek, string>();
        }
        public System.Guid id { get; set; }
        public int HourSeperation { get; set; }
        public System.Guid? Genre_1 { get; set; }
        public System.Guid? Genre_2 { get; set; }
        public System.Guid? Genre_3 { get; set; }
        public System.Guid? SubGenre_1 { get; set; }
        public System.Guid? SubGenre_2 { get; set; }
        public System.Guid? SubGenre_3 { get; set; }
        public System.Guid? Language { get; set; }
        public System.Guid? Tempo { get; set; }
        public System.Guid? Voice { get; set; }
        public System.Guid? Mood { get; set; }
        public System.Guid? Nationality { get; set; }
        public System.Guid Artist1 { get; set; }
        public System.Guid? Artist2 { get; set; }
        public int Year { get; set; }
        public int Score { get; set; }
        public bool Opener { get; set; }
        public bool Volger { get; set; }
        public bool UseInAutomation { get; set; }
/// <summary>
/// Each weekday maps to a string with one character per hour, 0 to 23, where '1' allows play in
/// that hour.
/// </summary>
public Dictionary<DayOfWeek, String> WeekdayPlayHours { get; set; }
/// <summary>
/// Holds one character per month with January at index 0; '1' allows play in that month.
/// </summary>
public string MonthsPlay { get; set; }
/// <summary>
/// DateTime.MinValue means no recorded play. CanSelectedAfterDateTime keeps HourSeperation hours
/// clear around this time and around LatestPlayTimeAfter.
/// </summary>
public System.DateTime LatestPlayTimeBefore { get; set; }
public System.DateTime LatestPlayTimeAfter { get; set; }
public System.Guid TrackType { get; set; }
/// <summary>
/// Checks the three genre slots, and any matching slot is enough.
/// </summary>
public bool IsSelectedForGenre(Guid DigitalGenreId)
{
if (Genre_1.HasValue && Genre_1.Value == DigitalGenreId)
{
return true;
}
if (this.Genre_2.HasValue && this.Genre_2.Value == DigitalGenreId)
{
return true;
}
if (this.Genre_3.HasValue && this.Genre_3.Value == DigitalGenreId)
{
return true;
}
return false;
}

/// <summary>
/// Returns true only when none of the three slots holds the id, including when all are empty.
/// </summary>
public bool IsNotSelectedForGenre(Guid DigitalGenreId)
{
if (Genre_1.HasValue && Genre_1.Value == DigitalGenreId)
{
return false;
}
if (this.Genre_2.HasValue && this.Genre_2.Value == DigitalGenreId)
{
return false;
}
if (this.Genre_3.HasValue && this.Genre_3.Value == DigitalGenreId)
{
return false;
}
return true;
}

public bool IsSelectedForSubGenre(Guid DigitalSubGenreId)
{
if (this.SubGenre_1.HasValue && this.SubGenre_1.Value == DigitalSubGenreId)
{
return true;
}
if (this.SubGenre_2.HasValue && this.SubGenre_2.Value == DigitalSubGenreId)
{
return true;
}
if (this.SubGenre_3.HasValue && this.SubGenre_3.Value == DigitalSubGenreId)
{
return true;
}
return false;
}

public bool IsNotSelectedForSubGenre(Guid DigitalSubGenreId)
{
if (this.SubGenre_1.HasValue && this.SubGenre_1.Value == DigitalSubGenreId)
{
return false;
}
if (this.SubGenre_2.HasValue && this.SubGenre_2.Value == DigitalSubGenreId)
{
return false;
}
if (this.SubGenre_3.HasValue && this.SubGenre_3.Value == DigitalSubGenreId)
{
return false;
}
return true;
}

public bool IsSelectedForLanguage(Guid DigitalLanguageId)
{
if (this.Language.HasValue && this.Language.Value == DigitalLanguageId)
{
return true;
}
return false;
}

public bool IsNotSelectedForLanguage(Guid DigitalLanguageId)
{
if (this.Language.HasValue && this.Language.Value == DigitalLanguageId)
{
return false;
}
return true;
}

public bool IsSelectedForMood(Guid DigitalMoodId)
{
if (this.Mood.HasValue && this.Mood.Value == DigitalMoodId)
{
return true;
}
return false;
}

public bool IsNotSelectedForMood(Guid DigitalMoodId)
{
if (this.Mood.HasValue && this.Mood.Value == DigitalMoodId)
{
return false;
}
return true;
}

public bool IsSelectedForNationality(Guid DigitalNationalityId)
{
if (this.Nationality.HasValue && this.Nationality.Value == DigitalNationalityId)
{
return true;
}
return false;
}

public bool IsNotSelectedForNationality(Guid DigitalNationalityId)
{
if (this.Nationality.HasValue && this.Nationality.Value == DigitalNationalityId)
{
return false;
}
return true;
}

public bool IsSelectedForVoice(Guid DigitalVoiceId)
{
if (this.Voice.HasValue && this.Voice.Value == DigitalVoiceId)
{
return true;
}
return false;
}

public bool IsNotSelectedForVoice(Guid DigitalVoiceId)
{
if (this.Voice.HasValue && this.Voice.Value == DigitalVoiceId)
{
return false;
}
return true;
}

public bool IsSelectedForTempo(Guid DigitalTempoId)
{
if (this.Tempo.HasValue && this.Tempo.Value == DigitalTempoId)
{
return true;
}
return false;
}

public bool IsNotSelectedForTempo(Guid DigitalTempoId)
{
if (this.Tempo.HasValue && this.Tempo.Value == DigitalTempoId)
{
return false;
}
return true;
}

public bool YearEqual(int YearValue)
{
if (this.Year == YearValue)
{
return true;
}
return false;
}

/// <summary>
/// The comparison is strict, so a track from the given year is neither lower nor higher; YearEqual
/// covers that case.
/// </summary>
public bool YearLowerThan(int YearValue)
{
if (this.Year < YearValue)
{
return true;
}
return false;
}

public bool YearHigherThan(int YearValue)
{
if (this.Year > YearValue)
{
return true;
}
return false;
}
public bool IsScore(int ScoreValue)
        {
            if (Score == ScoreValue)
            {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Both the weekday hour flag and the month flag must be '1'. Example: Tuesday 14:30 in
        /// March reads WeekdayPlayHours[Tuesday][14] and MonthsPlay[2]. A string too short for the
        /// index throws IndexOutOfRangeException.
        /// </summary>
        public bool CanSelectedByDateTime (DateTime pPlayHour)
        {
            if (WeekdayPlayHours[pPlayHour.DayOfWeek][pPlayHour.Hour] != '1' ||
                    MonthsPlay[pPlayHour.Month-1] != '1')
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Rejects a play hour within HourSeperation hours on either side of either latest-play
        /// time, bounds included. Example: LatestPlayTimeBefore 14:00 with HourSeperation 3 blocks
        /// 11:00 through 17:00, while 17:01 passes. With both times unset the track is always
        /// allowed.
        /// </summary>
        public bool CanSelectedAfterDateTime(DateTime pPlayHour)
        {
            if (this.LatestPlayTimeAfter == DateTime.MinValue && this.LatestPlayTimeBefore == DateTime.MinValue)
            {
                return true;
            }
            if (this.LatestPlayTimeBefore != DateTime.MinValue) 
            { 
                DateTime BeforeStart = LatestPlayTimeBefore.AddHours(-HourSeperation);
                DateTime BeforeEnd = LatestPlayTimeBefore.AddHours(HourSeperation);
                if (pPlayHour >= BeforeStart && pPlayHour <= BeforeEnd)
                {
                    return false;
                }
            }
            if (this.LatestPlayTimeAfter != DateTime.MinValue) 
            { 
                DateTime BeforeStart = LatestPlayTimeAfter.AddHours(-HourSeperation);
                DateTime BeforeEnd = LatestPlayTimeAfter.AddHours(HourSeperation);
                if (pPlayHour >= BeforeStart && pPlayHour <= BeforeEnd)
                {
                    return false;
                }
            }

            return true;
        }

    }
}
