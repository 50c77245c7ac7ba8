using System;
using System.Runtime.Serialization;
using Replay.Common.O3E.Phantom.Contracts;

namespace Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment
{
    /// <summary>
    /// This contains information about preparation process results 
    /// </summary>
    [Serializable]
    [DataContract(Name = "targetMachineInfoPhantom", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class TargetMachineInfo
    {
        /// <summary>
        /// Gets or sets the state of the target machine. itself
        /// </summary>
        /// <value>
        /// The state of the target machine.
        /// </value>
        [DataMember(Name = "targetMachineState")]
        public TargetMachineState TargetMachineState { get; set; }

        /// <summary> Indicates os type in StorageServer context </summary>
        [DataMember(Name = "operationSystemType")]
        public OSType OperationSystemType { get; set; }
    }
}
