/*
 * Defines the generic background job events and their payloads, which the job-specific
 * attachability events name as ParentEventType. BackgroundJobEventDetailsInfo carries a job type
 * and an optional summary and is the base for job-specific payloads such as the nightly
 * attachability one. BackgroundJobFailedToStartEventDetailsInfo instead carries a job name and an
 * error message. Every event here uses Appliance scope. The start, completion, failure and
 * cancellation events are disabled by default, while queueing, settings changes, cancellation
 * problems and start failures are enabled.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Events.EventDefinitions.Jobs
{
    [DataContract(Name = "backgroundJobEventDetails", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class BackgroundJobEventDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// Sets only JobType, so JobSummary keeps its default of null.
        /// </summary>
        public BackgroundJobEventDetailsInfo(string jobType)
        {
            JobType = jobType;
        }

        /// <summary>
        /// Assigns both fields without checks; subclasses such as the nightly attachability payload
        /// call this one and pass null when they have no summary.
        /// </summary>
        public BackgroundJobEventDetailsInfo(string jobType, string jobSummary)
        {
            JobType = jobType;
            JobSummary = jobSummary;
        }

        [DataMember(Name = "jobType")]
        public string JobType { get; set; }

        [DataMember(Name = "jobSummary")]
        public string JobSummary { get; set; }
    }

    [DataContract(Name = "backgroundJobFailedToStartEventDetails", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class BackgroundJobFailedToStartEventDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// AgentIds starts as an empty collection rather than null, so the payload names no agents;
        /// the job is identified by JobName, not by JobType.
        /// </summary>
        public BackgroundJobFailedToStartEventDetailsInfo(string name, string errorMessage)
        {
            AgentIds = new Agents.AgentIdsCollection();
            JobName = name;
            ErrorMessage = errorMessage;
        }

        [DataMember(Name = "jobName")]
        public string JobName { get; set; }

        [DataMember(Name = "errorMessage")]
        public string ErrorMessage { get; set; }
    }

    /// <summary>
    /// Suspension and resumption carry the bare EventDetailsInfo payload, so they have no job
    /// fields.
    /// </summary>
    [Event(EventLevel.Information, EventScope.Appliance, EnabledByDefault = true)]
    public class BackgroundJobsProcessingSuspendedEvent: EventBase<EventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.BackgroundJobsProcessingSuspendedEvent;
    }

    [Event(EventLevel.Information, EventScope.Appliance, EnabledByDefault = true)]
    public class BackgroundJobsProcessingResumedEvent: EventBase<EventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.BackgroundJobsProcessingResumedEvent;
    }

    #region BackgroundJobs

    /// <summary>
    /// Disabled by default like the completed, failed and canceled events below; job-specific
    /// started events link here through ParentEventType.
    /// </summary>
    [Event(EventLevel.Information, EventScope.Appliance, EnabledByDefault = false)]
    public class BackgroundJobStartedEvent : EventBase<BackgroundJobEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.BackgroundJobStartedEvent;
    }

    [Event(EventLevel.Information, EventScope.Appliance, EnabledByDefault = false)]
    public class BackgroundJobCompletedEvent : EventBase<BackgroundJobEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.BackgroundJobCompletedEvent;
    }

    [Event(EventLevel.Error, EventScope.Appliance, EnabledByDefault = false)]
    public class BackgroundJobFailedEvent : EventBase<BackgroundJobEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.BackgroundJobFailedEvent;
    }

    [Event(EventLevel.Warning, EventScope.Appliance, EnabledByDefault = false)]
    public class BackgroundJobCanceledEvent : EventBase<BackgroundJobEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.BackgroundJobCanceledEvent;
    }

    /// <summary>
    /// The event is excess. Thoughtless usage may cause spamming.
    /// </summary>
    [Obsolete("Excess. Thoughtless usage may cause spamming.", false)]
    [Event(EventLevel.Information, EventScope.Appliance, EnabledByDefault = false)]
    public class BackgroundJobDelayedEvent: EventBase<BackgroundJobEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.BackgroundJobDelayedEvent;
    }

    [Event(EventLevel.Information, EventScope.Appliance, EnabledByDefault = true)]
    public class BackgroundJobQueuedEvent : EventBase<BackgroundJobEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.BackgroundJobQueuedEvent;
    }

    [Event(EventLevel.Information, EventScope.Appliance, EnabledByDefault = true)]
    public class BackgroundJobSettingsUpdatedEvent : EventBase<BackgroundJobEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.BackgroundJobSettingsUpdatedEvent;
    }

    /// <summary>
    /// Warning level, whereas BackgroundJobCancellationFailedEvent is Error level; both are enabled
    /// by default.
    /// </summary>
    [Event(EventLevel.Warning, EventScope.Appliance, EnabledByDefault = true)]
    public class BackgroundJobCancellationNotSupportedEvent : EventBase<BackgroundJobEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.BackgroundJobCancellationNotSupportedEvent;
    }

    [Event(EventLevel.Error, EventScope.Appliance, EnabledByDefault = true)]
    public class BackgroundJobCancellationFailedEvent : EventBase<BackgroundJobEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.BackgroundJobCancellationFailedEvent;
    }

    /// <summary>
    /// The only event here typed on BackgroundJobFailedToStartEventDetailsInfo, so it reports
    /// JobName and ErrorMessage with an empty agent list instead of JobType and JobSummary.
    /// </summary>
    [Event(EventLevel.Warning, EventScope.Appliance, EnabledByDefault = true)]
    public class BackgroundJobFailedToStartEvent : EventBase<BackgroundJobFailedToStartEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.BackgroundJobFailedToStartEvent;
    }

    #endregion BackgroundJobs
}
