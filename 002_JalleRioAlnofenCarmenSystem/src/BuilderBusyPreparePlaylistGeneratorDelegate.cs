/*
 * Delegate for reporting builder preparation progress as an integer percentage.
 */
namespace JalleRio.Alnofen.CarmenSystem;

public delegate void BuilderBusyPreparePlaylistGeneratorDelegate(object sender, int Percentage);
