/*
 * Identifies a writable file by its own Guid plus the VfsHandle of the file system that holds it.
 */
using System;
using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.VFS
{
    [DataContract]
    public class VfsWritableFile
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public VfsHandle FileSystemHandle { get; set; }

    }
}
