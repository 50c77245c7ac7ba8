/*
 * Holds repository details for a failed file deletion. It adds a numeric FileId to the id, name
 * and optional error handled by RepositoryEventDetailsInfo.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Events.EventDefinitions.DvmRepository
{
	[DataContract(Name = "repositoryFileDeleteErrorDetailsInfo", Namespace = "http://vendor.example/management/api/2010/05")]
	public class RepositoryFileDeleteErrorDetailsInfo : RepositoryEventDetailsInfo
	{
		public RepositoryFileDeleteErrorDetailsInfo(Guid repositoryId, string repositoryName, Exception exception, ulong fileId)
			: base(repositoryId, repositoryName, exception)
		{
			FileId = fileId;
		}
		
		/// <summary>
		/// FileId here is a ulong, unlike the Guid FileId in
		/// RepositoryFileSpecificationDetailsInfo.
		/// </summary>
		[DataMember(Name = "fileId")]
		public ulong FileId { get; set; }
	}
}
