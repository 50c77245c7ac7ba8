using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Replay.Core.Contracts.Events.Notificators;
using Replay.Core.Contracts.PushInstall;

namespace Replay.Core.Contracts.Events.EventDefinitions.PushInstall
{
    #region Event details

    /// <summary>
    /// This class serves a base for all push install event detail info classes.
    /// It provides the 'HostName' property which is used in most of the derived classes.
    /// Don't use it for job-started event, as this is the only event that doesn't use the 'HostName' property.
    /// Instead, job-started event uses a list of machine names.
    /// </summary>
    [DataContract(Name = "pushInstallBaseEventDetails", Namespace = "http://vendor.example/management/api/2010/05")]
    public class PushInstallBaseEventDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// Shared by all per-machine push install details. The started details derive from
        /// EventDetailsInfo instead and list their machines in Machines.
        /// </summary>
        [DataMember(Name = "hostName")]
        public string HostName { get; set; }
    }

    /// <summary>
    /// Provides the list of machines a push installation job was started for.
    /// </summary>
    [DataContract(Name = "pushInstallStartedEventDetails", Namespace = "http://vendor.example/management/api/2010/05")]
    public class PushInstallStartedEventDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// Enumerates machines twice, once for the names and once for the count, so a lazy sequence
        /// is evaluated twice. A null sequence throws.
        /// </summary>
        public PushInstallStartedEventDetailsInfo(IEnumerable<PushInstallMachine> machines, Guid jobId)
        {
            // Host names are joined with commas and no spaces; for example hosts "a" and "b" give
            // "a,b". Any commas inside a host name cannot be told apart from the separator.
            this.Machines = String.Join(",", machines.Select(m => m.HostName));
            // The count includes duplicate entries, so it can exceed the number of distinct host
            // names in Machines.
            this.MachinesCount = machines.Count();
            this.JobId = jobId;
        }

        [DataMember(Name = "machines")]
        public string Machines { get; set; }

        [DataMember(Name = "machinesCount")]
        public int MachinesCount { get; set; }
    }

    /// <summary>
    /// Holds only the host name; no failure reason is carried in these details.
    /// </summary>
    [DataContract(Name = "pushInstallFailedEventDetails", Namespace = "http://vendor.example/management/api/2010/05")]
    public class PushInstallFailedEventDetailsInfo : PushInstallBaseEventDetailsInfo
    {
        public PushInstallFailedEventDetailsInfo(string hostName)
        {
            this.HostName = hostName;
        }
    }

    [DataContract(Name = "pushInstallSucceededEventDetails", Namespace = "http://vendor.example/management/api/2010/05")]
    public class PushInstallSucceededEventDetailsInfo : PushInstallBaseEventDetailsInfo
    {
        public PushInstallSucceededEventDetailsInfo(string hostName)
        {
            this.HostName = hostName;
        }
    }

    [DataContract(Name = "pushInstallCancelledEventDetails", Namespace = "http://vendor.example/management/api/2010/05")]
    public class PushInstallCancelledEventDetailsInfo : PushInstallBaseEventDetailsInfo
    {
        public PushInstallCancelledEventDetailsInfo(string hostName)
        {
            this.HostName = hostName;
        }
    }

    /// <summary>
    /// Raised once for the host that appears more than once in the install list.
    /// </summary>
    [DataContract(Name = "pushInstallDuplicateEventDetails", Namespace = "http://vendor.example/management/api/2010/05")]
    public class PushInstallDuplicateEventDetailsInfo : PushInstallBaseEventDetailsInfo
    {
        public PushInstallDuplicateEventDetailsInfo(string hostName)
        {
            this.HostName = hostName;
        }
    }

    /// <summary>
    /// This class provides information that should be dispayed to the user to clarify the reasons for using a Cluster IP in the
    /// Protect Cluster UI
    /// </summary>
    [DataContract(Name = "pushInstallClusterIpEventDetails", Namespace = "http://vendor.example/management/api/2010/05")]
    public class PushInstallClusterIpEventDetailsInfo : PushInstallBaseEventDetailsInfo
    {
        /// <summary>
        /// The host name given here is the cluster IP the user entered.
        /// </summary>
        public PushInstallClusterIpEventDetailsInfo(string hostName)
        {
            this.HostName = hostName;
        }
    }

    #endregion

    #region Events

    /// <summary> Event is created when push installation is started </summary>
    [Event(EventLevel.Info, EventScope.Transaction, EnabledByDefault = true)]
    public class PushInstallStartedEvent : EventBase<PushInstallStartedEventDetailsInfo>
    {
        /// <summary>
        /// Transaction scope, unlike the per-machine push install events, because it covers the
        /// whole job.
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.PushInstallStartedEvent; }
        }
    }

    /// <summary> Event is created when push installation to a machine failed </summary>
    [Event(EventLevel.Error, EventScope.Machine, EnabledByDefault = true)]
    public class PushInstallFailedEvent : EventBase<PushInstallFailedEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.PushInstallFailedEvent; }
        }
    }

    /// <summary> Event is created when push installation to a machine succeeded </summary>
    [Event(EventLevel.Info, EventScope.Machine, EnabledByDefault = true)]
    public class PushInstallSucceededEvent : EventBase<PushInstallSucceededEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.PushInstallSucceededEvent; }
        }
    }

    /// <summary> Event is created when push installation to a machine was cancelled </summary>
    [Event(EventLevel.Warning, EventScope.Machine, EnabledByDefault = true)]
    public class PushInstallCancelledEvent : EventBase<PushInstallCancelledEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.PushInstallCancelledEvent; }
        }
    }

    /// <summary>
    /// Event is listed when a machine appears in the list of machines to install Replay more than once
    /// </summary>
    [Event(EventLevel.Warning, EventScope.Machine, EnabledByDefault = true)]
    public class PushInstallDuplicateEvent : EventBase<PushInstallDuplicateEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.PushInstallDuplicateEvent; }
        }
    }

    /// <summary>
    /// Event is listed when user tries to proceed the Push Installation with a node cluster IP address.
    /// </summary>
    [Event(EventLevel.Warning, EventScope.Machine, EnabledByDefault = true)]
    public class PushInstallClusterIpEvent : EventBase<PushInstallClusterIpEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.PushInstallClusterIpEvent; }
        }
    }

    #endregion

    #region Event details

    /// <summary>
    /// The contract name differs from the class name ("pushInstallWarningMessageEventDetailsInfo"),
    /// so keep it as is when renaming the class.
    /// </summary>
    [DataContract(Name = "pushInstallWarningMessageEventDetailsInfo", Namespace = "http://vendor.example/management/api/2010/05")]
    public class PushInstallWarningMessageReceivedEventDetailsInfo : PushInstallBaseEventDetailsInfo
    {
        /// <summary>
        /// The message is stored as received, with no check or trimming.
        /// </summary>
        public PushInstallWarningMessageReceivedEventDetailsInfo(string hostName, string message)
        {
            this.HostName = hostName;
            this.Message = message;
        }

        [DataMember(Name = "message")]
        public string Message { get; set; }
    }

    #endregion

    #region Events

    /// <summary> Event is created when warning message is received from any agent </summary>
    [Event(EventLevel.Warning, EventScope.Machine, EnabledByDefault = true)]
    public class PushInstallWarningMessageReceivedEvent : EventBase<PushInstallWarningMessageReceivedEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.PushInstallWarningMessageReceivedEvent; }
        }
    }

    #endregion
}
