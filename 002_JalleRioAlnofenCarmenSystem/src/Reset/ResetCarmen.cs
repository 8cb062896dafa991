using Alnofen.DataModel;
using JalleRio.Alnofen.CarmenSystem.BusinessEntities;
using System;
using System.Linq;

namespace JalleRio.Alnofen.CarmenSystem.Reset
{
    public class ResetCarmen
    {
        /// <summary>
        /// Values are powers of two so actions can be combined.
        /// </summary>
        [Flags]
        public enum ActionsToDoEnum
        {
            ResetDigitalTracks = 0x1,
            ResetJingles = 0x2
        }

        public void ResetNow()
        {
            // Only the ResetDigitalTracks flag is checked, and it resets both tracks and jingles.
            if ((Actions & ActionsToDoEnum.ResetDigitalTracks) == ActionsToDoEnum.ResetDigitalTracks)
            {
                ResetDigitalTracks();
            }
        }

        private void ResetDigitalTracks()
        {

            using (AlnofenEntities dc = new AlnofenEntities())
            {
                // ToList loads all rows before the loop, so Reset can use the same context while
                // it runs.
                foreach (var item in dc.digitaltracks.ToList())
                {
                    digitaltrackBE.Reset(dc, item);
                }
                foreach (var item in dc.jingles.ToList())
                {
                    jinglesBE.Reset(dc, item);
                }

                // A single save covers every track and jingle reset above.
                dc.SaveChanges();
            }

        }

        public ActionsToDoEnum Actions { get; set; }

    }
}
