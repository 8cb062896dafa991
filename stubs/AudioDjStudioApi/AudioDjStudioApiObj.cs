// Stand-in for the playback engine AudioDjStudioApi: the sound card is a device that cannot be had
// here. The engine lists one output device (with one ASIO channel pair and one input pair) and
// starts it when asked.
using System;
using System.Collections.Generic;

namespace AudioDjStudioApi
{
    public partial class AudioDjStudioApiObj : IDisposable
    {
        public const string OutputDeviceDescription = "Carmen stand-in output";

        private enumDriverTypes _driverType = enumDriverTypes.DirectSound;
        private readonly Dictionary<enumInternetSetting, int> _internetSettings = new Dictionary<enumInternetSetting, int>();

        public AudioDjStudioApiObj()
        {
            ASIO = new AsioDevices { Owner = this };
            WASAPI = new WasapiDevices();
            CoreAudioDevices = new CoreAudio();
        }

        public AsioDevices ASIO { get; }
        public WasapiDevices WASAPI { get; }
        public CoreAudio CoreAudioDevices { get; }

        public void InitDriversType(enumDriverTypes pDriverType)
        {
            _driverType = pDriverType;
        }

        public short GetOutputDevicesCount()
        {
            return 1;
        }

        public string GetOutputDeviceDesc(short pIndex)
        {
            return pIndex == 0 ? OutputDeviceDescription : string.Empty;
        }

        /// <summary>
        /// Under ASIO the one device is an ASIO device; otherwise it is of the driver type in use.
        /// </summary>
        public enumDriverTypes GetOutputDeviceDriverType(short pIndex)
        {
            return _driverType == enumDriverTypes.ASIO ? enumDriverTypes.ASIODevice : _driverType;
        }

        public void InternetSettingsSet(enumInternetSetting pSetting, int pValue)
        {
            _internetSettings[pSetting] = pValue;
        }

        /// <summary>
        /// The duration of the file in milliseconds, or -1 when it cannot be read.
        /// </summary>
        public int GetSoundFileDuration(string pFile)
        {
            return SoundFile.Duration(pFile);
        }

        public class AsioDevices
        {
            private readonly HashSet<int> _started = new HashSet<int>();

            /// <summary>
            /// The one device has one channel pair for output and one for input.
            /// </summary>
            public short DeviceGetChannelsCount(int pDevice, bool pInput)
            {
                return (short)(pDevice == 0 ? 2 : 0);
            }

            public string DeviceGetChannelDesc(int pDevice, short pChannel, bool pInput)
            {
                return string.Format("{0} {1}", pInput ? "In" : "Out", pChannel + 1);
            }

            public bool DeviceIsStarted(int pDevice)
            {
                return _started.Contains(pDevice);
            }

            public enumErrorCodes DeviceStart(int pDevice, int pLatency, enumAsioChannelModes pMode, int pReserved)
            {
                if (pDevice != 0) return enumErrorCodes.erInvalidOperation;
                _started.Add(pDevice);
                return enumErrorCodes.erSuccess;
            }

            internal AudioDjStudioApiObj Owner;

            /// <summary>
            /// Routes the deck to the channel pair starting at pChannel of the started device.
            /// </summary>
            public enumErrorCodes PlayerOutputChannelSet(short pDeck, short pChannel)
            {
                Deck deck = Owner.GetDeck(pDeck);
                if (deck == null || pChannel < 0 || pChannel >= DeviceGetChannelsCount(deck.OutputDevice, false)) return enumErrorCodes.erInvalidPlayer;
                deck.OutputChannel = pChannel;
                return enumErrorCodes.erSuccess;
            }
        }

        public class WasapiDevices
        {
            private readonly HashSet<int> _started = new HashSet<int>();

            public bool DeviceIsStarted(int pDevice, enumWasapiDeviceTypes pType)
            {
                return _started.Contains(pDevice);
            }

            /// <summary>
            /// The stand-in device reports a latency of 10 ms.
            /// </summary>
            public void DeviceLatencyGet(int pDevice, enumWasapiDeviceTypes pType, ref int pLatency)
            {
                pLatency = 10;
            }

            public enumErrorCodes DeviceStartShared(int pDevice, enumWasapiDeviceTypes pType, enumWasapiChannelModes pMode, int pBuffer, int pPeriod)
            {
                if (pDevice != 0) return enumErrorCodes.erInvalidOperation;
                _started.Add(pDevice);
                return enumErrorCodes.erSuccess;
            }
        }

        public class CoreAudio
        {
            /// <summary>
            /// The default device of either direction is the one device, index 0.
            /// </summary>
            public enumErrorCodes DefaultGet(enumCoreAudioDataFlows pFlow, enumCoreAudioRoles pRole, ref int pIndex)
            {
                pIndex = 0;
                return enumErrorCodes.erSuccess;
            }

            public string DescGet(enumCoreAudioDataFlows pFlow, int pIndex, enumCoreAudioDeviceNames pName)
            {
                if (pIndex != 0) return string.Empty;
                return pFlow == enumCoreAudioDataFlows.dfRender ? OutputDeviceDescription : "Carmen stand-in input";
            }
        }
    }
}
