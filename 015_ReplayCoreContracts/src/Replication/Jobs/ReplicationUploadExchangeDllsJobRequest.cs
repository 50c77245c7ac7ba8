using System;
using System.Runtime.Serialization;

using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.Exchange;

namespace Replay.Core.Contracts.Replication.Jobs
{
	/// <summary>
	/// Input data for <see cref="Core.Jobs.ReplicationUploadExchangeDllsJob"/>.
	/// </summary>
	[DataContract(Name = "replicationUploadExchangeDllsJobRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class ReplicationUploadExchangeDllsJobRequest : ChildBackgroundJobRequest
	{
		/// <summary>
		/// The dictionary starts empty. It is serialized under dllsToUpload, keyed by file name.
		/// </summary>
		public ReplicationUploadExchangeDllsJobRequest()
		{
			this.DllsToUpload = new FileNameDictionary();
		}

		/// <summary>
		/// FileName to version dictionary to upload.
		/// </summary>
		/// <value>
		/// The dlls to upload.
		/// </value>
		[DataMember(Name = "dllsToUpload")]
		public FileNameDictionary DllsToUpload { get; set; }

		/// <summary>
		/// Exchange versions whose DLLs are uploaded, along with the target slave core.
		/// </summary>
		[DataMember(Name = "exchangeVersions")]
		public ExchangeServerVersions ExchangeVersions { get; set; }

		[DataMember(Name = "slaveCoreId")]
		public Guid SlaveCoreId { get; set; }
	}
}
