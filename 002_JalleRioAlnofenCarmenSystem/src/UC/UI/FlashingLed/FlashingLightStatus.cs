namespace JalleRio.Alnofen.CarmenSystem.UC.UI.FlashingLed
{
    /// <summary>
    /// State of a status lamp, such as the "next hour live" lamp.
    /// </summary>
    public enum FlashingLightStatus
    {
        Off,
        On,
        Flashing
    }
}
