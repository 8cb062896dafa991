/*
 * Handler shape reporting a stream load status, a percentage, and ready and failed flags.
 */
using Alnofen.DataModel;

namespace JalleRio.Alnofen.CarmenSystem;

public delegate void CarmenAudioPlayerStreamInfoDelegate(object sender, StreamLoadStatus status, int percentage, bool isReady, bool isFailed);
