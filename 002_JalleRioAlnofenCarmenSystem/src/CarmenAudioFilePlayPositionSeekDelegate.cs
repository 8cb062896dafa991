/*
 * Handler shape passing a playlist id and the new play position as a double.
 */
namespace JalleRio.Alnofen.CarmenSystem;

public delegate void CarmenAudioFilePlayPositionSeekDelegate(object sender, short pPlaylistId, double NewPosition);
