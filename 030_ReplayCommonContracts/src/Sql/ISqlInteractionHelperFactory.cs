namespace Replay.Common.Contracts.Sql
{
    using System;

    /// <summary>
    /// Simple factory class which creates ISqlInteractionHelper objects.
    /// </summary>
    public interface ISqlInteractionHelperFactory
    {
        /// <summary>
        /// Creates an ISqlInteractionHelper which is able to be used to interact
        /// with SQL Instances and databases.
        /// </summary>
        ISqlInteractionHelper Create(
            ConnectionInfo connectionInfo,
            TimeSpan connectionTimeout,
            bool useCurrentIdentityForWindowsAuthentication,
            TimeSpan executionTimeout,
            TimeSpan sqlDatabaseLockTimeout,
            bool nonPooledConnection);
    }
}
