/*
 * Handler shape passing a serverplaylistAdmin PlaylistAction and an hour that may be null.
 */
using System;
using static JalleRio.Alnofen.CarmenSystem.Modules.Server2.serverplaylistAdmin;

namespace JalleRio.Alnofen.CarmenSystem;

public delegate void ServerplaylistDelegate(object sender, PlaylistAction pPlaylistAction, DateTime? pHour);
