using System.Data.SqlClient;
using Oracle.ManagedDataAccess.Client;

namespace Replay.Common.Contracts.Oracle
{
    /// <summary>
    /// SQL Connection builder for Oracle instances.
    /// </summary>
    public interface IOracleConnectionFactory
    {
        /// <summary>
        /// Opens an Oracle connection; the caller owns it and must dispose it.
        /// </summary>
        OracleConnection Create(ConnectionInfo connectionInfo);
    }
}
