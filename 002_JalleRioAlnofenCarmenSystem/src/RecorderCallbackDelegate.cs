/*
 * AudioSoundRecorderApi callback passing an event and data values, some of them split into high
 * and low ints.
 */
using AudioSoundRecorderApi;

namespace JalleRio.Alnofen.CarmenSystem;

public delegate void RecorderCallbackDelegate(enumRecorderEvents nEvent, int nData1, int nData2, int nDataHigh3, int nDataLow3, int nDataHigh4, int nDataLow4);
