/*
 * Drives the hourly time-signal cycle as a state machine held in
 * ServerData.Default.TijdseinCurrentStatus. Each TijdseinCheck call tests the states in order, so
 * one call can pass through several of them. Ten minutes before the current block ends, it looks
 * up the coming signal type. At a configured minute it builds and stores the signal playlist,
 * computes the force-start and hour-switch moments and preloads the next hour; it then switches
 * hours and waits for the force-start moment. Meanwhile a countdown goes to the action bar, and a
 * client request can start the signal early through the same switch helpers.
 */
using System;
using Alnofen.DataModel;
using System.Linq;
using System.Windows.Forms;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2.Data;
using System.Diagnostics;
using System.Runtime.Remoting.Messaging;
using System.Data.Entity;
using Alnofen;
using JalleRio.Alnofen.CarmenSystem.Configuration;
using JalleRio.Alnofen.CarmenSystem.BusinessEntities;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2;
using JalleRio.Alnofen.CarmenSystem.UC.UI;

namespace JalleRio.Alnofen.CarmenSystem.Modules.Server2
{
    public partial class ServerControl
    {
        /// <summary>
        /// Advances the state machine as far as the current time allows. The blocks are plain ifs
        /// in state order, so a status set by one block is seen by the next in the same call:
        /// OnLoad becomes TijdseinProcessDone and then WaitOnTimeCountTijdseinTimes in a single
        /// pass.
        /// </summary>
        void TijdseinCheck()
        {
            #region TijdseinStatus
            if (ServerData.Default.TijdseinCurrentStatus == ServerData.TijdseinStatus.OnLoad)
            {
                // The initial status is treated as a finished signal, so the first call sets the
                // defaults below.
                ServerData.Default.TijdseinCurrentStatus = ServerData.TijdseinStatus.TijdseinProcessDone;
            }
            if (ServerData.Default.TijdseinRunNowStartFromClient)
            {
                // The request flag is cleared before it is handled, so each client request is
                // processed once, even when TijdseinRunNowFromClient ignores it.
                ServerData.Default.TijdseinRunNowStartFromClient = false;
                TijdseinRunNowFromClient();
            }
            if (ServerData.Default.TijdseinCurrentStatus == ServerData.TijdseinStatus.TijdseinProcessDone)
            {
                #region setdefaultvalues
                LogData("TijdseinCheck", "TijdseinProcessDone", false, null);
                Serverplaylist.TijdseinPlayDone();
                ResetNextHourStatusEvent(this, UC.UI.FlashingLed.FlashingLightStatus.Off);
                SetBarMessage(null, false, true);

                // Clearing all computed times and the switch flag here keeps later states from
                // seeing values left over from the previous hour.
                ServerData.Default.TijdseinTimeBuilding = null;
                ServerData.Default.TijdseinTimeToForceStartTijdsein = null;
                ServerData.Default.TijdseinComingType = null;
                ServerData.Default.TijdseinTimeToSwitchHour = null;
                ServerData.Default.TijdseinSwitchNextHourDone = false;
                ServerData.Default.TijdseinHours = 1; //default value.

                // The number of hours the current block spans comes from that hour's format when
                // one exists; otherwise the default of 1 stays.
                var format = Serverplaylist.GetFormatsOfHour(ServerData.Default.CurrentHourUtc);

                if (format != null)
                {
                    ServerData.Default.TijdseinHours = format.hours;
                }

                // Clamped to at least 1 so the next hour always lies after the current one.
                if (ServerData.Default.TijdseinHours < 1)
                {
                    ServerData.Default.TijdseinHours = 1;
                }

                // The lookup moment is 600 seconds before the block ends; with CurrentHourUtc
                // 14:00 and TijdseinHours 1 it is 14:50.
                ServerData.Default.TijdseinTimeCounting = ServerData.Default.CurrentHourUtc.AddHours(ServerData.Default.TijdseinHours).AddSeconds(-600);

                ServerData.Default.TijdseinCurrentStatus = ServerData.TijdseinStatus.WaitOnTimeCountTijdseinTimes;
                LogData("TijdseinCheck", "TijdseinProcessDone. WaitOnTimeCountTijdseinTimes: " + ServerData.Default.TijdseinTimeCounting, false, null);
                #endregion
            }
            if (ServerData.Default.TijdseinCurrentStatus == ServerData.TijdseinStatus.WaitOnTimeCountTijdseinTimes && TimeControl.CurrentTimeUtc >= ServerData.Default.TijdseinTimeCounting)
            {
                #region get tijdseintype nextdailyhour
                LogData("TijdseinCheck", "Do WaitOnTimeCountTijdseinTimes", false, null);

                // Start of the next block in UTC. Later states recompute the same expression, and
                // CurrentHourUtc and TijdseinHours stay unchanged until SwitchNextHour.
                var nexthour = ServerData.Default.CurrentHourUtc.AddHours(ServerData.Default.TijdseinHours); 

                // Full applies when the schedule table has no row for that slot.
                ServerData.Default.TijdseinComingType = ServerTijdseinValuesEnum.Full;

                using (var ent = new AlnofenEntities())
                {
                    ent.Configuration.ProxyCreationEnabled = false;
                    // The schedule is keyed on local weekday and hour, so the UTC next hour is
                    // converted first; the weekday is compared as its DayOfWeek number, with
                    // Sunday as 0.
                    var localtime = nexthour.ToLocalTime();
                    var tijdsein = ent.server_tijdsein.Where(x => x.weekday == (byte)localtime.DayOfWeek && x.hour == localtime.Hour)
                            .FirstOrDefault();

                    if (tijdsein != null)
                    {
                        ServerData.Default.TijdseinComingType = (ServerTijdseinValuesEnum)tijdsein.value;
                    }
                }

                 
                // The build moment is the configured minute inside the hour before nexthour; with
                // nexthour 15:00 and StartOpbouwTijdsein 55 it is 14:55.
                ServerData.Default.TijdseinTimeBuilding = new DateTime(nexthour.Year, nexthour.Month, nexthour.Day, nexthour.Hour, ServerConfiguration.Default.AutomaatSection.StartOpbouwTijdsein, 0).AddHours(-1);
                LogData("TijdseinCheck", "WaitOnTimeCountTijdseinTimes. Nexthour: " + nexthour.ToString(), false, null);
                LogData("TijdseinCheck", "WaitOnTimeCountTijdseinTimes. TijdseinTimeBuilding: " + ServerData.Default.TijdseinTimeBuilding, false, null);
                ServerData.Default.TijdseinCurrentStatus = ServerData.TijdseinStatus.WaitToBuildTijdseinPlaylistAndLoadNextPlaylist;
                #endregion
            }
            if (ServerData.Default.TijdseinCurrentStatus == ServerData.TijdseinStatus.WaitToBuildTijdseinPlaylistAndLoadNextPlaylist)
            {
                // TijdseinTimeBuilding is assigned just before this status is set, so .Value holds
                // a value here.
                if (TimeControl.CurrentTimeUtc >= ServerData.Default.TijdseinTimeBuilding.Value)
                {
                    #region Build tijdsein playlist and calculate time to force start tijdsein.
                    var nexthour = ServerData.Default.CurrentHourUtc.AddHours(ServerData.Default.TijdseinHours);

                    tijdsein_playlist tpl = null;
                    playlists pl;
                    using (var ent = new AlnofenEntities())
                    {
                        // The next hour's playlist is fetched in the same context so that the
                        // built signal playlist can be attached to it and saved with it.
                        pl = playlistBE.GetPlaylist(nexthour, ent, true);
                        LogData("TijdseinCheck", "Build", false, null);
                        //build tijdsein playlist.
                        if (ServerData.Default.TijdseinComingType != ServerTijdseinValuesEnum.None)
                        {
                            tpl = tijdsein_playlistBE.BuildTijdseinPlaylist(ent, nexthour);
                            pl.tijdsein_playlist.Add(tpl);

                            // A built signal playlist with no items downgrades the coming type to
                            // None, which changes both the timing and the caption below.
                            if (tpl.tijdsein_playlistitem.Count == 0)
                            {
                                ServerData.Default.TijdseinComingType = ServerTijdseinValuesEnum.None;
                            }
                        }
                        else
                        {
                            // With no signal planned, any stored signal playlist for that hour is
                            // removed instead.
                            tijdsein_playlistBE.RemoveTijdseinPlaylistByTime(ent, nexthour);
                        }

                        // A single SaveChanges stores either the attached signal playlist or the
                        // removal.
                        ent.SaveChanges();
                    }
                    //calculate tijd voor tijdsein
                    var standardtijdvoortijdsein = TimeSpan.Zero;

                    if (ServerData.Default.TijdseinComingType != ServerTijdseinValuesEnum.None)
                    {
                        using (var zender = new AlnofenEntities())
                        {
                            var tau = CarmenSystem.BusinessEntities.tijdsein_audioschemaBE.GetTijdseinAudioItem(zender, nexthour);

                            if (tau != null)
                            {
                                // The audio item's lead time in seconds becomes a negative offset,
                                // so voorlooptijd 5 gives -5 s. Without an item, or for type None,
                                // it stays zero.
                                standardtijdvoortijdsein = TimeSpan.FromSeconds(tau.voorlooptijd).Negate();
                            }
                        }
                    }

                    // Each case sets the force-start moment and the earlier hour-switch moment
                    // relative to nexthour.
                    switch (ServerData.Default.TijdseinComingType.Value)
                    {
                        case ServerTijdseinValuesEnum.Full:
                            var timelist = TimeSpan.Zero;
                            // Full means the build above ran, so tpl is set. The signal must end
                            // at nexthour, so it starts early by the summed length of the
                            // blokgroup 0 items, each counting its end duration plus its mix
                            // position. Items of 10+2 s and 8+1 s give -21 s; with a -5 s lead
                            // that is -26 s, so for nexthour 15:00 the force start is 14:59:34.
                            foreach (var itm in tpl.tijdsein_playlistitem.Where(a => a.blokgroup == 0))
                            {
                                var itempos = TijdseinPlaylistItemBE.GetDurationOfEnd(itm) + TijdseinPlaylistItemBE.GetMixPosition(itm);
                                timelist += itempos.Negate();
                            }

                            timelist += standardtijdvoortijdsein;
                            ServerData.Default.TijdseinTimeToForceStartTijdsein = nexthour.Add(timelist);
                            LogData("TijdseinCheck", "TijdseinTimeToForceStartTijdsein: " + ServerData.Default.TijdseinTimeToForceStartTijdsein, false, null);
                            // Hours switch a fixed number of seconds before the force start; with
                            // TijdseinFixedSecondsBeforeInit 30 the example above switches at
                            // 14:59:04.
                            ServerData.Default.TijdseinTimeToSwitchHour = ServerData.Default.TijdseinTimeToForceStartTijdsein + TimeSpan.FromSeconds(ServerConfiguration.Default.AutomaatSection.TijdseinFixedSecondsBeforeInit).Negate();
                            break;
                        case ServerTijdseinValuesEnum.TenOutro:
                            // TenOutro puts the force start TijdseinSecondenTenLaatste seconds
                            // after nexthour plus lead, and the switch TijdseinSecondenTenVroegste
                            // seconds before nexthour plus lead. With a -5 s lead and values 10
                            // and 20, nexthour 15:00 gives a force start of 15:00:05 and a switch
                            // at 14:59:35.
                            var timementen = TimeSpan.FromSeconds(ServerConfiguration.Default.AutomaatSection.TijdseinSecondenTenLaatste);
                            ServerData.Default.TijdseinTimeToForceStartTijdsein = nexthour.Add(standardtijdvoortijdsein).Add(timementen);
                            var tensec = TimeSpan.FromSeconds(ServerConfiguration.Default.AutomaatSection.TijdseinSecondenTenVroegste);
                            var negtensec = tensec.Negate();
                            ServerData.Default.TijdseinTimeToSwitchHour = nexthour.Add(standardtijdvoortijdsein).Add(negtensec);

                            break;
                        case ServerTijdseinValuesEnum.None:
                            // With None no signal plays, the next playlist starts exactly at
                            // nexthour, and the hour switches the fixed number of seconds earlier.
                            ServerData.Default.TijdseinTimeToSwitchHour = nexthour.AddSeconds(-ServerConfiguration.Default.AutomaatSection.TijdseinFixedSecondsBeforeInit);
                            ServerData.Default.TijdseinTimeToForceStartTijdsein = nexthour;
                            break;
                    }
                    
                    LogData("TijdseinCheck", "TijdseinComingType: " + ServerData.Default.TijdseinComingType, false, null);
                    // The busy status covers LoadNextHour, so a TijdseinCheck call made while it
                    // runs does not repeat this build block.
                    ServerData.Default.TijdseinCurrentStatus = ServerData.TijdseinStatus.BusyWaitToBuildTijdseinPlaylistAndLoadNextPlaylist;
                    LoadNextHour(nexthour);
                    LogData("TijdseinCheck", "Set WaitToSwitchHour: " + ServerData.Default.TijdseinTimeToSwitchHour, false, null);
                    // This step is reached even when loading fails, because LoadNextHour logs its
                    // errors and swallows them.
                    ServerData.Default.TijdseinCurrentStatus = ServerData.TijdseinStatus.WaitToSwitchHour;
                    #endregion
                }
            }
            if (ServerData.Default.TijdseinCurrentStatus == ServerData.TijdseinStatus.WaitToSwitchHour)
            {
                // A comparison against a null switch time is false, so the state keeps waiting
                // until the time is set.
                if (TimeControl.CurrentTimeUtc >= ServerData.Default.TijdseinTimeToSwitchHour)
                {
                    #region Switch out of next hour after preloading.
                    LogData("TijdseinCheck", "DoSwitchHourNow", false, null);
                    // The busy status stops this block from running again while the switch and the
                    // player checks are under way.
                    ServerData.Default.TijdseinCurrentStatus = ServerData.TijdseinStatus.SwitchHourBusy;
                    var nexthour = ServerData.Default.CurrentHourUtc.AddHours(ServerData.Default.TijdseinHours);
                    SwitchNextHour(nexthour);
                    Serverplaylist.CheckPlaylist(false);
                    LogData("TijdseinCheck", "CheckAutomaatPlayersTimerFunction", false, null);
                    CheckAutomaatPlayersTimerFunction();
                    // Application.DoEvents processes pending window messages before the status
                    // moves on to waiting for the force start.
                    Application.DoEvents();
                    ServerData.Default.TijdseinCurrentStatus = ServerData.TijdseinStatus.WaitForceStartTijdsein;
                    //raise valueevent
                    if (TijdseinTimeToForceStartTijdseinEvent != null)
                    {
                        // Listeners get the force-start time once, when the status enters
                        // WaitForceStartTijdsein.
                        TijdseinTimeToForceStartTijdseinEvent(this, ServerData.Default.TijdseinTimeToForceStartTijdsein);
                    }
                    LogData("TijdseinCheck", "Force start tijdein: " + (ServerData.Default.TijdseinTimeToForceStartTijdsein == null ? "" : ServerData.Default.TijdseinTimeToForceStartTijdsein.Value.ToString()), false, null);
                    #endregion
                }
            }
            #endregion
            #region Show on user ActionBar
            // The countdown is kept only while waiting to switch or to force start; in every other
            // state the stored countdown is cleared.
            if (ServerData.Default.TijdseinCurrentStatus == ServerData.TijdseinStatus.WaitToSwitchHour || ServerData.Default.TijdseinCurrentStatus == ServerData.TijdseinStatus.WaitForceStartTijdsein)
            {
                if (ServerData.Default.TijdseinTimeToForceStartTijdsein != null)
                {
                    // While waiting to switch, a pending StartAutomaatTime keeps the signal
                    // countdown off the bar. Once the status is WaitForceStartTijdsein, the signal
                    // countdown takes over and StartAutomaatTime is cleared.
                    if (ServerData.Default.StartAutomaatTime == null || ServerData.Default.TijdseinCurrentStatus == ServerData.TijdseinStatus.WaitForceStartTijdsein)
                    {
                        if (ServerData.Default.StartAutomaatTime != null)
                        {
                            ServerData.Default.StartAutomaatTime = null;
                            ShowCountdownOnUser(ServerData.Default.TijdseinTimeToForceStartTijdsein.Value);
                        }
                        else
                        {
                            //startautomaat is null and tijdeintimer should runs.
                            ShowCountdownOnUser(ServerData.Default.TijdseinTimeToForceStartTijdsein.Value);
                        }
                    }
                }
                else
                {
                    // The status allows a countdown but no force-start time is set, so nothing is
                    // counted.
                    ServerData.Default.TijdSeinCountDownForceStart = null;
                }
            }
            else
            {
                ServerData.Default.TijdSeinCountDownForceStart = null;
            }
            #endregion
            #region Start Tijdsein Run now.
            if (ServerData.Default.TijdseinCurrentStatus == ServerData.TijdseinStatus.WaitForceStartTijdsein)
            {
                // A null force-start time compares false, so nothing fires until it is set. Once
                // the clock passes it, the signal starts and then the automation plays its next
                // item.
                if (TimeControl.CurrentTimeUtc >= ServerData.Default.TijdseinTimeToForceStartTijdsein)
                {
                    LogData("TijdseinCheck", "Force Start Tijdsein reached.", false, null);
                    TijdseinRunNow();
                    PlayNextItemByAutomaat(null, false);
                }
            }
            #endregion
        }

