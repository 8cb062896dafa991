/*
 * Drives playback for one player control. Init opens an engine object on the output device
 * configured for the player's type and number, PlaylistItemAddOrReplace loads files into the four
 * decks, and PlaySound, StopSound and ClosePlayer act on them. _loadOrder keeps decks in load
 * order, and PlayingDeck, NextDeck and CurrentDeck use it to choose which deck a call affects. The
 * engine reports deck events on its own thread through PlayerEventsCallback, which updates
 * DeckData flags and raises the player's events in a fixed order. RefreshUserInterface reads the
 * same state to fill the controls bound through the Set methods.
 */
using AudioDjStudioApi;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using JalleRio.Alnofen.CarmenSystem.Configuration;
using JalleRio.Alnofen.CarmenSystem.Modules;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2.Data;
using JalleRio.Alnofen.CarmenSystem.Support;
using JalleRio.Alnofen.CarmenSystem.UC.PlayControls;
using JalleRio.Alnofen.CarmenSystem.UC.Players;
using PerpetuumSoft.Widgets;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using static JalleRio.Alnofen.CarmenSystem.Audio.Player.PlayerData;
using static JalleRio.Alnofen.CarmenSystem.Support.MMSoftSupport;

namespace JalleRio.Alnofen.CarmenSystem.Audio.Player
{
    /// <summary>
    /// The audio player behind one player control: one playback engine object with its decks. Every
    /// deck holds one CarmenAudioFile (DeckData); the player plays them, raises their events with
    /// itself as sender and shows their times on the controls bound through PlayerData.
    /// </summary>
    public class CarmenAudioPlayer : IDisposable
    {
        /// <summary>
        /// Used to log errors that event listeners throw inside PlayerEventsCallback.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(CarmenAudioPlayer));

        /// <summary>
        /// Decks of one player: the playing file and the files loaded after it.
        /// </summary>
        private const short TOTAL_DECKS = 4;

        /// <summary>
        /// PlaySound sets FeedOpen when it starts an input-device deck, and StopDeck sets
        /// FeedClosed when it stops one.
        /// </summary>
        public enum FeedStatus
        {
            FeedOpen,
            FeedClosed,
            FeedNotActive
        }

        /// <summary>
        /// Marker kinds drawn on the wave.
        /// </summary>
        public enum WaveTypeMarker
        {
            Cue,
            Mix,
            FadeIn,
            FadeOut
        }

        /// <summary>
        /// Whether a file is inside its playing range: loaded and playing or paused.
        /// </summary>
        public class PlayingRangeStatus
        {
            /// <summary>
            /// Immutable: RaisePlaying and EndPlaying each make a new instance rather than changing
            /// this one.
            /// </summary>
            private readonly bool _inPlayingRange;

            public PlayingRangeStatus(bool pInPlayingRange)
            {
                _inPlayingRange = pInPlayingRange;
            }

            public bool IsInPlayingRange()
            {
                return _inPlayingRange;
            }
        }

        /// <summary>
        /// Every event passes this player as sender, together with the deck and its file.
        /// </summary>
        public event CarmenAudioFilePlayingDelegate CarmenAudioPlayer_SoundPlaying;
        public event CarmenAudioFileSoundStoppedDelegate CarmenAudioPlayer_SoundStopped;
        public event CarmenAudioFileSoundDoneDelegate CarmenAudioPlayer_SoundDone;
        public event CarmenAudioFileMixPositionReachDelegate CarmenAudioPlayer_MixReachged;
        public event CarmenAudioFilePlayPositionSeekDelegate CarmenAudioFilePlayPositionSeekEvent;
        public event CarmenAudioFileChangeDelegate CarmenAudioPlayer_FileChanged;
        public event PlayerWaveAnalysisPercentageDelegate PlayerWaveAnalysisPercentageEvent;

        private readonly UCPlayerAbstract _owner;
        private AudioDjStudioApiObj _audioDj;
        /// <summary>
        /// Decks in the order their files were loaded. A reloaded deck moves to the end, and
        /// ClosePlayer removes unloaded decks, so only loaded decks appear here.
        /// </summary>
        private readonly List<short> _loadOrder = new List<short>();
        /// <summary>
        /// Taken only by PlaylistItemAddOrReplace and ClosePlayer. Monitor locks are re-entrant, so
        /// the ClosePlayer call made during a load does not block.
        /// </summary>
        private readonly object _lock = new object();
        /// <summary>
        /// Token source of the running timed fade-out; it is cancelled when the fade ends, when a
        /// newer fade starts, or by Dispose.
        /// </summary>
        private CancellationTokenSource _fadeOut;

