/*
 * Lists the volume images of one recovery point involved in an archive import, nested under
 * ArchiveAgent.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

using Cloud.Common.Contracts.Storage;

namespace Cloud.DRaaS.Common.Contracts.Archive.InvolvedEntities
{
    [DataContract]
    public class ArchiveRecoveryPoint
    {
        [DataMember]
        public RecoveryPointId Id { get; set; }

        [DataMember]
        public ICollection<ArchiveVolumeImage> VolumeImages { get; set; }
    }
}
