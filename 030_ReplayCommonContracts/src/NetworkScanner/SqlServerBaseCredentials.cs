namespace Replay.Common.Contracts.NetworkScanner
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
	/// Credentials providing the access to SQL data.
	/// </summary>
	[Serializable]
	[DataContract(Name = "sqlServerBaseCredentials", Namespace = ContractNamespace.V_2010_05)]
	public class SqlServerBaseCredentials
	{
        /// <summary>
        /// Gets or sets a login name.
        /// </summary>
        [DataMember(Name = "login")]
		public string Login { get; set; }

        /// <summary>
        /// Gets or sets an account password.
        /// </summary>
        [DataMember(Name = "password")]
		public string Password { get; set; }

        /// <summary>
        /// Gets or sets an SQL Server authentication type.
        /// </summary>
        [DataMember(Name = "sqlServerAuthenticationType")]
        public SqlServerAuthenticationType SqlServerAuthenticationType { get; set; }
    }
}
