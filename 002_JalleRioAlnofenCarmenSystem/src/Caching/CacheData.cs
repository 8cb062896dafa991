/*
 * Holds the per-item data the in-memory cache selects from. For artists, it keeps a list of
 * playlist slots. For track types, it keeps an id and an enum. For jingles, it keeps category,
 * tempo, flags, weekday-hour and month masks, and last play time. The jingle methods answer the
 * checks that the cache's predicates ask, and GetBeforePosition finds an artist's latest slot
 * before a given one.
 */
using Alnofen.DataModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace JalleRio.Alnofen.CarmenSystem.Caching
{
    /// <summary>
    /// An artist's recorded playlist slots, filled on load and extended as tracks are placed; the
    /// list isn't kept sorted.
    /// </summary>
    public class ArtistData
    {
        

        public ArtistData()
        {
            this.Position = new List<LatestPosition>();
        }

        public Guid id { get; set; }

        public List<LatestPosition> Position { get; set; }

        /// <summary>
        /// Compares hour first and position second, and returns the latest slot strictly before the
        /// given one, or null. For example, slots (10:00 #3), (10:00 #5) and (11:00 #1) with a
        /// query of (10:00, 5) give (10:00 #3).
        /// </summary>
        public LatestPosition GetBeforePosition(DateTime playHour, int position)
        {
            return (from a in Position
                    orderby a.PlayHour descending, a.Position descending
                    where a.PlayHour < playHour || 
                    (a.PlayHour == playHour && a.Position < position)
                    select a).FirstOrDefault();
        }

        public override string ToString()
        {
            // Passing the largest date and position makes GetBeforePosition return the newest slot
            // in the list.
            return string.Format("{0} - Latest: {1}, Total: {2}", this.id.ToString(), Position.Count == 0 ? "(empty)" : GetBeforePosition(DateTime.MaxValue, Int32.MaxValue).ToString(), Position.Count);
        }

        

        public class LatestPosition
        {
            public DateTime PlayHour { get; set; }
            public int Position { get; set; }

            public override string ToString()
            {
                return string.Format("{0} #{1}", PlayHour.ToString(), Position);
            }
        }
    }
    
    public class TrackTypeData
    {
        public Guid id { get; set; }

        public DigitalTrackTypeEnum Type { get; set; }

    }

    
    public class JingleData
    {
        public JingleData()
        {
            this.WeekdayPlayHours = new Dictionary<DayOfWeek, string>();
        }

        public Guid id { get; set; }

        /// <summary>
        /// Disable jingle for every x hours
        /// </summary>
        public int HourSeperation { get; set; }

        public Guid Category { get; set; }

        /// <summary>
        /// Optional tempo link in the description of the jingle
        /// </summary>
        public Guid? Tempo { get; set; }

        public bool Opener { get; set; }
        public bool Volger { get; set; }

        public Dictionary<DayOfWeek, string> WeekdayPlayHours { get; set; }

        public string MonthsPlay { get; set; }

        /// <summary>
        /// DateTime.MinValue when no play was loaded for the jingle.
        /// </summary>
        public DateTime LatestPlayTime { get; set; }

        public bool UseInAutomation { get; set; }

        public bool IsSelectedForCategory(Guid JingleCategoryId)
        {
            return this.Category == JingleCategoryId;
        }

        public bool IsNotSelectedForCategory(Guid JingleCategoryId)
        {
            return this.Category != JingleCategoryId;
        }

        public bool IsSelectedForTempo(Guid DigitalTempoId)
        {
            if (!Tempo.HasValue)
                return false;
            else
                return this.Tempo.Value == DigitalTempoId;
        }

        /// <summary>
        /// A jingle without a tempo counts as matching no tempo, so it passes NotEqual and fails
        /// IsSelectedForTempo.
        /// </summary>
        public bool IsNotSelectedForTempo(Guid DigitalTempoId)
        {
            if (!Tempo.HasValue)
                return true;
            else
                return this.Tempo.Value != DigitalTempoId;
        }

        /// <summary>
        /// Needs a mask for each weekday with a character per hour, plus a twelve-character month
        /// mask. For example, Tuesday 14:xx in March tests WeekdayPlayHours[Tuesday][14] and
        /// MonthsPlay[2]. A missing day or a short string throws.
        /// </summary>
        public bool CanSelectedByDateTime(DateTime pPlayHour)
        {
            return this.WeekdayPlayHours[pPlayHour.DayOfWeek][pPlayHour.Hour] == '1'
                && this.MonthsPlay[pPlayHour.Month - 1] == '1';
            
        }

        /// <summary>
        /// Earliest time the jingle may play again, e.g. last play 10:00 plus HourSeperation 3
        /// gives 13:00.
        /// </summary>
        public DateTime CanSelectedAfterDateTime
        {
            get
            {
                return this.LatestPlayTime.AddHours(this.HourSeperation);
            }
        }
    }
}
