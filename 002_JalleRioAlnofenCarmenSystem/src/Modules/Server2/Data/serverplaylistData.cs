using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Alnofen.DataModel;
using Alnofen.DataModel.Interfaces;
using JalleRio.Alnofen.CarmenSystem.BusinessEntities;

namespace JalleRio.Alnofen.CarmenSystem.Modules.Server2.Data
{
    /// <summary>
    /// One entry of the server playlist while the server runs: the serverplaylist row with the
    /// playlist or time-signal item it plays, its audio item and its play state.
    /// </summary>
    public partial class serverplaylistData : INotifyPropertyChanged, IPlayTime
    {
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

        public bool IsPlaying { get; set; }

        public bool IsPlayed { get; set; }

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

        protected void SetField<T>(ref T pField, T pValue, [CallerMemberName] string pPropertyName = null)
        {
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
