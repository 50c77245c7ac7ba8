/*
 * Request to write Data into a writable file at an unsigned 64-bit FileOffset, with an unsigned
 * Count sent alongside the byte array.
 */
using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.VFS.Requests
{
    [DataContract]
    public class WriteFileRequest
    {
        [DataMember]
        public VfsWritableFile File { get; set; }

        [DataMember]
        public ulong FileOffset { get; set; }

        [DataMember]
        public byte[] Data { get; set; }

        [DataMember]
        public uint Count { get; set; }
    }
}
