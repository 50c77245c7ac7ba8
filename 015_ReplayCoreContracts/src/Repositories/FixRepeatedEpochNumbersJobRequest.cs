using System;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// Fix repeated epoch numbers job request contract.
    /// </summary>
	public class FixRepeatedEpochNumbersJobRequest : ChildBackgroundJobRequest
	{
		/// <summary>
		/// Gets or sets the repository id.
		/// </summary>
		public Guid RepositoryId { get; set; }
	}
}
