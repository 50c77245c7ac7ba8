/*
 * Request to close a writable file system handle, with a flag saying whether its changes are
 * committed.
 */
using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.VFS.Requests
{
    [DataContract]
    public class CloseWritableFileSystemHandleRequest
    {
        [DataMember]
        public VfsHandle VfsHandle { get; set; }

        [DataMember]
        public bool CommitChanges { get; set; }
    }
}
