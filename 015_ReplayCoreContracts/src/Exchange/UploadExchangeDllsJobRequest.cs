/*
 * Job request kept only so that stored events of this shape can still be deserialized. It carries
 * a map of DLL file names to target paths, the Exchange versions and the id of another core.
 */
using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.Exchange
{
	[Obsolete("This class is left for deserialization of the old events only.")]
	[DataContract(Namespace = Constant.ApiNamespace, Name = "uploadExchangeDllsJobRequest")]
	public class UploadExchangeDllsJobRequest : BackgroundJobRequest
	{
		public UploadExchangeDllsJobRequest()
		{
			DllsToUpload = new FileNameDictionary();
		}

		[DataMember(Name = "dllsToUpload")]
		public FileNameDictionary DllsToUpload { get; set; }

		[DataMember(Name = "exchangeVersions")]
		public ExchangeServerVersions ExchangeVersions { get; set; }

		[DataMember(Name = "slaveCoreId")]
		public string SlaveCoreId { get; set; }
	}
}
