/*
 * Playlist generation progress handler passing the current hour, busy position, edition, step
 * number and percentage.
 */
using System;
using Alnofen.DataModel;

namespace JalleRio.Alnofen.CarmenSystem.Modules.Builder.PlaylistGenerator;

public delegate void BusyTimeEventHandler(object sender, DateTime CurrentHour, DateTime BusyTimePosition, systemeditions pEdition, int Step, int Percentage);
