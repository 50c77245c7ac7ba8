using Replay.Core.Contracts.Appliance.Ftbu;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Appliance
{
    /// <summary>
    /// Represents the First Time Boot Utility execution mode details
    /// </summary>
    [Serializable]
    [DataContract(Name="ftbuExecutionModeDetails", Namespace = ReplayConstants.DataContractNamespace)]
    [Description("Represents the First Time Boot Utility execution mode details")]
    public sealed class FtbuExecutionModeDetails
    {
        /// <summary>
        /// Gets or sets a value indicating whether the Repository volume wan detected or not
        /// </summary>
        [DataMember(Name = "isRepositoryVolumeDetected")]
        public bool IsRepositoryVolumeDetected { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the Virtual Standby volume was detected or not
        /// </summary>
        [DataMember(Name = "isVirtualStandbyVolumeDetected")]
        public bool IsVirtualStandbyVolumeDetected { get; set; }

        /// <summary>
        /// Gets or sets fTBU mode
        /// </summary>
        [DataMember(Name = "ftbuMode")]
        public FtbuMode FtbuMode { get; set; }
    }
}