        /// <summary>
        /// Keys 0 to TOTAL_DECKS - 1 are created once in the constructor and never removed; a free
        /// deck has a null CarmenAudioFileLoaded.
        /// </summary>
        public Dictionary<short, DeckData> _deckdata = new Dictionary<short, DeckData>();

        /// <summary>
        /// An automaat player that is free for the automaat to load its next item into.
        /// </summary>
        public bool _isForAutomaat => PlayerType == PlayerTypeEnum.AutomaatPlayer && IsEmpty;

        public CarmenAudioPlayer(UCPlayerAbstract pOwner)
        {
            _owner = pOwner;
            Id = Guid.NewGuid();
            PlayerData = new PlayerData { UserControlPlayer = pOwner };
            for (short deck = 0; deck < TOTAL_DECKS; deck++)
                _deckdata.Add(deck, new DeckData(deck));
        }

        public Guid Id { get; }
        public PlayerData PlayerData { get; }
        /// <summary>
        /// PlayerType and PlayerId come from the owning control, and OutputDeviceSetting uses them
        /// to choose the device.
        /// </summary>
        public PlayerTypeEnum PlayerType => _owner.PlayerType;
        public int PlayerId => _owner.PlayerID;
        public FeedStatus GetSetFeedStatus { get; set; }
        public bool FeedOpenAfterAutomaat { get; set; }
        /// <summary>
        /// Guid.Empty while no linked group is loaded.
        /// </summary>
        public Guid LoadWithLinkGroup { get; private set; }
        public Device GetCurrentAudioDeviceOutput => PlayerData.AudioDevice;
        public Device.Channel GetCurrentAudioDeviceOutputChannel => PlayerData.AudioDeviceChannelASIO;

        /// <summary>
        /// Opens the output device that the settings give this player's type and number.
        /// </summary>
        public void Init(ModulesEnum pModule)
        {
            PlayerData.Module = pModule;
            // A second call only updates Module, because the engine is created once. Methods that
            // use _audioDj without a null check must not be called before Init.
            if (_audioDj != null) return;
            _audioDj = new AudioDjStudioApiObj();
            // The helper opens the configured device for TOTAL_DECKS decks and returns the device,
            // the channel and the maximum volume that are stored below.
            MMSoftSupport.InitAudioDjSoundSystem(_audioDj, OutputDeviceSetting(), out Device device, out Device.Channel channel, out int volume, TOTAL_DECKS, PlayerType + " " + PlayerId);
            PlayerData.AudioDevice = device;
            PlayerData.AudioDeviceChannelASIO = channel;
            PlayerData.VolumeMax = volume;
            // From here on, engine deck events reach PlayerEventsCallback.
            _audioDj.CallbackForPlayersEventsSet(PlayerEventsCallback);
        }

        private string OutputDeviceSetting()
        {
            var general = GeneralConfiguration.Default.GeneralSection;
            switch (PlayerType)
            {
                case PlayerTypeEnum.LivePlayer:
                    // Live player 0 uses Live1; any other number uses Live2.
                    return PlayerId == 0 ? general.AudioDeviceOutputLive1 : general.AudioDeviceOutputLive2;
                case PlayerTypeEnum.JinglePlayer:
                    // PlayerId is clamped to 0..3, so player 5 uses Jingle4 and player -1 uses
                    // Jingle1.
                    return new[] { general.AudioDeviceOutputJingle1, general.AudioDeviceOutputJingle2, general.AudioDeviceOutputJingle3, general.AudioDeviceOutputJingle4 }[Math.Min(3, Math.Max(0, PlayerId))];
                case PlayerTypeEnum.JinglePad:
                    return general.AudioDeviceOutputJinglePad;
                default:
                    return general.AudioDeviceOutputAutomaat;
            }
        }

