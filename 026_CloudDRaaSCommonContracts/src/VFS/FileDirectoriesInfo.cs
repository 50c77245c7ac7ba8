/*
 * Data contract for a directory listing: a root path together with arrays of VfsDirectory and
 * VfsFile entries.
 */
using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.VFS
{
    [DataContract]
    public class FileDirectoriesInfo
    {
        #region Public properties

        [DataMember]
        public string RootDirectoryPath { get; set; }

        [DataMember]
        public VfsDirectory[] Directories { get; set; }

        [DataMember]
        public VfsFile[] Files { get; set; }

        #endregion
    }
}
