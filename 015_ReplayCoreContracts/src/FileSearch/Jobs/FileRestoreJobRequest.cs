/*
 * Background job request that restores found files. It carries the files to restore, the
 * destination path and a FileRestoreVersioning value, and all three are data members.
 */
using System.Runtime.Serialization;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.FileSearch.Jobs
{
	[DataContract(Namespace = Constants.ServiceNamespace, Name = "fileRestoreJobRequest")]
	public class FileRestoreJobRequest : BackgroundJobRequest
	{
		[DataMember(Name = "fileInfos")]
		public FoundFileInfoCollection FileInfos { get; set; }

		[DataMember(Name = "pathToRestore")]
		public string PathToRestore { get; set; }

		[DataMember(Name = "versioning")]
		public FileRestoreVersioning Versioning { get; set;}

		public FileRestoreJobRequest() { }
	}
}
