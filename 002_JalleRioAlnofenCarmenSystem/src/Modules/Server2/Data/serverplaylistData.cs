/*
 * Holds the runtime state of one server playlist entry and keeps it in step with its
 * serverplaylist row. The public constructors choose the entry's type and forward to a private
 * constructor that reuses a stored row with the same type, position and linked ids or creates one,
 * restores the played and error flags from it and fills the cue, mix and fade times. A slave
 * builds its entries from the master's data instead. The setters of IsPlaying, IsPlayed and
 * inerror write through to the row, and SetField raises PropertyChanged only when a value really
 * changes.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Alnofen.DataModel;
using Alnofen.DataModel.Interfaces;
using JalleRio.Alnofen.CarmenSystem.Audio.Player;
using JalleRio.Alnofen.CarmenSystem.BusinessEntities;
using JalleRio.Alnofen.CarmenSystem.NetworkCommunication.DataContracts;
using System.Linq;
using System.Data.Entity;

namespace JalleRio.Alnofen.CarmenSystem.Modules.Server2.Data
{
    /// <summary>
    /// One entry of the server playlist while the server runs: the serverplaylist row with the
    /// playlist or time-signal item it plays, its audio item and its play state.
    /// </summary>
    public partial class serverplaylistData : INotifyPropertyChanged, IPlayTime
    {
        /// <summary>
        /// Raised by SetField with the property's own name, and by LinkChange, ReloadData,
        /// SetForEventIsChanged and serverplaylistDataUpdate with the names they pass.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private DateTime _playTime;
        private int _positionServerPlaylist;

        /// <summary>
        /// The serverplaylist row of this entry.
        /// </summary>
        public serverplaylist Serverplaylist { get; protected set; }

        public playlistitems PlaylistItem { get; protected set; }

        public tijdsein_playlistitem TijdseinPlaylistItem { get; protected set; }

        public IAudioItem AudioItem { get; protected set; }

        /// <summary>
        /// The hour of the playlist this entry belongs to.
        /// </summary>
        public DateTime DateHour { get; protected set; }

        public DateTime PlayTime
        {
            get { return _playTime; }
            set { SetField(ref _playTime, value); }
        }

        public int PositionServerPlaylist
        {
            get { return _positionServerPlaylist; }
            set { SetField(ref _positionServerPlaylist, value); }
        }

        public bool IsTijdseinItem => TijdseinPlaylistItem != null;

        public bool IsPlaylistItem => !IsTijdseinItem;

        public bool IsEvent => PlaylistItem != null && PlaylistItem.IsEvent;

        public bool IsFeed => AudioItem != null && AudioItem.TypeAudioItem == TypeAudioItemsEnum.Feed;

        public bool IsStream => AudioItem != null && AudioItem.TypeAudioItem == TypeAudioItemsEnum.Stream;

        private bool _isPlaying;
        private bool _isPlayed;

        /// <summary>
        /// Playing sets the row's status to Playing; the end of playing leaves Played or ReadyToLoad.
        /// </summary>
        public bool IsPlaying
        {
            get { return _isPlaying; }
            set
            {
                // Starting always writes Playing; stopping writes Played when IsPlayed is already
                // true, else ReadyToLoad. The row is written on every assignment, while the event
                // is raised only on a change.
                Serverplaylist.status = (byte)(value ? ServerPlaylistStatusEnum.Playing : IsPlayed ? ServerPlaylistStatusEnum.Played : ServerPlaylistStatusEnum.ReadyToLoad);
                SetField(ref _isPlaying, value);
            }
        }

        public bool IsPlayed
        {
            get { return _isPlayed; }
            set
            {
                // While the entry plays, the row keeps Playing; a played flag set mid-play reaches
                // the row only when the IsPlaying setter runs with false.
                if (!IsPlaying) Serverplaylist.status = (byte)(value ? ServerPlaylistStatusEnum.Played : ServerPlaylistStatusEnum.ReadyToLoad);
                SetField(ref _isPlayed, value);
            }
        }

        /// <summary>
        /// False for an entry that cannot be played, for example because its file is missing.
        /// </summary>
        public bool Available { get; set; } = true;

        /// <summary>
        /// How far the entry has played.
        /// </summary>
        public TimeSpan CurrentPlayPosition { get; set; }

        /// <summary>
        /// From the start position up to the mix point, where the next entry starts.
        /// </summary>
        public TimeSpan PlayDurationStartToMix => AudioItem == null ? TimeSpan.Zero : AudioItemBE.GetDurationOfPlayToMix(AudioItem);

        /// <summary>
        /// Link states set through LinkChange or taken from the master; NotLinked and Unlink both
        /// leave the entry without a link group.
        /// </summary>
        public enum LinkOption
        {
            NotLinked,
            LinkBegin,
            LinkFollow,
            LinkEnd,
            Unlink
        }

        private bool _inerror;
        private bool _disabled;
        private bool _showOnUserInterface;
        private bool _isSetForEvent;

        /// <summary>
        /// A plain playlist item.
        /// </summary>
        public serverplaylistData(playlistitems pPlaylistItem, bool pVisible, AlnofenEntities pEntities, IAudioItem pAudioItem)
            : this(pPlaylistItem, null, null, null, pVisible, pEntities, pAudioItem, pPlaylistItem.IsEvent ? ServerPlaylistTypeEnum.Playlist : ServerPlaylistTypeEnum.Automaat)
        {
        }

        /// <summary>
        /// An item of the hour's time signal; pMixSnelheid (ms) is where the next item starts before its end.
        /// </summary>
        public serverplaylistData(tijdsein_playlistitem pTijdseinItem, int pMixSnelheid, bool pVisible, AlnofenEntities pEntities, IAudioItem pAudioItem)
            : this(null, pTijdseinItem, null, null, pVisible, pEntities, pAudioItem, ServerPlaylistTypeEnum.Tijdsein)
        {
            // The private constructor has already set Mix from the mix data or the audio item; a
            // positive mix speed overrides it with a negative offset, so 500 gives -500 ms, while
            // 0 or less keeps the earlier value.
            if (pMixSnelheid > 0) Mix = TimeSpan.FromMilliseconds(-pMixSnelheid);
        }

        /// <summary>
        /// A spot or pingle of a commercial block.
        /// </summary>
        public serverplaylistData(cplangeneralBE.PlaylistItemCommercial pCommercial, playlistitems pPlaylistItem, bool pVisible, AlnofenEntities pEntities, IAudioItem pAudioItem)
            : this(pPlaylistItem, null, pCommercial, null, pVisible, pEntities, pAudioItem, pCommercial.TypeItem == cplangeneralBE.PlaylistItemCommercial.Type.CommercialItem ? ServerPlaylistTypeEnum.CommercialPlaylistItem : ServerPlaylistTypeEnum.CampagnePingle)
        {
        }

        /// <summary>
        /// A spot or pingle of an info block.
        /// </summary>
        public serverplaylistData(infoplangeneralBE.PlaylistItemInfoplan pInfoplan, playlistitems pPlaylistItem, bool pVisible, AlnofenEntities pEntities, IAudioItem pAudioItem)
            : this(pPlaylistItem, null, null, pInfoplan, pVisible, pEntities, pAudioItem, pInfoplan.TypeItem == infoplangeneralBE.PlaylistItemInfoplan.Type.InfoplanSpot ? ServerPlaylistTypeEnum.InfoPlanSpot : ServerPlaylistTypeEnum.InfoPlanPingle)
        {
        }

        /// <summary>
        /// A slave's copy of an entry of its master.
        /// </summary>
        public serverplaylistData(ServerPlaylistCommunicationData pData)
        {
            // A context of its own is opened, and the linked playlist, time-signal and audio items
            // are looked up by the ids the master sent; an absent id leaves that item null.
            using (var entities = new AlnofenEntities())
            {
                PlaylistItem = pData.PlaylistItemId.HasValue ? entities.playlistitems.Include("playlists").FirstOrDefault(a => a.id == pData.PlaylistItemId.Value) : null;
                TijdseinPlaylistItem = pData.TijdseinPlaylistItemId.HasValue ? entities.tijdsein_playlistitem.FirstOrDefault(a => a.id == pData.TijdseinPlaylistItemId.Value) : null;
                AudioItem = pData.AudioItemId.HasValue ? AudioItemBE.GetAudioItemByTypeAndId(pData.AudioItemType.Value, pData.AudioItemId.Value) : null;
            }
            // The row is built in memory from the master's values and not looked up in the
            // database, so only id, type, position and playtime are set here; the status comes
            // from serverplaylistDataUpdate.
            Serverplaylist = new serverplaylist { id = pData.ID, type = pData.Type, position = pData.Position, playtime = pData.PlayTime };
            DateHour = pData.DateHourPlaylist;
            // A null property name makes the update raise no named event of its own.
            serverplaylistDataUpdate(pData, null, AudioItem);
            // Times are set after the update, because the update replaces AudioItem.
            SetTimesFromAudioItem();
        }

        private serverplaylistData(playlistitems pPlaylistItem, tijdsein_playlistitem pTijdseinItem, cplangeneralBE.PlaylistItemCommercial pCommercial, infoplangeneralBE.PlaylistItemInfoplan pInfoplan, bool pVisible, AlnofenEntities pEntities, IAudioItem pAudioItem, ServerPlaylistTypeEnum pType)
        {
            PlaylistItem = pPlaylistItem;
            TijdseinPlaylistItem = pTijdseinItem;
            PlaylistItemCommercial = pCommercial;
            PlaylistInfoplanItem = pInfoplan;
            AudioItem = pAudioItem;
            Playlist = pPlaylistItem?.playlists;
            // The hour comes from the playlist item's playlist, then from the time-signal item's
            // playlist, and is DateTime.MinValue for an entry with neither.
            DateHour = Playlist?.datehour ?? pTijdseinItem?.tijdsein_playlist?.playlists?.datehour ?? DateTime.MinValue;
            _showOnUserInterface = pVisible;
            Guid? playlistItemId = pPlaylistItem?.id, tijdseinId = pTijdseinItem?.id;
            Guid? commercialItemId = pCommercial?.PlaylistCommercialBlockItem?.id, pingleId = pCommercial?.CPlanPingle?.id;
            Guid? infoItemId = pInfoplan?.PlaylistInfoPlanItem?.id, infoPingleId = pInfoplan?.InfoplanPingle?.id;
            // These ids, the type and the position form the key that identifies the entry's row;
            // position is the place in a commercial or info block and 0 for any other entry.
            int type = (int)pType, position = pCommercial?.Position ?? pInfoplan?.Position ?? 0;
            // The row of an earlier start of the server is used again, so played entries stay played.
            Serverplaylist = pEntities.serverplaylist.AsNoTracking().FirstOrDefault(a => a.type == type && a.position == position && a.playlistitem_id == playlistItemId && a.tijdsein_playlistitem_id == tijdseinId
                && a.playlistcommercialblockitem_id == commercialItemId && a.cplanpingel_id == pingleId && a.playlistinfoplanitem_id == infoItemId && a.infoplanpingle_id == infoPingleId)
                ?? new serverplaylist
                {
                    id = Guid.NewGuid(),
                    type = type,
                    position = position,
                    playlistitem_id = playlistItemId,
                    tijdsein_playlistitem_id = tijdseinId,
                    playlistcommercialblockitem_id = commercialItemId,
                    cplanpingel_id = pingleId,
                    playlistcommercialblockforpingel_id = pCommercial?.PlaylistCommerciaBlock?.id,
                    playlistinfoplanitem_id = infoItemId,
                    infoplanpingle_id = infoPingleId,
                    playlistinfoplanrelated_id = pInfoplan?.PlaylistInfoPlanBlock?.id
                };
            // The row was read with AsNoTracking, so no context tracks it; the navigation
            // properties are set from the objects passed in rather than loaded.
            Serverplaylist.playlistitems = pPlaylistItem;
            Serverplaylist.tijdsein_playlistitem = pTijdseinItem;
            Serverplaylist.playlistcommercialblockitems = pCommercial?.PlaylistCommercialBlockItem;
            Serverplaylist.cplanpingles = pCommercial?.CPlanPingle;
            Serverplaylist.playlistcommercialblock = pCommercial?.PlaylistCommerciaBlock;
            Serverplaylist.playlistinfoplan_items = pInfoplan?.PlaylistInfoPlanItem;
            Serverplaylist.infoplanpingles = pInfoplan?.InfoplanPingle;
            Serverplaylist.playlistinfoplan = pInfoplan?.PlaylistInfoPlanBlock;
            // Only the played and error flags come back from a reused row; IsPlaying always starts
            // false.
            _isPlayed = Serverplaylist.status == (byte)ServerPlaylistStatusEnum.Played;
            _inerror = Serverplaylist.inerror;
            // The stored play time is kept only for a played entry; the others keep the default
            // until PlayTime is set.
            if (_isPlayed) _playTime = Serverplaylist.playtime;
            // Feeds and streams have no file to check, so only other audio needs an existing file,
            // and an entry without an audio item is never available.
            Available = AudioItem != null && (AudioItem.TypeAudioItem == TypeAudioItemsEnum.Feed || AudioItem.TypeAudioItem == TypeAudioItemsEnum.Stream || AudioItemBE.GetFullAudioFileAsFileinfo(AudioItem).Exists);
            SetTimesFromAudioItem();
        }

        /// <summary>
        /// Cue, mix and fades of the audio item, or of the playlist item's own mix data when it has any.
        /// </summary>
        private void SetTimesFromAudioItem()
        {
            var mixdata = PlaylistItem?.playlistitems_mixdata;
            // When the playlist item has mix data, its values win; otherwise cue and mix fall back
            // to the audio item and the fades to 0. Example: no mix data and an audio item with
            // cue 1200 gives Autostart of 1.2 s.
            Autostart = TimeSpan.FromMilliseconds(mixdata?.cue ?? AudioItem?.cue ?? 0);
            Mix = TimeSpan.FromMilliseconds(mixdata?.mix ?? AudioItem?.mix ?? 0);
            FadeInStart = TimeSpan.FromMilliseconds(mixdata?.fadeinstart ?? 0);
            FadeInLength = TimeSpan.FromMilliseconds(mixdata?.fadeinlength ?? 0);
            FadeOutStart = TimeSpan.FromMilliseconds(mixdata?.fadeoutstart ?? 0);
            FadeOutLength = TimeSpan.FromMilliseconds(mixdata?.fadeoutlength ?? 0);
        }

        /// <summary>
        /// ID, Guid and InternalId all return the same row id under the names that callers use.
        /// </summary>
        public Guid ID => Serverplaylist.id;
        public Guid Guid => ID;
        public Guid InternalId => ID;
        public DateTime DateHourPlaylist => DateHour;
        public playlists Playlist { get; private set; }
        public Guid? PlaylistSeq => Playlist?.id;
        public cplangeneralBE.PlaylistItemCommercial PlaylistItemCommercial { get; private set; }
        public infoplangeneralBE.PlaylistItemInfoplan PlaylistInfoplanItem { get; private set; }
        /// <summary>
        /// Type and Status read the row directly, so they follow every write to it, including those
        /// of the IsPlaying and IsPlayed setters and of serverplaylistDataUpdate.
        /// </summary>
        public ServerPlaylistTypeEnum Type => (ServerPlaylistTypeEnum)Serverplaylist.type;
        public ServerPlaylistStatusEnum Status => (ServerPlaylistStatusEnum)Serverplaylist.status;

        public int Position => Serverplaylist.position;
        /// <summary>
        /// Entries without a playlist item or time-signal item read position 0 here.
        /// </summary>
        public int PositionPlaylist => PlaylistItem?.position ?? 0;
        public int PositionTijdsein => TijdseinPlaylistItem?.position ?? 0;
        public int? PositionInCommercialOrInfoBlock => PlaylistItemCommercial?.Position ?? PlaylistInfoplanItem?.Position;

        public TimeSpan Autostart { get; private set; }
        public TimeSpan Mix { get; private set; }
        public TimeSpan FadeInStart { get; private set; }
        public TimeSpan FadeInLength { get; private set; }
        public TimeSpan FadeOutStart { get; private set; }
        public TimeSpan FadeOutLength { get; private set; }
        public DateTime FromTime => PlayTime;

        /// <summary>
        /// An entry counts as loaded while a CarmenAudioFile is attached; Reset and Uninit detach
        /// it.
        /// </summary>
        public bool IsLoaded => GetCarmenAudioFile != null;
        public bool IsNext => IsLoaded && !IsPlaying && !IsPlayed;
        /// <summary>
        /// Available only when the audio can be played, the entry is not disabled and not in error.
        /// </summary>
        public bool IsAvailable => Available && !Disabled && !inerror;
        public bool IsBusyLoadingInPlayer { get; set; }
        /// <summary>
        /// The automaat chooses only among entries that are available, idle, not loaded, not being
        /// loaded and not events.
        /// </summary>
        public bool IsAvailableToSelectForLoadingAndPlaying => IsAvailable && !IsPlaying && !IsPlayed && !IsLoaded && !IsBusyLoadingInPlayer && !IsEvent;
        /// <summary>
        /// Loaded in an automaat player.
        /// </summary>
        public bool LoadInAutomaat => GetCarmenAudioPlayerRelated != null && GetCarmenAudioPlayerRelated.PlayerType == PlayerTypeEnum.AutomaatPlayer;
        public bool IsAvailableForLoadingAutomaatPlayer => IsAvailableToSelectForLoadingAndPlaying && !LoadInAutomaat;
        /// <summary>
        /// Unlike the automaat's choice, an event may be chosen while loaded, but a time-signal
        /// item never.
        /// </summary>
        public bool CanBeSelectedForEvent => IsAvailable && !IsPlaying && !IsPlayed && !IsTijdseinItem;
        public bool StreamReconnectedDone { get; set; }
        public bool PlayingStartedHardware { get; set; }
        public bool AfterSaveInDataSourceRemoveFromBindinglist { get; set; }

        public bool ShowOnUserInterface
        {
            get { return _showOnUserInterface; }
            set { SetField(ref _showOnUserInterface, value); }
        }

        public bool Disabled
        {
            get { return _disabled; }
            set { SetField(ref _disabled, value); }
        }

        public bool inerror
        {
            get { return _inerror; }
            set
            {
                // The row is written before the change check, so it gets the flag on every
                // assignment.
                Serverplaylist.inerror = value;
                SetField(ref _inerror, value);
            }
        }

        private TypeAudioItemsEnum? AudioType => AudioItem?.TypeAudioItem;
        public bool IsCommercialBlockAudioItem => PlaylistItemCommercial != null;
        public bool IsCommercialBlockAudioItemButNotPingle => PlaylistItemCommercial?.TypeItem == cplangeneralBE.PlaylistItemCommercial.Type.CommercialItem;
        public bool IsInfoBlockAudioItem => PlaylistInfoplanItem != null;
        public bool IsInfoBlockAudioItemButNotPingle => PlaylistInfoplanItem?.TypeItem == infoplangeneralBE.PlaylistItemInfoplan.Type.InfoplanSpot;
        public bool IsInfoOrCommercialAudioItem => IsCommercialBlockAudioItem || IsInfoBlockAudioItem;
        public bool IsPlaylistAudioItem => PlaylistItem != null && !IsInfoOrCommercialAudioItem;
        public bool IsJingle => AudioType == TypeAudioItemsEnum.Jingles;
        public bool IsTrack => AudioType == TypeAudioItemsEnum.Tracks;
        public bool IsVoicetrack => AudioType == TypeAudioItemsEnum.Voicetrack;
        public bool IsNewsItem => AudioType == TypeAudioItemsEnum.NewsItem;

        public LinkOption Link { get; private set; } = LinkOption.NotLinked;
        public Guid? LinkGroup { get; private set; }
        /// <summary>
        /// A link group without a linking state, or a linking state without a group, counts as not
        /// linked.
        /// </summary>
        public bool IsLinked => LinkGroup.HasValue && Link != LinkOption.NotLinked && Link != LinkOption.Unlink;
        /// <summary>
        /// Only audio of the playlist that has not played can join a link group.
        /// </summary>
        public bool LinkPossible => IsPlaylistAudioItem && !IsEvent && !IsPlayed;

        public void LinkChange(LinkOption pLink, Guid? pGroup)
        {
            Link = pLink;
            // NotLinked and Unlink always clear the group, whatever pGroup holds; only the Link
            // event is raised, also for the group change.
            LinkGroup = pLink == LinkOption.NotLinked || pLink == LinkOption.Unlink ? null : pGroup;
            OnPropertyChanged("Link");
        }

        public CarmenAudioPlayer GetCarmenAudioPlayerRelated { get; set; }
        public CarmenAudioFile GetCarmenAudioFile { get; set; }
        public Guid? IdCarmenAudioPlayerRelated => GetCarmenAudioPlayerRelated?.Id;
        public Guid? IdPlayerSemiLive { get; set; }

        /// <summary>
        /// Status in the terms of the automaat's loading rules.
        /// </summary>
        public Modules.Server2.ServerControl.ClAudioPlayerEvent_Tbl.Enum_PlaylistItemStatus _status =>
            IsPlayed ? ServerControl.ClAudioPlayerEvent_Tbl.Enum_PlaylistItemStatus.Played
            : IsPlaying ? ServerControl.ClAudioPlayerEvent_Tbl.Enum_PlaylistItemStatus.Playing
            : IsBusyLoadingInPlayer ? ServerControl.ClAudioPlayerEvent_Tbl.Enum_PlaylistItemStatus.Loading
            : IsLoaded ? ServerControl.ClAudioPlayerEvent_Tbl.Enum_PlaylistItemStatus.Loaded
            : ServerControl.ClAudioPlayerEvent_Tbl.Enum_PlaylistItemStatus.Cued;

        /// <summary>
        /// Reads the audio item again after its file changed.
        /// </summary>
        public void ReloadData()
        {
            // When the lookup finds nothing, the old audio item is kept, so the entry does not
            // lose its audio item here.
            if (AudioItem != null)
                AudioItem = AudioItemBE.GetAudioItemByTypeAndId((int)AudioItem.TypeAudioItem, AudioItem.id) ?? AudioItem;
            // Times are recomputed, because new mix data or a new audio item can move cue, mix and
            // fades.
            SetTimesFromAudioItem();
            // FileChanged is no property of the class; listeners get it as a signal that the file
            // data changed.
            OnPropertyChanged("FileChanged");
        }

        /// <summary>
        /// Back to not loaded and not played.
        /// </summary>
        public void Reset()
        {
            GetCarmenAudioFile = null;
            GetCarmenAudioPlayerRelated = null;
            IsBusyLoadingInPlayer = false;
            // IsPlaying is cleared first: its setter writes Played while IsPlayed is still true,
            // then the IsPlayed setter, no longer blocked by playing, writes ReadyToLoad, the
            // status the row ends with.
            IsPlaying = false;
            IsPlayed = false;
        }

        /// <summary>
        /// Drops the links to the players before the entry leaves the list.
        /// </summary>
        public void Uninit()
        {
            GetCarmenAudioFile = null;
            GetCarmenAudioPlayerRelated = null;
        }

        public bool IsSetForEvent => _isSetForEvent;

        public void SetForEventIsChanged()
        {
            // Each call flips the flag, so setting and clearing take one call each.
            _isSetForEvent = !_isSetForEvent;
            OnPropertyChanged("IsSetForEvent");
        }

        /// <summary>
        /// Takes over what the master changed; pPropertyChanged names the change, null for all.
        /// </summary>
        public void serverplaylistDataUpdate(ServerPlaylistCommunicationData pData, string pPropertyChanged, IAudioItem pAudioItem)
        {
            // These fields are written directly, not through the setters, so the row keeps the
            // master's status and no events are raised for them; PositionServerPlaylist and
            // PlayTime go through SetField and raise their own.
            AudioItem = pAudioItem;
            Serverplaylist.status = (byte)pData.Status;
            Serverplaylist.position = pData.Position;
            _isPlaying = pData.IsPlaying;
            _isPlayed = pData.IsPlayed;
            _inerror = pData.InError;
            Link = (LinkOption)pData.Link;
            LinkGroup = pData.LinkGroup;
            PositionServerPlaylist = pData.Position;
            PlayTime = pData.PlayTime;
            // After those two, one event with the given name tells listeners what the master
            // changed.
            if (pPropertyChanged != null) OnPropertyChanged(pPropertyChanged);
        }

        public override string ToString()
        {
            // For example a time-signal entry with play time 14:00:05 reads as its type, then
            // 14:00:05, then the audio item's text.
            return string.Format("{0} {1:HH:mm:ss} {2}", Type, PlayTime, AudioItem);
        }

        protected void SetField<T>(ref T pField, T pValue, [CallerMemberName] string pPropertyName = null)
        {
            // Equals compares values, also for boxed structs, so assigning an equal DateTime or
            // bool raises nothing.
            if (Equals(pField, pValue)) return;
            pField = pValue;
            OnPropertyChanged(pPropertyName);
        }

        protected void OnPropertyChanged(string pPropertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(pPropertyName));
        }
    }
}