        /// <summary>
        /// Loads the file into the given deck or the first free one; returns the deck, or -1 with
        /// the reason in pError.
        /// </summary>
        public short PlaylistItemAddOrReplace(CarmenAudioFile pCarmenAudioFile, out string pError, short? pPosition = null)
        {
            pError = null;
            lock (_lock)
            {
                // An explicit pPosition is used even if that deck is loaded. Otherwise the first
                // free deck the dictionary yields is taken, or -1 when all four decks are loaded.
                short deck = pPosition ?? _deckdata.Where(d => d.Value.CarmenAudioFileLoaded == null).Select(d => d.Key).DefaultIfEmpty((short)-1).First();
                if (deck < 0 || !_deckdata.ContainsKey(deck))
                {
                    pError = "Speler is vol.";
                    return -1;
                }
                // Replacing a loaded deck stops and unloads its old file first; the re-entrant
                // lock lets ClosePlayer run here.
                if (_deckdata[deck].CarmenAudioFileLoaded != null) ClosePlayer(deck);

                int duration = 0;
                // Only audio files go into the engine; streams and input devices keep duration 0
                // and get no mix trigger.
                if (pCarmenAudioFile.PlaySource == CarmenAudioFile.PlaySourceItemEnum.Audiofile)
                {
                    // A missing AudioFile is treated as erFileNotFound without calling the engine.
                    // On failure the deck stays free, even when an old file was just closed from
                    // it.
                    enumErrorCodes result = pCarmenAudioFile.AudioFile == null ? enumErrorCodes.erFileNotFound : _audioDj.LoadSound(deck, pCarmenAudioFile.AudioFile.FullName);
                    if (result != enumErrorCodes.erSuccess)
                    {
                        pError = string.Format("Audiobestand kan niet worden geladen ({0}): {1}", result, pCarmenAudioFile.AudioFile?.FullName);
                        return -1;
                    }
                    duration = _audioDj.GetSoundDuration(deck);
                    SoundInfo2 info = new SoundInfo2();
                    _audioDj.GetSoundInfo(deck, ref info);
                    pCarmenAudioFile.AudioInfo = new AudioInfo(pCarmenAudioFile.AudioFile, duration, info);
                    // Arms the mix trigger: duration 180000 with Mix -5000 puts it at 175000.
                    _audioDj.SetTriggerPosition(deck, DeckData.TRIGGER_MIXID, MixPosition(pCarmenAudioFile, duration));
                }
                DeckData deckData = _deckdata[deck];
                deckData.LoadCarmenAudioFile(pCarmenAudioFile);
                deckData.SoundDuration = duration;
                // Deck numbers are stored one-based, so deck 0 shows as 1, and 0 means not loaded,
                // which is the value ClosePlayer sets.
                pCarmenAudioFile.DeckNrLoaded = (short)(deck + 1);
                // Remove followed by Add moves a reloaded deck to the end of the load order.
                _loadOrder.Remove(deck);
                _loadOrder.Add(deck);
                // ServerplaylistData is read only when its collection exists. A linked item with a
                // group sets LoadWithLinkGroup, and ClosePlayer clears it once the player is
                // empty.
                var serverItem = pCarmenAudioFile.ServerplaylistDataCollection == null ? null : pCarmenAudioFile.ServerplaylistData;
                if (serverItem != null && serverItem.IsLinked && serverItem.LinkGroup.HasValue)
                    LoadWithLinkGroup = serverItem.LinkGroup.Value;
                return deck;
            }
        }

        /// <summary>
        /// The mix point in milliseconds from the start: Mix counts back from the end.
        /// </summary>
        private static int MixPosition(CarmenAudioFile pCarmenAudioFile, int pDuration)
        {
            // A positive Mix counts as 0, and the result never goes below 0. Duration 180000 with
            // Mix 3000 gives 180000; with Mix -200000 it gives 0.
            return Math.Max(0, pDuration + Math.Min(0, pCarmenAudioFile.Mix));
        }

        /// <summary>
        /// Number of decks holding a file, from 0 to 4.
        /// </summary>
        public int GetTotalPlaylistItems => _deckdata.Values.Count(d => d.CarmenAudioFileLoaded != null);

        public bool IsEmpty => GetTotalPlaylistItems == 0;

        public bool IsPlayingAnItem()
        {
            return _deckdata.Values.Any(d => d.IsPlaying);
        }

        public bool IsInPause()
        {
            // Asks the engine about each deck; returns false before Init.
            return _deckdata.Keys.Any(d => _audioDj != null && _audioDj.GetPlayerStatus(d) == enumPlayerStatus.psPaused);
        }

        public bool IsBusyFadeOutManual()
        {
            // True from the start of a timed StopSound until its task cancels the source at the
            // end.
            return _fadeOut != null && !_fadeOut.IsCancellationRequested;
        }

        public bool MixReachedAllPlaylistItems()
        {
            // An empty player gives true, because All over no decks is true.
            return _deckdata.Values.Where(d => d.CarmenAudioFileLoaded != null).All(d => d.TriggerMixEventIsRaised);
        }

        /// <summary>
        /// First deck in load order that is flagged playing. PauseSound leaves IsPlaying set, so a
        /// paused deck still counts.
        /// </summary>
        private short? PlayingDeck => _loadOrder.Where(d => _deckdata[d].IsPlaying).Cast<short?>().FirstOrDefault();

        /// <summary>
        /// First loaded deck that is neither playing nor past its mix point, which makes it the
        /// next file to start.
        /// </summary>
        private short? NextDeck => _loadOrder.Where(d => !_deckdata[d].IsPlaying && !_deckdata[d].TriggerMixEventIsRaised).Cast<short?>().FirstOrDefault();

