using System.Runtime.Serialization;
using Cloud.Common.Contracts.Storage;

namespace Cloud.DRaaS.Common.Contracts.Transfer
{
    /// <summary>
    /// Answer to the start of a volume image transfer.
    /// </summary>
    [DataContract]
    public class VolumeTransferInfo
    {
        [DataMember]
        public VolumeImageId VolumeImageId { get; set; }
    }
}
