using System;
using System.Threading.Tasks;
using MongoDB.Bson;
using MongoDB.Driver;

namespace Alnofen.DataModel.Networking.WebApi.Proxy
{
    /// <summary>
    /// Access to the content database's server.
    /// </summary>
    public class APIProxy
    {
        private static readonly Lazy<APIProxy> _instance = new Lazy<APIProxy>(() => new APIProxy());

        public static APIProxy Instance => _instance.Value;

        public TracksProxy tracksProxy { get; } = new TracksProxy();

        public class TracksProxy
        {
            /// <summary>
            /// True when the content database's server (the driver's default, this machine) answers a ping within ten seconds.
            /// </summary>
            public async Task<bool> IsMongoRunning()
            {
                try
                {
                    var client = new MongoClient(new MongoClientSettings { ServerSelectionTimeout = TimeSpan.FromSeconds(10), ConnectTimeout = TimeSpan.FromSeconds(10) });
                    await client.GetDatabase("carmen").RunCommandAsync<BsonDocument>(new BsonDocument("ping", 1));
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
    }
}