        /// <summary>
        /// Falls back to the oldest loaded deck, and is null when nothing is loaded.
        /// </summary>
        private short? CurrentDeck => PlayingDeck ?? (_loadOrder.Count > 0 ? _loadOrder[0] : (short?)null);

        /// <summary>
        /// The playing file, or else the first one loaded.
        /// </summary>
        public CarmenAudioFile GetPlayingCarmenAudioFile => CurrentDeck.HasValue ? _deckdata[CurrentDeck.Value].CarmenAudioFileLoaded : null;

        /// <summary>
        /// The server playlist entry of the playing file.
        /// </summary>
        public serverplaylistData GetPlayerPlaylistItemRelated => GetPlayingCarmenAudioFile?.ServerplaylistDataCollection == null ? null : GetPlayingCarmenAudioFile.ServerplaylistData;

        /// <summary>
        /// The next file to play.
        /// </summary>
        public CarmenAudioFile GetCarmenAudioFile()
        {
            return NextDeck.HasValue ? _deckdata[NextDeck.Value].CarmenAudioFileLoaded : null;
        }

        public PlayingRangeStatus ThreadStatusFromNextPlayingItem()
        {
            // False when there is no next file.
            return new PlayingRangeStatus(GetCarmenAudioFile()?.GetThreadStatus.IsInPlayingRange() ?? false);
        }

        public short GetPlayerId(CarmenAudioFile pCarmenAudioFile)
        {
            // Matches by reference and returns -1 when the file is in no deck.
            return _deckdata.Where(d => d.Value.CarmenAudioFileLoaded == pCarmenAudioFile).Select(d => d.Key).DefaultIfEmpty((short)-1).First();
        }

        public AudioInfo GetAudioInfo(short pDeck)
        {
            // pDeck must be between 0 and 3 or the indexer throws. An empty deck gives a
            // placeholder AudioInfo that carries a message.
            return _deckdata[pDeck].CarmenAudioFileLoaded?.AudioInfo ?? new AudioInfo("Geen audiobestand geladen.");
        }

        public double GetCurrentPosition()
        {
            // Engine position of the current deck in milliseconds; 0 when nothing is loaded or
            // before Init.
            return CurrentDeck.HasValue && _audioDj != null ? _audioDj.GetCurrentPos(CurrentDeck.Value) : 0;
        }

        public double GetSoundDuration()
        {
            // Stored duration of the current deck, which is 0 for streams and input devices.
            return CurrentDeck.HasValue ? _deckdata[CurrentDeck.Value].SoundDuration : 0;
        }

        /// <summary>
        /// Plays the given deck or the next file; a paused file resumes. A playing file only
        /// starts again when forced.
        /// </summary>
        public bool PlaySound(short? fileid = null, bool forceplay = false)
        {
            // With no deck given, a paused player resumes its current deck; otherwise the next
            // deck is started.
            short? deck = fileid ?? (IsInPause() ? CurrentDeck : NextDeck);
            if (!deck.HasValue || _deckdata[deck.Value].CarmenAudioFileLoaded == null) return false;
            DeckData deckData = _deckdata[deck.Value];
            // A resume returns at once, before the forceplay check and the reset.
            if (_audioDj.GetPlayerStatus(deck.Value) == enumPlayerStatus.psPaused)
                return _audioDj.ResumeSound(deck.Value) == enumErrorCodes.erSuccess;
            // An already playing deck reports success without restarting, unless forceplay is set.
            if (deckData.IsPlaying && !forceplay) return true;
            CarmenAudioFile caf = deckData.CarmenAudioFileLoaded;
            // Streams and input devices have no engine sound, so the deck is only flagged and
            // Playing is raised here, with no engine event to follow.
            if (caf.PlaySource != CarmenAudioFile.PlaySourceItemEnum.Audiofile)
            {
                deckData.IsPlaying = true;
                if (caf.PlaySource == CarmenAudioFile.PlaySourceItemEnum.InputDevice) GetSetFeedStatus = FeedStatus.FeedOpen;
                RaisePlaying(deck.Value, caf);
                return true;
            }
            deckData.Reset();
            deckData.IsPlaying = true;
            // Start point in milliseconds: Cue for StartOnCue, FadeIn for StartOnFadeIn, otherwise
            // the beginning.
            int from = caf.StartSetting == CarmenAudioFile.StartSettingsEnum.StartOnCue ? caf.Cue : caf.StartSetting == CarmenAudioFile.StartSettingsEnum.StartOnFadeIn ? caf.FadeIn : 0;
            // The start time is set here and set again by RaisePlaying when the engine reports the
            // sound playing.
            PlayerData.StartPlayTimeUtc = TimeControl.CurrentTimeUtc;
            // A fade-out end stops the range at the mix point plus the fade length, for example
            // 175000 + 2000 = 177000; every other case passes -1.
            int to = caf.PlayToEnd == CarmenAudioFile.EndPositionEnum.FadeOutEnd && caf.FadeOutLength > 0 ? MixPosition(caf, deckData.SoundDuration) + caf.FadeOutLength : -1;
            if (_audioDj.PlaySoundRange(deck.Value, from, to) == enumErrorCodes.erSuccess) return true;
            // A failed start clears the flag, so the deck counts as not playing.
            deckData.IsPlaying = false;
            return false;
        }

