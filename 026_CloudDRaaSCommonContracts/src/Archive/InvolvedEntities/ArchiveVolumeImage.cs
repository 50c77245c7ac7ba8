/*
 * Wraps a VolumeImageId as the innermost entity an archive import reports.
 */
using System.Runtime.Serialization;

using Cloud.Common.Contracts.Storage;

namespace Cloud.DRaaS.Common.Contracts.Archive.InvolvedEntities
{
    [DataContract]
    public class ArchiveVolumeImage
    {
        [DataMember]
        public VolumeImageId Id { get; set; }
    }
}
