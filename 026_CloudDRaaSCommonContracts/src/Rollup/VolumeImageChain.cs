/*
 * One chain of volume image info: an anchor entry and an array of entries. The anchor is a
 * separate member, and nothing here requires it to appear in Volumes.
 */
namespace Cloud.DRaaS.Common.Contracts.Rollup
{
    using System.Runtime.Serialization;
    using Cloud.DRaaS.Common.Contracts.RecoveryPoints;

    [DataContract(Name = "VolumeImageChain", Namespace = Core.CoreConstants.DataContractNamespace)]
    public class VolumeImageChain
    {
        [DataMember(EmitDefaultValue = false)]
        public VolumeImageInfo AnchorVolume { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public VolumeImageInfo[] Volumes { get; set; }
    }
}
