namespace Replay.Core.Contracts.Sql
{
    using System;
    using System.ComponentModel;
    using System.ServiceModel;
    using System.ServiceModel.Web;

    using WCFClientBase;

    using Replay.Common.Contracts.Metadata.Sql;
    using Replay.ServiceHost.Contracts.Hosting;


    /// <summary>Indicates which SQL instance to use for attachability checks</summary>
    public enum AttachabilityTarget
    {
        /// <summary>Use default instance on non-SuSE Linux Core, i.e. default MSSQL on Core box.</summary>
        Default,

        /// <summary>Use SQL instance on Core virtual machine.</summary>
        Core,

        /// <summary>Use SQL instance on protected machine.</summary>
        Agent,
    }

    /// <summary>Interface for SQL management service</summary>
    [ServiceContract(Namespace = "http://backupvendor.example/management/api/2010/05")]
    [ManagementService("sql/")]
    [Description("This interface manages how Microsoft SQL Server databases are handled. Through this interface, the attachability settings for SQL servers can be retrieved and set. In addition, attachability can be forced. SQL connections can be tested via this interface as well.")]
    public interface ISqlManagement
    {
        /// <summary>Tests connection with the given credentials</summary>
        /// <param name="credentials"/>
        [WebInvoke(UriTemplate = "connection", Method = "PUT")]
        [Description("Tests connection with instances of MSSQL servers installed on the Core and validates whether it would be possible to use those instances for attachability check")]
        [FaultContract(typeof(ServerError))]
        void TestSqlConnection(SqlCredentials credentials);

        /// <summary>Sets attachability settings used for SQL server attachability check</summary>
        /// <param name="settings"/>
        [WebInvoke(UriTemplate = "attachabilitySettings", Method = "PUT")]
        [Description("Sets core-level attachability settings")]
        [FaultContract(typeof(ServerError))]
        void SetAttachabilitySettings(AttachabilitySettings settings);

        /// <summary>Gets the attachability settings on the Core.</summary>
        [WebGet(UriTemplate = "attachabilitySettings")]
        [Description("Gets core-level attachability settings")]
        [FaultContract(typeof(ServerError))]
        AttachabilitySettings GetAttachabilitySettings();

        /// <summary>Gets the Core SQL instances.</summary>
        [WebGet(UriTemplate = "coreSqlInstances")]
        [Description("Gets core-level attachability settings")]
        [FaultContract(typeof(ServerError))]
        CoreSqlInstances GetCoreSqlInstances();

        /// <summary>Creates an attachability job and returns its id</summary>
        /// <param name="recoveryPointId"/>
        /// <returns/>
        [WebInvoke(UriTemplate = "recoveryPoints/forceAttachability", Method = "POST")]
        [Description("Force attachability job for agent with given ID")]
        [FaultContract(typeof(ServerError))]
        Guid ForceAttachability(string recoveryPointId);

        /// <summary>Tests connection with instance of MSSQL server installed on the Protected machine</summary>
        /// <param name="agentId"/>
        /// <param name="credentials"/>
        [WebInvoke(UriTemplate = "verifySqlServerCredentials/{agentId}", Method = "POST")]
        [Description("Tests connection to Sql server")]
        [FaultContract(typeof(ServerError))]
        void VerifySqlServerCredentials(string agentId, InstanceCredentials credentials);
    }
}