        public void PlaySoundNext()
        {
            // When there is no next deck, the null falls through to PlaySound's own choice, which
            // resumes a paused deck if there is one.
            PlaySound(NextDeck);
        }

        public void StartStream()
        {
            // First loaded stream deck in load order that is not yet playing; nothing happens when
            // there is none.
            short? deck = _loadOrder.Where(d => _deckdata[d].CarmenAudioFileLoaded.PlaySource == CarmenAudioFile.PlaySourceItemEnum.Stream && !_deckdata[d].IsPlaying).Cast<short?>().FirstOrDefault();
            if (deck.HasValue) PlaySound(deck);
        }

        public void PauseSound()
        {
            // Pauses only the first playing deck in load order and leaves its IsPlaying flag set.
            if (PlayingDeck.HasValue) _audioDj.PauseSound(PlayingDeck.Value);
        }

        /// <summary>
        /// Stops the given deck or every playing one, after lowering the volume over fadeOutMs.
        /// </summary>
        public void StopSound(short? fileid = null, int fadeOutMs = 0)
        {
            // Without a deck, every deck flagged playing or paused in the engine is stopped.
            List<short> decks = fileid.HasValue ? new List<short> { fileid.Value } : _deckdata.Keys.Where(d => _deckdata[d].IsPlaying || (_audioDj != null && _audioDj.GetPlayerStatus(d) == enumPlayerStatus.psPaused)).ToList();
            // With no fade, the decks stop at once on the calling thread.
            if (fadeOutMs <= 0)
            {
                decks.ForEach(StopDeck);
                return;
            }
            // Cancelling a running fade ends its loop early, but that fade's task still stops its
            // own decks and restores their volume.
            _fadeOut?.Cancel();
            var fade = _fadeOut = new CancellationTokenSource();
            Task.Run(async () =>
            {
                const int steps = 20;
                // Twenty steps from 19/20 of VolumeMax down to 0. With VolumeMax 100 and 1000 ms
                // the volume goes 95, 90 ... 0 every 50 ms; below 20 ms the delay is 0.
                for (int step = steps - 1; step >= 0 && !fade.IsCancellationRequested; step--)
                {
                    foreach (short deck in decks)
                        _audioDj?.StreamVolumeLevelSet(deck, PlayerData.VolumeMax * step / steps, enumVolumeScales.vsPercent);
                    await Task.Delay(fadeOutMs / steps);
                }
                // After the fade the decks are stopped and set back to VolumeMax, so the next file
                // on those decks starts at full volume.
                decks.ForEach(StopDeck);
                foreach (short deck in decks)
                    _audioDj?.StreamVolumeLevelSet(deck, PlayerData.VolumeMax, enumVolumeScales.vsPercent);
                // The task cancels its own source, which makes IsBusyFadeOutManual false.
                fade.Cancel();
            });
        }

        private void StopDeck(short pDeck)
        {
            DeckData deckData = _deckdata[pDeck];
            if (deckData.CarmenAudioFileLoaded == null) return;
            // Audio files are only stopped in the engine here; the flag reset and the SoundStopped
            // event are left to the EV_SOUND_STOPPED case of HandlePlayerEvent.
            if (deckData.CarmenAudioFileLoaded.PlaySource == CarmenAudioFile.PlaySourceItemEnum.Audiofile)
            {
                _audioDj.StopSound(pDeck);
                return;
            }
            // Streams and input devices finish here and raise SoundStopped themselves; a deck that
            // is not playing is left alone.
            if (!deckData.IsPlaying) return;
            EndPlaying(deckData);
            if (deckData.CarmenAudioFileLoaded.PlaySource == CarmenAudioFile.PlaySourceItemEnum.InputDevice) GetSetFeedStatus = FeedStatus.FeedClosed;
            CarmenAudioPlayer_SoundStopped?.Invoke(this, pDeck, deckData.CarmenAudioFileLoaded);
        }

