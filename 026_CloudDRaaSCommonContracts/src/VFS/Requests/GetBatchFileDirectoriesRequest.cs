/*
 * Request selecting several file names and directory names, together with a directory path, in the
 * file system of an open VfsHandle.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.VFS.Requests
{
    [DataContract]
    public class GetBatchFileDirectoriesRequest
    {
        [DataMember]
        public VfsHandle VfsHandle { get; set; }

        [DataMember]
        public string DirectoryPath { get; set; }

        [DataMember]
        public IEnumerable<string> Files { get; set; }

        [DataMember]
        public IEnumerable<string> Directories { get; set; }
    }
}
