/*
 * Background job request to resize a repository's dedupe cache, naming the repository by id and
 * giving the new size in bytes.
 */
using System;
using System.Runtime.Serialization;

using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.DedupeVolumeManager.Jobs
{
	[DataContract(Name = "resizeDedupeCacheJobRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class ResizeDedupeCacheJobRequest : BackgroundJobRequest
	{
		[DataMember(Name = "repositoryId")]
		public Guid RepositoryId { get; set; }

		[DataMember(Name = "newSizeInBytes")]
		public ulong NewSizeInBytes { get; set; }
	}
}
