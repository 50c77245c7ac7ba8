/*
 * Background job request for a whole file search. Only ServiceRequest is serialized. The match
 * callback, interruption check, phase notifier and volume image notifier are delegates that the
 * running job calls in process.
 */
using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.RecoveryPoints;

namespace Replay.Core.Contracts.FileSearch.Jobs
{
	[DataContract(Namespace = Constants.ServiceNamespace, Name = "fileSearchJobRequest")]
	public class FileSearchJobRequest : BackgroundJobRequest
	{
		[DataMember(Name = "serviceRequest")]
		public FileSearchRequest ServiceRequest { get; set; }

		public FileSearchJobMatch FileMatchCallback { get; set; }

		public Func<bool> IsInterrupting { get; set; }

		public Action<uint, uint, String> CurrentPhaseNotifier { get; set; }

		public Action<IVolumeImage> VolumeImageNotifier { get; set; }

		public FileSearchJobRequest() { }
	}
}