        /// <summary>
        /// Unloads one deck, or all of them; a playing file is stopped first.
        /// </summary>
        public void ClosePlayer(short? deck = null)
        {
            lock (_lock)
            {
                // Iterates over a copy of the keys, or over the given deck only.
                foreach (short d in deck.HasValue ? new List<short> { deck.Value } : _deckdata.Keys.ToList())
                {
                    DeckData deckData = _deckdata[d];
                    if (deckData.CarmenAudioFileLoaded == null) continue;
                    // A playing deck is stopped before the engine closes its sound and the deck
                    // releases the file.
                    if (deckData.IsPlaying) StopDeck(d);
                    _audioDj?.CloseSound(d);
                    // The released file's deck number goes back to 0 before the deck forgets the
                    // file.
                    deckData.CarmenAudioFileLoaded.DeckNrLoaded = 0;
                    deckData.LoadCarmenAudioFile(null);
                    _loadOrder.Remove(d);
                }
                // The link group is cleared only once every deck is free.
                if (IsEmpty) LoadWithLinkGroup = Guid.Empty;
            }
        }

        public void ResetAllDeck()
        {
            // Unloads all decks, then resets every deck's data, including decks that were already
            // empty.
            ClosePlayer();
            foreach (DeckData deckData in _deckdata.Values) deckData.Reset();
        }

        /// <summary>
        /// Switches the mix trigger of the playing file on (at its mix point) or off.
        /// </summary>
        public void EnableMixFadeoutTriggersForCurrentPlaying(bool pEnable)
        {
            if (!PlayingDeck.HasValue) return;
            DeckData deckData = _deckdata[PlayingDeck.Value];
            // Switching off moves the trigger to int.MaxValue ms, past the end of any file;
            // switching on puts it back at the MixPosition value.
            _audioDj.SetTriggerPosition(PlayingDeck.Value, DeckData.TRIGGER_MIXID, pEnable ? MixPosition(deckData.CarmenAudioFileLoaded, deckData.SoundDuration) : int.MaxValue);
        }

        /// <summary>
        /// Builds the peak file of the current file, reporting the progress.
        /// </summary>
        public bool CreateWaveSync(object pState = null)
        {
            CarmenAudioFile caf = GetPlayingCarmenAudioFile;
            // Needs a current file that has both an audio file and a peak file name; otherwise it
            // returns false at once.
            if (caf?.AudioFile == null || string.IsNullOrEmpty(caf.PeakFile)) return false;
            short deck = GetPlayerId(caf);
            _deckdata[deck].WaveStatus = DeckData.WaveStatusEnum.WaveAnalysingBusy;
            // Runs synchronously on the caller's thread; the editor is disposed when the block
            // ends, including on the early return.
            using (var editor = new AudioSoundEditorApi.AudioSoundEditorApi())
            {
                editor.InitEditorNoPlayback();
                // Each progress report is stored on the deck and raised as
                // PlayerWaveAnalysisPercentageEvent.
                editor.CallbackPercentageSet((operation, percentage) =>
                {
                    _deckdata[deck].WavePercentage = percentage;
                    PlayerWaveAnalysisPercentageEvent?.Invoke(this, percentage);
                });
                // If loading fails, || skips the analysis; either failure marks the deck with an
                // error status.
                if (editor.LoadSound(caf.AudioFile.FullName) != AudioSoundEditorApi.enumErrorCodes.ERR_NOERROR
                    || editor.DisplayWaveformAnalyzer.AnalyzeFullSound() != AudioSoundEditorApi.enumErrorCodes.ERR_NOERROR)
                {
                    _deckdata[deck].WaveStatus = DeckData.WaveStatusEnum.WaveAnalysingDoneButError;
                    return false;
                }
                // The peaks are saved to caf.PeakFile before the deck is marked available.
                editor.DisplayWaveformAnalyzer.PeaksSave(caf.PeakFile);
            }
            _deckdata[deck].WaveStatus = DeckData.WaveStatusEnum.WaveAnalysingDoneAndAvailable;
            return true;
        }

        /// <summary>
        /// Receives the engine's deck events and raises the player's events for them.
        /// </summary>
        private void PlayerEventsCallback(enumPlayerEvents pEvent, short pDeck, int pData1, int pData2, float pData3, IntPtr pBuffer, int pBufferLength)
        {
            // The engine calls this on its own thread: an error of a listener is logged there and
            // does not reach the engine.
            try
            {
                HandlePlayerEvent(pEvent, pDeck, pData1);
            }
            catch (Exception e)
            {
                log.Error($"Player event {pEvent} of deck {pDeck}", e);
            }
        }

