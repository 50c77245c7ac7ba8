/*
 * Request addressing a file by directory and name in a volume image on a core, using ids directly
 * rather than a VfsHandle.
 */
using System;
using System.Runtime.Serialization;
using Cloud.Common.Contracts.Storage;

namespace Cloud.DRaaS.Common.Contracts.VFS.Requests
{
    [DataContract]
    public class FindFileRequest
    {
        [DataMember]
        public Guid CoreId { get; set; }

        [DataMember]
        public VolumeImageId VolumeImageId { get; set; }

        [DataMember]
        public string DirectoryPath { get; set; }

        [DataMember]
        public string FileName { get; set; }
    }
}
