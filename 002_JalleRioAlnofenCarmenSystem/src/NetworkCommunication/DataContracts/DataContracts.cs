/*
 * Flattens server playlist entries into serializable contracts for the network: enum values travel
 * as their int values, and linked playlist, tijdsein and audio items travel as their ids only.
 * CurrentStateServerData bundles the master's time and hour with a list of these entries.
 * ServerPlayingData carries only the id, type and time of a starting item. Every member is a
 * public get/set property marked DataMember, so every one of them is serialized.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2.Data;

namespace JalleRio.Alnofen.CarmenSystem.NetworkCommunication.DataContracts
{
    /// <summary>
    /// One server-playlist entry as the master sends it to its slaves.
    /// </summary>
    [DataContract]
    public class ServerPlaylistCommunicationData
    {
        /// <summary>
        /// Gives an entry with every member at its default: Guid.Empty ID, zeros,
        /// DateTime.MinValue, false and null ids.
        /// </summary>
        public ServerPlaylistCommunicationData()
        {
        }

        public ServerPlaylistCommunicationData(serverplaylistData pData)
        {
            ID = pData.ID;
            // The casts keep the underlying enum numbers, so both sides must share the same enum
            // values for Type, Status and Link to mean the same thing.
            Type = (int)pData.Type;
            Status = (int)pData.Status;
            Position = pData.PositionServerPlaylist;
            DateHourPlaylist = pData.DateHourPlaylist;
            PlayTime = pData.PlayTime;
            IsPlaying = pData.IsPlaying;
            IsPlayed = pData.IsPlayed;
            InError = pData.inerror;
            Link = (int)pData.Link;
            LinkGroup = pData.LinkGroup;
            // Each missing linked item becomes a null id rather than an exception.
            PlaylistItemId = pData.PlaylistItem?.id;
            TijdseinPlaylistItemId = pData.TijdseinPlaylistItem?.id;
            // The null branch is cast to int? so the conditional has one type; with no audio item,
            // both AudioItemType and AudioItemId stay null.
            AudioItemType = pData.AudioItem == null ? (int?)null : (int)pData.AudioItem.TypeAudioItem;
            AudioItemId = pData.AudioItem?.id;
        }

        [DataMember] public Guid ID { get; set; }
        [DataMember] public int Type { get; set; }
        [DataMember] public int Status { get; set; }
        [DataMember] public int Position { get; set; }
        [DataMember] public DateTime DateHourPlaylist { get; set; }
        [DataMember] public DateTime PlayTime { get; set; }
        [DataMember] public bool IsPlaying { get; set; }
        [DataMember] public bool IsPlayed { get; set; }
        [DataMember] public bool InError { get; set; }
        [DataMember] public int Link { get; set; }
        [DataMember] public Guid? LinkGroup { get; set; }
        [DataMember] public Guid? PlaylistItemId { get; set; }
        [DataMember] public Guid? TijdseinPlaylistItemId { get; set; }
        [DataMember] public int? AudioItemType { get; set; }
        [DataMember] public Guid? AudioItemId { get; set; }
    }

    /// <summary>
    /// The master's clock, and with it, unless only the time is asked, its playlist and hour.
    /// </summary>
    [DataContract]
    public class CurrentStateServerData
    {
        [DataMember] public DateTime ServerTime { get; set; }
        [DataMember] public List<ServerPlaylistCommunicationData> Playlist { get; set; }
        [DataMember] public DateTime CurrentPlayHour { get; set; }
        [DataMember] public DateTime? CurrentTijdseinForceStartTime { get; set; }
    }

    /// <summary>
    /// A change of the server playlist asked by a client.
    /// </summary>
    [DataContract]
    public class ServerPlaylistActionData
    {
    }

    /// <summary>
    /// The item that starts playing, for the systems outside Carmen.
    /// </summary>
    [DataContract]
    public class ServerPlayingData
    {
        [DataMember] public Guid ID { get; set; }
        [DataMember] public int Type { get; set; }
        [DataMember] public DateTime PlayTimeUtc { get; set; }
    }
}