        private void HandlePlayerEvent(enumPlayerEvents pEvent, short pDeck, int pData1)
        {
            // Events for an unknown deck or an empty deck are dropped, for example one that
            // arrives after ClosePlayer has released the file.
            if (!_deckdata.TryGetValue(pDeck, out DeckData deckData) || deckData.CarmenAudioFileLoaded == null) return;
            CarmenAudioFile caf = deckData.CarmenAudioFileLoaded;
            switch (pEvent)
            {
                case enumPlayerEvents.EV_SOUND_PLAYING:
                    deckData.IsPlaying = true;
                    RaisePlaying(pDeck, caf);
                    break;
                case enumPlayerEvents.EV_POSITION_REACHED:
                    // Only the mix trigger counts, and TriggerMixEventIsRaised makes it fire once
                    // per play.
                    if (pData1 == DeckData.TRIGGER_MIXID && !deckData.TriggerMixEventIsRaised)
                    {
                        deckData.TriggerMixEventIsRaised = true;
                        CarmenAudioPlayer_MixReachged?.Invoke(this, pDeck, caf);
                    }
                    break;
                case enumPlayerEvents.EV_SOUND_DONE:
                case enumPlayerEvents.EV_RANGE_DONE:
                    // A finished file goes through this order: flags, MixReachged if it has not
                    // been raised yet, SoundDone, SoundStopped for fade-out items, then the
                    // optional seek back.
                    EndPlaying(deckData);
                    deckData.AudioDJSoundDoneEventRaised = true;
                    // A file that ended before its mix point still raises MixReachged when
                    // TriggerMixAlwaysWhenFadeOutIsDone is set.
                    if (!deckData.TriggerMixEventIsRaised && caf.TriggerMixAlwaysWhenFadeOutIsDone)
                    {
                        deckData.TriggerMixEventIsRaised = true;
                        CarmenAudioPlayer_MixReachged?.Invoke(this, pDeck, caf);
                    }
                    CarmenAudioPlayer_SoundDone?.Invoke(this, pDeck, caf);
                    // An item that ends with a fade-out (the automaat's) is stopped there, which
                    // frees its player for the next item.
                    if (caf.PlayToEnd == CarmenAudioFile.EndPositionEnum.FadeOutEnd)
                        CarmenAudioPlayer_SoundStopped?.Invoke(this, pDeck, caf);
                    // Seeks to Cue, so with Cue 1500 the file waits at 1.5 s for its next play.
                    if (caf.AfterEndPlaying == CarmenAudioFile.AfterEndPlayingActionEnum.SeekToBeginStartPosition)
                        _audioDj?.SeekSound(pDeck, caf.Cue);
                    break;
                case enumPlayerEvents.EV_SOUND_STOPPED:
                    // Ignored when the deck is not flagged playing, so a stop that follows a done,
                    // which already ran EndPlaying, raises no second SoundStopped.
                    if (!deckData.IsPlaying) break;
                    EndPlaying(deckData);
                    CarmenAudioPlayer_SoundStopped?.Invoke(this, pDeck, caf);
                    break;
            }
        }

        /// <summary>
        /// The deck's file is out of its playing range.
        /// </summary>
        private static void EndPlaying(DeckData pDeckData)
        {
            pDeckData.IsPlaying = false;
            pDeckData.CarmenAudioFileLoaded.GetThreadStatus = new PlayingRangeStatus(false);
        }

        private void RaisePlaying(short pDeck, CarmenAudioFile pCarmenAudioFile)
        {
            // The file is marked in range and the start time is stamped before listeners see the
            // event, so both can be read in their handlers.
            pCarmenAudioFile.GetThreadStatus = new PlayingRangeStatus(true);
            PlayerData.StartPlayTimeUtc = TimeControl.CurrentTimeUtc;
            CarmenAudioPlayer_SoundPlaying?.Invoke(this, pDeck, pCarmenAudioFile, PlayerData.StartPlayTimeUtc);
        }

        /// <summary>
        /// Moves the playing file to a new position (milliseconds).
        /// </summary>
        public void SeekSound(double pPosition)
        {
            if (!CurrentDeck.HasValue) return;
            // The position is truncated to whole milliseconds for the engine, so 1234.9 becomes
            // 1234, while the event carries the original double.
            _audioDj.SeekSound(CurrentDeck.Value, (int)pPosition);
            CarmenAudioFilePlayPositionSeekEvent?.Invoke(this, CurrentDeck.Value, pPosition);
        }

        #region user interface
        public void SetDigitalLEDControls(DigitalLED pMinSec, DigitalLED pMilSec, DigitalLEDShowTypeEnum pShowType, ShowEmptyLabelEnum pShowEmpty)
        {
            // The LEDs share LabelShowType and LabelShowByEmptyPlayer with the time label, so the
            // last Set call wins for both.
            PlayerData.DigitalLEDMinSec = pMinSec;
            PlayerData.DigitalLEDMilSec = pMilSec;
            PlayerData.LabelShowType = pShowType;
            PlayerData.LabelShowByEmptyPlayer = pShowEmpty;
        }

