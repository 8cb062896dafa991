/*
 * Defines the messages that carry user actions to the server. Every class derives from a base that
 * stamps the creation time from TimeControl.CurrentTimeUtc. Classes that cover several commands
 * name the command through a nested enum, and all of them refer to playlist entries by Guid id
 * rather than by object reference. Each ToString gives a one-line text of the main fields.
 */
using System;
using Alnofen.DataModel;
using Alnofen.DataModel.Interfaces;
using JalleRio.Alnofen.CarmenSystem.Audio.Player;

namespace JalleRio.Alnofen.CarmenSystem.Modules.Server2.Events
{
    /// <summary>
    /// Base for all user events. The timestamp is set once in the constructor and cannot be changed
    /// later, so it records when the event object was created, not when it is handled.
    /// </summary>
    public abstract class UserActionEventDataAbstract
    {
        public UserActionEventDataAbstract()
        {
            Time = TimeControl.CurrentTimeUtc;
        }

        public DateTime Time { get; private set; }
    }

    /// <summary>
    /// Carries no data; the type of the event is the whole message.
    /// </summary>
    public class UserActionEventBarMessageUserClick : UserActionEventDataAbstract
    {
        public override string ToString()
        {
            return string.Format("UserActionEventBarMessageUserClick.");
        }
    }

    public class UserActionEventJinglePad : UserActionEventDataAbstract
    {
        public ActionType Action { get; set; }

        public jinglepad JinglepadToLoad { get; set; }

        public bool CloseSemiLive { get; set; }

        public override string ToString()
        {
            return string.Format("UserActionEventJinglePad. Action: {0}, JinglepadToLoad: {1}, CloseSemiLive: {2}", Action, JinglepadToLoad, CloseSemiLive);
        }

        public enum ActionType
        {
            LoadJinglePad,
            CloseJinglePad
        }
    }

    /// <summary>
    /// One event type covers every ActionTypes command, and the other properties hold the
    /// arguments. Properties that are not set keep their defaults: Guid.Empty, zero, false or null.
    /// </summary>
    public class UserActionEventPlayer : UserActionEventDataAbstract
    {
        public ActionTypes Action { get; set; }

        public CarmenAudioPlayer CarmenAudioPlayerDataObj { get; set; }

        public Guid ServerplaylistDataId { get; set; }

        public IAudioItem AudioItem { get; set; }

        public TimeSpan SeekDiff { get; set; }

        /// <summary>
        /// Declared as short, so it only holds values from -32768 to 32767.
        /// </summary>
        public short PlaylistItemToRemove { get; set; }

        public int TempoValue { get; set; }

        public bool JinglePadPlayOrStopInLoop { get; set; }

        public bool FeedStartStop { get; set; }

        public bool StartByFaderHardware { get; set; }

        public bool ActionManualByUserAction { get; set; }

        public override string ToString()
        {
            return string.Format("UserActionEventPlayer. Action: {0}, CarmenAudioPlayerDataObj: {1}, ServerplaylistDataObj: {2}, AudioItem: {3}, SeekDiff: {4}, PlaylistItemToRemove: {5}, TempoValue: {6}, JinglePadPlayOrStopInLoop: {7}, FeedStartStop: {8}",
                Action, CarmenAudioPlayerDataObj, ServerplaylistDataId, AudioItem, SeekDiff, PlaylistItemToRemove, TempoValue, JinglePadPlayOrStopInLoop, FeedStartStop);
        }

        /// <summary>
        /// Two player events count as equal when they have the same Action and point to the very
        /// same player object; timestamps, ids, audio items and all other arguments are ignored.
        /// For example, two Play events for one player made a second apart compare equal, while
        /// Play and Stop on that player do not.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The as cast gives null both for null and for any other type, other event classes
            // included, so all of those compare as not equal.
            UserActionEventPlayer other = obj as UserActionEventPlayer;
            if (other == null)
            {
                return false;
            }

            return other.Action == Action && ReferenceEquals(other.CarmenAudioPlayerDataObj, CarmenAudioPlayerDataObj);
        }

