/*
 * Status record for one file search, sent on the wire as fileSearchStatusInfo. It reports the
 * agent's display name, progress, result count, job status, the directory being scanned and the
 * volume image timestamp. It also embeds the original FileSearchRequest.
 */
using System;
using System.Runtime.Serialization;
using Replay.Reporting.Contracts;

namespace Replay.Core.Contracts.FileSearch
{
	[DataContract(Namespace = Constants.ServiceNamespace, Name = "fileSearchStatusInfo")]
	public class FileSearchInfo
	{
		[DataMember(Name = "agentDisplayName")]
		public String AgentDisplayName { get; set; }

		[DataMember(Name = "id")]
		public Guid Id { get; set; }

		[DataMember(Name = "progress")]
		public uint Progress { get; set; }

		[DataMember(Name = "resultsCount")]
		public uint ResultsCount { get; set; }

		[DataMember(Name = "status")]
		public JobStatus Status { get; set; }

		[DataMember(Name = "request")]
		public FileSearchRequest Request { get; set; }

		[DataMember(Name = "currentDirectory")]
		public String CurrentDirectory { get; set; }

		[DataMember(Name = "volumeImageTimestamp")]
		public DateTime VolumeImageTimestamp { get; set; }

		public FileSearchInfo() { }
	}
}
