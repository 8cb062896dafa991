/*
 * Handler shape passing the CarmenAudioPlayer whose sound is done and its playlist id.
 */
using JalleRio.Alnofen.CarmenSystem.Audio.Player;

namespace JalleRio.Alnofen.CarmenSystem;

public delegate void PlayerSoundDoneDelegate(object sender, CarmenAudioPlayer pCap, short pPlaylistID);
