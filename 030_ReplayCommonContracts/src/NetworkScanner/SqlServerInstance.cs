namespace Replay.Common.Contracts.NetworkScanner
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
	/// SQL Server instance.
	/// </summary>
	[Serializable]
	[DataContract(Name = "sqlServerInstance", Namespace = ContractNamespace.V_2010_05)]
    public class SqlServerInstance
	{
        /// <summary>
        /// Gets or sets an identifier of the SQL Server instance.
        /// </summary>
        [DataMember(Name = "fullName")]
        public string FullName { get; set; }

        /// <summary>
        /// Gets or sets the SQL Server instance name.
        /// </summary>
        [DataMember(Name = "instanceName")]
        public string InstanceName { get; set; }

        /// <summary>
        /// Gets or sets the name of the machine for the SQL Server instance.
        /// </summary>
        [DataMember(Name = "machineHostName")]
        public string MachineHostName { get; set; }

        /// <summary>
        /// Gets or sets the IP address of the machine for the SQL Server instance.
        /// </summary>
        [DataMember(Name = "machineIpAddress")]
        public string MachineIpAddress { get; set; }
    }
}
