using System.Data.SqlClient;
using Microsoft.SqlServer.Management.Common;

namespace Replay.Common.Contracts.Sql
{
    using Replay.Common.Contracts.Metadata.Sql;

    /// <summary>
    /// SQL Connection builder for SQL instances.
    /// </summary>
    public interface IServerConnectionBuilder
    {
        /// <summary>
        /// Builds an SMO connection using the given network protocol.
        /// </summary>
        ServerConnection Create(
            ConnectionInfo connectionInfo,
            NetworkProtocolInfo protocolInfo);
    }
}
