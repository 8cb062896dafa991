/*
 * Wave analysis progress handler shape that passes a short percentage.
 */
namespace JalleRio.Alnofen.CarmenSystem;

public delegate void PlayerWaveAnalyseBusy(object sender, short pPercentage);
