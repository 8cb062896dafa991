/*
 * Handler shape passing a playlist id and the CarmenAudioFile whose mix position was reached.
 */
using JalleRio.Alnofen.CarmenSystem.Audio.Player;

namespace JalleRio.Alnofen.CarmenSystem;

public delegate void CarmenAudioFileMixPositionReachDelegate(object sender, short pPlaylistId, CarmenAudioFile pCarmenAudioFileServerData);
