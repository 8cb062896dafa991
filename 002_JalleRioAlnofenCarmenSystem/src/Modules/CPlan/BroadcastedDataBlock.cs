/*
 * Plain data holders: a block groups broadcast items under a UTC time and commercial block number;
 * each item pairs a play time with campaign and audio file records.
 */
using Alnofen.DataModel;
using log4net.Appender;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace JalleRio.Alnofen.CarmenSystem.Modules.CPlan
{
    internal class BroadcastedDataBlock
    {
        public BroadcastedDataBlock()
        {
            // Starts empty so callers can add items without a null check.
            Items = new List<BroadcastedDataItem>();
        }


        public DateTime DateHourUtc { get; set; }

        public int CplanCommercialBlockNr { get; set; }
        
        public List<BroadcastedDataItem> Items { get; set; }
    }

    internal class BroadcastedDataItem
    {
        public DateTime playtime { get; set; }

        public cplancampagnes cplancampagnes { get; set; }

        public cplanaudiofiles cplanaudiofiles { get; set; }

        public BroadcastedDataItem()
        {

        }
    }
}
