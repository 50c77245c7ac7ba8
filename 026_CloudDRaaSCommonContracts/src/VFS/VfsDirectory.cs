/*
 * Directory node of a VFS tree holding arrays of subdirectories and files. The constructor fixes
 * its kind to Directory in a private field, and that field is serialized.
 */
using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.VFS
{
    [DataContract]
    public class VfsDirectory : IVfsComponent
    {
        [DataMember]
        private readonly FileSystemComponentType _type;

        public VfsDirectory()
        {
            _type = FileSystemComponentType.Directory;
        }

        public FileSystemComponentType Type => _type;

        [DataMember]
        public string Path { get; set; }

        [DataMember]
        public VfsDirectory[] Directories { get; set; }

        [DataMember]
        public VfsFile[] Files { get; set; }
    }
}
