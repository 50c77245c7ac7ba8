/*
 * Request for a directory download URL in a volume image on a core, addressed by ids rather than
 * by a VfsHandle.
 */
using System;
using System.Runtime.Serialization;
using Cloud.Common.Contracts.Storage;

namespace Cloud.DRaaS.Common.Contracts.VFS.Requests
{
    [DataContract]
    public class GetDirectoryDownloadUrlRequest
    {
        [DataMember]
        public Guid CoreId { get; set; }

        [DataMember]
        public VolumeImageId VolumeImageId { get; set; }

        [DataMember]
        public string DirectoryPath { get; set; }
    }
}
