/*
 * Handler shape passing the CarmenAudioPlayer whose range is done and its playlist id.
 */
using JalleRio.Alnofen.CarmenSystem.Audio.Player;

namespace JalleRio.Alnofen.CarmenSystem;

public delegate void PlayerRangeDoneDelegate(object sender, CarmenAudioPlayer pCap, short pPlaylistId);
