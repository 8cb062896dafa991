/*
 * Handler shape passing the closed CarmenAudioPlayer and its playlist id.
 */
using JalleRio.Alnofen.CarmenSystem.Audio.Player;

namespace JalleRio.Alnofen.CarmenSystem;

public delegate void PlayerClosedDelegate(object sender, CarmenAudioPlayer pCap, short pPlaylistId);
