// Stand-in for the sound recorder engine (AudioSoundRecorderApi): the sound card is a device that
// cannot be had here, so the recorder lists one input device and records nothing.
using System;

namespace AudioSoundRecorderApi
{
    /// <summary>
    /// Events of the recorder callback.
    /// </summary>
    public enum enumRecorderEvents
    {
        EV_RECORD_START,
        EV_RECORD_STOP,
        EV_RECORD_PAUSE,
        EV_RECORD_RESUME
    }

    public class AudioSoundRecorderApiObj : IDisposable
    {
        public const string InputDeviceDescription = "Carmen stand-in input";

        public short GetInputDevicesCount()
        {
            return 1;
        }

        /// <summary>
        /// The description of input device pIndex, or an empty string for an index that does not exist.
        /// </summary>
        public string GetInputDeviceDesc(short pIndex)
        {
            return pIndex == 0 ? InputDeviceDescription : string.Empty;
        }

        public void Dispose()
        {
        }
    }
}
