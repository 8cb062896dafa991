/*
 * Handler shape passing the CarmenAudioPlayer whose wave is available and its playlist id.
 */
using JalleRio.Alnofen.CarmenSystem.Audio.Player;

namespace JalleRio.Alnofen.CarmenSystem;

public delegate void PlayerWaveAvailableDelegate(object sender, CarmenAudioPlayer pCap, short pPlaylistId);
