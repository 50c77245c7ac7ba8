/*
 * Request naming a source directory in an open VfsHandle, a destination path and a RestoreOption
 * to apply when restoring it.
 */
using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.VFS.Requests
{
    [DataContract]
    public class GetDirectoryRequest
    {
        [DataMember]
        public VfsHandle VfsHandle { get; set; }

        [DataMember]
        public string DirectoryPath { get; set; }

        [DataMember]
        public string DestinationPath { get; set; }

        [DataMember]
        public RestoreOption RestoreOption { get; set; }
    }
}
