/*
 * Request addressing a path in a volume image on a given core by ids, so no open VfsHandle is
 * needed.
 */
using System;
using System.Runtime.Serialization;
using Cloud.Common.Contracts.Storage;

namespace Cloud.DRaaS.Common.Contracts.VFS.Requests
{
    [DataContract]
    public class GetFileDirectoriesInfoRequest
    {
        [DataMember]
        public Guid CoreId { get; set; }

        [DataMember]
        public VolumeImageId VolumeImageId { get; set; }

        [DataMember]
        public string Path { get; set; }
    }
}
