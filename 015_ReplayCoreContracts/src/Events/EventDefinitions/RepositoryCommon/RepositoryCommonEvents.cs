/*
 * Defines repository events at CoreService scope along with their two details types. One type
 * records status, the other the frozen flag. In each type, every public constructor chains to a
 * private constructor, which sets the inherited RepositoryId and the name, status or flag, and
 * type. That private constructor also turns a non-null exception into ErrorDetails. The status
 * details are reused by the status-changed, created, creating-started and Azure
 * offline-while-deleting events. Only the Azure event is at Warning level; the rest are at
 * Information.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Repositories;
using Replay.Core.Contracts.Repositories;
using Definitions = Replay.Core.Contracts.Events;

namespace Replay.Core.Contracts.Events.EventDefinitions.RepositoryCommon
{
    [DataContract(Namespace = ReplayConstants.DefaultDataContractNamespace, Name = DataContractNames.RepositoryStatusChangedEventDetailsInfo)]
    public class RepositoryStatusChangedEventDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// The status defaults to RepositoryStatus.Unknown for events raised before any status is
        /// known.
        /// </summary>
        public RepositoryStatusChangedEventDetailsInfo(Guid repositoryId, string repositoryName, RepositoryType repositoryType)
            : this(repositoryId, repositoryName, RepositoryStatus.Unknown, repositoryType, null)
        {
        }

        /// <summary>
        /// Use this overload when the status is known. The value is passed through unchanged, along
        /// with a null exception.
        /// </summary>
        public RepositoryStatusChangedEventDetailsInfo(Guid repositoryId, string repositoryName, RepositoryStatus repositoryStatus, RepositoryType repositoryType)
            : this(repositoryId, repositoryName, repositoryStatus, repositoryType, null)
        {
        }

        /// <summary>
        /// This is the single place where the members are assigned. Any new field must be set here
        /// so that every public overload fills it.
        /// </summary>
        private RepositoryStatusChangedEventDetailsInfo(Guid repositoryId, string repositoryName, RepositoryStatus repositoryStatus, RepositoryType repositoryType, Exception exception)
        {
            // RepositoryId is inherited from EventDetailsInfo, so it is not among the DataMembers
            // declared below.
            RepositoryId = repositoryId;
            RepositoryName = repositoryName;
            RepositoryStatus = repositoryStatus;
            RepositoryType = repositoryType;

            // When an exception is supplied, it is wrapped in a ServerError and stored in the
            // inherited ErrorDetails. Otherwise ErrorDetails is left untouched.
            if (exception != null)
                ErrorDetails = new WCFClientBase.ServerError(exception);
        }

        [DataMember(Name = DataMembersNames.RepositoryName)]
        public string RepositoryName { get; set; }

        [DataMember(Name = DataMembersNames.RepositoryStatus)]
        public RepositoryStatus RepositoryStatus { get; set; }

        [DataMember(Name = DataMembersNames.RepositoryType)]
        public RepositoryType RepositoryType { get; set; }
    }

    /// <summary>
    /// A separate details type that replaces the status enum with a boolean frozen flag. It has its
    /// own contract name, so it is not interchangeable with the status details on the wire.
    /// </summary>
    [DataContract(Namespace = ReplayConstants.DefaultDataContractNamespace, Name = DataContractNames.RepositoryFrozenStatusChangedEventDetailsInfo)]
    public class RepositoryFrozenStatusChangedEventDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// Chains to the private constructor with a null exception, the same pattern used by the
        /// status details.
        /// </summary>
        public RepositoryFrozenStatusChangedEventDetailsInfo(Guid repositoryId, string repositoryName, bool isFrozen, RepositoryType repositoryType)
            : this(repositoryId, repositoryName, isFrozen, repositoryType, null)
        {
        }

        /// <summary>
        /// Mirrors the status details constructor: it sets the inherited id and the local members,
        /// and wraps an exception into ErrorDetails only when one is given.
        /// </summary>
        private RepositoryFrozenStatusChangedEventDetailsInfo(Guid repositoryId, string repositoryName, bool isFrozen, RepositoryType repositoryType, Exception exception)
        {
            RepositoryId = repositoryId;
            RepositoryName = repositoryName;
            IsFrozen = isFrozen;
            RepositoryType = repositoryType;

            if (exception != null)
                ErrorDetails = new WCFClientBase.ServerError(exception);
        }

        [DataMember(Name = DataMembersNames.RepositoryName)]
        public string RepositoryName { get; set; }

        [DataMember(Name = DataMembersNames.IsFrozen)]
        public bool IsFrozen { get; set; }

        [DataMember(Name = DataMembersNames.RepositoryType)]
        public RepositoryType RepositoryType { get; set; }
    }

    [Event(Definitions.EventLevel.Information, Definitions.EventScope.CoreService, EnabledByDefault = true)]
    public class RepositoryStatusChangedEvent : EventBase<RepositoryStatusChangedEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.RepositoryStatusChangedEvent; }
        }
    }

    [Event(Definitions.EventLevel.Information, Definitions.EventScope.CoreService, EnabledByDefault = true)]
    public class RepositoryFrozenStatusChangedEvent : EventBase<RepositoryFrozenStatusChangedEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.RepositoryFrozenStatusChangedEvent; }
        }
    }

    /// <summary>
    /// Reuses the status details. When it is built with the three-argument constructor, the
    /// reported status is RepositoryStatus.Unknown.
    /// </summary>
    [Event(Definitions.EventLevel.Information, Definitions.EventScope.CoreService, EnabledByDefault = true)]
    public class RepositoryCreatedEvent : EventBase<RepositoryStatusChangedEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.RepositoryCreatedEvent; }
        }
    }

    [Event(Definitions.EventLevel.Information, Definitions.EventScope.CoreService, EnabledByDefault = true)]
    public class RepositoryCreatingStartedEvent : EventBase<RepositoryStatusChangedEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.RepositoryCreatingStartedEvent; }
        }
    }

    /// <summary>
    /// Reuses the status details, but this event is at Warning level rather than Information.
    /// </summary>
    [Event(Definitions.EventLevel.Warning, Definitions.EventScope.CoreService, EnabledByDefault = true)]
    public class AzureRepositoryOfflineWhileDeletingEvent : EventBase<RepositoryStatusChangedEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.AzureRepositoryOfflineWhileDeletingEvent; }
        }
    }
}
