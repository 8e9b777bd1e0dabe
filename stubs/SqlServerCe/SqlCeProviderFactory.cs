// A stand-in for SQL Server Compact's provider factory, registered in the host's .config under the
// invariant name "System.Data.SqlServerCE.4.0"; its connections hand the work on to SQLite.
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeProviderFactory : DbProviderFactory
    {
        public static readonly SqlCeProviderFactory Instance = new SqlCeProviderFactory();

        public override DbConnection CreateConnection()
        {
            return new SqlCeConnection();
        }
    }
}
