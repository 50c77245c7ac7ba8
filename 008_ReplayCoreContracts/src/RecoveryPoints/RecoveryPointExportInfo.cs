using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.RecoveryPoints
{
    /// <summary>
    /// Contains volume names and recovery point details needed to create.
    /// </summary>
    [DataContract(Name = "volumeGroup", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class RecoveryPointExportInfo
    {
        /// <summary>
        /// Recovery Point id.
        /// </summary>
        [DataMember(Name = "recoveryPointId", Order = 1)]
        public string RecoveryPointId { get; set; }

        /// <summary>
        /// DataContract for Volume selected for Export.
        /// </summary>
        [DataMember(Name = "selectedVolumes", Order = 2)]
        public Collection<string> SelectedVolumes { get; set; }

        /// <summary>
        /// Agent id.
        /// </summary>
        [DataMember(Name = "agentId", Order = 3)]
        public string AgentId { get; set; }

        /// <summary>
        /// The desired location of the virtual machine resource for this export request.
        /// </summary>
        [DataMember(Name = "virtualMachineLocation", Order = 4)]
        public Replay.Common.Contracts.Virtualization.VirtualMachineLocation VirtualMachineLocation { get; set; }
    }
}
