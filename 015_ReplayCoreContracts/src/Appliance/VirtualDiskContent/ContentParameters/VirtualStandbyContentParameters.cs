/*
 * Virtual standby content marker: it carries no data of its own and only reports the
 * VirtualStandby volume type.
 */
using Replay.Common.Contracts.Appliance;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Appliance.VirtualDiskContent.ContentParameters
{
    /// <summary>
    /// Represents installation parameters for virtual standby  
    /// </summary>
    [DataContract(Name = "virtualStandbyContentParams")]
    public sealed class VirtualStandbyContentParameters : VirtualDiskContentParameters
    {
        /// <summary>
        /// Unserialized, so the value is restored from the runtime type.
        /// </summary>
        public override ApplianceVolumeTypes ApplianceVolumeType { get { return ApplianceVolumeTypes.VirtualStandby; } }
    }
}
