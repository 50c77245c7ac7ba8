/*
 * Declares serializable event payloads and event types for appliance activity: package downloads,
 * storage hardware notices, status changes, hypervisor account and storage location updates, boot
 * USB key creation, backup policy and standby target messages. Each event class derives from
 * EventBase<T> with its payload type as T, and overrides WindowsEventId to return a fixed
 * WindowsEventLogId member. Each event's Event attribute sets its level and whether it is enabled
 * by default. For the download events, the attribute also names a background job event as the
 * parent. Payloads carry DataContract and DataMember names in one shared namespace, and those
 * names, not the C# names, make up the serialized form.
 */
using System.Runtime.Serialization;
using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.Events.EventDefinitions.ApplianceEvents
{
    /// <summary>
    /// Payload shared by all four download package events; beyond what EventDetailsInfo holds, it
    /// carries only the archive file name. It has no parameterless constructor, which
    /// DataContractSerializer does not need because it does not run constructors when it
    /// deserializes.
    /// </summary>
    [DataContract(Name = "downloadPackageEventDetailsInfo", Namespace = "http://backupvendor.example/management/api/2010/05")]
    public class DownloadPackageEventDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// Stores the name as given; a null or empty name is not rejected.
        /// </summary>
        public DownloadPackageEventDetailsInfo(string archiveFileName)
        {
            ArchiveFileName = archiveFileName;
        }

        /// <summary>
        /// Serialized as archiveFileName; changing this Name breaks matching with payloads written
        /// elsewhere, while renaming the property does not.
        /// </summary>
        [DataMember(Name = "archiveFileName")]
        public string ArchiveFileName { get; set; }
    }

    /// <summary>
    /// The download package started event.
    /// </summary>
    [Event(EventLevel.Informational, EnabledByDefault = true, ParentEventType = typeof(Jobs.BackgroundJobStartedEvent))]
    public class DownloadPackageStartedEvent : EventBase<DownloadPackageEventDetailsInfo>
    {
        /// <summary>
        /// Returns a constant, so every instance of this type maps to the same WindowsEventLogId
        /// member; the failed, finished and canceled events below do the same with their own ids.
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.DownloadPackageStartedEvent; }
        }
    }

    /// <summary>
    /// The download package failed event.
    /// </summary>
    [Event(EventLevel.Error, EnabledByDefault = true, ParentEventType = typeof(Jobs.BackgroundJobFailedEvent))]
    public class DownloadPackageFailedEvent : EventBase<DownloadPackageEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.DownloadPackageFailedEvent; }
        }
    }

    /// <summary>
    /// The download package finished event.
    /// </summary>
    [Event(EventLevel.Informational, EnabledByDefault = true, ParentEventType = typeof(Jobs.BackgroundJobCompletedEvent))]
    public class DownloadPackageFinishedEvent : EventBase<DownloadPackageEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.DownloadPackageFinishedEvent; }
        }
    }

    /// <summary>
    /// The download package cancelled event.
    /// </summary>
    [Event(EventLevel.Warning, EnabledByDefault = true, ParentEventType = typeof(Jobs.BackgroundJobCanceledEvent))]
    public class DownloadPackageCanceledEvent : EventBase<DownloadPackageEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.DownloadPackageCanceledEvent; }
        }
    }

    /// <summary>
    /// Details info for different appliance events.
    /// </summary>
    [DataContract(Name = "applianceEvents", Namespace = "http://backupvendor.example/management/api/2010/05")]
    public class ApplianceDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// Event code.
        /// </summary>
        [DataMember(Name = "eventCode")]
        public string EventCode { get; set; }

        /// <summary>
        /// Event information.
        /// </summary>
        [DataMember(Name = "message")]
        public string EventMessage { get; set; }

        /// <summary>
        /// Current status.
        /// </summary>
        [DataMember(Name = "status")]
        public string Status { get; set; }
    }

    /// <summary>
    /// Adds no members, so it differs from ApplianceDetailsInfo only by its contract name, as do
    /// the warning, error and status changed payloads below. The storage hardware and status
    /// changed events are typed on ApplianceDetailsInfo itself, not on these subclasses.
    /// </summary>
    [DataContract(Name = "storageHardwareInfoDetailsInfo", Namespace = "http://backupvendor.example/management/api/2010/05")]
    public class StorageHardwareInfoDetailsInfo : ApplianceDetailsInfo
    {
    }

    [DataContract(Name = "storageHardwareWarningDetailsInfo", Namespace = "http://backupvendor.example/management/api/2010/05")]
    public class StorageHardwareWarningDetailsInfo : ApplianceDetailsInfo
    {
    }

    [DataContract(Name = "storageHardwareErrorDetailsInfo", Namespace = "http://backupvendor.example/management/api/2010/05")]
    public class StorageHardwareErrorDetailsInfo : ApplianceDetailsInfo
    {
    }

    [DataContract(Name = "applianceStatusChangedDetailsInfo", Namespace = "http://backupvendor.example/management/api/2010/05")]
    public class ApplianceStatusChangedDetailsInfo : ApplianceDetailsInfo
    {
    }

    /// <summary>
    /// Adds the host name to the event code, message and status inherited from
    /// ApplianceDetailsInfo.
    /// </summary>
    [DataContract(Name = "hypervisorAccountUpdatedDetailsInfo", Namespace = "http://backupvendor.example/management/api/2010/05")]
    public class HypervisorAccountUpdatedDetailsInfo : ApplianceDetailsInfo
    {
        [DataMember(Name = "hostName")]
        public string HostName { get; set; }
    }

    /// <summary>
    /// The updated and removed payloads both serialize the location as storageLocationName; a
    /// reader tells them apart only by contract name.
    /// </summary>
    [DataContract(Name = "hypervisorStorageLocationUpdatedDetailsInfo", Namespace = "http://backupvendor.example/management/api/2010/05")]
    public class HypervisorStorageLocationUpdatedDetailsInfo : ApplianceDetailsInfo
    {
        [DataMember(Name = "storageLocationName")]
        public string StorageLocationName { get; set; }
    }

    [DataContract(Name = "hypervisorStorageLocationRemovedDetailsInfo", Namespace = "http://backupvendor.example/management/api/2010/05")]
    public class HypervisorStorageLocationRemovedDetailsInfo : ApplianceDetailsInfo
    {
        [DataMember(Name = "storageLocationName")]
        public string StorageLocationName { get; set; }
    }

    [DataContract(Name = "createBmrUsbKeyJobDetailsInfo", Namespace = "http://backupvendor.example/management/api/2010/05")]
    public class CreateBmrUsbKeyJobDetailsInfo : ApplianceDetailsInfo
    {
        /// <summary>
        /// Sets AgentIds to an empty collection, so agents can be added right after construction
        /// without a null check; when DataContractSerializer builds the object instead, this
        /// constructor does not run.
        /// </summary>
        public CreateBmrUsbKeyJobDetailsInfo()
        {
            AgentIds = new AgentIdsCollection();
        }

        /// <summary>
        /// Sets only the two target fields and does not chain to the parameterless constructor.
        /// </summary>
        public CreateBmrUsbKeyJobDetailsInfo(string targetPath, string targetDisk)
        {
            TargetPath = targetPath;
            TargetDisk = targetDisk;
        }

        [DataMember(Name = "targetPath")]
        public string TargetPath { get; set; }

        [DataMember(Name = "targetDisk")]
        public string TargetDisk { get; set; }
    }

    /// <summary>
    /// Has no fields of its own; its constructor only sets AgentIds to an empty collection, as the
    /// USB key payload's parameterless constructor does.
    /// </summary>
    [DataContract(Name = "windowsBackupPolicyDetailsInfo", Namespace = "http://backupvendor.example/management/api/2010/05")]
    public class WindowsBackupPolicyDetailsInfo : ApplianceDetailsInfo
    {
        public WindowsBackupPolicyDetailsInfo()
        {
            AgentIds = new AgentIdsCollection();
        }
    }

    /// <summary>
    /// Derives from EventDetailsInfo directly rather than from ApplianceDetailsInfo, so it has no
    /// eventCode or status members. Its one text field is serialized as message, the same member
    /// name that ApplianceDetailsInfo uses for EventMessage.
    /// </summary>
    [DataContract(Name = "virtualStandbyTargetDetailsInfo", Namespace = "http://backupvendor.example/management/api/2010/05")]
    public class VirtualStandbyTargetDetailsInfo : EventDetailsInfo
    {
        [DataMember(Name = "message")]
        public string Message { get; set; }

        public VirtualStandbyTargetDetailsInfo()
        {
            AgentIds = new AgentIdsCollection();
        }
    }

    /// <summary>
    /// The storage hardware info, warning and error events share ApplianceDetailsInfo as their
    /// payload. They differ only in level (Informational, Warning, Error) and in their log id, and
    /// none of them names a parent event type.
    /// </summary>
    [Event(EventLevel.Informational, EnabledByDefault = true)]
    public class StorageHardwareInfoEvent : EventBase<ApplianceDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.StorageHardwareInfoEvent; }
        }
    }

    [Event(EventLevel.Warning, EnabledByDefault = true)]
    public class StorageHardwareWarningEvent : EventBase<ApplianceDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.StorageHardwareWarningEvent; }
        }
    }

    [Event(EventLevel.Error, EnabledByDefault = true)]
    public class StorageHardwareErrorEvent : EventBase<ApplianceDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.StorageHardwareErrorEvent; }
        }
    }

    [Event(EventLevel.Informational, EnabledByDefault = true)]
    public class ApplianceStatusChangedEvent : EventBase<ApplianceDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.ApplianceStatusChangedEvent; }
        }
    }

    /// <summary>
    /// Create a bootable USB BMR
    /// </summary>
    [Event(EventLevel.Informational, EnabledByDefault = false, IsPersistent = false)]
    public class CreateBmrUsbKeyJobStartedEvent : EventBase<CreateBmrUsbKeyJobDetailsInfo>
    {
        /// <summary>
        /// The only event in this file that sets IsPersistent, here to false, and the only one
        /// disabled by default.
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.CreateBmrUsbKeyJobStartedEvent; }
        }
    }
}
