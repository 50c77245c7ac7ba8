/*
 * Background job request for a download from the cloud, naming the cloud location, a file load
 * option and the local target path. It mirrors the upload request, with a target path in place of
 * a source path.
 */
using System;
using System.Runtime.Serialization;

using Replay.Common.Contracts.Cloud;
using Replay.Common.Contracts.Cloud.WindowsAzure.Deployment;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.Cloud
{
	[DataContract(Name = "downloadFromCloudJobRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class DownloadFromCloudJobRequest : BackgroundJobRequest
	{
		[DataMember(Name = "location")]
		public CloudLocation Location { get; set; }

		[DataMember(Name = "fileLoadOption")]
		public FileLoadOption FileLoadOption { get; set; }

		[DataMember(Name = "targetPath")]
		public String TargetPath { get; set; }
	}
}
