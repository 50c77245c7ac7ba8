/*
 * File counterpart of GetDirectoryRequest: a source file path in an open VfsHandle, a destination
 * path and a RestoreOption.
 */
using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.VFS.Requests
{
    [DataContract]
    public class GetFileRequest
    {
        [DataMember]
        public VfsHandle VfsHandle { get; set; }

        [DataMember]
        public string FilePath { get; set; }

        [DataMember]
        public string DestinationPath { get; set; }

        [DataMember]
        public RestoreOption RestoreOption { get; set; }
    }
}
