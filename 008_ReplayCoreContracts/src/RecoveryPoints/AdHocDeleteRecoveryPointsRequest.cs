/*
 * Carries an ad hoc delete request for recovery points: the volumes, a start and end time and an
 * anchor recovery point id, added to the options of its base request.
 */
using Replay.Common.Contracts.Metadata.Storage;
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.RecoveryPoints
{
    [DataContract(Name = "adHocDeleteRecoveryPointsRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class AdHocDeleteRecoveryPointsRequest : DeleteWithOptionalCleaningRecoveryPointsRequest
    {
        [DataMember(Name = "volumeIds")]
        public VolumeNameCollection Volumes { get; set; }

        [DataMember(Name = "startTime")] 
        public DateTime StartTime { get; set; }

        [DataMember(Name = "endTime")] 
        public DateTime EndTime { get; set; }


        [DataMember(Name = "anchorRecoveryPointId")] 
        public string AnchorRecoveryPointId { get; set; }

        public AdHocDeleteRecoveryPointsRequest()
        {
            // Volumes starts as an empty list, so callers can add to it without a null check.
            // Nothing here checks that StartTime comes before EndTime.
            Volumes = new VolumeNameCollection();
        }
    }
}
