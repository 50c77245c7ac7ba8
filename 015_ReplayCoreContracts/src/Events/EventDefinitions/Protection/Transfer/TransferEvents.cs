/*
 * Defines the payloads and event types for transfers. The payloads are data contracts.
 * TransferEventDetailsInfoBase adds image type, request type and a log-truncation label to
 * EventDetailsInfo, TransferEventDetailsInfo adds volume names for whole-transfer events, and
 * VolumeTransferEventDetailsInfo adds a volume display name and image size for per-volume events.
 * The remaining payloads subclass TransferEventDetailsInfo and add one string each. Every contract
 * shares one XML namespace, each DataMember carries an explicit Name that fixes its serialized
 * form, and each event class pairs a payload with the same-named WindowsEventLogId while
 * EventAttribute sets level, scope, default enablement and any parent job event.
 */
using System.Runtime.Serialization;

using Replay.Common.Contracts;
using Replay.Core.Contracts.Events.EventDefinitions.Jobs;

namespace Replay.Core.Contracts.Events.EventDefinitions.Protection.Transfer
{
    /// <summary>
    /// Abstract root of the transfer payloads; the Name here is the contract name used when
    /// serializing, independent of the class name.
    /// </summary>
    [DataContract(Name = "transferEventDetailsInfoBase",
        Namespace = "http://ralridor.com/management/api/2010/05")]
    public abstract class TransferEventDetailsInfoBase : EventDetailsInfo
    {
        /// <summary>
        /// Strings rather than enums, so the payload carries whatever text the raiser sets, and
        /// nothing here checks the value.
        /// </summary>
        [DataMember(Name = "imageType")]
        public string ImageType { get; set; }

        [DataMember(Name = "requestType")]
        public string RequestType { get; set; }

        /// <summary>
        /// The serialized element name is the exact string in Name, not the property name: renaming
        /// the property keeps the contract, while editing the string changes what existing readers
        /// expect.
        /// </summary>
        [DataMember (Name = "wihtLogTruncationLabel")]
        public string WithLogTruncationLabel { get; set; }

        /// <summary>
        /// Protected so that only subclasses construct it; each subclass here reaches it through an
        /// implicit parameterless base call.
        /// </summary>
        protected TransferEventDetailsInfoBase()
        {
        }
    }

