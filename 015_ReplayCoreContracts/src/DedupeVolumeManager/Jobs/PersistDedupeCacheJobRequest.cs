/*
 * Background job request to persist a dedupe cache, giving the primary and secondary cache paths,
 * the cache size and the repository type the cache belongs to.
 */
using System.Runtime.Serialization;

using Replay.Common.Contracts.Repositories;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.DedupeVolumeManager.Jobs
{
	[DataContract(Name = "persistDedupeCacheJobRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class PersistDedupeCacheJobRequest : BackgroundJobRequest
	{
		[DataMember(Name = "primaryCachePath")]
		public string PrimaryCachePath { get; set; }

		[DataMember(Name = "secondaryCachePath")]
		public string SecondaryCachePath { get; set; }

		[DataMember(Name = "dedupeCacheSize")]
		public ulong DedupeCacheSize { get; set; }

		[DataMember(Name = "repository")]
		public RepositoryType Repository { get; set; }
	}
}
