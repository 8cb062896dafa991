/*
 * Handler shape passing the new FlashingLightStatus for the next hour's live status.
 */
using JalleRio.Alnofen.CarmenSystem.UC.UI.FlashingLed;

namespace JalleRio.Alnofen.CarmenSystem;

public delegate void NextHourLiveStatusChangedDelegate(object sender, FlashingLightStatus NewStatus);
