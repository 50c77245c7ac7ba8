/*
 * One readable item in an upload plan, backed either by a local file path or by a VfsFile, with
 * its length and a LastOffset position. OpenRead chooses which source to read.
 */
using System.IO;
using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.VFS.State
{
    [DataContract]
    public class ReadableEntry
    {
        public ReadableEntry()
        {
        }

        public ReadableEntry(string fullPath, string filePath, ulong length)
        {
            FullPath = fullPath;
            FilePath = filePath;
            Length = length;
        }

        public ReadableEntry(string fullPath, VfsFile file, ulong length)
        {
            FullPath = fullPath;
            VfsFile = file;
            Length = length;
        }

        [DataMember]
        public string FullPath { get; set; }

        [DataMember]
        public VfsFile VfsFile { get; set; }

        [DataMember]
        public string FilePath { get; set; }

        [DataMember]
        public ulong LastOffset { get; set; }

        [DataMember]
        public ulong Length { get; set; }

        /// <summary>
        /// A non-empty FilePath means the local file is opened with File.OpenRead; otherwise vfs
        /// opens VfsFile. An entry built with the VfsFile constructor leaves FilePath null, so it
        /// reads from the VFS.
        /// </summary>
        public Stream OpenRead(IVirtualFileSystem vfs)
        {
            return string.IsNullOrEmpty(FilePath) ? vfs.OpenFile(VfsFile) : File.OpenRead(FilePath);
        }
    }
}