        /// <summary>
        /// Member order fixes the underlying integers, starting from Load = 0, so inserting a
        /// member shifts the value of every member after it.
        /// </summary>
        public enum ActionTypes
        {
            Load,
            Play,
            SeekOnDiff,
            Stop,
            Pause,
            GotoCue,
            UnloadPlaylistItem,
            Close,
            SetTempo,
            JinglePadSwitchPlayStop,
            FeedStartStop
        }
    }

    public class UserActionEventPlaylistLinkToggle : UserActionEventDataAbstract
    {
        public TypeLinkAction TypeLink { get; set; }

        public Guid ServerplaylistDataId { get; set; }

        public bool ForceStartNewGroup { get; set; }

        public bool ForceEndGroup { get; set; }

        public override string ToString()
        {
            return string.Format("UserActionEventPlaylistLinkToggle. TypeLink: {0}, ServerplaylistData: {1}, ForceStartNewGroup: {2}", TypeLink, ServerplaylistDataId, ForceStartNewGroup);
        }

        public enum TypeLinkAction
        {
            LinkToggle,
            RemoveFromPlayers
        }
    }

    public class UserActionEventPlaylistChangePlayPosition : UserActionEventDataAbstract
    {
        public Guid ServerplaylistDataId { get; set; }

        public override string ToString()
        {
            return string.Format("UserActionEventPlaylistChangePlayPosition. ServerplaylistData: {0}", ServerplaylistDataId);
        }
    }

    public class UserActionEventPlaylistMove : UserActionEventDataAbstract
    {
        public Guid ServerplaylistDataId { get; set; }

        public override string ToString()
        {
            return string.Format("UserActionEventPlaylistMove. ServerplaylistDataId: {0}", ServerplaylistDataId);
        }
    }

    /// <summary>
    /// Carries two entry ids, one for each side of the switch.
    /// </summary>
    public class UserActionEventPlaylistSwitch : UserActionEventDataAbstract
    {
        public Guid ServerplaylistData1Id { get; set; }

        public Guid ServerplaylistData2Id { get; set; }

        public override string ToString()
        {
            return string.Format("UserActionEventPlaylistSwitch. ServerplaylistData1: {0},  ServerplaylistData2: {1}", ServerplaylistData1Id, ServerplaylistData2Id);
        }
    }

    public class UserActionEventPlaylistRemove : UserActionEventDataAbstract
    {
        public Guid ServerplaylistDataId { get; set; }

        public override string ToString()
        {
            return string.Format("UserActionEventPlaylistRemove. ServerplaylistData: {0}", ServerplaylistDataId);
        }
    }

    /// <summary>
    /// Type picks whether Automaat or Live is addressed, and Enable holds the requested on or off
    /// state.
    /// </summary>
    public class UserActionEventAutomaatLive : UserActionEventDataAbstract
    {
        public TypeAction Type { get; set; }

        public bool Enable { get; set; }

        public bool AutomaatBecauseOfTijdsein { get; set; }

        public override string ToString()
        {
            return string.Format("UserActionEventAutomaatLive. Type: {0}, Enabled: {1}, BecauseOfTijdsein: {2}", Type, Enable, AutomaatBecauseOfTijdsein);
        }

        public enum TypeAction
        {
            Automaat,
            Live
        }
    }

    public class UserActionEventButton : UserActionEventDataAbstract
    {
        public Button ButtonType { get; set; }

        public override string ToString()
        {
            return string.Format("UserActionEventButton. ButtonType: {0}", ButtonType);
        }

        public enum Button
        {
            FastMix,
            StartEvent,
            PauseAutomaatSwitch
        }
    }

    /// <summary>
    /// The target position is given by the id in SetOnPositionWithId together with two separate
    /// booleans, SetOnTop and SetOnBelow.
    /// </summary>
    public class UserActionEventPlaylistInsert : UserActionEventDataAbstract
    {
        public IAudioItem AudioItemToAdd { get; set; }

        public Guid SetOnPositionWithId { get; set; }

        public bool SetOnTop { get; set; }

        public bool SetOnBelow { get; set; }

        public override string ToString()
        {
            return string.Format("UserActionEventPlaylistInsert. AudioItemToAdd: {0}, Serverplaylist Id: {1}, SetOnTop: {2}, SetOnBottom: {3}", AudioItemToAdd, SetOnPositionWithId, SetOnTop, SetOnBelow);
        }
    }

    /// <summary>
    /// Names the chosen entry by id only.
    /// </summary>
    public class UserActionEventSetNextEvent : UserActionEventDataAbstract
    {
        public Guid SelectedSeverplaylistId { get; set; }

        public override string ToString()
        {
            return string.Format("UserActionEventSetNextEvent. Selected: {0}", SelectedSeverplaylistId);
        }
    }
}
