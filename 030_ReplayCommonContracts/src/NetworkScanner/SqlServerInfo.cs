namespace Replay.Common.Contracts.NetworkScanner
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// SQL Server information, containing its instance, server name and state.
    /// </summary>
    [Serializable]
    [DataContract(Name = "sqlServerInfo", Namespace = ContractNamespace.V_2010_05)]
    public class SqlServerInfo
    {
        /// <summary>
        /// Gets or sets an identifier of the SQL Server instance.
        /// </summary>
        [DataMember(Name = "fullName")]
        public string FullName { get; set; }

        /// <summary>
        /// Gets or sets credentials providing the access to SQL data.
        /// </summary>
        [DataMember(Name = "sqlServerBaseCredentials")]
        public SqlServerBaseCredentials Credentials { get; set; }

        /// <summary>
        /// Gets or sets the SQL Server instance name.
        /// </summary>
        [DataMember(Name = "instanceName")]
        public string InstanceName { get; set; }

        /// <summary>
        /// Gets or sets a name of the machine for the SQL Server instance.
        /// </summary>
        [DataMember(Name = "machineHostName")]
        public string MachineHostName { get; set; }

        /// <summary>
        /// Gets or sets a version of the SQL Server instance.
        /// </summary>
        [DataMember(Name = "version")]
        public string Version { get; set; }

        /// <summary>
        /// Gets or sets an SQL Server authentication type.
        /// </summary>
        [DataMember(Name = "authenticationType")]
        public SqlServerAuthenticationType AuthenticationType { get; set; }
    }
}
