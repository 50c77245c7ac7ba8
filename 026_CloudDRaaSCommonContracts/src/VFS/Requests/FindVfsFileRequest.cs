/*
 * Same directory and file name pair as FindFileRequest, but addressed through an open VfsHandle
 * instead of core and image ids.
 */
using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.VFS.Requests
{
    [DataContract]
    public class FindVfsFileRequest
    {
        [DataMember]
        public VfsHandle VfsHandle { get; set; }

        [DataMember]
        public string DirectoryPath { get; set; }

        [DataMember]
        public string FileName { get; set; }
    }
}
