/*
 * Request that names a directory path inside the file system identified by a VfsHandle.
 */
using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.VFS.Requests
{
    [DataContract]
    public class DirectoryActionRequest
    {
        [DataMember]
        public VfsHandle VfsHandle { get; set; }

        [DataMember]
        public string Path { get; set; }
    }
}
