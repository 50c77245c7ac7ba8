/*
 * Defines Hyper-V related event contracts. HyperVEventDetailsInfo carries the agent name and
 * starts AgentIds as an empty collection. Two derived details types add a Reason string, set after
 * construction. Machine, VSS, unreachable-agent and clone-disk warnings use Hypervisor scope.
 * Registry clean skipped, cluster node not protected and skip remote volume protection use Agent
 * scope. The last two are at Error level.
 */
using System.Runtime.Serialization;
using Replay.Core.Contracts.Agents;
using Definitions = Replay.Core.Contracts.Events;

namespace Replay.Core.Contracts.Events.EventDefinitions.HyperV
{
    /// <summary>
    /// The contract name is a literal string in the attribute rather than a DataContractNames
    /// constant. The wire name depends on this string, not on the class name.
    /// </summary>
    [DataContract(Namespace = ReplayConstants.DefaultDataContractNamespace,
        Name = "hyperVDetailsInfo")]
    public class HyperVEventDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// With EmitDefaultValue false, a null AgentName is left out of the serialized form.
        /// </summary>
        [DataMember(Name = DataMembersNames.AgentName, EmitDefaultValue = false)]
        public string AgentName { get; set; }

        public HyperVEventDetailsInfo(string agentName)
        {
            AgentName = agentName;
            // AgentIds is inherited and is assigned only here. A details object built through this
            // constructor therefore starts with an empty, non-null collection.
            AgentIds = new AgentIdsCollection();
        }
    }

    [DataContract(Namespace = ReplayConstants.DefaultDataContractNamespace,
        Name = DataContractNames.HyperVEventRegistryCleanDetailsInfo)]
    public class HyperVEventRegistryCleanDetailsInfo : HyperVEventDetailsInfo
    {
        /// <summary>
        /// Only passes the agent name to the base. Reason is left null until a caller sets it.
        /// </summary>
        public HyperVEventRegistryCleanDetailsInfo(string agentName) : base(agentName)
        {
        }

        /// <summary>
        /// This Reason is serialized whenever it is present, even when null, because
        /// EmitDefaultValue is not turned off.
        /// </summary>
        [DataMember(Name = DataMembersNames.Reason)]
        public string Reason { get; set; }
    }

    [DataContract(Namespace = ReplayConstants.DefaultDataContractNamespace,
        Name = DataContractNames.HyperVEventClusterNodeNotProtectedDetailsInfo)]
    public class HyperVEventClusterNodeNotProtectedDetailsInfo : HyperVEventDetailsInfo
    {
        /// <summary>
        /// Same shape as the registry clean details, but under its own contract name. The two types
        /// therefore serialize distinctly even though their members match.
        /// </summary>
        public HyperVEventClusterNodeNotProtectedDetailsInfo(string agentName) : base(agentName)
        {
        }

        [DataMember(Name = DataMembersNames.Reason)]
        public string Reason { get; set; }
    }


    [Event(Definitions.EventLevel.Warning, Definitions.EventScope.Hypervisor, EnabledByDefault = true)]
    public class HyperVMachineCorruptedEvent : EventBase<HyperVEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.HyperVMachineCorruptedEvent; }
        }
    }

    [Event(Definitions.EventLevel.Warning, Definitions.EventScope.Hypervisor, EnabledByDefault = true)]
    public class HyperVMachineVssFailedEvent : EventBase<HyperVEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.HyperVMachineVssFailedEvent; }
        }
    }

    [Event(Definitions.EventLevel.Warning, Definitions.EventScope.Hypervisor, EnabledByDefault = true)]
    public class HyperVServerMissingVssWriterEvent : EventBase<HyperVEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.HyperVServerMissingVssWriterEvent; }
        }
    }

    [Event(Definitions.EventLevel.Warning, Definitions.EventScope.Hypervisor, EnabledByDefault = true)]
    public class HyperVAgentUnreachableEvent : EventBase<HyperVEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.HyperVAgentUnreachableEvent; }
        }
    }

    [Event(Definitions.EventLevel.Warning, Definitions.EventScope.Hypervisor, EnabledByDefault = true)]
    public class HyperVAgentHasCloneDiskEvent : EventBase<HyperVEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.HyperVAgentHasCloneDiskEvent; }
        }
    }

    /// <summary>
    /// Uses the registry clean details, so the Reason for skipping travels with the event. It is at
    /// Information level and Agent scope.
    /// </summary>
    [Event(Definitions.EventLevel.Information, Definitions.EventScope.Agent, EnabledByDefault = true)]
    public class HyperVAgentRegistryCleanSkippedEvent : EventBase<HyperVEventRegistryCleanDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.HyperVAgentRegistryCleanSkippedEvent; }
        }
    }

    /// <summary>
    /// Uses the cluster node details, so a Reason is carried. It is at Error level and Agent scope.
    /// </summary>
    [Event(Definitions.EventLevel.Error, Definitions.EventScope.Agent, EnabledByDefault = true)]
    public class HyperVClusterNodeNotProtectedEvent : EventBase<HyperVEventClusterNodeNotProtectedDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.HyperVClusterNodeNotProtectedEvent; }
        }
    }

    /// <summary>
    /// At Error level and Agent scope like the cluster node event, but it uses the plain details
    /// type, so no Reason field is available.
    /// </summary>
    [Event(Definitions.EventLevel.Error, Definitions.EventScope.Agent, EnabledByDefault = true)]
   public class HyperVSkipRemoteVolumeProtectionEvent : EventBase<HyperVEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.HyperVSkipRemoteVolumeProtectionEvent; }
        }
    }
}
