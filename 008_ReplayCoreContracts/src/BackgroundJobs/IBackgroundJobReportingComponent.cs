namespace Replay.Core.Contracts.BackgroundJobs
{
	using System;
	using System.Collections.Generic;
	using Replay.Core.Contracts.Events.EventDefinitions;

	/// <summary>
	/// Defines a common interface for components that are responsible for supporting
	/// the raising of job events.
	/// </summary>
	public interface IBackgroundJobReportingComponent
    {
		/// <summary>
		/// Returns the type of event that should be used to create an event of
		/// the specified event type.
		/// </summary>
		Type SelectEventType(BackgroundJobEventType eventType);

		/// <summary>
		/// Returns any additional information that should be included with the event when
		/// it is raised for the specified event type.
		/// </summary>
		IEnumerable<EventDetailsInfo> SelectDetailsInfo(BackgroundJobEventType eventType);

		/// <summary>
		/// Returns whatever the specified event type is supported or not. 
		/// </summary>
		bool IsEventSupported(BackgroundJobEventType eventType);
	}
}
