/*
 * Handler shape passing a playlist id and the CarmenAudioFile whose sound stopped.
 */
using JalleRio.Alnofen.CarmenSystem.Audio.Player;

namespace JalleRio.Alnofen.CarmenSystem;

public delegate void CarmenAudioFileSoundStoppedDelegate(object sender, short pPlaylistId, CarmenAudioFile pCarmenAudioFileServerData);