        public void SetTimeLabel(LabelX pLabel, DigitalLEDShowTypeEnum pShowType, ShowEmptyLabelEnum pShowEmpty)
        {
            PlayerData.LabelTime = pLabel;
            PlayerData.LabelShowType = pShowType;
            PlayerData.LabelShowByEmptyPlayer = pShowEmpty;
        }

        public void SetProgressBar(ProgressBarX pProgressBar)
        {
            PlayerData.ProgressBarControl = pProgressBar;
        }

        public void SetPlayProgressBarControl(PlayProgressBar pProgressBar)
        {
            PlayerData.PlayProgressBarControl = pProgressBar;
        }

        public void SetExtraTimeDisplay(string pKey, DigitalLED pDigitalLed, AdvancedLevel pLevel)
        {
            // Registering the same key again replaces the earlier display.
            PlayerData.ExtraTimeDisplayControls[pKey] = new ExtraTimeDisplays(pDigitalLed, pLevel, null, null);
        }

        public void SetExtraTimeDisplay(string pKey, LabelX pLabel, string pFormat)
        {
            PlayerData.ExtraTimeDisplayControls[pKey] = new ExtraTimeDisplays(null, null, pLabel, pFormat);
        }

        public void SetLabelStartPoint(LabelX pLabel)
        {
            PlayerData.LabelStartPoint = pLabel;
        }

        public void SetLabelTotalItems(LabelX pLabel)
        {
            PlayerData.LabelTotalItems = pLabel;
        }

        public void ClickEventExtraTimeDisplay(string pKey)
        {
            // Unknown keys are ignored.
            if (PlayerData.ExtraTimeDisplayControls.TryGetValue(pKey, out ExtraTimeDisplays display)) display.ClickEvent();
        }

        /// <summary>
        /// Shows the time of the current file on the bound controls; called from the UI timer.
        /// </summary>
        public void RefreshUserInterface()
        {
            CarmenAudioFile caf = GetPlayingCarmenAudioFile;
            double duration = GetSoundDuration(), position = GetCurrentPosition();
            // Duration 180000 and position 45500 leave 134500 ms, shown as "02:14", or "0:02:14"
            // for HMMSS, with "500" on the millisecond LED. A negative remainder is clamped to 0.
            TimeSpan remaining = TimeSpan.FromMilliseconds(Math.Max(0, duration - position));
            if (caf == null)
            {
                // With nothing loaded, every extra display is told to show no time.
                foreach (ExtraTimeDisplays display in PlayerData.ExtraTimeDisplayControls.Values) display.SetControlWithNoTime(PlayerData);
            }
            string text = caf == null ? null : PlayerData.LabelShowType == DigitalLEDShowTypeEnum.HMMSS ? remaining.ToString(@"h\:mm\:ss") : remaining.ToString(@"mm\:ss");
            if (PlayerData.DigitalLEDMinSec != null) PlayerData.DigitalLEDMinSec.Text = text ?? EmptyText();
            if (PlayerData.DigitalLEDMilSec != null) PlayerData.DigitalLEDMilSec.Text = caf == null ? "" : remaining.Milliseconds.ToString("000");
            if (PlayerData.LabelTime != null) PlayerData.LabelTime.Text = text ?? EmptyText();
            if (PlayerData.ProgressBarControl != null)
            {
                // Maximum stays at least 1, so an empty player still has a valid bar, and Value is
                // clamped to Maximum.
                PlayerData.ProgressBarControl.Maximum = Math.Max(1, (int)duration);
                PlayerData.ProgressBarControl.Value = Math.Min(PlayerData.ProgressBarControl.Maximum, (int)position);
            }
            if (PlayerData.LabelTotalItems != null) PlayerData.LabelTotalItems.Text = GetTotalPlaylistItems.ToString();
            // The start point shows Cue as mm:ss.fff, so Cue 1500 gives "00:01.500".
            if (PlayerData.LabelStartPoint != null) PlayerData.LabelStartPoint.Text = caf == null ? "" : TimeSpan.FromMilliseconds(caf.Cue).ToString(@"mm\:ss\.fff");
        }

        private string EmptyText()
        {
            // Zeros gives "00:00", Lines gives "--:--", and any other setting gives an empty text.
            return PlayerData.LabelShowByEmptyPlayer == ShowEmptyLabelEnum.Zeros ? "00:00" : PlayerData.LabelShowByEmptyPlayer == ShowEmptyLabelEnum.Lines ? "--:--" : "";
        }
        #endregion

        public void Dispose()
        {
            _fadeOut?.Cancel();
            // After Dispose, _audioDj is null, so a later Init would create a new engine.
            _audioDj?.Dispose();
            _audioDj = null;
        }
    }
}
