/*
 * Handler shape signalling that loading is done, passing only the sender.
 */
namespace JalleRio.Alnofen.CarmenSystem;

public delegate void LoadingDoneDelegate(object sender);
