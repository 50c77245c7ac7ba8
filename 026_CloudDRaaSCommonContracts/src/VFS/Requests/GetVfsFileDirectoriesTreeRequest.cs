/*
 * Request for the directory tree under a path of an open VfsHandle; NestingLevel is unsigned, so
 * it can never be negative.
 */
using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.VFS.Requests
{
    [DataContract]
    public class GetVfsFileDirectoriesTreeRequest
    {
        [DataMember]
        public VfsHandle VfsHandle { get; set; }

        [DataMember]
        public string Path { get; set; }

        [DataMember]
        public uint NestingLevel { get; set; }
    }
}
