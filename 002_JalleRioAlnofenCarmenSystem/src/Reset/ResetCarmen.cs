/*
 * Resets stored tracks and jingles as chosen by the Actions flags. ResetNow goes on only when at
 * least one flag is set; one AlnofenEntities context then passes every digital track, every jingle
 * or both through the matching business entity's Reset.
 */
using Alnofen.DataModel;
using JalleRio.Alnofen.CarmenSystem.BusinessEntities;
using System;
using System.Linq;

namespace JalleRio.Alnofen.CarmenSystem.Reset
{
    public class ResetCarmen
    {
        [Flags]
        public enum ActionsToDoEnum
        {
            ResetDigitalTracks = 0x1,
            ResetJingles = 0x2
        }

        public void ResetNow()
        {
            // Either flag runs the reset; each flag controls whether tracks or jingles are reset.
            if ((Actions & (ActionsToDoEnum.ResetDigitalTracks | ActionsToDoEnum.ResetJingles)) != 0)
            {
                ResetDigitalTracks();
            }
        }

        private void ResetDigitalTracks()
        {

            using (AlnofenEntities dc = new AlnofenEntities())
            {
                if ((Actions & ActionsToDoEnum.ResetDigitalTracks) == ActionsToDoEnum.ResetDigitalTracks)
                {
                    // ToList loads all rows first, so Reset can change the context while the loop
                    // runs.
                    foreach (var item in dc.digitaltracks.ToList())
                    {
                        digitaltrackBE.Reset(dc, item);
                    }
                }
                if ((Actions & ActionsToDoEnum.ResetJingles) == ActionsToDoEnum.ResetJingles)
                {
                    foreach (var item in dc.jingles.ToList())
                    {
                        jinglesBE.Reset(dc, item);
                    }
                }

                // One SaveChanges writes all resets together after both loops.
                dc.SaveChanges();
            }

        }

        /// <summary>
        /// Defaults to no flags, in which case ResetNow does nothing.
        /// </summary>
        public ActionsToDoEnum Actions { get; set; }

    }
}
