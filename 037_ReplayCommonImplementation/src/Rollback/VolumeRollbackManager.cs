/*
 * Records a device's mount and attach state when constructed, takes the volume out of use before a
 * rollback, and restores it afterwards. The constructor stores WasMounted, the current or a
 * temporary mount point, and WasAttached. PrepareVolumeForRollback unmounts and detaches according
 * to that stored state. PerformPostRollbackOperations mounts the rolled-back volume, reads its
 * partition identity, writes volume information through the metadata manager, and then either
 * unmounts or refreshes _blksnap storage. ReattachAfterRollback and Dispose bring the attach and
 * mount state back to what was recorded; the mount and attach helpers check the current state
 * first, so repeated calls do nothing.
 */
using System;
using Replay.Common.Contracts;
using Replay.Common.Contracts.Storage;
using Replay.Common.Implementation.Drivers;
using Replay.Common.Implementation.Utilities;
using Replay.Common.Implementation.Win32Api;
using Replay.Logging;

namespace Replay.Common.Implementation.Rollback
{
    /// <summary>
    /// Manages rolling back the state of a mounted volume.
    /// </summary>
    public class VolumeRollbackManager : IDisposable
    {
        /// <summary>
        /// Selects where LogMessage sends user-facing messages: either the console alone, or the
        /// class logger at Trace level.
        /// </summary>
        public enum OutputMethod
        {
            ToLog,
            ToConsole
        }

        static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();
        /// <summary>
        /// Read once per process. When true, ReattachAfterRollback and
        /// PerformPostRollbackOperations treat the device as if it had been attached, and Dispose
        /// does not detach a device that was not attached before.
        /// </summary>
        static readonly bool _isRecoveryConsole = ConfigurationUtils.IsRecoveryConsole;
        readonly OutputMethod _logMethod;
        readonly IBlockSnap _blksnap;
        readonly IDriverMetadataManager _metadataManager;
        readonly LinuxHardware _linuxHardware;
        /// <summary>
        /// Every operation works on this device path; mount and attach checks look the device up by
        /// this path, not by mount point.
        /// </summary>
        readonly string _devicePath;
        /// <summary>
        /// Holds either the mount point found at construction or a temporary name. MountDevice
        /// mounts here, and PerformPostRollbackOperations writes metadata here.
        /// </summary>
        readonly string _mountPoint;
        bool _forceDismount;
        /// <summary>
        /// Read only by Dispose, where it stops a device that was not attached at construction from
        /// being detached again.
        /// </summary>
        bool _instantRollback;
        /// <summary>
        /// Set only after Dispose(bool) completes every step, so a dispose that threw runs again on
        /// a later call.
        /// </summary>
        bool _disposed;

        public bool RenewGuid { get; set; }

        /// <summary>
        /// When true, ReattachAfterRollback attaches only if its instantRollback argument is set,
        /// and PerformPostRollbackOperations skips the storage refresh and only undoes a temporary
        /// mount.
        /// </summary>
        public bool DoNotReenable { get; set; }

        /// <summary>
        /// Chooses the mount arguments, is passed to the file system check, enables the btrfs mount
        /// fallback and gates the post-rollback storage calls; it stays Unknown until a caller sets
        /// it.
        /// </summary>
        public FileSystemType FsType { get; set; }

        /// <summary>
        /// Passed unchanged to LinuxUtilities.MountDevice; the constructor sets it to 30000.
        /// </summary>
        public int MountTimeout { get; set; }

        public string MountPoint
        {
            get
            {
                return _mountPoint;
            }
        }

        /// <summary>
        /// True when the device had a mount point at construction. It decides whether
        /// PrepareVolumeForRollback unmounts and whether Dispose remounts or unmounts.
        /// </summary>
        public bool WasMounted { get; protected set; }

