/*
 * Background job request to optimize one repository, also usable through
 * IRepositoryBackgroundJobRequest.
 */
using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.RecoveryPoints
{
	[DataContract(Name = "repositoryOptimizationJobRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class RepositoryOptimizationJobRequest : BackgroundJobRequest, IRepositoryBackgroundJobRequest
	{
		/// <summary>
		/// Serialized as "RepositoryId" with a capital R, unlike the camel-case names beside it;
		/// renaming it changes the wire format.
		/// </summary>
		[DataMember(Name = "RepositoryId")]
		public Guid RepositoryId { get; set; }

		[DataMember(Name = "forceRebuildPlan")]
		public bool ForceRebuildPlan { get; set; }
	}
}
