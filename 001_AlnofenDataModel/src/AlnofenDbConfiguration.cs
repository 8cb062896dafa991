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
            AddInterceptor(new DateTimeKindInterceptor());
        }

        /// <summary>
        /// SQLite keeps a date as text, and System.Data.SQLite writes a UTC date with a "Z" that a
        /// date read back from the database (kind Unspecified) lacks, so equal dates would not
        /// compare equal. Every date parameter is therefore sent without its kind.
        /// </summary>
        private sealed class DateTimeKindInterceptor : System.Data.Entity.Infrastructure.Interception.IDbCommandInterceptor
        {
            private static void Normalise(DbCommand command)
            {
                foreach (DbParameter parameter in command.Parameters)
                {
                    if (parameter.Value is DateTime value && value.Kind != DateTimeKind.Unspecified)
                        parameter.Value = DateTime.SpecifyKind(value, DateTimeKind.Unspecified);
                }
            }

            public void NonQueryExecuting(DbCommand command, System.Data.Entity.Infrastructure.Interception.DbCommandInterceptionContext<int> interceptionContext) { Normalise(command); }
            public void NonQueryExecuted(DbCommand command, System.Data.Entity.Infrastructure.Interception.DbCommandInterceptionContext<int> interceptionContext) { }
            public void ReaderExecuting(DbCommand command, System.Data.Entity.Infrastructure.Interception.DbCommandInterceptionContext<DbDataReader> interceptionContext) { Normalise(command); }
            public void ReaderExecuted(DbCommand command, System.Data.Entity.Infrastructure.Interception.DbCommandInterceptionContext<DbDataReader> interceptionContext) { }
            public void ScalarExecuting(DbCommand command, System.Data.Entity.Infrastructure.Interception.DbCommandInterceptionContext<object> interceptionContext) { Normalise(command); }
            public void ScalarExecuted(DbCommand command, System.Data.Entity.Infrastructure.Interception.DbCommandInterceptionContext<object> interceptionContext) { }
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
