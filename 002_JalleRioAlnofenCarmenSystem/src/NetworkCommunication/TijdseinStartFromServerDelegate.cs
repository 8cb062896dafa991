/*
 * Handler shape passing a Tijdsein start time and the current hour in UTC.
 */
using System;

namespace JalleRio.Alnofen.CarmenSystem.NetworkCommunication;

public delegate void TijdseinStartFromServerDelegate(object sender, DateTime StartTimeTijdsein, DateTime CurrentHourUtc);
