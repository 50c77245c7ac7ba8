/*
 * Abstract base for child jobs that search a single volume image. Only Locations,
 * IsIncludingSubdirectories and FileMasks are data members. The callback, the volume image, the
 * ManualResetEvent, the interruption check and the phase notifier exist only in the running
 * process. They let the job report matches, wait on Proceed, poll for cancellation and report
 * progress as two numbers and a text.
 */
using System;
using System.Runtime.Serialization;
using System.Threading;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.RecoveryPoints;

namespace Replay.Core.Contracts.FileSearch.Jobs
{
	[DataContract(Namespace = Constants.ServiceNamespace, Name = "abstractVolumeFileSearchJobRequest")]
	public abstract class AbstractVolumeFileSearchJobRequest : ChildBackgroundJobRequest
	{
		public FileSearchJobMatch FileMatchCallback { get; set; }

		public IVolumeImage VolumeImage { get; set; }
		
		[DataMember(Name = "locations")]
		public StringCollection Locations { get; set; }

		[DataMember(Name = "isIncludingSubdirectories")]
		public bool IsIncludingSubdirectories { get; set; }

		[DataMember(Name = "fileMasks")]
		public StringCollection FileMasks{ get; set; }

		public ManualResetEvent Proceed { get; set; }

		public Func<bool> IsInterrupting { get; set; }

		public Action<uint, uint, string> CurrentPhaseNotifier { get; set; }

		protected AbstractVolumeFileSearchJobRequest()
		{
		}
	}
}
