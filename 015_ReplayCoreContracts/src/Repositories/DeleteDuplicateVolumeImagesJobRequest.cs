using System;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// Delete duplicated volume images job request contract.
    /// </summary>
	public class DeleteDuplicateVolumeImagesJobRequest : ChildBackgroundJobRequest
	{
		/// <summary>
		/// Gets or sets the repository id.
		/// </summary>
		public Guid RepositoryId { get; set; }
	}
}
