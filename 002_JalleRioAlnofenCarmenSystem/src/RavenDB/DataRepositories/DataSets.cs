using System.Collections.Generic;
using JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels;

namespace JalleRio.Alnofen.CarmenSystem.RavenDB.DataRepositories
{
    /// <summary>
    /// The tracks that a search of the content database found, in their sort order.
    /// </summary>
    public class DataSetTracks : List<Track>
    {
        public DataSetTracks(IEnumerable<Track> pTracks) : base(pTracks) { }
    }

    /// <summary>
    /// The jingles that a search of the content database found, in their sort order.
    /// </summary>
    public class DataSetJingles : List<Jingle>
    {
        public DataSetJingles(IEnumerable<Jingle> pJingles) : base(pJingles) { }
    }
}
