/*
 * Defines the nightly attachability job's event types and their detail payloads. The current
 * payloads derive from BackgroundJobEventDetailsInfo and fill JobType from the localized name of
 * the nightly attachability job type. Because of that, these events carry the same job fields as
 * the generic background job events they name as ParentEventType. The started, finished, failed
 * and canceled events link to those generic parents. The finished-with-errors, skipped,
 * cannot-start and configuration-limited events set no parent. Three payload classes are marked
 * obsolete, and the skipped and cannot-start events are typed on
 * NightlyAttachabilityJobWasNotRunEventDetailsInfo instead.
 */
using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Events.EventDefinitions.Jobs;
using Replay.Localization.Base.Contracts;

namespace Replay.Core.Contracts.Events.EventDefinitions.Attachability.Nightly
{
    /// <summary>
    /// Derives from EventDetailsInfo rather than BackgroundJobEventDetailsInfo, so it has neither
    /// JobType nor JobSummary, and it declares no members of its own.
    /// </summary>
    [DataContract(Name = "nightlyAttachabilityEventDetailsInfo", Namespace = "http://ralridor.com/management/api/2010/05")]
    [Obsolete("This is for backward compatibility with existing database records. Use NightlyAttachabilityJobEventDetailsInfo instead")]
    public class NightlyAttachabilityEventDetailsInfo: EventDetailsInfo
    {
    }

