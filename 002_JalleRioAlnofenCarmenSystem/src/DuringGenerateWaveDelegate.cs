/*
 * Progress handler shape for wave generation that passes an integer percentage.
 */
namespace JalleRio.Alnofen.CarmenSystem;

public delegate void DuringGenerateWaveDelegate(object sender, int nPercentage);
