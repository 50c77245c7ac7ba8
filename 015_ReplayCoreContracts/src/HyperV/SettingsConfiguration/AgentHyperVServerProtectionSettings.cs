/*
 * Holds Hyper-V server protection settings, built on the nightly settings and serializable both as
 * a data contract and through the runtime serializer. The constructor turns the nightly job on and
 * starts the ignored-VM list empty. It also sets the registry-clean timestamp to the local time of
 * construction, with a seven-day interval. The transfer limit starts at 1. The auto-protect
 * schedule, pause configuration and protection rules stay null until assigned.
 * IsAutoProtectEnabled and AllowUnsafeClusterTransfers start false.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Core.Contracts.NightlyJobs;
using Replay.Core.Contracts.Protection;
using Replay.Core.Contracts.Transfer;
using Replay.Core.Contracts.Transfer.TransferSchedule;

namespace Replay.Core.Contracts.HyperV.SettingsConfiguration
{
    [Serializable]
    [DataContract(Name = "agentHypervServerProtectionSettings", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class AgentHyperVServerProtectionSettings : NightlySettings
    {
        public AgentHyperVServerProtectionSettings()
        {
            IgnoredVirtualMachines = new GuidCollection();
            IsNightlyJobEnabled = true;
            // DateTime.Now records local time, so a new instance takes the clock value at the
            // moment it is constructed.
            LastRegistryClean = DateTime.Now;
            // Seven days is 168 hours.
            RegistryCleanInterval = TimeSpan.FromDays(7);
            MaxConcurrentHyperVTransfers = 1;
        }

        [DataMember(Name = "isAutoProtectEnabled")]
        public bool IsAutoProtectEnabled { get; set; }

        [DataMember(Name = "ignoredVirtualMachines")]
        public GuidCollection IgnoredVirtualMachines { get; set; }

        [DataMember(Name = "autoProtectedTransferScheduleConfiguration")]
        public TransferScheduleConfiguration AutoProtectedTransferScheduleConfiguration { get; set; }

        [DataMember(Name = "autoProtectedPauseConfiguration")]
        public ProtectionPauseConfiguration AutoProtectedPauseConfiguration { get; set; }

        [DataMember(Name = "lastRegistryClean")]
        public DateTime LastRegistryClean { get; set; }

        [DataMember(Name = "registryCleanInterval")]
        public TimeSpan RegistryCleanInterval { get; set; }

        /// <summary>
        /// Being a uint, this can never hold a negative value; the constructor sets it to 1.
        /// </summary>
        [DataMember(Name = "maxConcurrentHyperVTransfers")]
        public uint MaxConcurrentHyperVTransfers { get; set; }

        [DataMember(Name = "allowUnsafeClusterTransfers")]
        public bool AllowUnsafeClusterTransfers { get; set; }

        [DataMember(Name = "protectionRules")]
        public HyperVProtectionRules ProtectionRules { get; set; }
    }
}
