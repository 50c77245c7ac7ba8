using Replay.Common.Contracts.Cloud.Amazon;

namespace Replay.Common.Contracts.Cloud.Amazon.Glacier
{
	/// <summary>
	/// Interface communication for amazon s3 that funtionality over backup data.
	/// </summary>
	public interface IAmazonGlacierCloudProvider : IAmazonCloudProvider
	{
		/// <summary>
		/// Gets the amazon jobs info from api.
		/// </summary>
		AmazonGlacierJobInfo GetGlacierJobInfo(string jobId, string vaultName);

		/// <summary>
		/// Start amazon glacier retrieval job for specified archive.
		/// </summary>
		/// <returns>Started job Id</returns>
		string StartAmazonGlacierRetrievalJob(string archiveId, AmazonGlacierTier tier, string vaultName);
	}
}
