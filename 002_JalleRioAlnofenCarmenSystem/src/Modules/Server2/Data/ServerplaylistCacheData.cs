/*
 * Pairs a server playlist record with the hour at which it plays, as one cache entry.
 */
using System;
using Alnofen.DataModel;

namespace JalleRio.Alnofen.CarmenSystem.Modules.Server2.Data
{
    public class ServerplaylistCacheData
    {
        public serverplaylist serverplaylist { get; set; }

        public DateTime PlayHour { get; set; }
    }
}
