/*
 * Handler shape passing a playlist id and the changed CarmenAudioFile.
 */
using JalleRio.Alnofen.CarmenSystem.Audio.Player;

namespace JalleRio.Alnofen.CarmenSystem;

public delegate void CarmenAudioFileChangeDelegate(object sender, short pPlaylistId, CarmenAudioFile pCarmenAudioFileServerData);
