/*
 * Works out each playlist entry's start time and classifies the hours around a clock change.
 * CalculatePlayTimes visits the entries one hour group at a time, with one running time cursor
 * that carries over between groups. Within a group the tijdsein items are timed first, then the
 * playlist items. Each available entry moves the cursor on by its length up to its mix point, or
 * to the next full hour for feeds and streams.
 */
using Alnofen.DataModel;
using Alnofen.DataModel.Interfaces;
using JalleRio.Alnofen.CarmenSystem.BusinessEntities;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2.Data;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace JalleRio.Alnofen.CarmenSystem.Support
{
    public class PlaylistHelpers
    {
        /// <summary>
        /// Writes PlayTime on the entries in place. startTime seeds the cursor. Without it the
        /// cursor starts at DateTime.MinValue, which counts as unset, and takes the first entry's
        /// own PlayTime or, if that is MinValue too, the group's hour.
        /// </summary>
        public static void CalculatePlayTimes(IEnumerable<IPlayTime> playList, DateTime? tijdseinTimeToForceStartTijdsein, DateTime? startTime)
        {
            DateTime gvarPreviousEndTime = DateTime.MinValue;

            if (startTime.HasValue)
            {
                gvarPreviousEndTime = startTime.Value;
            }

            // Groups come in the order their DateHour first appears in playList, not sorted, and
            // the cursor is not reset between them.
            foreach (var item in playList.GroupBy(a => a.DateHour))
            {
                // Eerst de tijdseinen
                // determine De start time
                // De start time wordt bepaald door PlayTime in tijdsein-item
                // Nieuwe regelen gebruiken dan de payTime  indien ingevuld
                foreach (var tp in item.Where(x => x.IsTijdseinItem).OrderBy(x => x.PositionServerPlaylist))
                {
                    if (gvarPreviousEndTime == DateTime.MinValue)
                    {
                        gvarPreviousEndTime = (tp.PlayTime == DateTime.MinValue) ? item.Key : tp.PlayTime;
                    }

                    // Now assign actual time but except the first one
                    if (!item.Where(x => x.IsTijdseinItem).OrderBy(x => x.PositionServerPlaylist).First().Equals(tp))
                    {
                        // Each tijdsein item after the first restarts the cursor rather than
                        // following on. If it is playing or played, the cursor restarts from its
                        // own PlayTime; otherwise from the forced time or the group's hour.
                        if (tp.IsPlaying || tp.IsPlayed)
                        {
                            gvarPreviousEndTime = tp.PlayTime;
                        }
                        else
                        {
                            if (tijdseinTimeToForceStartTijdsein != null)
                            {
                                gvarPreviousEndTime = tijdseinTimeToForceStartTijdsein.Value;
                            }
                            else
                            {
                                gvarPreviousEndTime = item.Key;
                            }
                        }
                    }

                    if (tp.IsPlaying)
                    {
                        // A playing entry is timed back from now. At 10:05:30, with a play
                        // position of 2:00 and a start position of 0:05, PlayTime becomes
                        // 10:03:35, and the cursor follows it.
                        tp.PlayTime = TimeControl.CurrentTimeUtc + tp.CurrentPlayPosition.Negate() + TijdseinPlaylistItemBE.GetStartPosition(tp.TijdseinPlaylistItem);
                        gvarPreviousEndTime = tp.PlayTime;
                    }
                    else
                    {
                        tp.PlayTime = gvarPreviousEndTime;
                    }

                    if (tp.Available)
                    {
                        // Unavailable tijdsein items get a time but don't move the cursor.
                        gvarPreviousEndTime += TijdseinPlaylistItemBE.GetDurationOfEnd(tp.TijdseinPlaylistItem) + TijdseinPlaylistItemBE.GetMixPosition(tp.TijdseinPlaylistItem);
                    }
                }

                // Dan De playlist items
                // De start time wordt bepaald door de mix positie van de voorname
                var playListOrderedToUse = item.Where(x => x.IsPlaylistItem).OrderBy(x => x.PositionServerPlaylist);

                // The last playlist entry seen, so that an event can take the time of the
                // non-event entry that follows it.
                IPlayTime previousIPlaytime = null;

                foreach (var p in item.Where(x => x.IsPlaylistItem).OrderBy(x => x.PositionServerPlaylist))
                {

                    // The forced time applies only to the first playlist item of a group without
                    // tijdsein items, and only when the group's hour matches the forced time's
                    // hour.
                    if (tijdseinTimeToForceStartTijdsein != null)
                        if ((!item.Any(x => x.IsTijdseinItem)) && playListOrderedToUse.First().Equals(p))
                        {
                            if(item.Key.Hour == tijdseinTimeToForceStartTijdsein.Value.Hour)
                            {
                                gvarPreviousEndTime = tijdseinTimeToForceStartTijdsein.Value;
                            }
                        }

                    if (gvarPreviousEndTime == DateTime.MinValue)
                    {
                        gvarPreviousEndTime = (p.PlayTime == DateTime.MinValue) ? item.Key : p.PlayTime;
                    }

                    // Events sit at the cursor and never advance it.
                    if (p.IsEvent)
                    {
                        previousIPlaytime = p;
                        p.PlayTime = gvarPreviousEndTime;
                    }
                    else
                    {
                        // A played entry keeps its PlayTime; the cursor is not reset to it but
                        // still advances by the entry's length below.
                        if (!p.IsPlayed)
                        {
                            if (p.IsPlaying)
                            {
                                p.PlayTime = TimeControl.CurrentTimeUtc + p.CurrentPlayPosition.Negate() + PlaylistItemBE.GetStartPosition(p.PlaylistItem);
                                gvarPreviousEndTime = p.PlayTime;
                            }
                            else
                            {
                                p.PlayTime = gvarPreviousEndTime;
                            }
                        }

                        if (p.Available)
                        {
                            if (p is serverplaylistData pp)
                            {
                                if (pp.IsFeed || pp.IsStream)
                                {
                                    // Feeds and streams fill the rest of the hour: a cursor of
                                    // 10:42:17 becomes 11:00:00.
                                    gvarPreviousEndTime = new DateTime(gvarPreviousEndTime.Year, gvarPreviousEndTime.Month, gvarPreviousEndTime.Day, gvarPreviousEndTime.Hour, 0, 0).AddHours(1);
                                }
                                else
                                {
                                    gvarPreviousEndTime += pp.PlayDurationStartToMix;
                                }
                            }
                            else
                            {
                                if (p.PlaylistItem.type_item == (int)PlaylistItemTypeEnum.FeedItem || p.PlaylistItem.type_item == (int)PlaylistItemTypeEnum.StreamItem)
                                {
                                    gvarPreviousEndTime = new DateTime(gvarPreviousEndTime.Year, gvarPreviousEndTime.Month, gvarPreviousEndTime.Day, gvarPreviousEndTime.Hour, 0, 0);
                                    gvarPreviousEndTime = gvarPreviousEndTime.AddHours(1);
                                }
                                else
                                {
                                    gvarPreviousEndTime += PlaylistItemBE.GetDurationOfEnd(p.PlaylistItem) + PlaylistItemBE.GetMixPosition(p.PlaylistItem);
                                }
                            }
                        }

                        // Only the last event of a run before this entry is updated; earlier
                        // events of the same run keep the cursor time they were given.
                        if (previousIPlaytime != null)
                            if (previousIPlaytime.IsEvent)
                                previousIPlaytime.PlayTime = p.PlayTime;

                        previousIPlaytime = p;
                    }
                }
            }
        }

        /// <summary>
        /// The argument goes through ToLocalTime, so a value of any Kind but Local is read as UTC.
        /// </summary>
        public static PlaylistHourDaylightsavingEnum HourIsDaylightSaving(DateTime HourUtc)
        {
            PlaylistHourDaylightsavingEnum returnvalue = PlaylistHourDaylightsavingEnum.None;

            var previousHour = HourUtc.AddHours(-1).ToLocalTime();
            HourUtc = HourUtc.ToLocalTime();

            // Clocks going back: in a zone moving from UTC+2 to UTC+1 at 01:00 UTC, the UTC hours
            // 00:00 and 01:00 both give local 02:00, so the later hour returns ToShortHour.
            if (!HourUtc.IsDaylightSavingTime() && HourUtc.Date == previousHour.Date)
            {
                if (HourUtc.TimeOfDay.Hours == previousHour.TimeOfDay.Hours)
                {
                    returnvalue = PlaylistHourDaylightsavingEnum.ToShortHour;
                    return returnvalue;
                }
            }

            // Clocks going forward: in a zone moving from UTC+1 to UTC+2 at 01:00 UTC, 00:00 UTC
            // gives local 01:00 and 01:00 UTC gives 03:00. That is a gap of 2, so the result is
            // ToLongHour.
            if (HourUtc.IsDaylightSavingTime() && HourUtc.Date == previousHour.Date)
            {
                if (HourUtc.TimeOfDay.Hours - previousHour.TimeOfDay.Hours > 1)
                {
                    returnvalue = PlaylistHourDaylightsavingEnum.ToLongHour;
                }
            }

            // Across local midnight both date checks fail and None is returned.
            return returnvalue;
        }
    }
}
