/*
 * Holds repository details that identify a file by Guid. The constructor uses the two-argument
 * base constructor, so it attaches no exception. The contract name omits the word Event.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Events.EventDefinitions.DvmRepository
{
	[DataContract(Name = "repositoryFileSpecificationInfo", Namespace = "http://vendor.example/management/api/2010/05")]
	public class RepositoryFileSpecificationDetailsInfo : RepositoryEventDetailsInfo
	{
		public RepositoryFileSpecificationDetailsInfo(Guid repositoryId, string repositoryName, Guid fileId)
			: base(repositoryId, repositoryName)
		{
			FileId = fileId;
		}

		[DataMember(Name = "fileId")]
		public Guid FileId { get; set; }
	}
}
