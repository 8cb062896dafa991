/*
 * Handler shape passing the short number of the wave whose mix data changed.
 */
namespace JalleRio.Alnofen.CarmenSystem.Mixeditor3.UC;

public delegate void WaveMixDataChangedDelegate(object sender, short pWave);
