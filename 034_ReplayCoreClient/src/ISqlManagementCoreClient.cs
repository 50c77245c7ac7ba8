namespace Replay.Core.Client
{
    using System;
    using Replay.Common.Contracts;
    using Replay.Common.Contracts.Exceptions;
    using Replay.Common.Contracts.Metadata.Sql;
    using Replay.Core.Contracts.Sql;
    using System.Threading.Tasks;
    using WCFClientBase;

    /// <summary>
    /// Client to the SQL management core service, covering SQL credential tests, attachability
    /// settings, core SQL instances and forced attachability jobs. Each blocking call has a
    /// task-based "Start" twin that sends the same request, so implementations should keep the two
    /// forms in step. The "Cached" reads take the ETag from an earlier response and give a null
    /// result when the data has not changed, so callers must keep their earlier copy rather than
    /// treat null as empty. ForceAttachability only creates a job and returns its id; the sessions
    /// are not yet attachable when the call returns.
    /// </summary>
    public interface ISqlManagementCoreClient
    {
        /// <summary>
        /// Resets connection to web management core service.
        /// Manual reset is required after communication exceptions like proplonged server delays, etc.
        /// </summary>
        void ResetConnection();

        /// <summary>
        /// Tests the credentials for SQL Connections
        /// </summary>
        /// <param name="credentials">Credentials to use for testing connection</param>
        void TestSqlConnection(SqlCredentials credentials);

        /// <summary>
        /// Starts the test SQL connection.
        /// </summary>
        /// <returns></returns>
        Task StartTestSqlConnection(SqlCredentials credentials);

        /// <summary>
        /// Sets the attachability settings
        /// </summary>
        /// <param name="settings">Settings to be set</param>
        void SetAttachabilitySettings(AttachabilitySettings settings);

        /// <summary>
        /// Starts the set attachability settings.
        /// </summary>
        /// <returns></returns>
        Task StartSetAttachabilitySettings(AttachabilitySettings settings);

        /// <summary>
        /// Gets the attachability settings
        /// </summary>
        /// <returns>Attachability settings</returns>
        AttachabilitySettings GetAttachabilitySettings();

        /// <summary>
        /// Starts the get attachability settings.
        /// </summary>
        /// <returns></returns>
        Task<AttachabilitySettings> StartGetAttachabilitySettings();

        /// <summary>
        /// Gets the attachability settings or returns null result if cached data is not modified
        /// </summary>
        /// <returns>Attachability settings</returns>
        CachedResponse<AttachabilitySettings> CachedGetAttachabilitySettings(string knownETag);

        /// <summary>
        /// Starts the cached get attachability settings.
        /// </summary>
        /// <returns></returns>
        Task<CachedResponse<AttachabilitySettings>> StartCachedGetAttachabilitySettings(string knownETag);

        /// <summary>
        /// Gets the Core SQL instances
        /// </summary>
        /// <returns>List of all SQLInstanceCore objects</returns>
        CoreSqlInstances GetCoreSqlInstances();

        /// <summary>
        /// Starts the get core SQL instances.
        /// </summary>
        /// <returns></returns>
        Task<CoreSqlInstances> StartGetCoreSqlInstances();

        /// <summary>
        /// Gets the Core SQL instances or returns null result if cached data is not modified
        /// </summary>
        /// <returns>List of all SQLInstanceCore objects</returns>
        CachedResponse<CoreSqlInstances> CachedGetCoreSqlInstances(string knownETag);

        /// <summary>
        /// Starts the cached get core SQL instances.
        /// </summary>
        /// <returns></returns>
        Task<CachedResponse<CoreSqlInstances>> StartCachedGetCoreSqlInstances(string knownETag);

        /// <summary>
        /// Creates a job to make the sessions for a given restore point attachable.
        /// </summary>
        /// <param name="recoveryPointId">The restore point id to operate on.</param>
        /// <returns>The job id that was created</returns>
        Guid ForceAttachability(string recoveryPointId);

        /// <summary>
        /// Starts the force attachability.
        /// </summary>
        /// <returns></returns>
        Task<Guid> StartForceAttachability(string recoveryPointId);

        /// <summary>
        /// Verifies that the credentials provided are valid for the given agent still.
        /// </summary>
        /// <param name="agentId">The agent id to use when testing the credentials</param>
        /// <param name="credentials">The credentials to validate</param>
        void VerifySqlServerCredentials(string agentId, InstanceCredentials credentials);

        /// <summary>
        /// Starts the verify SQL server credentials.
        /// </summary>
        /// <returns></returns>
        Task StartVerifySqlServerCredentials(string agentId, InstanceCredentials credentials);
    }
}
