/*
 * Stores the time markers of the background job sender: a start time, a pointer and an end time
 * for new jobs, and an end time for old jobs. They persist through data contract and binary
 * serialization.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.CloudCommunication
{
	[DataContract(Name = "CoreBackgroundJobsSenderServiceConfig", Namespace = "http://ralridor.com/management/api/2010/05")]
	[Serializable]
	public class CoreBackgroundJobsSenderServiceConfiguration
	{
		/// <summary>
		/// Field initializers run for each instance, so the end-time default is the UTC time at
		/// construction, not at type load.
		/// </summary>
		private readonly DateTime _defaultSendingNewBackgroundJobsStartTime = DateTime.MaxValue;
		private readonly DateTime _defaultSendingNewBackgroundJobsEndTime = DateTime.UtcNow;

		/// <summary>
		/// Start and pointer begin at DateTime.MaxValue, and both end times get the same captured
		/// instant. Deserialization skips this constructor, so stored values are used as they are.
		/// </summary>
		public CoreBackgroundJobsSenderServiceConfiguration()
		{
			SendingNewBackgroundJobsStartTime = _defaultSendingNewBackgroundJobsStartTime;
			SendingNewBackgroundJobsPointer = _defaultSendingNewBackgroundJobsStartTime;
			SendingNewBackgroundJobsEndTime = _defaultSendingNewBackgroundJobsEndTime;
			SendingOldBackgroundJobsEndTime = _defaultSendingNewBackgroundJobsEndTime;
		}

		[DataMember(Name = "sendingNewBackgroundJobsStartTime")]
		public DateTime SendingNewBackgroundJobsStartTime { get; set; }

		[DataMember(Name = "sendingNewBackgroundJobsPointer")]
		public DateTime SendingNewBackgroundJobsPointer { get; set; }

		[DataMember(Name = "sendingNewBackgroundJobsEndTime")]
		public DateTime SendingNewBackgroundJobsEndTime { get; set; }

		[DataMember(Name = "sendingOldBackgroundJobsEndTime")]
		public DateTime SendingOldBackgroundJobsEndTime { get; set; }
	}
}
