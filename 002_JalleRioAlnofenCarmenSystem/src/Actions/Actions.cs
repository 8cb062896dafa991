/*
 * Runs configured actions when a feed starts or stops playing: each method scans the saved
 * triggers for those whose Id matches the event and whose Values equals the feed number as text,
 * then runs the first action of each.
 */
using Alnofen.DataModel;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace JalleRio.Alnofen.CarmenSystem.Actions
{
    public class Actions
    {
        public static void FeedPlaying(int FeedNumber)
        {
            Parallel.Invoke(() =>
            {
                // Values is compared as a string, so feed 3 matches only the exact value "3".
                foreach (var trig in ActionsData.GetSavedTriggers().Where(a => a.Id == ActionsDataTrigger.TriggerFeedPlayingId && a.Values == FeedNumber.ToString()))
                {
                    if (trig == null)
                        continue;

                    List<ActionsDataAction> actions = trig.Actions;
                    if (actions == null)
                        continue;

                    // Only the first action in each trigger's list runs; an empty list makes First
                    // throw.
                    actions.First().RunAction();
                }
            });
        }

        public static void FeedStopped(int FeedNumber)
        {
            Parallel.Invoke(() =>
            {
                foreach (var trig in ActionsData.GetSavedTriggers().Where(a => a.Id == ActionsDataTrigger.TriggerFeedStoppingId && a.Values == FeedNumber.ToString()))
                {
                    if (trig == null)
                        continue;

                    List<ActionsDataAction> actions = trig.Actions;
                    if (actions == null)
                        continue;

                    actions.First().RunAction();
                }
            });
        }
    }

}
