using System.Runtime.Serialization;
using System.Xml.Serialization;

using Replay.Common.Contracts;
using Replay.Common.Contracts.CollectionDataContracts;

namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// Represents result of validation of virtual machines
    /// </summary>
    [DataContract(Name = "validateVirtualMachineResult", Namespace = ManagementApi.Namespace)]
    public class ValidateMachineResult
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ValidateMachineResult"/> class.
        /// </summary>
        public ValidateMachineResult()
        {
            // The constructor gives callers non-null empty lists to add to. A deserialized result
            // skips constructors, so these lists are null when absent from the message.
            MachinesWithStoppedAgentService = new StringCollection();
            // Each list holds identifiers of the machines that are in the stated condition.
            MachinesWithNotInstalledAgentService = new StringCollection();
            // A machine may appear in more than one of these lists. Nothing here prevents
            // duplicates.
            MachinesWithObsoleteAgentVersion = new StringCollection();
        }

        /// <summary>
        /// Cluster/volume pairing check
        /// </summary>
		[DataMember(Name = "agentPairingCheckResult")]
        public AgentPairingCheckResult AgentPairingCheckResult { get; set; }
        
        /// <summary>
        /// Gets or sets change tracking status of virtual machine
        /// </summary>
		[DataMember(Name = "changeTrackingEnabled")]
        public bool ChangeTrackingEnabled { get; set; }

        /// <summary>
        /// Gets or sets HasUnsupportedDisk flag
        /// </summary>
		[DataMember(Name = "hasUnsupportedDisk")]
        public bool HasUnsupportedDisk { get; set; }

        /// <summary>
        /// Gets or sets HasRecoveryPoints flag
        /// </summary>
		[DataMember(Name = "hasRecoveryPoints")]
        public bool HasRecoveryPoints { get; set; }

        /// <summary>
        /// Gets or sets ShareownerProtectRequired flag
        /// </summary>
		[DataMember(Name = "shareownerProtectRequired")]
        public bool ShareownerProtectRequired { get; set; }

        /// <summary>
        /// Gets or sets AgentInstallRequired flag
        /// </summary>
		[DataMember(Name = "agentInstallRequired")]
        public bool AgentInstallRequired { get; set; }
        
        /// <summary>
        /// Gets or sets flag AgentUpdateRequired
        /// </summary>
		[DataMember(Name = "agentUpdateRequired")]
        public bool AgentUpdateRequired { get; set; }

        /// <summary>
        /// Gets or sets AgentServiceStopped flag for virtual machine that has agent installed and is protected
        /// </summary>
		[DataMember(Name = "agentServiceStopped")]
        public bool AgentServiceStopped { get; set; }

        /// <summary>
        /// Gets or sets collection of guis of machines that have stooped agent service
        /// </summary>
		[DataMember(Name = "machinesWithStoppedAgentService")]
        public StringCollection MachinesWithStoppedAgentService { get; set; }

        /// <summary>
        /// Gets or sets collection of guis of machines that don't have agent installed
        /// </summary>
        [DataMember(Name = "machinesWithNotInstalledAgentService")]
        public StringCollection MachinesWithNotInstalledAgentService { get; set; }

        /// <summary>
        /// Gets or sets collection of guis of machines that have an obsolete agent version
        /// </summary>
        [DataMember(Name = "machinesWithObsoleteAgentVersion")]
        public StringCollection MachinesWithObsoleteAgentVersion { get; set; }
    }
}