    [DataContract(Name = "nightlyAttachabilityJobEventDetailsInfo", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class NightlyAttachabilityJobEventDetailsInfo : BackgroundJobEventDetailsInfo
    {
        /// <summary>
        /// Chains to the one-argument constructor with null, so JobType is still filled in but
        /// JobSummary stays null.
        /// </summary>
        public NightlyAttachabilityJobEventDetailsInfo()
            : this(null)
        {
        }

        /// <summary>
        /// JobType holds the text that ToLocalizedString returns when the object is built, not the
        /// enum value itself, so callers only choose the summary.
        /// </summary>
        public NightlyAttachabilityJobEventDetailsInfo(string jobSummary)
            : base(BackgroundJobs.BackgroundJobType.NightlyAttachabilityJob.ToLocalizedString(), jobSummary)
        {
        }
    }

    [Event(EventLevel.Information, EventScope.AppliancePlusObject, EnabledByDefault = false, ParentEventType = typeof(BackgroundJobStartedEvent))]
    public class NightlyAttachabilityStartedEvent : EventBase<NightlyAttachabilityJobEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.NightlyAttachabilityStartedEvent; } }
    }

    [Event(EventLevel.Information, EventScope.AppliancePlusObject, EnabledByDefault = false, ParentEventType = typeof(BackgroundJobCompletedEvent))]
    public class NightlyAttachabilityFinishedEvent : EventBase<NightlyAttachabilityJobEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.NightlyAttachabilityFinishedEvent; } }
    }

    /// <summary>
    /// Unlike the started and finished events, which are off by default, failure is enabled by
    /// default at Error level.
    /// </summary>
    [Event(EventLevel.Error, EventScope.AppliancePlusObject, EnabledByDefault = true, ParentEventType = typeof(BackgroundJobFailedEvent))]
    public class NightlyAttachabilityFailedEvent : EventBase<NightlyAttachabilityJobEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.NightlyAttachabilityFailedEvent; } }
    }

    /// <summary>
    /// Error level but disabled by default, and it sets no ParentEventType, so it is not linked to
    /// any generic background job event.
    /// </summary>
    [Event(EventLevel.Error, EventScope.AppliancePlusObject, EnabledByDefault = false)]
    public class NightlyAttachabilityFinishedWithErrorsEvent : EventBase<NightlyAttachabilityJobEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.NightlyAttachabilityFinishedWithErrorsEvent; } }
    }

    /// <summary>
    /// Cancellation is a Warning that is enabled by default and links to the generic
    /// BackgroundJobCanceledEvent.
    /// </summary>
    [Event(EventLevel.Warning, EventScope.AppliancePlusObject, EnabledByDefault = true, ParentEventType = typeof(BackgroundJobCanceledEvent))]
    public class NightlyAttachabilityCanceledEvent : EventBase<NightlyAttachabilityJobEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.NightlyAttachabilityCanceledEvent; } }
    }

    [DataContract(Name = "nightlyAttachabilityJobWasNotRunEventDetailsInfo", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class NightlyAttachabilityJobWasNotRunEventDetailsInfo : BackgroundJobEventDetailsInfo
    {
        /// <summary>
        /// Passes null as the summary, so only Reason and the localized JobType are set.
        /// </summary>
        public NightlyAttachabilityJobWasNotRunEventDetailsInfo(string reason)
            : this(reason, null)
        {
        }

        public NightlyAttachabilityJobWasNotRunEventDetailsInfo(string reason, string jobSummary)
            : base(BackgroundJobs.BackgroundJobType.NightlyAttachabilityJob.ToLocalizedString(), jobSummary)
        {
            Reason = reason;
        }

        /// <summary>
        /// Serialized as "reason", the same data member name the obsolete cannot-start payload
        /// below uses for its Reason.
        /// </summary>
        [DataMember(Name = "reason")]
        public string Reason { get; set; }
    }

    /// <summary>
    /// Its reason is serialized as "skipReason", not "reason", so its member name differs from the
    /// one in NightlyAttachabilityJobWasNotRunEventDetailsInfo.
    /// </summary>
    [DataContract(Name = "nightlyAttachabilitySkippedEventDetailsInfo", Namespace = "http://ralridor.com/management/api/2010/05")]
    [Obsolete("This is for backward compatibility with existing database records. Use NightlyAttachabilityJobWasNotRunEventDetailsInfo instead")]
    public class NightlyAttachabilitySkippedEventDetailsInfo: EventDetailsInfo
    {
        public NightlyAttachabilitySkippedEventDetailsInfo(string skipReason)
        {
            SkipReason = skipReason;
        }

        [DataMember(Name = "skipReason")]
        public string SkipReason { get; set; }
    }

    /// <summary>
    /// Shares its payload type with NightlyAttachabilityJobCannotStartEvent; the two differ only in
    /// their event type and Windows event log id.
    /// </summary>
    [Event(EventLevel.Warning, EventScope.AppliancePlusObject, EnabledByDefault = true)]
    public class NightlyAttachabilitySkippedEvent : EventBase<NightlyAttachabilityJobWasNotRunEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.NightlyAttachabilitySkippedEvent;
    }

    [DataContract(Name = "nightlyAttachabilityJobCannotStartEventDetailsInfo", Namespace = "http://ralridor.com/management/api/2010/05")]
    [Obsolete("This is for backward compatibility with existing database records. Use NightlyAttachabilityJobWasNotRunEventDetailsInfo instead")]
    public class NightlyAttachabilityJobCannotStartEventDetailsInfo: EventDetailsInfo
    {
        public NightlyAttachabilityJobCannotStartEventDetailsInfo(string reason)
        {
            Reason = reason;
        }

        [DataMember(Name = "reason")]
        public string Reason { get; set; }
    }

    [Event(EventLevel.Warning, EventScope.AppliancePlusObject, EnabledByDefault = true)]
    public class NightlyAttachabilityJobCannotStartEvent : EventBase<NightlyAttachabilityJobWasNotRunEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.NightlyAttachabilityJobCannotStartEvent;
    }

    /// <summary>
    /// Uses the plain job payload, which has no reason field, so the only free text this event can
    /// carry is JobSummary.
    /// </summary>
    [Event(EventLevel.Warning, EventScope.AppliancePlusObject, EnabledByDefault = true)]
    public class NightlyAttachabilityConfigurationLimitedEvent : EventBase<NightlyAttachabilityJobEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.NightlyAttachabilityConfigurationLimitedEvent;
    }
}
