/*
 * Handler shape passing a playlist id and the CarmenAudioFile whose sound is done.
 */
using JalleRio.Alnofen.CarmenSystem.Audio.Player;

namespace JalleRio.Alnofen.CarmenSystem;

public delegate void CarmenAudioFileSoundDoneDelegate(object sender, short pPlaylistId, CarmenAudioFile pCarmenAudioFileServerData);
