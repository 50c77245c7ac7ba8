/*
 * Background job request for an upload to the cloud, with the cloud location, a file load option
 * and the local source path. It is the counterpart of the download request.
 */
using System.Runtime.Serialization;

using Replay.Common.Contracts.Cloud;
using Replay.Common.Contracts.Cloud.WindowsAzure.Deployment;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.Cloud
{
	[DataContract(Name = "uploadToCloudJobRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class UploadToCloudJobRequest : BackgroundJobRequest
	{
		[DataMember(Name = "location")]
		public CloudLocation Location { get; set; }

		[DataMember(Name = "fileLoadOption")]
		public FileLoadOption FileLoadOption { get; set; }

		[DataMember(Name = "sourcePath")]
		public string SourcePath { get; set; }
	}
}