        /// <summary>
        /// Stores the remaining time in TijdSeinCountDownForceStart and shows it as text; once the
        /// moment has passed, the bar message is cleared instead.
        /// </summary>
        private void ShowCountdownOnUser(DateTime TijdseinTimeToForceStartTijdsein)
        {
            ServerData.Default.TijdSeinCountDownForceStart = TijdseinTimeToForceStartTijdsein - TimeControl.CurrentTimeUtc;

            if (ServerData.Default.TijdSeinCountDownForceStart >= TimeSpan.Zero)
            {
                SetBarMessage(CountdownText(ServerData.Default.TijdSeinCountDownForceStart.Value, false), false, false);
            }
            else
            {
                SetBarMessage(null, false, false);
            }
        }

        /// <summary>
        /// Builds the Dutch countdown caption. Minutes is the TimeSpan minute component, so 2 min 5
        /// s gives "2 min en 05 sec."; under a minute the total seconds are shown with one decimal,
        /// so 42.3 s gives "42.3 sec.". A negative difference returns an empty string.
        /// </summary>
        public static string CountdownText(TimeSpan TimeDiff, bool IsStudio)
        {
            if (!IsStudio)
            {
                string tijdseincaption = "Tijdsein over";
                if (ServerData.Default.TijdseinComingType != null)
                {
                    // Type None means no signal, so the caption announces the next playlist
                    // instead.
                    if (ServerData.Default.TijdseinComingType.Value == ServerTijdseinValuesEnum.None)
                    {
                        //no tijdsein, but just news and end.
                        tijdseincaption = "Volgende playlist start";
                    }
                }

                if (TimeDiff.Minutes > 0)
                {
                    return string.Format("{0} {1} min en {2} sec.", tijdseincaption, TimeDiff.Minutes.ToString("0"), TimeDiff.Seconds.ToString("00"));
                }
                else if (TimeDiff >= TimeSpan.Zero)
                {
                    return string.Format("{0}  {1} sec.", tijdseincaption, TimeDiff.TotalSeconds.ToString("00.0"));
                }
            }

            // The studio text uses the same thresholds and formats with its own fixed caption.
            if (IsStudio)
            {
                if (TimeDiff.Minutes > 0)
                {
                    return string.Format("Studio over {0} min en {1} sec.", TimeDiff.Minutes.ToString("0"), TimeDiff.Seconds.ToString("00"));
                }
                else if (TimeDiff >= TimeSpan.Zero)
                {
                    return string.Format("Studio over {0} sec.", TimeDiff.TotalSeconds.ToString("00.0"));
                }
            }
            return string.Empty;
        }
        
