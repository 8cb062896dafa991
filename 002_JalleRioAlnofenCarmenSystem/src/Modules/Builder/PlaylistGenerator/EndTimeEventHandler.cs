/*
 * Handler shape passing an end time as a DateTime.
 */
using System;

namespace JalleRio.Alnofen.CarmenSystem.Modules.Builder.PlaylistGenerator;

public delegate void EndTimeEventHandler(object sender, DateTime EndTime);
