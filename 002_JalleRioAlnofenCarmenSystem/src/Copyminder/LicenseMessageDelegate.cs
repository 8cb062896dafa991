/*
 * Handler shape passing a license error message and a flag saying whether to stop the program.
 */
namespace JalleRio.Alnofen.CarmenSystem.Copyminder;

public delegate void LicenseMessageDelegate(object sender, string ErrorMessage, bool StopProgram);