    /// <summary>
    /// Whole-transfer payload used by most transfer events below; VolumeNames holds the volume
    /// names as one string rather than as a collection.
    /// </summary>
    [DataContract(Name = "transferEventDetails", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class TransferEventDetailsInfo : TransferEventDetailsInfoBase
    {
        [DataMember(Name = "volumeNames")]
        public string VolumeNames { get; set; }
    }

    /// <summary>
    /// Adds the agent name on top of the whole-transfer payload.
    /// </summary>
    [DataContract(Name = "transferEventDetailsExtended", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class TransferEventDetailsInfoExtended : TransferEventDetailsInfo
    {
        [DataMember(Name = "agentName")]
        public string AgentName { get; set; }
    }

    /// <summary>
    /// Per-volume payload that derives from the base rather than TransferEventDetailsInfo, so it
    /// has no VolumeNames; the three volume transfer events below carry it.
    /// </summary>
    [DataContract(Name = "volumeTransferEventDetails", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class VolumeTransferEventDetailsInfo : TransferEventDetailsInfoBase
    {
        /// <summary>
        /// The only constructor takes the display name, so code building this payload must pass
        /// one; the value is stored as given, including null, and ImageSize stays null until set.
        /// </summary>
        public VolumeTransferEventDetailsInfo(string volumeDisplayName)
        {
            VolumeDisplayName = volumeDisplayName;
        }

        [DataMember(Name = "volumeDisplayName")]
        public string VolumeDisplayName { get; set; }

        /// <summary>
        /// Kept as a string, so whoever fills it does any formatting of the size.
        /// </summary>
        [DataMember(Name = "imageSize")]
        public string ImageSize { get; set; }
    }

    /// <summary>
    /// The contract name differs from the class name; serializers match on the Name string.
    /// </summary>
    [DataContract(Name = "transferWasIgnoredRelevantTransferIsExistEventDetails",
        Namespace = "http://ralridor.com/management/api/2010/05")]
    public class TransferWasIgnoredRelevantTransferIsExistEventDetailInfo : TransferEventDetailsInfo
    {
        /// <summary>
        /// Takes agent ids, request type, volume names and image type from baseInfo;
        /// WithLogTruncationLabel and RelevantTransferStatus are not taken from it, and a null
        /// baseInfo throws NullReferenceException on the first read.
        /// </summary>
        public TransferWasIgnoredRelevantTransferIsExistEventDetailInfo(TransferEventDetailsInfo baseInfo)
        {
            AgentIds = baseInfo.AgentIds;
            RequestType = baseInfo.RequestType;
            VolumeNames = baseInfo.VolumeNames;
            ImageType = baseInfo.ImageType;
        }

        [DataMember(Name = "relevantTransferStatus")]
        public string RelevantTransferStatus { get; set; }
    }

    [DataContract(Name = "TransferWasPromotedEventDetails",
        Namespace = "http://ralridor.com/management/api/2010/05")]
    public class TransferWasPromotedEventDetailInfo : TransferEventDetailsInfo
    {
        /// <summary>
        /// Takes the same four values from baseInfo as the ignored-transfer payload; PromotedTo is
        /// left for the caller to set.
        /// </summary>
        public TransferWasPromotedEventDetailInfo(TransferEventDetailsInfo baseInfo)
        {
            AgentIds = baseInfo.AgentIds;
            RequestType = baseInfo.RequestType;
            VolumeNames = baseInfo.VolumeNames;
            ImageType = baseInfo.ImageType;
        }

        [DataMember(Name = "promotedTo")]
        public string PromotedTo { get; set; }
    }

    [DataContract(Name = "TransferForNotFullVolumeGroupsEventDetailsInfo",
        Namespace = "http://ralridor.com/management/api/2010/05")]
    public class TransferForNotFullVolumeGroupsEventDetailsInfo : TransferEventDetailsInfo
    {
        /// <summary>
        /// DeficiencyVolumes, like VolumeNames, is a single string rather than a list.
        /// </summary>
        [DataMember(Name = "deficiencyVolumes")]
        public string DeficiencyVolumes { get; set; }        
    }

    /// <summary>
    /// Deactivation is a Warning with no parent event and is enabled by default.
    /// </summary>
    [EventAttribute(EventLevel.Warning, EventScope.Selected, EnabledByDefault = true)]
    public class TransferWasDeactivatedEvent : EventBase<TransferEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.TransferWasDeactivatedEvent; }
        }
    }

    [DataContract(Name = "incompatibleProductsDetectedEventDetailsInfo",
        Namespace = "http://ralridor.com/management/api/2010/05")]
    public class IncompatibleProductsDetectedEventDetailsInfo : TransferEventDetailsInfo
    {
        [DataMember(Name = "incompatibleProducts")]
        public string IncompatibleProducts { get; set; }
    }

    /// <summary>
    /// Started, finished, failed and canceled are the only transfer events parented to background
    /// job events; of these, only Finished is disabled by default.
    /// </summary>
    [EventAttribute(EventLevel.Information, EventScope.Selected, EnabledByDefault = true,
        ParentEventType = typeof (BackgroundJobStartedEvent))]
    public class TransferStartedEvent : EventBase<TransferEventDetailsInfo>
    {       
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.TransferStartedEvent; }
        }
    }

    [EventAttribute(EventLevel.Information, EventScope.Selected, EnabledByDefault = false,
        ParentEventType = typeof (BackgroundJobCompletedEvent))]
    public class TransferFinishedEvent : EventBase<TransferEventDetailsInfo>
    {        
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.TransferFinishedEvent; }
        }
    }

    [EventAttribute(EventLevel.Error, EventScope.Selected, EnabledByDefault = true,
        ParentEventType = typeof (BackgroundJobFailedEvent))]
    public class TransferFailedEvent : EventBase<TransferEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.TransferFailedEvent; }
        }
    }

    /// <summary>
    /// Shares the level and payload of TransferFailedEvent but has no parent, so it is not tied to
    /// BackgroundJobFailedEvent.
    /// </summary>
    [EventAttribute(EventLevel.Error, EventScope.Selected, EnabledByDefault = true)]
    public class GenericTransferFailedEvent : EventBase<TransferEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.GenericTransferFailedEvent; }
        }
    }

    /// <summary>
    /// A partial failure is raised as an Error, the same level as a full failure.
    /// </summary>
    [EventAttribute(EventLevel.Error, EventScope.Selected, EnabledByDefault = true)]
    public class TransferPartiallyFailedEvent : EventBase<TransferEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.TransferPartiallyFailedEvent; }
        }
    }
    
	[EventAttribute(EventLevel.Warning, EventScope.Selected, EnabledByDefault = true)]
    public class TransferUnreachableVolumesEvent : EventBase<TransferEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.TransferUnreachableVolumesEvent; }
        }
    }

    /// <summary>
    /// Cluster variant of the unreachable-volumes warning, with its own type and log id but the
    /// same settings and payload.
    /// </summary>
    [EventAttribute(EventLevel.Warning, EventScope.Selected, EnabledByDefault = true)]
    public class ClusterTransferUnreachableVolumesEvent : EventBase<TransferEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.ClusterTransferUnreachableVolumesEvent; }
        }
    }

    [EventAttribute(EventLevel.Warning, EventScope.Selected, EnabledByDefault = true,
		ParentEventType = typeof(BackgroundJobCanceledEvent))]
    public class TransferCanceledEvent : EventBase<TransferEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.TransferCanceledEvent; }
        }
    }
	
    /// <summary>
    /// The pause skip is the only skip event here that is disabled by default.
    /// </summary>
    [EventAttribute(EventLevel.Warning, EventScope.Selected, EnabledByDefault = false)]
    public class ScheduledTransferSkipByPauseEvent : EventBase<TransferEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.ScheduledTransferSkipByPauseEvent; }
        }
    }

    /// <summary>
    /// Each TransferSkipped event is a Warning, is enabled by default and has no parent event; they
    /// differ only in the log id they return.
    /// </summary>
    [EventAttribute(EventLevel.Warning, EventScope.Selected, EnabledByDefault = true)]
    public class TransferSkippedAgentOfflineEvent : EventBase<TransferEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.TransferSkippedAgentOfflineEvent; }
        }
    }

    [EventAttribute(EventLevel.Warning, EventScope.Selected, EnabledByDefault = true)]
    public class TransferSkippedAgentUnauthorizedEvent : EventBase<TransferEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.TransferSkippedAgentUnauthorizedEvent; }
        }
    }

    [EventAttribute(EventLevel.Warning, EventScope.Selected, EnabledByDefault = true)]
    public class TransferSkippedLicenseLimitReachedEvent : EventBase<TransferEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.TransferSkippedLicenseLimitReachedEvent; }
        }
    }

    [EventAttribute(EventLevel.Warning, EventScope.Selected, EnabledByDefault = true)]
    public class TransferSkippedRepositoryUnreachableEvent : EventBase<TransferEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.TransferSkippedRepositoryUnreachableEvent; }
        }
    }

    [EventAttribute(EventLevel.Warning, EventScope.Selected, EnabledByDefault = true)]
    public class TransferSkippedProtectionGroupMissedEvent : EventBase<TransferEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.TransferSkippedProtectionGroupMissedEvent; }
        }
    }

    [EventAttribute(EventLevel.Warning, EventScope.Selected, EnabledByDefault = true)]
    public class TransferSkippedUnsupportedAgentEvent : EventBase<TransferEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.TransferSkippedUnsupportedAgentEvent; }
        }
    }


    [EventAttribute(EventLevel.Warning, EventScope.Selected, EnabledByDefault = true)]
    public class TransferSkippedNoAgentHasNoMetadataEvent : EventBase<TransferEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.TransferSkippedNoAgentHasNoMetadataEvent; }
        }
    }

    /// <summary>
    /// Uses the subclass payload so that IncompatibleProducts travels together with the standard
    /// transfer fields.
    /// </summary>
    [EventAttribute(EventLevel.Warning, EventScope.Selected, EnabledByDefault = true)]
    public class IncompatibleProductsDetectedEvent : EventBase<IncompatibleProductsDetectedEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.IncompatibleProductsDetectedEvent; }
        }
    }

	/// <summary>
	/// All three volume transfer events are off by default, have no parent event and carry
	/// VolumeTransferEventDetailsInfo.
	/// </summary>
	[EventAttribute(EventLevel.Information, EventScope.Selected, EnabledByDefault = false)]
	public class VolumeTransferStartedEvent : EventBase<VolumeTransferEventDetailsInfo>
	{
		public override WindowsEventLogId WindowsEventId
		{
			get { return WindowsEventLogId.VolumeTransferStartedEvent; }
		}
	}

	[EventAttribute(EventLevel.Information, EventScope.Selected, EnabledByDefault = false)]
	public class VolumeTransferFinishedEvent : EventBase<VolumeTransferEventDetailsInfo>
	{
		public override WindowsEventLogId WindowsEventId
		{
			get { return WindowsEventLogId.VolumeTransferFinishedEvent; }
		}
	}
	
	/// <summary>
	/// Volume failure is an Error but, unlike TransferFailedEvent, is not enabled by default.
	/// </summary>
	[EventAttribute(EventLevel.Error, EventScope.Selected, EnabledByDefault = false)]
	public class VolumeTransferFailedEvent : EventBase<VolumeTransferEventDetailsInfo>
	{
		public override WindowsEventLogId WindowsEventId
		{
			get { return WindowsEventLogId.VolumeTransferFailedEvent; }
		}
	}
}
