using System.Runtime.Serialization;

using Replay.Common.Contracts.Appliance;

namespace Replay.Core.Contracts.Appliance.VirtualDiskContent.ContentParameters
{
    /// <summary>
    /// Base class for volume with content
    /// </summary>
    [KnownType(typeof(RepositoryContentParameters))]
    [KnownType(typeof(VirtualStandbyContentParameters))]
    [DataContract(Name = "virtualDiskContentParams")]
    public class VirtualDiskContentParameters
    {
        /// <summary>
        /// Specifies volume type with content
        /// </summary>
        public virtual ApplianceVolumeTypes ApplianceVolumeType { get { return ApplianceVolumeTypes.None; } }
    }
}
