/*
 * Defines the events of a file search job: its lifecycle, per-result notices, child job failures,
 * the result limit and unsupported file systems. Most events carry FileSearchDetailsInfo, which
 * holds only the job id. FileSearchNotSupportedFileSystemDetailsInfo derives from it and adds the
 * affected volume names, so that one event keeps the job id and also reports volumes. Every event
 * is at VmHost scope and enabled by default. Failed is at Error level, child job failure and
 * unsupported file system are at Warning, and the rest are at Information.
 */
using System;
using System.Runtime.Serialization;
using Definitions = Replay.Core.Contracts.Events;


namespace Replay.Core.Contracts.Events.EventDefinitions.FileSearch
{
    [DataContract(Namespace = ReplayConstants.DefaultDataContractNamespace,
       Name = DataContractNames.FileSearchDetailsInfo)]
    public class FileSearchDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// Stores the job id in the JobId property inherited from EventDetailsInfo. The derived
        /// details type reaches this constructor through its base call.
        /// </summary>
        public FileSearchDetailsInfo(Guid jobId)
        {
            JobId = jobId;
        }
    }


    [Event(Definitions.EventLevel.Information,
       Definitions.EventScope.VmHost, EnabledByDefault = true)]
    public class FileSearchStartedEvent : EventBase<FileSearchDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {

            get { return WindowsEventLogId.FileSearchStartedEvent; }
        }
    }

    [Event(Definitions.EventLevel.Information,
       Definitions.EventScope.VmHost, EnabledByDefault = true)]
    public class FileSearchSucceededEvent : EventBase<FileSearchDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {

            get { return WindowsEventLogId.FileSearchSucceededEvent; }
        }
    }

    [Event(Definitions.EventLevel.Information,
       Definitions.EventScope.VmHost, EnabledByDefault = true)]
    public class FileSearchCanceledEvent : EventBase<FileSearchDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {

            get { return WindowsEventLogId.FileSearchCanceledEvent; }
        }
    }

    [Event(Definitions.EventLevel.Error,
       Definitions.EventScope.VmHost, EnabledByDefault = true)]
    public class FileSearchFailedEvent : EventBase<FileSearchDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {

            get { return WindowsEventLogId.FileSearchFailedEvent; }
        }
    }

    /// <summary>
    /// A failed child job is logged at Warning, while a failure of the whole search
    /// (FileSearchFailedEvent) is logged at Error.
    /// </summary>
    [Event(Definitions.EventLevel.Warning,
       Definitions.EventScope.VmHost, EnabledByDefault = true)]
    public class FileSearchChildJobFailedEvent : EventBase<FileSearchDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {

            get { return WindowsEventLogId.FileSearchChildJobFailedEvent; }
        }
    }

    [Event(Definitions.EventLevel.Information,
       Definitions.EventScope.VmHost, EnabledByDefault = true)]
    public class FileSearchResultReceivedEvent : EventBase<FileSearchDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {

            get { return WindowsEventLogId.FileSearchResultReceivedEvent; }
        }
    }

    /// <summary>
    /// Hitting the result limit is logged at Information level, not as a warning or error.
    /// </summary>
    [Event(Definitions.EventLevel.Information,
       Definitions.EventScope.VmHost, EnabledByDefault = true)]
    public class FileSearchResultLimitReachedEvent : EventBase<FileSearchDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {

            get { return WindowsEventLogId.FileSearchResultLimitReachedEvent; }
        }
    }

    /// <summary>
    /// Inherits FileSearchDetailsInfo, so the job id is still carried. This type adds the volume
    /// names under its own data contract name.
    /// </summary>
    [DataContract(Namespace = ReplayConstants.DefaultDataContractNamespace,
       Name = DataContractNames.FileSearchNotSupportedFileSystemDetailsInfo)]
    public class FileSearchNotSupportedFileSystemDetailsInfo : FileSearchDetailsInfo
    {
        /// <summary>
        /// The base call runs first and sets JobId. The volume names are then stored exactly as
        /// passed.
        /// </summary>
        public FileSearchNotSupportedFileSystemDetailsInfo(Guid jobId, string volumeNames)
            : base(jobId)
        {
            VolumeNames = volumeNames;
        }

        /// <summary>
        /// The volume names are held as one string, not a collection. Nothing here checks or splits
        /// it.
        /// </summary>
        [DataMember(Name = DataMembersNames.VolumeNames)]
        public string VolumeNames { get; set; }
    }

    /// <summary>
    /// Uses the derived details type, so VolumeNames is serialized with this event.
    /// </summary>
    [Event(Definitions.EventLevel.Warning,
       Definitions.EventScope.VmHost, EnabledByDefault = true)]
    public class FileSearchNotSupportedFileSystemEvent : EventBase<FileSearchNotSupportedFileSystemDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {

            get { return WindowsEventLogId.FileSearchNotSupportedFileSystemEvent; }
        }
    }
}
