/*
 * Volume image transfer request that adds transform parameters; the base type lists it as a known
 * type so it can be sent where the base is declared.
 */
using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.Transfer
{
    [DataContract]
    public class IncompleteVolumeImageTransferRequest: VolumeImageTransferRequest
    {
        [DataMember]
        public VolumeImageTransformParameters TransformParameters { get; set; }
    }
}
