/*
 * Defines the lifecycle events of a file restore job: started, succeeded, canceled and failed. All
 * four share one details type that carries only the job id. Each event class overrides
 * WindowsEventId so that it maps to its own Windows event log id. The Event attribute puts every
 * one of them at VmHost scope and enables it by default. Failed is raised at Error level and the
 * other three at Information.
 */
using System;
using System.Runtime.Serialization;
using Definitions = Replay.Core.Contracts.Events;


namespace Replay.Core.Contracts.Events.EventDefinitions.FileSearch
{
    [DataContract(Namespace = ReplayConstants.DefaultDataContractNamespace,
        Name = DataContractNames.FileRestoreDetailsInfo)]
    public class FileRestoreDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// JobId is not declared here, so this constructor fills the property inherited from
        /// EventDetailsInfo.
        /// </summary>
        public FileRestoreDetailsInfo(Guid jobId)
        {
            JobId = jobId;
        }
    }


    [Event(Definitions.EventLevel.Information,
       Definitions.EventScope.VmHost, EnabledByDefault = true)]
    public class FileRestoreStartedEvent : EventBase<FileRestoreDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {

            get { return WindowsEventLogId.FileRestoreStartedEvent; }
        }
    }

    [Event(Definitions.EventLevel.Information,
       Definitions.EventScope.VmHost, EnabledByDefault = true)]
    public class FileRestoreSucceededEvent : EventBase<FileRestoreDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {

            get { return WindowsEventLogId.FileRestoreSucceededEvent; }
        }
    }

    [Event(Definitions.EventLevel.Information,
       Definitions.EventScope.VmHost, EnabledByDefault = true)]
    public class FileRestoreCanceledEvent : EventBase<FileRestoreDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {

            get { return WindowsEventLogId.FileRestoreCanceledEvent; }
        }
    }

    /// <summary>
    /// This is the only restore event at Error level, so it is the one to check when changing how
    /// restore failures are surfaced.
    /// </summary>
    [Event(Definitions.EventLevel.Error,
       Definitions.EventScope.VmHost, EnabledByDefault = true)]
    public class FileRestoreFailedEvent : EventBase<FileRestoreDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {

            get { return WindowsEventLogId.FileRestoreFailedEvent; }
        }
    }
}
