/*
 * Defines events that report data changes. The abstract base stamps each event with TimeControl's
 * adjusted UTC time when it is built. The mix-fade event carries new mix and fade values for each
 * changed item, keyed by the server playlist data id.
 */
using System;
using System.Collections.Generic;

namespace JalleRio.Alnofen.CarmenSystem.Modules.Server2.Events
{
    public abstract class DataActionEventAbstract
    {
        public DataActionEventAbstract()
        {
            Time = TimeControl.CurrentTimeUtc;
        }

        public DateTime Time { get; private set; }
    }

    public class DataActionEventMixFadeDataChanged : DataActionEventAbstract
    {
        public Dictionary<Guid, MixData> ServerPlaylistDataIdsThatIsChanged { get; set; }

        public override string ToString()
        {
            // Only the count of the dictionary is printed, so the dictionary must be assigned
            // before ToString is called or it throws.
            return string.Format("DataActionEventMixFadeDataChanged. ServerPlaylistDataThatIsChanged: {0}", ServerPlaylistDataIdsThatIsChanged.Count.ToString());
        }

        public class MixData
        {
            public double Mix { get; set; }
            public double FadeInStart { get; set; }
            public double FadeInLength { get; set; }
            public double FadeOutStart { get; set; }
            public double FadeOutLength { get; set; }
        }
    }
}
