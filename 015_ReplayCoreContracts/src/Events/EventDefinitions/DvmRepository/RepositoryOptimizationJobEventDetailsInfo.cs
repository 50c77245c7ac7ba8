/*
 * Holds details for repository optimization job events. It is built on
 * BackgroundJobEventDetailsInfo rather than RepositoryEventDetailsInfo, so it sets the inherited
 * RepositoryId itself and declares its own RepositoryName. The base receives the localized name of
 * BackgroundJobType.RepositoryOptimizationJob and an optional job summary.
 */
using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.Events.EventDefinitions.Jobs;
using Replay.Localization.Base.Contracts;

namespace Replay.Core.Contracts.Events.EventDefinitions.DvmRepository
{
	[DataContract(Name = "repositoryOptimizationJobEventDetailsInfo", Namespace = "http://vendor.example/management/api/2010/05")]
	public sealed class RepositoryOptimizationJobEventDetailsInfo : BackgroundJobEventDetailsInfo
	{
		/// <summary>
		/// Passes a null job summary to the three-argument constructor.
		/// </summary>
		public RepositoryOptimizationJobEventDetailsInfo(Guid repositoryId, string repositoryName): this(repositoryId, repositoryName, null)
		{
		}

		public RepositoryOptimizationJobEventDetailsInfo(Guid repositoryId, string repositoryName, string jobSummary)
			: base(BackgroundJobType.RepositoryOptimizationJob.ToLocalizedString(), jobSummary)
		{
			RepositoryName = repositoryName;
			RepositoryId = repositoryId;
		}

		[DataMember(Name = "repositoryName")]
		public string RepositoryName { get; set; }
	}
}
