/*
 * Data contract with a server's host, display name and id. The KnownType entry lets an
 * O3EServerSummaryInfo travel wherever this base type is declared.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.O3E.Phantom.ServerManagement
{
	[DataContract(
		Name = "o3ePhantomServerBasicInfo",
		Namespace = "http://backupvendor.example/management/api/2010/05"
	)]
	[KnownType(typeof(O3EServerSummaryInfo))]
	public class O3EServerBasicInfo
	{
		[DataMember(Name = "host")]
		public string Host { get; set; }

		[DataMember(Name = "displayName")]
		public string DisplayName { get; set; }

		[DataMember(Name = "serverId")]
		public Guid ServerId { get; set; }
	}
}
