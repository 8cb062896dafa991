using System;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Infrastructure;
using System.Data.SQLite;
using System.Data.SQLite.EF6;

namespace Alnofen.DataModel
{
    /// <summary>
    /// Entity Framework finds this configuration through the assembly of AlnofenEntities. It names
    /// the SQLite provider of the station database in code, because Mono does not find a provider
    /// factory from a connection.
    /// </summary>
    public class AlnofenDbConfiguration : DbConfiguration
    {
        public AlnofenDbConfiguration()
        {
            var services = (DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(DbProviderServices));
            SetProviderFactory("System.Data.SQLite", SQLiteFactory.Instance);
            SetProviderFactory("System.Data.SQLite.EF6", SQLiteProviderFactory.Instance);
            SetProviderServices("System.Data.SQLite", services);
            SetProviderServices("System.Data.SQLite.EF6", services);
            SetProviderFactoryResolver(new ProviderFactoryResolver());
        }

        private sealed class ProviderFactoryResolver : IDbProviderFactoryResolver
        {
            public DbProviderFactory ResolveProviderFactory(DbConnection connection)
            {
                if (connection is EntityConnection) return EntityProviderFactory.Instance;
                if (connection is SQLiteConnection) return SQLiteFactory.Instance;
                throw new NotSupportedException("No provider factory for " + connection.GetType().FullName);
            }
        }
    }
}
