using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata;

namespace Replay.Common.Contracts.Virtualization.ESXi
{
    [DataContract(Name = "esxServerSummaryRequest", Namespace = MasterProtocol.Namespace)]
    public class EsxServerSummaryRequest
    {
        /// <summary>
        /// Initializes a new instance of the EsxServerSummaryRequest class
        /// </summary>
        public EsxServerSummaryRequest()
        {
            // Only the parameterless constructor sets -1. The three-argument constructor stores
            // whatever port it is given.
            VcenterPort = -1;
        }

        public EsxServerSummaryRequest(string host, int port, BaseCredentials credentials) 
        {
            VcenterHost = host;
            VcenterPort = port;
            Credentials = credentials;
        }

        /// <summary>
        /// Specifies a name of the computer where the ESX server is installed
        /// </summary>
        [DataMember(Name = "vcenterHost")]
        public string VcenterHost { get; set; }

        /// <summary>
        /// Specifies a port number for remote connections to the ESX server
        /// </summary>
        [DataMember(Name = "vcenterPort")]
        public int VcenterPort { get; set; }

        /// <summary>
        /// Specifies the logon name of the account by which the connection will be made
        /// </summary>
        [Obsolete("Use Credentials instead.")]
        [DataMember(Name = "userName")]
        public string UserName { get; set; }

        /// <summary>
        /// Specifies an account password
        /// </summary>
        [Obsolete("Use Credentials instead.")]
        [DataMember(Name = "password")]
        public string Password { get; set; }

        [DataMember(Name = "agentId")]
        public string AgentId { get; set; }

		[DataMember(Name = "credentials")]
		public BaseCredentials Credentials { get; set; }

		/// <summary>
		/// Moves the legacy UserName/Password into Credentials only when Credentials is null or
		/// lacks a user name or password, and both legacy fields are non-empty. After the move the
		/// legacy fields hold empty strings.
		/// </summary>
		public static void HandleObsoleteCredentialsContracts(EsxServerSummaryRequest request)
		{
			// Complete Credentials take precedence. In that case the legacy fields are left
			// unchanged.
			if (request.Credentials == null ||
				string.IsNullOrEmpty(request.Credentials.UserName) ||
				string.IsNullOrEmpty(request.Credentials.PasswordDecrypted))
			{
				if (!string.IsNullOrEmpty(request.UserName) && !string.IsNullOrEmpty(request.Password))
				{
					request.Credentials = new BaseCredentials() { UserName = request.UserName, PasswordDecrypted = request.Password };
					request.UserName = string.Empty;
					request.Password = string.Empty;
				}
			}
		}
    }
}
