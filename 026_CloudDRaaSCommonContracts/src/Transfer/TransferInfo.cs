/*
 * Contract pairing a recovery point with the ids of its volume images. Both values are set once by
 * the constructor and have private setters.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Cloud.Common.Contracts.Storage;

namespace Cloud.DRaaS.Common.Contracts.Transfer
{
    [DataContract]
    public class TransferInfo
    {
        public TransferInfo(RecoveryPointId recoveryPointId, Collection<VolumeImageId> volumeImageIds)
        {
            RecoveryPointId = recoveryPointId;
            // Keeps the caller's collection reference, so later changes to that collection show up
            // here.
            VolumeImageIds = volumeImageIds;
        }

        [DataMember]
        public RecoveryPointId RecoveryPointId { get; private set; }

        [DataMember]
        public Collection<VolumeImageId> VolumeImageIds { get; private set; }
    }
}
