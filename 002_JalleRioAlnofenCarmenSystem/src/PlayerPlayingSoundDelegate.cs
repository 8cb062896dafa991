/*
 * Handler shape passing the CarmenAudioPlayer that plays sound and its playlist id.
 */
using JalleRio.Alnofen.CarmenSystem.Audio.Player;

namespace JalleRio.Alnofen.CarmenSystem;

public delegate void PlayerPlayingSoundDelegate(object sender, CarmenAudioPlayer pCap, short pPlaylistId);
