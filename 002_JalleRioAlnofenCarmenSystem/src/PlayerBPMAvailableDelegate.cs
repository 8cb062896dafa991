/*
 * Handler shape passing the player, its playlist id and a BPM value as a float.
 */
using JalleRio.Alnofen.CarmenSystem.Audio.Player;

namespace JalleRio.Alnofen.CarmenSystem;

public delegate void PlayerBPMAvailableDelegate(object sender, CarmenAudioPlayer pCap, short pPlaylistId, float pBPM);
