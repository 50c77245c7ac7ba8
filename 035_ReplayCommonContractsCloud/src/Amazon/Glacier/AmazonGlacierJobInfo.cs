/*
 * Carries Amazon Glacier job details between services as a data contract, also marked
 * Serializable; DataMember names fix the camel-case wire names, so renaming a property leaves the
 * contract unchanged.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Cloud.Amazon.Glacier
{
	[DataContract(Namespace = "http://ralridor.com/management/api/2010/05", Name = "amazonGlacierJobInfo")]
	[Serializable()]
	public class AmazonGlacierJobInfo
	{
		[DataMember(Name = "jobId")]
		public string JobId { get; set; }

		[DataMember(Name = "jobDescription")]
		public string JobDescription { get; set; }

		[DataMember(Name = "archiveId")]
		public string ArchiveId { get; set; }

		[DataMember(Name = "retrievalByteRange")]
		public string RetrievalByteRange { get; set; }

		[DataMember(Name = "tier")]
		public string Tier { get; set; }

		[DataMember(Name = "isCompleted")]
		public bool IsCompleted { get; set; }

		[DataMember(Name = "status")]
		public string Status { get; set; }

		/// <summary>
		/// Kept apart from IsCompleted, so a finished job can still report that it did not succeed.
		/// </summary>
		[DataMember(Name = "isCompletedSuccessfully")]
		public bool IsCompletedSuccessfully { get; set; }

	}
}
