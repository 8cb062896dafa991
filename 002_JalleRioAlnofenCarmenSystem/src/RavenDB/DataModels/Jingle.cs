using Alnofen.DataModel;
using Alnofen.DataModel.Interfaces;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using MongoDB.Driver;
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


        /// <summary>
        /// The jingles of the content database (collection Jingles of database carmen) that match
        /// the filter and the search text, sorted; the text is looked for, ignoring case, in Title
        /// and Category, as a whole word with pExactText. With pMinimumTextLength a text under three
        /// characters is ignored when there is no filter. A given index key replaces the
        /// collection's indexes.
        /// </summary>
        public static RavenDB.DataRepositories.DataSetJingles GetJingles(bool pExactText, string pText, SortDefinition<Jingle> pSort, FilterDefinition<Jingle> pFilter, IndexKeysDefinition<Jingle> pIndexKey, bool pMinimumTextLength)
        {
            IMongoCollection<Jingle> collection = new MongoClient().GetDatabase("carmen").GetCollection<Jingle>("Jingles");
            if (pIndexKey != null)
            {
                collection.Indexes.DropAll();
                collection.Indexes.CreateOne(new CreateIndexModel<Jingle>(pIndexKey));
            }
            var builder = Builders<Jingle>.Filter;
            FilterDefinition<Jingle> filter = pFilter ?? builder.Empty;
            string text = (pText ?? string.Empty).Trim();
            if (text.Length > 0 && !(pMinimumTextLength && text.Length < 3 && pFilter == null))
            {
                var regex = new BsonRegularExpression(pExactText ? "^" + System.Text.RegularExpressions.Regex.Escape(text) + "$" : System.Text.RegularExpressions.Regex.Escape(text), "i");
                filter &= builder.Regex(a => a.Title, regex) | builder.Regex(a => a.Category, regex);
            }
            return new RavenDB.DataRepositories.DataSetJingles(collection.Find(filter).Sort(pSort).ToList());
        }
    }
}
