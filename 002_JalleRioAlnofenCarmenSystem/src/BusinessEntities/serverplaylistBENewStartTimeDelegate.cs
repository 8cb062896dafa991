/*
 * Event handler shape passing the sender and a serverplaylist entity.
 */
using Alnofen.DataModel;

namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities;

public delegate void serverplaylistBENewStartTimeDelegate(object sender, serverplaylist pServerPlaylist);
