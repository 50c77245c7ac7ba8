/*
 * Holds repository details for a failed version deletion. It adds the ulong VersionNumber to the
 * repository id, name and optional error that the base constructor handles.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Events.EventDefinitions.DvmRepository
{
	[DataContract(Name = "repositoryVersionDeleteErrorDetailsInfo", Namespace = "http://vendor.example/management/api/2010/05")]
	public class RepositoryVersionDeleteErrorDetailsInfo : RepositoryEventDetailsInfo
	{
		public RepositoryVersionDeleteErrorDetailsInfo(Guid repositoryId, string repositoryName, Exception exception, ulong versionNumber)
			: base(repositoryId, repositoryName, exception)
		{
			VersionNumber = versionNumber;
		}
		
		[DataMember(Name = "versionNumber")]
		public ulong VersionNumber { get; set; }
	}
}
