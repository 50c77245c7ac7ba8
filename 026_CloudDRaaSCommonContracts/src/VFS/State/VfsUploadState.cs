/*
 * State of one upload: progress, a slot each for file and directory upload state, and the file
 * system handle. The live file system and the running Task are marked IgnoreDataMember, so they
 * are not serialized.
 */
using System.Runtime.Serialization;
using System.Threading.Tasks;

namespace Cloud.DRaaS.Common.Contracts.VFS.State
{
    [DataContract]
    public class VfsUploadState
    {
        [DataMember]
        public UploadProgressInfo Progress { get; set; }

        [DataMember]
        public FileUploadState FileUploadState { get; set; }

        [DataMember]
        public DirectoryUploadState DirectoryUploadState { get; set; }

        [DataMember]
        public VfsHandle FsHandle { get; set; }

        [IgnoreDataMember]
        public IVirtualFileSystem FileSystem { get; set; }

        [IgnoreDataMember]
        public Task UploadTask { get; set; }
    }
}
