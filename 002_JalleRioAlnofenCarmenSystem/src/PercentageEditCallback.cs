/*
 * Callback shape passing an edit percentage and the sound edit command.
 */
using AudioSoundEditorApi;

namespace JalleRio.Alnofen.CarmenSystem;

public delegate void PercentageEditCallback(short nPercentage, enumSoundEditCommands nCommand);
