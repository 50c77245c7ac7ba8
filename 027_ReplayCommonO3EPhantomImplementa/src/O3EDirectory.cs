using Replay.Common.O3E.Phantom.Contracts;
using Replay.Common.O3E.Phantom.Contracts.Storage;
using Replay.Common.O3E.Phantom.Implementation.Internal;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Replay.Common.O3E.Phantom.Implementation
{
    /// <summary>
    /// Representation of a directory.
    /// </summary>
    internal class O3EDirectory : IO3EDirectory, IO3EFileSystemItem
    {
        private bool _isDeleted;

        /// <summary>
        /// Instantiates directory reference
        /// </summary>
        /// <param name="fullPath">Full path of the directory</param>
        /// <param name="device">Storage device</param>
        public O3EDirectory(string fullPath, IO3EDeviceInternal device)
        {
            // A root path has no last segment to take, so the full path is used as the name.
            if (O3EPath.IsRoot(fullPath))
            {
                Name = fullPath;
            }
            else
            {
                Name = O3EPath.Split(fullPath).Last();
            }

            Device = device;
            FullPath = fullPath;
            // Builds the parent chain eagerly and recursively, so constructing a deep directory
            // creates an object for every ancestor.
            ParentDirectory = GetParentDirectory();
        }

        public string Name { get; private set; }

        public string FullPath { get; private set; }

        public IEnumerable<IO3EDirectory> Subdirectories
        {
            get
            {
                return GetSubDirectories();
            }
        }

        public IEnumerable<IO3EFileDescription> Files
        {
            get
            {
                return GetFilesDescriptions();
            }
        }

        public IO3EDirectory ParentDirectory { get; private set; }

        public IO3EDeviceInternal Device { get; private set; }

        /// <summary>
        /// Finds a file maybe in some subdirectories
        /// </summary>
        /// <param name="name">File name that can contain back slashes to get into subdirectories</param>
        /// <param name="checkExistence">Specifies if the object itself should make additional check if the file exists</param>
        /// <param name="throwOnMissing">Specifies whether to throw an exception when file does not exist</param>
        public IO3EFileDescription FindFile(string name, bool checkExistence, bool throwOnMissing = true)
        {
            var path = O3EPath.Combine(FullPath, name);

            // The file is looked up only when asked; without throwOnMissing a missing file returns
            // null.
            if (checkExistence && !Device.FileExists(path))
            {
                if (throwOnMissing)
                {
                    throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, "File '{0}' has not been found", path));
                }
                return null;
            }

            return new O3EFileDescription(path, this, Device);
        }

        /// <summary>
        /// Creates or opens the file in this directory
        /// </summary>
        /// <param name="name">Relative path - not containing any leading back slashes since it is interpreted relative to the current directory</param>
        public IO3EFile CreateFile(string name)
        {
            // Every mutating call rejects use after Delete with ObjectDeleted.
            CheckIfDeleted();

            var path = O3EPath.Combine(FullPath, name);

            return new O3EFile(Device.CreateFile(path), name, this, Device);
        }

        /// <summary>
        /// Creates or opens the file in this directory
        /// </summary>
        /// <param name="name">Relative path - not containing any leading back slashes since it is interpreted relative to the current directory</param>
        /// <param name="snapshotFileOpenInfo">Additional information for web file open operation</param>
        public IO3ESnapshotFile CreateSnapshotFile(string name, O3ESnapshotFileOpenInfo snapshotFileOpenInfo)
        {
            CheckIfDeleted();

            var path = O3EPath.Combine(FullPath, name);

            return new O3ESnapshotFile(Device.CreateSnapshotFile(path, snapshotFileOpenInfo), name, this, Device);
        }

        /// <summary>
        /// Creates or opens a subdirectory so that the directory becomes a parent of that new subdirectory
        /// </summary>
        /// <param name="name">Relative path (without a leading back slash) to the future subdirectory</param>
        public IO3EDirectory CreateSubdirectory(string name)
        {
            CheckIfDeleted();

            var fullPath = O3EPath.Combine(FullPath, name);

            ((IO3EDevice)Device).CreateDirectory(fullPath);
            return new O3EDirectory(fullPath, Device);
        }

        /// <summary>
        /// Checks if there is a file with a specified name in the current directory
        /// </summary>
        /// <param name="name">File name</param>
        public bool ContainsFile(string name)
        {
            var path = O3EPath.Combine(FullPath, name);

            return Device.FileExists(path);
        }

        /// <summary>
        /// Checks if there is a subdirectory with a specified name in the current directory
        /// </summary>
        /// <param name="directoryName">Subdirectory name</param>
        public bool ContainsDirectory(string directoryName)
        {
            var path = O3EPath.Combine(FullPath, directoryName);

            return Device.DirectoryExists(path);
        }

        /// <summary>
        /// Deletes the directory with all its subdirectories and files.
        /// </summary>
        public void Delete()
        {
            // Files go first, then subdirectories recursively, and the directory itself last,
            // because the device deletes only what is already emptied.
            CheckIfDeleted();

            foreach (var file in Files)
            {
                file.Delete();
            }

            foreach (var subdir in Subdirectories)
            {
                subdir.Delete();
            }

            Device.DeleteDirectory(FullPath);
            // Marked only after the device delete succeeds; a failure partway leaves the object
            // usable for a retry.
            _isDeleted = true;
        }

        /// <summary>
        /// Determines whether the directory contains no file (recursively).
        /// </summary>
        /// <returns>
        /// 	<c>false</c> if there is at least one file in this or any subdirectory; <c>true</c> otherwise.
        /// </returns>
        public bool IsEmpty()
        {
            CheckIfDeleted();

            // Checks this directory's own files first to avoid recursing when a file is found at
            // once.
            if (Files.Any())
            {
                return false;
            }
            var isEmpty = true;
            foreach (var current in Subdirectories)
            {
                // Stops at the first non-empty subdirectory. Empty subdirectories alone still
                // count as empty.
                if (!current.IsEmpty())
                {
                    isEmpty = false;
                    break;
                }
            }
            return isEmpty;
        }

        /// <summary>
        /// Deletes the contents but keeps the directory, so unlike Delete it remains usable.
        /// </summary>
        public void Clear()
        {
            CheckIfDeleted();

            foreach (var file in Files)
            {
                file.Delete();
            }

            foreach (var subdir in Subdirectories)
            {
                subdir.Delete();
            }
        }

        private IO3EDirectory GetParentDirectory()
        {
            var parentPath = O3EPath.GetParent(FullPath);
            // A null or empty parent path marks the top of the chain and ends the recursion.
            if (string.IsNullOrEmpty(parentPath))
                return null;

            return new O3EDirectory(parentPath, Device);
        }

        private IEnumerable<IO3EFileDescription> GetFilesDescriptions()
        {
            CheckIfDeleted();

            // Materialised to a list so enumerating Files during Delete is not affected by the
            // deletions.
            return Device.GetFilesInDirectory(FullPath).ToList().Select(f => new O3EFileDescription(O3EPath.Combine(FullPath, f), this, Device)).ToList();
        }

        private IEnumerable<IO3EDirectory> GetSubDirectories()
        {
            CheckIfDeleted();

            // Materialised to an array for the same reason: the snapshot stays valid while
            // subdirectories are deleted.
            return Device.GetSubdirectoriesInDirectory(FullPath).ToList().Select(d => new O3EDirectory(O3EPath.Combine(FullPath, d), Device)).ToArray();
        }

        private void CheckIfDeleted()
        {
            if (_isDeleted)
            {
                throw new InvalidOperationException(O3EImplementationLocalization.ObjectDeleted);
            }
        }
    }
}
