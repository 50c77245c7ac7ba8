/*
 * Read access to a virtual file tree. Files and directories are looked up by path, searched with a
 * pattern and opened as streams, and the tree reports its last activity and its download count.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Cloud.Common.Contracts.Common;

namespace Cloud.DRaaS.Common.Contracts.VFS
{
    public interface IVirtualFileSystem : IDisposable
    {
        #region Properties

        DateTime LastActivity { get; }

        UInt32 DownloadActivitiesCount { get; }

        #endregion // Properties

        #region Operations

        VfsFile GetFile(string path);

        VfsDirectory GetDirectory(string path);

        IEnumerable<VfsFile> GetFiles(string path, string searchPattern);

        /// <summary>
        /// The nestingLevel value sets how many levels deep the returned directory tree goes.
        /// </summary>
        VfsDirectory GetFileDirectoriesTree(string path, uint nestingLevel);

        System.IO.Stream OpenFile(VfsFile file);

        bool FileExists(string filePath);

        bool DirectoryExists(string path);
        #endregion
    }
}