        /// <summary>
        /// Preloads the next hour's playlist. Errors are logged and not rethrown, so the state
        /// machine still reaches WaitToSwitchHour.
        /// </summary>
        void LoadNextHour(DateTime nexthour)
        {
            LogData("LoadNextHour", "nexthour: " + nexthour.ToString(), false, null);
            try
            {
                 Serverplaylist.LoadPlaylistHour(nexthour, false);
            }
            catch (Exception error)
            {
                LogData("LoadNextHour", "Error loading", true, error);
            }
        }

        /// <summary>
        /// Makes nexthour the current hour. Pending play targets are cleared and the new hour is
        /// shown; the old hour's playlist is removed while CurrentHourUtc still points at it, and
        /// only then does CurrentHourUtc move forward.
        /// </summary>
        void SwitchNextHour(DateTime nexthour)
        {
            LogData("SwitchnextHour", "nexthour: " + nexthour.ToString(), false, null);
            ServerData.Default.ToPlayGuid = Guid.Empty;
            ServerData.Default.ToPlayItemsAsEvent.Clear();
            Serverplaylist.ShowHourOnUserInterface(nexthour);
            Serverplaylist.RemovePlaylistHour(ServerData.Default.CurrentHourUtc);
            ServerData.Default.CurrentHourUtc = nexthour;
            // This flag lets TijdseinRunNowFromClient skip a second switch; the
            // TijdseinProcessDone step resets it.
            ServerData.Default.TijdseinSwitchNextHourDone = true;
            // Playlist checks and playtime recalculation run after CurrentHourUtc changes, so they
            // act on the new hour.
            Serverplaylist.CheckPlaylist(true);
            Serverplaylist.RecalculatePlaytimes(false, null);
        }

        void TijdseinRunNowFromClient()
        {
            // Ignored unless the state machine is waiting for a force start that is still in the
            // future; a missing or past force-start time also returns at once.
            if (ServerData.Default.TijdseinTimeToForceStartTijdsein == null || ServerData.Default.TijdseinTimeToForceStartTijdsein.Value < TimeControl.CurrentTimeUtc || ServerData.Default.TijdseinCurrentStatus != ServerData.TijdseinStatus.WaitForceStartTijdsein)
            {
                //do nothing.
                return;
            }

            // Switches hours first if that has not yet happened in this cycle.
            if (!ServerData.Default.TijdseinSwitchNextHourDone)
            {
                var nexthour = ServerData.Default.CurrentHourUtc.AddHours(ServerData.Default.TijdseinHours);
                SwitchNextHour(nexthour);
                CheckAutomaatPlayersTimerFunction();
            }
            LogData("TijdseinRunNowFromClient", "Run tijdsein from client", false, null);
            // Unlike the timed force start, this path requests the next automation item before
            // calling TijdseinRunNow.
            PlayNextItemByAutomaat(null, false);
            TijdseinRunNow();
        }
    }
}
