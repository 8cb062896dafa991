using Alnofen.DataModel;
using Alnofen.DataModel.Interfaces;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using JalleRio.Alnofen.CarmenSystem.UC.Models;
using System;
using System.ComponentModel;

namespace JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels
{
    public class Jingle : IDataEntitie
    {
        /// <summary>
        /// id is the MongoDB document key. It and LastModified are hidden from property grids by
        /// Browsable(false).
        /// </summary>
        [BsonId]
        [Browsable(false)]
        public Guid id { get; set; }


        [Browsable(false)]
        public DateTime LastModified { get; set; }

        public string Title { get; set; }
        public string Category { get; set; }
        public string Tempo { get; set; }
        public int PlaydurationInMs { get; set; }

    }
}
