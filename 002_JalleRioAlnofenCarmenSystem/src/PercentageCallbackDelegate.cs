/*
 * AudioSoundEditorApi callback shape passing an operation and its short percentage.
 */
using AudioSoundEditorApi;

namespace JalleRio.Alnofen.CarmenSystem;

public delegate void PercentageCallbackDelegate(enumOperationsWithPercentage nOperation, short nPercentage);
