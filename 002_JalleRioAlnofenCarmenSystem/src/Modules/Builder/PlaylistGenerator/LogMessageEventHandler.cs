/*
 * Handler shape passing a log message string.
 */
namespace JalleRio.Alnofen.CarmenSystem.Modules.Builder.PlaylistGenerator;

public delegate void LogMessageEventHandler(object sender, string LogMessage);
