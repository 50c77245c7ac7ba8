/*
 * Defines the request contract for adding a Hyper-V host as an agent. It extends the base
 * add-agent request with the virtual machines to protect, auto-protection switches, the schedule
 * and pause settings for auto-protected machines, and protection rules. The machine collection has
 * a private setter, so callers add items to it rather than replace it.
 */
namespace Replay.Core.Contracts.HyperV
{
    using System;
    using System.Runtime.Serialization;

    using Replay.Core.Contracts.Agents;
    using Replay.Core.Contracts.Transfer;
    using Replay.Core.Contracts.Transfer.TransferSchedule;
    using Replay.Core.Contracts.PushInstall;
    using Replay.Core.Contracts.Protection;

    [DataContract(Name = "addHypervServerRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class AddHyperVServerRequest : AddAgentRequest
    {
        public AddHyperVServerRequest()
        {
            // A request built in code starts with an empty, non-null list. DataContractSerializer
            // does not run constructors, so on deserialized instances this value comes from the
            // payload instead.
            VirtualMachinesToProtect = new AddAgentRequestCollection();
        }

        [DataMember(Name = "virtualMachinesToProtect")]
        public AddAgentRequestCollection VirtualMachinesToProtect { get; private set; }

        [DataMember(Name = "isAutoProtected")]
        public bool IsAutoProtected { get; set; }

        [DataMember(Name = "isAutoProtectionEnabled")]
        public bool IsAutoProtectionEnabled { get; set; }

        [DataMember(Name = "isAutoDeployEnabled")]
        [Obsolete("No longer used. Kept for backward compatibility")]
        public bool IsAutoDeployEnabled { get; set; }

        [DataMember(Name = "scheduleConfiguration")]
        public TransferScheduleConfiguration AutoProtectionScheduleConfiguration { get; set; }

        [DataMember(Name = "pauseConfiguration")]
        public ProtectionPauseConfiguration AutoProtectionPauseConfiguration { get; set; }

        [DataMember(Name = "deployAction")]
        [Obsolete("No longer used. Replaced by Protection Rules")]
        public DeployAction DeployAction { get; set; }

        [DataMember(Name = "protectionRules")]
        public HyperVProtectionRules ProtectionRules { get; set; }

        [DataMember(Name = "saveProtectionRules")]
        public bool SaveProtectionRules { get; set; }
    }
}
