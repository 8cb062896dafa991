/*
 * Handler shape passing changed playlist data, a list change type as an int, and the name of the
 * changed property.
 */
using JalleRio.Alnofen.CarmenSystem.NetworkCommunication.DataContracts;

namespace JalleRio.Alnofen.CarmenSystem.NetworkCommunication;

public delegate void PlaylistItemChangedDelegate(object sender, ServerPlaylistCommunicationData ServerplaylistData, int ListChangedType, string PropertyChanged);
