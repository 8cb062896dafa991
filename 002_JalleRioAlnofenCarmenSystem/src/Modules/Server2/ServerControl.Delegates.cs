/*
 * Declares the callback signatures on ServerControl for automaat pause, user and system messages,
 * the playing item, status and feed changes, and tijdsein notifications. It also declares an enum
 * that names the playlist a player is loaded from.
 */
using System;
using System.Diagnostics;
using Alnofen.DataModel.Interfaces;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2.Data;

namespace JalleRio.Alnofen.CarmenSystem.Modules.Server2
{
    public partial class ServerControl
    {
        public delegate void AutomaatPauseDelegate(object sender, bool pPause);

        public delegate void MessageForUserDelegate(object sender, string Message, bool pAlertMessage, bool AlsoForSlave);

        public delegate void PlayingItemDelegate(object sender, IAudioItem AudioItem, DateTime PlayingTimeUtc);

        public delegate void StatusChangedDelegate(object sender, ServerData.ServerStatusEnum pServerStatus);

        public delegate void StatusFeedChangedDelegate(object sender);

        public delegate void SystemMessageDelegate(object sender, string Message, EventLogEntryType Type);

        public delegate void TijdseinStartNowDelegate(object sender, DateTime StarTimeTijdsein, DateTime CurrentHourUtc);

        /// <summary>
        /// The start time is nullable, so handlers must accept null.
        /// </summary>
        public delegate void TijdseinTimeToForceStartTijdseinDelegate(object sender, DateTime? TijdseinStartTimeUtc);

        public enum LoadPlayerEnum
        {
            LoadFromCurrentPlaylist,
            LoadFromNextPlaylist,
            LoadFromTijdseinPlaylist
        }
    }
}
