/*
 * Handler shape passing a playlist id and the loaded CarmenAudioFile.
 */
using JalleRio.Alnofen.CarmenSystem.Audio.Player;

namespace JalleRio.Alnofen.CarmenSystem;

public delegate void CarmenAudioFileLoadedDelegate(object sender, short pPlaylistId, CarmenAudioFile pCarmenAudioFileServerData);
