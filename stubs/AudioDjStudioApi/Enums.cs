// Stand-in for the playback engine AudioDjStudioApi: the values of its enumerations that Carmen uses.
// Names that mean one thing share a number.
using System;

namespace AudioDjStudioApi
{
    public enum enumDriverTypes
    {
        DirectSound = 0,
        ASIO = 1,
        WASAPI = 2,
        ASIODevice = 3
    }

    public enum enumErrorCodes
    {
        erSuccess = 0,
        NoError = erSuccess,
        erInvalidPlayer = -1,
        erFileNotFound = -2,
        erInvalidOperation = -3,
        erUnknownFormat = -4,
        erSoundSystemAlreadyInitialized = -14
    }

    public enum enumPlayerStatus
    {
        psNone = 0,
        psStopped = 1,
        psPlaying = 2,
        psPaused = 3
    }

    public enum enumAsioChannelModes
    {
        acmChannelPair = 0,
        acmSingleChannel = 1
    }

    public enum enumWasapiDeviceTypes
    {
        wdtPlayback = 0,
        wdtCapture = 1
    }

    public enum enumWasapiChannelModes
    {
        wcmDefault = 0
    }

    public enum enumCoreAudioDataFlows
    {
        dfRender = 0,
        dfCapture = 1
    }

    public enum enumCoreAudioRoles
    {
        rlConsole = 0,
        rlMultimedia = 1,
        rlCommunications = 2
    }

    public enum enumCoreAudioDeviceNames
    {
        dnHumanReadable = 0
    }

    public enum enumVolumeScales
    {
        vsPercent = 0,
        vsLinear = 1
    }

    public enum enumInternetSetting
    {
        inDownloadLatency = 0,
        inConnectTimeout = 1
    }

    public enum enumFileTypes
    {
        EFTNONE = 0,
        EFTMP3 = 1,
        EFTWAV = 2,
        EFTOGG = 3,
        EFTOTHER = 4
    }

    /// <summary>
    /// Events that the player callback reports.
    /// </summary>
    public enum enumPlayerEvents
    {
        EV_SOUND_LOADED = 0,
        EV_SOUND_PLAYING = 1,
        EV_SOUND_PAUSED = 2,
        EV_SOUND_STOPPED = 3,
        EV_SOUND_DONE = 4,
        EV_SOUND_CLOSED = 5,
        EV_RANGE_DONE = 6,
        EV_POSITION_REACHED = 7
    }

    /// <summary>
    /// The player callback: the event, the deck, and event data (the trigger id for EV_POSITION_REACHED).
    /// </summary>
    public delegate void CallbackForPlayersEvents(enumPlayerEvents nEvent, short nPlayer, int nData1, int nData2, float fData3, IntPtr pBufferUnicode, int nBufferLength);
}
