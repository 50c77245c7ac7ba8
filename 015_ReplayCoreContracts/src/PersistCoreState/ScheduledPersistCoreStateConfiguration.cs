/*
 * Scheduling configuration for persisting core state. It sets which kinds of data to persist,
 * together with an hourly schedule.
 */
using System;
using System.Runtime.Serialization;

using Replay.Core.Contracts.Scheduling;
using Replay.Core.Contracts.PersistCoreState;

namespace Replay.Core.Contracts.PersistCoreState
{
	[Serializable]
	[DataContract(Namespace = Constants.ServiceNamespace, Name = "scheduledPersistCoreStateConfiguration")]
	public class ScheduledPersistCoreStateConfiguration : SchedulingConfiguration
	{
		public const int DefaultPersistCoreStateInterval = 6;

		public ScheduledPersistCoreStateConfiguration()
		{
			// By default all kinds of data are persisted.
			PersistCoreStateDataKinds = PersistCoreStateDataKinds.All;
			// The default schedule is an HourlyScheduleConfiguration with an Interval of 6.
			// Assigning ScheduleConfiguration afterwards replaces it.
			ScheduleConfiguration = new HourlyScheduleConfiguration { Interval = DefaultPersistCoreStateInterval };
		}

		[DataMember(Name = "persistCoreStateDataKinds")]
		public PersistCoreStateDataKinds PersistCoreStateDataKinds { get; set; }
	}
}
