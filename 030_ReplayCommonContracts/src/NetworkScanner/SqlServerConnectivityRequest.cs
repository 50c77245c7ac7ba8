namespace Replay.Common.Contracts.NetworkScanner
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
	/// Connectivity request.
	/// </summary>
	[Serializable]
	[DataContract(Name = "sqlServerConnectivityRequest", Namespace = ContractNamespace.V_2010_05)]
    public class SqlServerConnectivityRequest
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
        public SqlServerBaseCredentials SqlServerBaseCredentials { get; set; }
    }
}
