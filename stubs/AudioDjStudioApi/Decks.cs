// Stand-in for the playback engine AudioDjStudioApi: its decks (players). A deck loads a real file
// and holds its output device, channel and volume.
using System.Collections.Generic;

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
            public enumPlayerStatus Status = enumPlayerStatus.psNone;
        }

        private readonly List<Deck> _decks = new List<Deck>();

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
            if (deck == null || pDevice != 0) return enumErrorCodes.erInvalidPlayer;
            deck.OutputDevice = pDevice;
            return enumErrorCodes.erSuccess;
        }

        public enumErrorCodes StreamVolumeLevelSet(short pDeck, int pVolume, enumVolumeScales pScale)
        {
            Deck deck = GetDeck(pDeck);
            if (deck == null) return enumErrorCodes.erInvalidPlayer;
            deck.Volume = pVolume;
            return enumErrorCodes.erSuccess;
        }

        public void Dispose()
        {
            _decks.Clear();
        }
    }
}
