/*
 * Handler shape reporting whether the network connection is up.
 */
namespace JalleRio.Alnofen.CarmenSystem;

public delegate void NetworkCommunicationStatusDelegate(object sender, bool Connected);
