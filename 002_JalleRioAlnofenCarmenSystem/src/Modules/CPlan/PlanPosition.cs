using System;

namespace JalleRio.Alnofen.CarmenSystem.Modules.CPlan
{
    /// <summary>
    /// One place a campaign is planned in: a commercial block of one hour (local time).
    /// </summary>
    public class PlanPosition
    {
        public DateTime DateAndHour { get; set; }
        public Guid CPlanCommercialBlockGuid { get; set; }
    }
}
