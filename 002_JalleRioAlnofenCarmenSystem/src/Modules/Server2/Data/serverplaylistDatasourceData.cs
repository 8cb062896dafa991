/*
 * Plain record for one server playlist row. It carries the row's own id, type and position, a set
 * of Guid references to the item it was built from, the planned play time, two status bytes,
 * optional mix and fade values, and flags for the played state and for events.
 */
using System;

namespace JalleRio.Alnofen.CarmenSystem.Modules.Server2.Data
{
    public class serverplaylistDatasourceData
    {
        public Guid ID { get; set; }

        public bool InError { get; set; }

        public int Type { get; set; }

        public int Position { get; set; }

        public Guid playlistitem_id { get; set; }

        public Guid playlistcommercialblockitem_id { get; set; }

        public Guid cplanpingel_id { get; set; }

        public Guid playlistcommercialblockforpingel_id { get; set; }

        public Guid playlistinfoplanitem_id { get; set; }

        public Guid infoplanpingle_id { get; set; }

        public Guid playlistinfoplanrelated_id { get; set; }

        public Guid tijdsein_playlistitem_id { get; set; }

        public DateTime PlayTime { get; set; }

        public byte Status { get; set; }

        public byte DisplayStatus { get; set; }

        /// <summary>
        /// Marks whether the five PlaylistMixData_ values below were filled in; those values are
        /// doubles, so they stay at zero when they are not set.
        /// </summary>
        public bool PlaylistMixDataSet { get; set; }

        public double PlaylistMixData_FadeInStart { get; set; }

        public double PlaylistMixData_FadeInLength { get; set; }

        public double PlaylistMixData_FadeOutStart { get; set; }

        public double PlaylistMixData_FadeOutLength { get; set; }

        public double PlaylistMixData_Mix { get; set; }

        public bool SetInStoreAsPlayed { get; set; }

        public bool SetEvent { get; set; }
    }
}
