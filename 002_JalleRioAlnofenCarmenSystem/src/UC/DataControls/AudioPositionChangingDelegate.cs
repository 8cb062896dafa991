/*
 * Handler shape passing the old and new positions and a cancel flag.
 */
namespace JalleRio.Alnofen.CarmenSystem.UC.DataControls;

public delegate void AudioPositionChangingDelegate(object sender, int OldPosition, int NewPosition, bool pCancel);
