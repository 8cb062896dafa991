/*
 * Handler shape passing the new play position as an int.
 */
namespace JalleRio.Alnofen.CarmenSystem.UC.PlayControls;

public delegate void ValueChangedPlayPositionDelegate(object sender, int NewPosition);
