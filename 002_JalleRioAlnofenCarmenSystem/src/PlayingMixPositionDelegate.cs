/*
 * Handler shape passing the CarmenAudioPlayer at its mix position and its playlist id.
 */
using JalleRio.Alnofen.CarmenSystem.Audio.Player;

namespace JalleRio.Alnofen.CarmenSystem;

public delegate void PlayingMixPositionDelegate(object sender, CarmenAudioPlayer pCap, short pPlaylistId);
