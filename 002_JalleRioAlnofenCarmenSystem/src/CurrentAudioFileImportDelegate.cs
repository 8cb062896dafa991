/*
 * Import progress handler passing the file being imported, its number within the total, and a
 * short percentage.
 */
namespace JalleRio.Alnofen.CarmenSystem;

public delegate void CurrentAudioFileImportDelegate(object sender, System.IO.FileInfo FileToImport, int Number, int Total, short PercentageWhenDone);
