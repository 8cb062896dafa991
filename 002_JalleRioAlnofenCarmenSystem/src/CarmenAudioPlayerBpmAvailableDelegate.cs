/*
 * Handler shape passing a deck number and its BPM value as a float.
 */
namespace JalleRio.Alnofen.CarmenSystem;

public delegate void CarmenAudioPlayerBpmAvailableDelegate(object sender, short Deck, float Bpm);
