using Replay.Common.Contracts.Cloud.Amazon.Seeding;

using System.Collections.Generic;

namespace Replay.Common.Contracts.Cloud.Amazon
{
	/// <summary>
	/// Interface communication for Amazon s3.
	/// </summary>
	public interface IAmazonCloudProvider : ICloudProvider
	{
		// Seeding

		/// <summary>
		/// Validate seed job request.
		/// </summary>
		void ValidateRequest(SeedJobRequest request);

		/// <summary>
		/// Creates seed job.
		/// </summary>
		void CreateJob(SeedJobRequest request);
		
		/// <summary>
		/// Updates seed job.
		/// </summary>
		void UpdateJob(string jobId, SeedJobRequest request);

		/// <summary>
		/// Cancels seed job.
		/// </summary>
		void CancelJob(string jobId);

		/// <summary>
		/// Returns the list of seed jobs.
		/// </summary>
		IEnumerable<SeedJob> SeedJobList();
	}
}
