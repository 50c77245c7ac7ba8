/*
 * Builds a mounted copy of a filesystem tree under a temporary directory and tears it down on
 * dispose. Callers add device and mount-point pairs, then call MountFsTree. MountFsTree requires a
 * root pair, mounts parents before children, attaches block devices through the IBlockSnap wrapper
 * where needed, and returns the temporary root. Dispose unmounts in reverse depth order and
 * deletes the temporary directory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Replay.Common.Implementation.Utilities;
using Replay.Logging;
using Replay.Common.Implementation.Drivers;
using System.IO;

namespace Replay.Agent.Implementation.Rollback
{
    public class RrcFileSystemMounter : IDisposable
    {
        /// <summary>
        /// A struct, so a change made to a copy is kept only by writing the copy back into the
        /// list, as MountFsTree does.
        /// </summary>
        internal struct MountPair
        {
            public string mountPoint;
            public string device;
            public string mountArgs;
            public int depth;
            public bool isMounted;
            public bool isAttached;
            public bool isAttachDeviceExecuted;
        };
        List<MountPair> _mountPoints;
        static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();
        /// <summary>
        /// Static, so every instance uses the wrapper passed to the most recently constructed one.
        /// </summary>
        static IBlockSnap _blksnap;
        bool _hasRoot;
        bool _disposed;
        string _tempRootDir;

        public RrcFileSystemMounter(IBlockSnap blksnap)
        {
            _tempRootDir = LinuxUtilities.GetTemporaryMountPointName();
            _blksnap = blksnap;
            _mountPoints = new List<MountPair>();
        }

        public void AddPair(string device, string mountPoint, string mountArgs = "")
        {
            var pair = new MountPair();
            pair.device = device;
            pair.mountPoint = mountPoint;
            pair.mountArgs = mountArgs;

            // Depth is the number of slashes: '/home' gives 1 and '/var/lib' gives 2. The root
            // gets -1 so it sorts ahead of everything. A name with no slash, such as 'home', gives
            // 0 and is rejected below after being logged. A null mount point throws on Trim.
            if (mountPoint.Trim() == "/")
            {
                pair.depth = -1;
                _hasRoot = true;
            }
            else
                pair.depth = mountPoint.Count(f => f == '/');
            pair.isMounted = false;

            _logger.Trace("Added new pair: {0}, {1} depth {2}", pair.device, pair.mountPoint, pair.depth);

            if (pair.depth == 0)
                throw new ArgumentException("Depth can not be 0, wrong mount point");

            _mountPoints.Add(pair);
        }

        public string MountFsTree()
        {
            if (!_hasRoot)
                throw new ArgumentException("root volume was not specified");

            string destDir = _tempRootDir;

            //sort by depth
            var sortedMountPoints = _mountPoints.OrderBy(f => f.depth).ToList();
            _mountPoints = sortedMountPoints;

            // The projection runs over a copy. Writing each updated pair into sortedMountPoints,
            // which _mountPoints already references, keeps isMounted visible to Dispose if a later
            // mount throws before the final assignment.
            _mountPoints = sortedMountPoints.ToList().Select((f, i) => 
            {
                // Pseudo and boot filesystems are mounted without attaching a device; the suffix
                // test also matches paths such as /var/run.
                if (f.mountPoint.EndsWith("/proc") || f.mountPoint.EndsWith("/dev") || f.mountPoint.EndsWith("/sys")
                    || f.mountPoint.EndsWith("/boot/efi") || f.mountPoint.EndsWith("/run"))
                {
                    f.isAttached = false;
                }
                else
                {
                    if (!_blksnap.IsDeviceAttached(f.device))
                    {
                        _blksnap.AttachDevice(f.device, "", false, false, true);
                        f.isAttachDeviceExecuted = true;
                    }
                    f.isAttached = true;
                }

                // The root pair gives the temp directory plus '/', and '/home' gives the temp
                // directory plus '/home'. The value 30 * 1000 is passed as the mount timeout.
                var dir = destDir + f.mountPoint;
                LinuxUtilities.MountDevice(f.device, dir, f.mountArgs, 30 * 1000);
                f.isMounted = true;
                sortedMountPoints[i] = f;

                //update snapshot metadata to be able to work with consistent snapshot at RRC
                if (f.isAttachDeviceExecuted)
                {
                    // Reached only for devices this mounter attached itself; devices that were
                    // already attached keep their existing metadata and changelog.
                    _blksnap.UpdateMetadataStorage(f.device);
                    _blksnap.ResetChangelogStorage(f.device);
                    _blksnap.MapChangelogStorage(f.device);
                }
                return f;
            }).ToList();
            return destDir;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool byHand)
        {
            if (_disposed)
                return;

            if (_mountPoints != null)
            {
                try
                {
                    // The deepest mount points are unmounted first, so no parent is unmounted
                    // while a child is still mounted; only pairs marked mounted are touched.
                    _mountPoints.OrderByDescending(f => f.depth).ToList().ForEach(f =>
                    {
                        if (f.isMounted)
                            LinuxUtilities.UnmountDevice(_tempRootDir + f.mountPoint, true,false);
                    });

                    // A failure here or in any unmount is logged and swallowed, and the list is
                    // left in place. The object is still marked disposed, so a second Dispose does
                    // not retry.
                    Directory.Delete(_tempRootDir);
                    _mountPoints.Clear();
                    _mountPoints = null;
                }
                catch (Exception e)
                {
                    _logger.ErrorException(e, "Error destroying FsMounter");
                }
            }
            _disposed = true;
        }
    }
}
