/*
 * Handler shape passing the CarmenAudioPlayer whose sound stopped and its playlist id.
 */
using JalleRio.Alnofen.CarmenSystem.Audio.Player;

namespace JalleRio.Alnofen.CarmenSystem;

public delegate void PlayerSoundStoppedDelegate(object sender, CarmenAudioPlayer pCap, short pPlaylistID);
