namespace JalleRio.Alnofen.CarmenSystem.Core
{
    /// <summary>
    /// Progress of building wave (peak) data: the item being worked on, the share of its peaks
    /// counted so far and the share of the whole job, both in percent.
    /// </summary>
    public class BuildingWaveBusyData
    {
        public string Item { get; set; }
        public int PercentageCountPeak { get; set; }
        public int TotalPercentage { get; set; }
    }
}
