using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication
{
	/// <summary>
	/// Remote Core summary info
	/// </summary>
	[Serializable]
	[DataContract(Name = "remoteMasterSummaryCoreInfo", Namespace = ApiNamespace.Namespace)]
	public class RemoteCoreSummaryInfo
	{
		/// <summary>
		/// Core ID
		/// </summary>
		[DataMember(Name = "id")]
		public Guid Id { get; set; }

		/// <summary>
		/// Core hostname
		/// </summary>
		[DataMember(Name = "hostName")]
		public string HostName { get; set; }

		/// <summary>
		/// Core version
		/// </summary>
		[DataMember(Name = "version")]
		public Version Version { get; set; }

		/// <summary>
		/// Show if Remote core support Replication Only repository
		/// </summary>
		[DataMember(Name = "isReplicationOnlyRepositorySupported ")]
		public bool IsReplicationOnlyRepositorySupported { get; set; }

	}
}
