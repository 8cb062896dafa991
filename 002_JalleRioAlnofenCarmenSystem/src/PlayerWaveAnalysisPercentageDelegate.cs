/*
 * Wave analysis progress handler shape that passes an int percentage.
 */
namespace JalleRio.Alnofen.CarmenSystem;

public delegate void PlayerWaveAnalysisPercentageDelegate(object sender, int pPercentage);
