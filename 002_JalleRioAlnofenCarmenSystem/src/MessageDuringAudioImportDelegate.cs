/*
 * Handler shape passing a text message raised during audio import.
 */
namespace JalleRio.Alnofen.CarmenSystem;

public delegate void MessageDuringAudioImportDelegate(object sender, string Message);
