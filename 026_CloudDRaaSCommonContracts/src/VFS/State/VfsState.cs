/*
 * Persisted state of one open file system: its handle, the FileSystemRequest and its blob uploads.
 * The live IVirtualFileSystem is marked IgnoreDataMember, so it is never persisted.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cloud.DRaaS.Common.Contracts.StatePersistence;
using Cloud.DRaaS.Common.Contracts.VFS.Requests;

namespace Cloud.DRaaS.Common.Contracts.VFS.State
{
    public class VfsState: PersistedState
    {
        public VfsState()
        {
            // Starts with an empty list so uploads can be added without a null check.
            BlobUploads = new List<VfsUploadState>();
        }

        /// <summary>
        /// Built from Handle.Id, so Handle must be set before JobId is read; the setter ignores
        /// writes.
        /// </summary>
        [DataMember]
        public override string JobId { get => Handle.Id.ToString(); set { } }

        [DataMember]
        public VfsHandle Handle { get; set; }

        [DataMember]
        public FileSystemRequest Request { get; set; }

        [DataMember]
        public IList<VfsUploadState> BlobUploads { get; set; }

        [IgnoreDataMember]
        public IVirtualFileSystem FileSystem { get; set; }
    }
}
