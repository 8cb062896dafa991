/*
 * Handler shape passing the new audio position as an int.
 */
namespace JalleRio.Alnofen.CarmenSystem.UC.DataControls;

public delegate void AudioPositionChangedDelegate(object sender, int NewPosition);
