/*
 * Stores the time markers of the event sender: start, pointer and end times for new events, and an
 * end time for old events, with the same serialization as the job sender settings.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.CloudCommunication
{
	[DataContract(Name = "CoreEventsSenderServiceConfig", Namespace = "http://ralridor.com/management/api/2010/05")]
	[Serializable]
	public class CoreEventsSenderServiceConfiguration
	{
		/// <summary>
		/// The pointer here starts at DateTime.MinValue, while the background job sender settings
		/// start their pointer at MaxValue.
		/// </summary>
		private readonly DateTime _defaultSendingNewEventsStartTime = DateTime.MaxValue;
		private readonly DateTime _defaultSendingNewEventsPointer = DateTime.MinValue;
		/// <summary>
		/// Captured once per instance at construction, and both end-time properties receive this
		/// same instant.
		/// </summary>
		private readonly DateTime _defaultSendingNewEventsEndTime = DateTime.UtcNow;

		public CoreEventsSenderServiceConfiguration()
		{
			SendingNewEventsStartTime = _defaultSendingNewEventsStartTime;
			SendingNewEventsPointer = _defaultSendingNewEventsPointer;
			SendingNewEventsEndTime = _defaultSendingNewEventsEndTime;
			SendingOldEventsEndTime = _defaultSendingNewEventsEndTime;
		}

		[DataMember(Name = "sendingNewEventsStartTime")]
		public DateTime SendingNewEventsStartTime { get; set; }

		[DataMember(Name = "sendingNewEventsPointer")]
		public DateTime SendingNewEventsPointer { get; set; }

		[DataMember(Name = "sendingNewEventsEndTime")]
		public DateTime SendingNewEventsEndTime { get; set; }

		[DataMember(Name = "sendingOldEventsEndTime")]
		public DateTime SendingOldEventsEndTime { get; set; }
	}
}
