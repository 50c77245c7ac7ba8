/*
 * Defines the serialized details and events for local mount and dismount activity.
 * LocalDismountEventDetailsInfo carries an agent, a mount type and the names of what was mounted,
 * and three Info-level dismount events share it: a single dismount, dismounting all recovery point
 * mounts on the core, and dismounting them for one agent. LocalMountEventDetailsInfo carries one
 * agent, a job id and a single string of volume names. Each event class only adds its own Windows
 * event log id.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Replay.Common.Contracts.Mounts;
using Replay.Core.Contracts.Agents;
using Replay.Localization.Base.Contracts;

namespace Replay.Core.Contracts.Events.EventDefinitions.LocalMount
{
    #region Event details

    /// <summary>
    /// Provides detailed information about the dismount events.
    /// </summary>
    [DataContract(Name = "dismountEventDetalise", Namespace = "http://vendor.example/management/api/2010/05")]
    public class LocalDismountEventDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// Leaves every property at its default: the strings are null and MountType holds the
        /// enum's default value, so LocalizedMountType then localizes that default.
        /// </summary>
        public LocalDismountEventDetailsInfo()
        {
        }

        public LocalDismountEventDetailsInfo(Guid agentId)
        {
            this.AgentIds = new AgentIdsCollection { agentId };
        }

        /// <summary>
        /// Sets the agent and all three mount fields; AgentIds gets a one-item collection, so these
        /// dismount details refer to exactly one agent.
        /// </summary>
        public LocalDismountEventDetailsInfo(Guid agentId, MountType mountType, string mountedValueName, string agentHomeName)
        {
            this.AgentIds = new AgentIdsCollection { agentId };
            this.MountedValueName = mountedValueName;
            this.MountType = mountType;
            this.AgentHomeName = agentHomeName;
        }

        [DataMember(Name = "mountedValueName")]
        public string MountedValueName { get; set; }

        [DataMember(Name = "agentHomeName")]
        public string AgentHomeName { get; set; }

        [DataMember(Name = "agentId")]
        public Guid AgentId { get; set; }

        [DataMember(Name = "mountType")]
        public MountType MountType { get; set; }

        /// <summary>
        /// Has no DataMember attribute, so DataContract serialization leaves it out; it is
        /// recomputed from MountType on every read, so changing MountType changes this text.
        /// </summary>
        public string LocalizedMountType
        {
            get { return this.MountType.ToLocalizedString(); }
        }
    }

    /// <summary>
    /// Provides detailed information about the mount events.
    /// </summary>
    [DataContract(Name = "mountEventDetalise", Namespace = "http://vendor.example/management/api/2010/05")]
    public class LocalMountEventDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// Puts one agent into AgentIds, records the job id and keeps volumeNames as one string
        /// rather than a list.
        /// </summary>
        public LocalMountEventDetailsInfo(Guid agentId, Guid jobId, string volumeNames)
        {
            this.AgentIds = new AgentIdsCollection { agentId };
            this.JobId = jobId;
            this.VolumeNames = volumeNames;
        }

        [DataMember(Name = "volumeNames")]
        public string VolumeNames { get; set; }
    }

    #endregion

    #region Events

    /// <summary>
    /// Event is created when dismount is requested.
    /// </summary>
    [Event(EventLevel.Info, EventScope.Agent, EnabledByDefault = true)]
    public class LocalDismountEvent : EventBase<LocalDismountEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.LocalDismountEvent; }
        }
    }

    /// <summary>
    /// Event is created when all recovery points mounts are requested to be dismounted during core upgrade/uninstallation.
    /// </summary>
    [Event(EventLevel.Info, EventScope.Agent, EnabledByDefault = true)]
    public class DismountAllRecoveryPointsOnCoreEvent : EventBase<LocalDismountEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.DismountAllRecoveryPointsOnCoreEvent; }
        }
    }

    /// <summary>
    /// Event is created when all recovery points mounts are requested to be dismounted during agent uninstallation/protect/unprotect.
    /// </summary>
    [Event(EventLevel.Info, EventScope.Agent, EnabledByDefault = true)]
    public class DismountAllRecoveryPointsForAgentEvent : EventBase<LocalDismountEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.DismountAllRecoveryPointsForAgentEvent; }
        }
    }

    #endregion
}
