// Stand-in for the playback engine AudioDjStudioApi: its decks (players). A deck loads a real file
// and holds its output device, channel and volume; it "plays" by advancing its position in real
// time and raises the player callbacks (loaded, playing, position reached, range done, done,
// stopped, closed) as a sound card would.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace AudioDjStudioApi
{
    public partial class AudioDjStudioApiObj
    {
        private sealed class Deck
        {
            public short OutputDevice;
            public short OutputChannel;
            public int Volume = 100;
            public string File;
            public int Duration;
            public SoundInfo2 Info;
            public enumPlayerStatus Status = enumPlayerStatus.psNone;
            public double StartPosition;
            public Stopwatch Clock = new Stopwatch();
            public int RangeEnd = -1;
            public readonly Dictionary<short, int> Triggers = new Dictionary<short, int>();
            public readonly HashSet<short> TriggersRaised = new HashSet<short>();

            public double Position => StartPosition + (Status == enumPlayerStatus.psPlaying ? Clock.Elapsed.TotalMilliseconds : 0);
        }

        private readonly List<Deck> _decks = new List<Deck>();
        private CallbackForPlayersEvents _callback;
        private Timer _clock;

        /// <summary>
        /// Receives the events of all decks: the event, the deck and for EV_POSITION_REACHED the trigger id.
        /// </summary>
        public void CallbackForPlayersEventsSet(CallbackForPlayersEvents pCallback)
        {
            _callback = pCallback;
        }

        private void Raise(enumPlayerEvents pEvent, short pDeck, int pData1 = 0)
        {
            _callback?.Invoke(pEvent, pDeck, pData1, 0, 0f, IntPtr.Zero, 0);
        }

        /// <summary>
        /// Loads a sound file into the deck; a missing file gives erFileNotFound, one without sound erUnknownFormat.
        /// </summary>
        public enumErrorCodes LoadSound(short pDeck, string pFile)
        {
            Deck deck = GetDeck(pDeck);
            if (deck == null) return enumErrorCodes.erInvalidPlayer;
            if (!System.IO.File.Exists(pFile)) return enumErrorCodes.erFileNotFound;
            int duration = SoundFile.Duration(pFile);
            if (duration < 0) return enumErrorCodes.erUnknownFormat;
            lock (deck)
            {
                deck.File = pFile;
                deck.Duration = duration;
                deck.Info = SoundFile.Info(pFile);
                deck.Status = enumPlayerStatus.psStopped;
                deck.StartPosition = 0;
                deck.RangeEnd = -1;
                deck.Triggers.Clear();
                deck.TriggersRaised.Clear();
                deck.Clock.Reset();
            }
            Raise(enumPlayerEvents.EV_SOUND_LOADED, pDeck);
            return enumErrorCodes.erSuccess;
        }

        public enumErrorCodes GetSoundInfo(short pDeck, ref SoundInfo2 pInfo)
        {
            Deck deck = GetDeck(pDeck);
            if (deck?.File == null) return enumErrorCodes.erInvalidOperation;
            pInfo = deck.Info;
            return enumErrorCodes.erSuccess;
        }

        public int GetSoundDuration(short pDeck)
        {
            return GetDeck(pDeck)?.Duration ?? 0;
        }

        /// <summary>
        /// The position of the deck in milliseconds.
        /// </summary>
        public int GetCurrentPos(short pDeck)
        {
            Deck deck = GetDeck(pDeck);
            return deck == null ? 0 : (int)Math.Min(deck.Position, deck.Duration);
        }

        public enumErrorCodes PlaySound(short pDeck)
        {
            return PlaySoundRange(pDeck, -1, -1);
        }

        /// <summary>
        /// Plays from pFrom (or the current position) up to pTo (or the end), in milliseconds.
        /// </summary>
        public enumErrorCodes PlaySoundRange(short pDeck, int pFrom, int pTo)
        {
            Deck deck = GetDeck(pDeck);
            if (deck?.File == null) return enumErrorCodes.erInvalidOperation;
            lock (deck)
            {
                if (pFrom >= 0) deck.StartPosition = Math.Min(pFrom, deck.Duration);
                deck.RangeEnd = pTo;
                deck.Status = enumPlayerStatus.psPlaying;
                deck.Clock.Restart();
            }
            if (_clock == null) _clock = new Timer(Tick, null, 10, 10);
            Raise(enumPlayerEvents.EV_SOUND_PLAYING, pDeck);
            return enumErrorCodes.erSuccess;
        }

        public enumErrorCodes PauseSound(short pDeck)
        {
            Deck deck = GetDeck(pDeck);
            if (deck == null || deck.Status != enumPlayerStatus.psPlaying) return enumErrorCodes.erInvalidOperation;
            lock (deck)
            {
                deck.StartPosition = deck.Position;
                deck.Status = enumPlayerStatus.psPaused;
            }
            Raise(enumPlayerEvents.EV_SOUND_PAUSED, pDeck);
            return enumErrorCodes.erSuccess;
        }

        public enumErrorCodes ResumeSound(short pDeck)
        {
            Deck deck = GetDeck(pDeck);
            if (deck == null || deck.Status != enumPlayerStatus.psPaused) return enumErrorCodes.erInvalidOperation;
            return PlaySoundRange(pDeck, -1, deck.RangeEnd);
        }

        public enumErrorCodes StopSound(short pDeck)
        {
            Deck deck = GetDeck(pDeck);
            if (deck?.File == null) return enumErrorCodes.erInvalidOperation;
            lock (deck)
            {
                deck.StartPosition = 0;
                deck.Status = enumPlayerStatus.psStopped;
            }
            Raise(enumPlayerEvents.EV_SOUND_STOPPED, pDeck);
            return enumErrorCodes.erSuccess;
        }

        public enumErrorCodes SeekSound(short pDeck, int pPosition)
        {
            Deck deck = GetDeck(pDeck);
            if (deck?.File == null) return enumErrorCodes.erInvalidOperation;
            lock (deck)
            {
                deck.StartPosition = Math.Max(0, Math.Min(pPosition, deck.Duration));
                deck.Clock.Restart();
                deck.TriggersRaised.RemoveWhere(id => deck.Triggers[id] > deck.StartPosition);
            }
            return enumErrorCodes.erSuccess;
        }

        /// <summary>
        /// Raises EV_POSITION_REACHED with pId once the deck plays past pPosition (milliseconds).
        /// </summary>
        public enumErrorCodes SetTriggerPosition(short pDeck, short pId, int pPosition)
        {
            Deck deck = GetDeck(pDeck);
            if (deck == null) return enumErrorCodes.erInvalidPlayer;
            lock (deck)
            {
                deck.Triggers[pId] = pPosition;
                if (deck.Position < pPosition) deck.TriggersRaised.Remove(pId);
            }
            return enumErrorCodes.erSuccess;
        }

        public enumErrorCodes CloseSound(short pDeck)
        {
            Deck deck = GetDeck(pDeck);
            if (deck == null) return enumErrorCodes.erInvalidPlayer;
            lock (deck)
            {
                deck.File = null;
                deck.Status = enumPlayerStatus.psNone;
                deck.StartPosition = 0;
            }
            Raise(enumPlayerEvents.EV_SOUND_CLOSED, pDeck);
            return enumErrorCodes.erSuccess;
        }

        private void Tick(object pState)
        {
            for (short i = 0; i < _decks.Count; i++)
            {
                Deck deck = _decks[i];
                var reached = new List<short>();
                bool done = false, rangeDone = false;
                lock (deck)
                {
                    if (deck.Status != enumPlayerStatus.psPlaying) continue;
                    double position = deck.Position;
                    foreach (var trigger in deck.Triggers.Where(t => position >= t.Value && !deck.TriggersRaised.Contains(t.Key)))
                        reached.Add(trigger.Key);
                    foreach (short id in reached) deck.TriggersRaised.Add(id);
                    if (deck.RangeEnd >= 0 && position >= deck.RangeEnd)
                    {
                        deck.StartPosition = deck.RangeEnd;
                        deck.Status = enumPlayerStatus.psStopped;
                        rangeDone = true;
                    }
                    else if (position >= deck.Duration)
                    {
                        deck.StartPosition = 0;
                        deck.Status = enumPlayerStatus.psStopped;
                        done = true;
                    }
                }
                foreach (short id in reached) Raise(enumPlayerEvents.EV_POSITION_REACHED, i, id);
                if (rangeDone) Raise(enumPlayerEvents.EV_RANGE_DONE, i);
                if (done) Raise(enumPlayerEvents.EV_SOUND_DONE, i);
            }
        }

        /// <summary>
        /// Creates pDecks decks on the output device; a second call answers -14 (already initialised).
        /// </summary>
        public short InitSoundSystem(short pDecks, short pDevice1, short pDevice2, short pDevice3, short pDevice4)
        {
            if (_decks.Count > 0) return (short)enumErrorCodes.erSoundSystemAlreadyInitialized;
            return ResetControl(pDecks, pDevice1, pDevice2, pDevice3, pDevice4);
        }

        public short ResetControl(short pDecks, short pDevice1, short pDevice2, short pDevice3, short pDevice4)
        {
            // In this stub only output device 0 is accepted and pDevice2 to pDevice4 are ignored,
            // unlike the library, which can place decks on the other sound cards of the system.
            if (pDevice1 != 0 || pDecks < 1) return (short)enumErrorCodes.erInvalidOperation;
            _decks.Clear();
            for (int i = 0; i < pDecks; i++) _decks.Add(new Deck { OutputDevice = pDevice1 });
            return (short)enumErrorCodes.erSuccess;
        }

        private Deck GetDeck(short pDeck)
        {
            return pDeck >= 0 && pDeck < _decks.Count ? _decks[pDeck] : null;
        }

        public enumPlayerStatus GetPlayerStatus(short pDeck)
        {
            return GetDeck(pDeck)?.Status ?? enumPlayerStatus.psNone;
        }

        public enumErrorCodes StreamOutputDeviceSet(short pDeck, short pDevice)
        {
            Deck deck = GetDeck(pDeck);
            // Any device other than 0 is refused in this stub, unlike the library, which can move
            // a deck's stream to another installed output device.
            if (deck == null || pDevice != 0) return enumErrorCodes.erInvalidPlayer;
            deck.OutputDevice = pDevice;
            return enumErrorCodes.erSuccess;
        }

        public enumErrorCodes StreamVolumeLevelSet(short pDeck, int pVolume, enumVolumeScales pScale)
        {
            Deck deck = GetDeck(pDeck);
            if (deck == null) return enumErrorCodes.erInvalidPlayer;
            // The stub stores the volume without applying pScale, and nothing here reads it back.
            // The library changes the deck's output level according to the given scale.
            deck.Volume = pVolume;
            return enumErrorCodes.erSuccess;
        }

        public void Dispose()
        {
            _clock?.Dispose();
            _clock = null;
            _decks.Clear();
        }
    }
}
