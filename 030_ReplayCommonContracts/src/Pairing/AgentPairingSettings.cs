using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Transfer;

namespace Replay.Common.Contracts.Pairing
{
	/// <summary>
	/// Contains Agent settings required to communicate with Core.
	/// </summary>
	[DataContract(Name = "agentPairingSettings", Namespace = "http://ralridor.com/management/api/2010/05")]
	[Serializable]
	public class AgentPairingSettings
	{
		/// <summary>
		/// Gets or sets the agent id.
		/// </summary>
		[DataMember(Name = "agentId")]
		public Guid AgentId
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the Core id.
		/// </summary>
		[DataMember(Name = "coreId")]
		public Guid CoreId
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the Core name.
		/// </summary>
		/// <remarks>
		/// Need for Reporting service to be able to make effective Db queries.
		/// </remarks>
		[DataMember(Name = "coreName", EmitDefaultValue = false)]
		public string CoreName
		{
			// EmitDefaultValue false leaves this element out of the message when it is null.
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the agent client certificate thumbprint to prove the connection is from Core.
		/// </summary>
		[DataMember(Name = "coreClientCertThumbprint", EmitDefaultValue = false)]
		public string CoreClientCertificateThumbprint
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the serialized client certificate.
		/// </summary>		
		[DataMember(Name = "serializedClientCert", EmitDefaultValue = false)]
		public string SerializedClientCertificate
		{
			get;
			set;
		}

		/// <summary>
		/// Gets a flag that indicates whether Agent is present on a cluster node.
		/// </summary>
		[Obsolete("Not used anymore", true)]
		[DataMember(Name = "isClusterNode")]
		public bool IsClusterNode
		{
			get;
			set;
		}

		/// <summary>
		/// Gets the O3E service credentials.
		/// </summary>
		[DataMember(Name = "o3ECredentials")]
		public CommonO3ECredentials O3ECredentials
		{
			get;
			set;
		}
	}
}