        /// <summary>
        /// True when _blksnap reported the device attached at construction. It decides whether
        /// PrepareVolumeForRollback detaches and whether Dispose reattaches.
        /// </summary>
        public bool WasAttached { get; protected set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public VolumeRollbackManager(IBlockSnap blksnap,
                                     IDriverMetadataManager metadataManager,
                                     LinuxHardware hardware,
                                     string devicePath,
                                     bool forceDismount,
                                     bool instantRollback = false,
                                     OutputMethod logMethod = OutputMethod.ToLog)
        {
            _disposed = false;
            _metadataManager = metadataManager;
            _logMethod = logMethod;
            _blksnap = blksnap;
            _linuxHardware = hardware;
            _devicePath = devicePath;
            _forceDismount = forceDismount;
            _instantRollback = instantRollback;
            RenewGuid = false;
            DoNotReenable = false;
            FsType = FileSystemType.Unknown;
            MountTimeout = 30000;
            // Looks the device up in the hardware's mount point list. On a hit, _mountPoint
            // receives the existing path, so later remounts reuse it.
            WasMounted = LinuxUtilities.GetMountPoint(_linuxHardware.MountPoints, _devicePath, out _mountPoint);

            // if was not mounted get us a name we can use to mount it
            if (!WasMounted)
            {
                _mountPoint = LinuxUtilities.GetTemporaryMountPointName();
            }

            // Recorded before anything is detached, so Dispose and ReattachAfterRollback can
            // restore the original attach state.
            WasAttached =  _blksnap.IsDeviceAttached(_devicePath);
        }

        /// <summary>
        /// Detaches only while the device is attached, so a second call does nothing. Failures are
        /// written through LogMessage and rethrown unchanged.
        /// </summary>
        public void DetachDevice()
        {
            try
            {
                if (_blksnap.IsDeviceAttached(_devicePath))
                {
                    //  detach the device
                    _blksnap.DetachDevice(_devicePath);
                }
            }
            catch (Exception ex)
            {
                LogMessage(string.Format("Unable to detach from device '{0}'.  Are you running as sudo?  This may cause other issues during the restore. msg={1}", _devicePath, ex.Message));
                throw;
            }
        }

        /// <summary>
        /// Mirrors DetachDevice: it attaches only when the device is not already attached, and it
        /// rethrows failures after logging them.
        /// </summary>
        void AttachDevice()
        {
            try
            {
                if (!_blksnap.IsDeviceAttached(_devicePath))
                {
                    //  attach the specified device
                    _blksnap.AttachDevice(_devicePath, "", false, false, true);
                }
            }
            catch (Exception ex)
            {
                LogMessage(string.Format("Unable to attach device '{0}'.  Are you running as sudo?  This may cause other issues during the restore. msg={1}", _devicePath, ex.Message));
                throw;
            }
        }

        public void ReattachAfterRollback(bool instantRollback = false)
        {
            try
            {
                // A true argument overrides every other condition. Otherwise the device is
                // attached only when DoNotReenable is false and the device was attached at
                // construction or this is the recovery console.
                if (instantRollback || (!DoNotReenable && (WasAttached || _isRecoveryConsole)))
                {
                    AttachDevice();
                }
            }
            catch (Exception ex)
            {
                // Failures are logged at debug level and swallowed, so a failed reattach never
                // fails the caller.
                _logger.DebugException(ex, "Unable to attach device '{0}'.", _devicePath);
            }
        }

        // Unmount the rollback target
        public void UnmountDevice()
        {
            try
            {
                string mountPoint = string.Empty;

                // Refreshes first so the mount check sees the present state rather than an earlier
                // list.
                _linuxHardware.RefreshDevices();
                if (LinuxUtilities.GetMountPoint(_linuxHardware.MountPoints, _devicePath, out mountPoint))
                {
                    // Unmounts by device path, whatever mount point the device currently uses. The
                    // second refresh lets later lookups see that the device is no longer mounted.
                    LinuxUtilities.UnmountDevice(_devicePath, _forceDismount, false);
                    _linuxHardware.RefreshDevices();
                }
            }
            catch (Exception ex)
            {
                LogMessage(string.Format("Unable to umount device '{0}'. Probably device is in use. {1}", _devicePath, ex.Message));
                // Any failure, including one from RefreshDevices, is logged and rewrapped as
                // InvalidOperationException.
                throw new InvalidOperationException(string.Format("Failed to unmount device '{0}'. Probably device is in use.", _devicePath), ex);
            }
        }

        // Mount the rollback target
        public void MountDevice(bool readonlyFlag)
        {
            string mountPoint = string.Empty;

            try
            {
                //  fetch the udev device info
                _linuxHardware.RefreshDevices();
                //  mount the volume if it is not mounted already
                if (!LinuxUtilities.GetMountPoint(_linuxHardware.MountPoints, _devicePath, out mountPoint))
                {
                    // Builds the mount arguments from FsType and the read-only flag. The volume is
                    // mounted at _mountPoint, which is the original path or the temporary name.
                    string args = LinuxUtilities.GetMountArgs(FsType, readonlyFlag, _devicePath, "");
                    LinuxUtilities.MountDevice(_devicePath, _mountPoint, args, MountTimeout);
                    _linuxHardware.RefreshDevices();
                }
            }
            catch (Exception ex)
            {
                // A failed btrfs mount is accepted when the device shows a mount point anyway; the
                // method then returns without error.
                if (FsType == FileSystemType.Btrfs)
                {
                    _logger.Debug("Trying to get mountpoint for btrfs device '{0}'.", _devicePath);
                    _linuxHardware.RefreshDevices();
                    if (LinuxUtilities.GetMountPoint(_linuxHardware.MountPoints, _devicePath, out mountPoint))
                    {
                        _logger.Debug("Found valid mountpoint for btrfs device '{0}'.", _devicePath);
                        return;
                    }
                }

                LogMessage(string.Format("Unable to mount device '{0}'.  Are you running as sudo?  This may cause other issues during the restore. msg={1}", _devicePath, ex.Message));
                throw new InvalidOperationException(string.Format("Failed to mount device '{0}' to '{1}'. This may indicate that device does not have a valid file system", _devicePath, _mountPoint), ex);
            }
        }

        public void PrepareVolumeForRollback()
        {
            try
            {
                // Unmounting runs before detaching. If unmounting throws, detaching is skipped,
                // and the error is logged twice and rethrown.
                if (WasMounted)
                {
                    UnmountDevice();
                }

                if (WasAttached)
                {
                    DetachDevice();
                }
            }
            catch (Exception ex)
            {
                _logger.ErrorException(ex, "Unable to prepare volume '{0}' for rollback", _devicePath);
                LogMessage(string.Format("Unable to prepare volume '{0}' for rollback.  See log for details.", _devicePath));
                throw;
            }
        }

        /// <summary>
        /// Attach the volume, rescan the hardware and updates the Garnenor metadata
        /// </summary>
        public string PerformPostRollbackOperations(string volume, VolumeInformation volumeInformation)
        {
            // These defaults are returned and used for the storage calls when the partition lookup
            // below does not complete.
            string volumeToSave = volume;
            string devicePathToUpdate = _devicePath;
            try
            {
                try
                {
                    //  Update the metadata that this device has been rolled back
                    MountDevice(false);
                    // Looks up the partition mounted at MountPoint. Its device path, unique id and
                    // GuidName replace the defaults, and the id is stored in volumeInformation
                    // before it is saved.
                    LinuxPartition part = _linuxHardware.GetPartitionForMountPath(MountPoint);

                    devicePathToUpdate = part.MountPoint.DevicePath;
                    volumeInformation.Guid = part.UniqueId;
                    volumeToSave = part.GuidName;
                }
                finally
                {
                    //  Always save metadata even if getting unique id for the volume was not succeeded.
                    try
                    {
                        // Runs even when mounting failed. A write failure is only logged, and any
                        // earlier exception still reaches the outer catch after this.
                        UpdateGarnenorMetadata(_mountPoint, volumeInformation);
                    }
                    catch (Exception ex)
                    {
                        _logger.ErrorException(ex, "UpdateGarnenorMetadata failed");
                    }
                }

                // Three exclusive cases. With DoNotReenable, only a temporary mount is undone.
                // Otherwise, outside the recovery console, a temporary mount is undone and nothing
                // else happens. Otherwise, if the device was attached or this is the recovery
                // console, the volume stays mounted and storage is refreshed. Example: WasMounted
                // and WasAttached are true, DoNotReenable is false, and IsLinux(FsType) is true,
                // so the three storage calls run.
                if (DoNotReenable)
                {
                    if (!WasMounted)
                    {
                        UnmountDevice();
                    }
                }
                else if (!WasMounted && !_isRecoveryConsole)
                {
                    UnmountDevice();
                }
                else if (WasAttached || _isRecoveryConsole)
                {
                    if (FileSystemTypeExtensions.IsLinux(FsType))
                    {
                        try
                        {
                            // The three calls run in this order on the partition's device path,
                            // which can differ from _devicePath.
                            _blksnap.UpdateMetadataStorage(devicePathToUpdate);
                            _blksnap.ResetChangelogStorage(devicePathToUpdate);
                            _blksnap.MapChangelogStorage(devicePathToUpdate);
                        }
                            // if this fails we still want to be able to rollback the volume, so send a warning of the failure and proceed.
                        catch (Exception ex)
                        {
                            _logger.WarnException(ex, "Failed to map persistant storage files, future snapshots may not behave properly");
                            LogMessage("WARNING! There was an error performing post rollback operations.  Please force a base snapshot to repair snapshot functionality.");
                            LogMessage("This will only impact future incrementals and snapshots on this volume.");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure of the mount, partition lookup or unmount is reported to the output
                // and the log, then rethrown unchanged.
                string message = string.Format("Failed to remount the device '{0}' to mountpoint '{1}' with msg {2}.  Are you running as sudo?", _devicePath, MountPoint, ex.Message);
                LogMessage(message);
                _logger.Warn(message);
                throw;
            }

            // Returns the partition's GuidName, or the passed volume when the lookup did not
            // complete.
            return volumeToSave;
        }

        /// <summary>
        /// Wraps any failure in InvalidOperationException and keeps the original as the inner
        /// exception. The two repair methods below follow the same pattern.
        /// </summary>
        public void CheckFileSystem(string devicePath)
        {
            try
            {
                LinuxUtilities.CheckDeviceFs(devicePath, FsType);
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException(string.Format("File system check on device '{0}' failed. Probably file system is corrupted", devicePath), ex);
            }
        }

        public void RepairXfsJournal(string devicePath)
        {
            try
            {
                LinuxUtilities.RepairXfsJournal(devicePath);
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException(string.Format("Repair xfs journal on device '{0}' failed", devicePath), ex);
            }
        }

        public void RecoverBtrfsChunkTree(string devicePath)
        {
            try
            {
                LinuxUtilities.RecoverBtrfsChunkTree(devicePath);
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException(string.Format("Recover btrfs chunk tree on device '{0}' failed", devicePath), ex);
            }
        }

        public void TryMountAndAttach()
        {
            try
            {
                // Attaches before mounting. If attaching throws, mounting is skipped; any failure
                // is only logged and never rethrown.
                AttachDevice();
                MountDevice(false);
            }
            catch (Exception ex)
            {
                _logger.ErrorException(ex, "Unable to prepare volume '{0}' ", _devicePath);
                LogMessage(string.Format("Unable to prepare volume '{0}'", _devicePath));
            }
        }

        void UpdateGarnenorMetadata(string mountPoint, VolumeInformation vi)
        {
            // Writes the volume information at the given mount point through the metadata manager.
            _metadataManager.WriteVolumeInformation(mountPoint, vi);
        }

        void LogMessage(string msg)
        {
            // Console output replaces logging entirely; otherwise the message goes to the class
            // logger at Trace level.
            if (_logMethod == OutputMethod.ToConsole)
            {
                Console.WriteLine(msg);
                return;
            }
            _logger.Trace(msg);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool byHand)
        {
            try
            {
                // After a completed dispose, any repeat call returns at once.
                if (_disposed)
                {
                    return;
                }

                //since we detached before rollback reattach, if configured
                if (WasAttached)
                {
                    AttachDevice();
                }
                //if we attached before detach it
                else if (!_isRecoveryConsole && !_instantRollback)
                {
                    // A device that was not attached at construction is detached again, except in
                    // the recovery console or an instant rollback, where it stays attached.
                    DetachDevice();
                }

                //check if we were mounted before, then remount
                if (WasMounted)
                {
                    // Remounts at the original mount point recorded at construction. A volume that
                    // was not mounted before has its temporary mount removed.
                    MountDevice(false);
                }
                else
                {
                    UnmountDevice();
                }

                _disposed = true;
            }
            catch (Exception ex)
            {
                // Every failure is logged and swallowed, so Dispose does not throw; _disposed
                // stays false in that case.
                _logger.ErrorException(ex, "Got en exception on VolumeRollbackManaged dispose");
            }
        }
    }
}
