namespace Replay.Core.Contracts.Sql
{
    using System;

    using Replay.Common.Contracts.Metadata.Sql;
    using Replay.Core.Contracts.Agents;
    using Replay.Core.Contracts.CredentialsVault;
    using Replay.ServiceHost.Contracts.Services;

    /// <summary>Contract for service handling Microsoft SQL Server related tasks</summary>
    public interface ISqlService : IConfigurableService<SqlConfiguration>
    {
        /// <summary>Occurs when whether Core was able to attach SQL databases</summary>
        event EventHandler<NightlyJobAgentEventArgs> AttachabilityChecked;

        /// <summary>Tests connection with instances of MSSQL servers installed on the Core and validates whether it would be possible to use those instances for attachability check</summary>
        /// <param name="credentials"/>
        /// <param name="credentialsVaultHelper"/>
        void TestSqlConnection(SqlCredentials credentials, ICredentialsVaultHelper credentialsVaultHelper);
        /// <summary>Creates an attachability job and returns its id</summary>
        /// <param name="recoveryPointId"/>
        /// <returns/>
        Guid ForceAttachability(string recoveryPointId);

        /// <summary>Sets attachability settings used for SQL server attachability check</summary>
        /// <param name="settings"/>
        void SetAttachabilitySettings(AttachabilitySettings settings);

        /// <summary>Gets the attachability settings on the Core.</summary>
        AttachabilitySettings GetAttachabilitySettings();

        /// <summary>Gets the Core SQL instances.</summary>
        CoreSqlInstances GetCoreSqlInstances();

        /// <summary>Tests connection with instance of MSSQL server installed on the Protected machine</summary>
        /// <param name="agentId"/>
        /// <param name="instanceCredentials"/>
        void TestSqlConnection(Guid agentId, InstanceCredentials instanceCredentials);
    }
}
