using System;
using System.Collections.Generic;

namespace JalleRio.Alnofen.CarmenSystem.Modules.CPlan
{
    /// <summary>
    /// Settings for one planning run of a campaign: what to plan, and either a date period or
    /// specific blocks.
    /// </summary>
    public class RecplanGeneratorCampagnePlanData
    {
        /// <summary>
        /// Id of the campagne
        /// </summary>
        public Guid CplanCampagneId { get; set; }
        /// <summary>
        /// What is to plan
        /// </summary>
        public TypePlan Type { get; set; }
        /// <summary>
        /// Period to generate campagneplan
        /// </summary>
        public PlanPeriode Planperiode { get; set; }
        /// <summary>
        /// blocks to generate recplan
        /// </summary>
        public PlanSpecificTimes PlanSpecificTimesToPlan { get; set; }
        
        public RecplanGeneratorCampagnePlanData()
        {

        }

        #region classes

        /// <summary>
        /// The start and end dates of a planning run. IgnoreCampagnePlanPeriode defaults to false.
        /// </summary>
        public class PlanPeriode
        {
            public PlanPeriode()
            {
                this.IgnoreCampagnePlanPeriode = false;
            }
            public DateTime PlanPeriodStartDate { get; set; }
            public DateTime PlanPeriodEndDate { get; set; }
            public bool IgnoreCampagnePlanPeriode { get; set; }
        }

        /// <summary>
        /// The block positions to plan when Type is PlanSpecificTimesAndBlocks. The list is not
        /// created here, so it stays null until it is assigned.
        /// </summary>
        public class PlanSpecificTimes
        {
            public List<JalleRio.Alnofen.CarmenSystem.Modules.CPlan.PlanPosition> PlanSpecificPlanPosition { get; set; }
            public PlanSpecificTimes()
            {
            }
        }

        public enum TypePlan
        {
            PlanPeriod,
            PlanSpecificTimesAndBlocks,
            // The name the reports use for a plan over a period.
            Fnet = PlanPeriod
        };

        #endregion
    }
}
