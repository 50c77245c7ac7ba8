/*
 * File node of a VFS tree with a path and a size. The constructor fixes its kind to File in a
 * private field, and that field is serialized.
 */
using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.VFS
{
    [DataContract]
    public class VfsFile : IVfsComponent
    {
        [DataMember]
        private readonly FileSystemComponentType _type;

        public VfsFile()
        {
            _type = FileSystemComponentType.File;
        }

        public FileSystemComponentType Type => _type;

        [DataMember]
        public string Path { get; set; }

        [DataMember]
        public ulong Size { get; set; }
    }
}
