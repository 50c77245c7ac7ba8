using System;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.Repositories
{
	/// <summary>
	/// Background job driving repository integrity check
	/// </summary>
	public interface ICheckRepositoryIntegrityJob : IParentBackgroundJob
	{
		/// <summary>
		/// Identifies the repository whose integrity this job checks.
		/// </summary>
		Guid RepositoryId { get; }
	}
}
