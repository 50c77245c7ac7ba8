/*
 * Builds an SMO ServerConnection from ConnectionInfo. It takes separate connection, execution and
 * database lock timeouts, a switch to opt out of pooling and a flag to re-establish the WMI
 * connection.
 */
using Microsoft.SqlServer.Management.Common;

namespace Replay.Common.Contracts.Sql
{
    using System;

    using Microsoft.SqlServer.Management.Common;

    /// <summary>
    /// SQL Connection Factory.
    /// </summary>
    public interface IServerConnectionFactory
    {
        ServerConnection Create(
            ConnectionInfo connectionInfo,
            TimeSpan connectionTimeout,
            TimeSpan executionTimeout,
            TimeSpan sqlDatabaseLockTimeout,
            bool nonPooledConnection,
            bool reestablishWmiConnection);
    }
}
