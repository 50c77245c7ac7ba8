/*
 * Takes a snapshot of a local block device into an image file, along with a ".bitmap" file beside
 * it that lists which blocks were copied. PerformSnapshot checks the arguments and enables driver
 * logging on the source if needed. It refuses a target stored on the source device itself,
 * confirms any overwrite and preallocates the image to the partition size. For Linux filesystems
 * it reads from a driver snapshot, otherwise it reads straight from the device. GetAllocatedBlocks
 * decides which blocks to copy, the bitmap is saved, TransferData copies those blocks, and the
 * driver snapshot is then completed, or cancelled on failure.
 */
namespace Replay.Quanevex.Handlers
{
    using Common.Contracts.Metadata.Storage;
    using Common.Contracts.Storage;
    using Common.Contracts.Utilities.Converters;
    using Common.Implementation.Drivers;
    using Common.Implementation.Utilities;
    using Common.Implementation.Win32Api;
    using Common.Containers.Contracts.Collections;
    using Common.Containers.Implementation.Buffers;
    using Common.Containers.Implementation.Collections;
    using System;
    using System.IO;
    using Quanevex.Commands;
    using Common.Implementation.Drivers;

    internal class SnapshotCommandHandler : CommandHandler
    {
        /// <summary>
        /// Passed into DriverApiImplementation, which requests, completes and cancels snapshots.
        /// </summary>
        private IBlockSnap _blksnap;

        public SnapshotCommandHandler(CommandParser parser)
            : base(parser)
        {
            this.RequiresServerCredentials = false;
            _blksnap = GetBlockSnapDriver();
        }

        public SnapshotCommandHandler(InteractiveStateManager manager)
            : base(manager)
        {
            this.RequiresServerCredentials = false;
            _blksnap = GetBlockSnapDriver();
        }

        /// <summary>
        /// Handles the command.
        /// </summary>
        public override void HandleCommand()
        {
            SnapshotCommandArguments args = SnapshotCommandArguments.CreateFromInteractive(Parser.CommandArguments.Arguments.Split(' '));

            PerformSnapshot(args, false);
        }

        /// <summary>
        /// Handles the interactive command.
        /// </summary>
        public override void HandleInteractiveCommand()
        {
            this.LogDebugInfo();

            SnapshotCommandArguments args = SnapshotCommandArguments.CreateFromInteractive(StateManager.CommandParameters);
            PerformSnapshot(args);
        }

        private void PerformSnapshot(SnapshotCommandArguments args, bool askUser = true)
        {
            // This is the reverse of the rollback rule: the source must be a device under /dev/,
            // while the target may be any absolute path.
            if (args == null
                || string.IsNullOrEmpty(args.SourceDevice)
                || !args.SourceDevice.StartsWith("/dev/", StringComparison.Ordinal)
                || string.IsNullOrEmpty(args.TargetPath)
                || !args.TargetPath.StartsWith("/", StringComparison.Ordinal))
            {
                Console.WriteLine(
                    "Invalid arguments for snapshot command.  Please enter valid arguments or type help for more information.");

                return;
            }

            _logger.Debug("Source device ({0}) exists? {1}", args.SourceDevice, File.Exists(args.SourceDevice));

            if (!File.Exists(args.SourceDevice))
            {
                Console.WriteLine("The source device does not exist.  Please specify a valid source device.");

                return;
            }

            LinuxHardware hw = this.GetLinuxHardware();
            hw.RefreshDevices();

            LinuxPartition sourcePartition = hw.GetPartitionForDevice(args.SourceDevice);
            if (sourcePartition == null)
            {
                Console.WriteLine("Failed to get partition for source device.");

                return;
            }

            // The volume name built from the partition's GuidName identifies the source in driver
            // API calls.
            VolumeName sourceVolName = new VolumeName(sourcePartition.GuidName);

            var driverMetadataManager = GetDriverMetadataManager();
            DriverApiImplementation driverApi = new DriverApiImplementation(hw, _blksnap, driverMetadataManager);
            // When logging is not yet enabled, it is switched on using the epoch already in the
            // driver metadata. If that fails, the handler returns before any file is created.
            bool deviceEnabled = driverMetadataManager.IsEnabled(sourcePartition);
            if (!deviceEnabled)
            {
                try
                {
                    driverApi.EnableVolumeLogging(sourceVolName, driverMetadataManager.GetVolumeInformation(sourcePartition).Epoch, false);
                }
                catch (Exception ex)
                {
                    _logger.DebugException(ex, "Failed to enable source device volume logging");

                    Console.WriteLine("Failed to enable source device volume logging.");

                    return;
                }
            }

            // If the target file resolves to the source device, by either its short or full device
            // path, the snapshot is refused. If no device is found for the target, this check is
            // skipped.
            var destinationDevice = hw.GetDeviceForFile(args.TargetPath);
            if (destinationDevice != null)
            {
                if (string.CompareOrdinal(args.SourceDevice, destinationDevice.DevicePath) == 0
                    || string.CompareOrdinal(args.SourceDevice, destinationDevice.DeviceFullPath) == 0)
                {
                    Console.WriteLine("We can not put snapshot of device to itself.");
                    return;
                }
            }

            if (File.Exists(args.TargetPath))
            {
                // Prompt to allow it to be overwritten
                Console.WriteLine(String.Format("Target file '{0}' already exists and will be rewrited.", args.TargetPath));
                Console.Write("Are you sure you want to proceed? (Y/N) ");

                // On the command-line path the prompt is still printed, but the answer is forced
                // to "yes", so an existing file is deleted without waiting for input.
                string confirmationResponse = askUser ? Console.ReadLine().ToLower().Trim() : "yes";
                if (confirmationResponse == "yes" || confirmationResponse == "y")
                {
                    File.Delete(args.TargetPath);
                }
                else
                {
                    return;
                }
            }

            // Going to create a file to put this data into...
            try
            {
                // Setting the length to the partition size means every block offset exists in the
                // file before TransferData writes extents at their own offsets.
                FileStream snapshotFile = File.Create(args.TargetPath);
                snapshotFile.SetLength((long)sourcePartition.NumberOfBytes);
                snapshotFile.Close();
            }
            catch (Exception ex)
            {
                _logger.DebugException(ex, "Failed to create device snapshot file.");
                Console.WriteLine("Failed to create device snapshot file.");
                return;
            }

            // Only Linux filesystems are read through a driver snapshot. Other types are read
            // directly from the device while it is live.
            bool usesSnapshots = sourcePartition.FileSystem.ToFileSystemType().IsLinux();

            // The path stays empty until RequestSnapshot returns, so the catch block cancels only
            // a snapshot that was actually obtained.
            string snapshotDevicePath = string.Empty;
            try
            {
                snapshotDevicePath = usesSnapshots ? driverApi.RequestSnapshot(args.SourceDevice) : args.SourceDevice;

                // The bitmap is computed from the same device path the data will be read from, so
                // both describe the same state.
                IBitmap sourceAllocations = GetAllocatedBlocks(sourcePartition, snapshotDevicePath, driverMetadataManager);

                // The bitmap is written before the data, to the target path plus ".bitmap", where
                // the rollback command expects it.
                this.SaveBitmap(sourceAllocations, args.TargetPath + ".bitmap");

                this.TransferData(sourceAllocations, snapshotDevicePath, args.TargetPath, sourcePartition.NumberOfBytes);

                if (usesSnapshots)
                {
                    driverApi.CompleteSnapshot(args.SourceDevice);
                }
            }
            catch (Exception ex)
            {
                _logger.DebugException(ex, "Failed to get device snapshot.");
                Console.WriteLine("Failed to get device snapshot.");

                if (usesSnapshots && !string.IsNullOrEmpty(snapshotDevicePath))
                {
                    driverApi.CancelSnapshot(args.SourceDevice);
                }
            }
        }

        private void SaveBitmap(IBitmap bitmap, string path)
        {
            using (var bitmapFile = File.Create(path))
            {
                bitmap.Save(bitmapFile);
                bitmapFile.Close();
            }
        }

        /// <summary>
        /// Returns the set of blocks to copy, in units of LinuxUtilities.DefaultBlockSize. Swap
        /// marks only the first eight blocks, and raw partitions mark every block. Linux
        /// filesystems, when _useDallatecLib is set and usable filesystem information is returned,
        /// use the filesystem's own allocation bitmap. Every other case marks every block.
        /// </summary>
        private IBitmap GetAllocatedBlocks(LinuxPartition partition, string snapshotDevicePath, IDriverMetadataManager dmm)
        {
            if (partition.IsSwap)
            {
                // The size is rounded up so a partial last block counts. Only blocks 0 through 7
                // are marked, so the rest of a swap area is not copied.
                SparseBitmap fullBitmap = new SparseBitmap((ulong)Math.Ceiling((double)partition.NumberOfBytes / LinuxUtilities.DefaultBlockSize));
                fullBitmap.SetRange(0, 8, true);

                return fullBitmap;
            }

            if (partition.IsRaw)
            {
                // Example: 10 blocks plus one byte gives 11 blocks, and all of them are set.
                ulong blockCount = (ulong)Math.Ceiling((double)partition.NumberOfBytes / LinuxUtilities.DefaultBlockSize);
                SparseBitmap fullBitmap = new SparseBitmap(blockCount);
                fullBitmap.SetRange(0, blockCount, true);

                return fullBitmap;
            }

            FileSystemType type = partition.FileSystem.ToFileSystemType();

            if (_useDallatecLib && type.IsLinux())
            {
                FsInfoLinux linuxFsInfo = FileSystemLinux.GetFileSystemInformation(snapshotDevicePath, false, false, true);
                // If the bitmap is missing or the block size or count is zero, the method falls
                // through to the all-blocks bitmap at the end.
                if (linuxFsInfo != null && linuxFsInfo.FsBitmap != null && linuxFsInfo.BlockSize != 0 && linuxFsInfo.BlockCount != 0)
                {
                    // The bitmap is sized in filesystem blocks and filled with BlockCount bits
                    // from FsBitmap. TranslateUnits then converts it into DefaultBlockSize units
                    // so it matches the other branches.
                    SparseBitmap bitmap = new SparseBitmap((ulong)Math.Ceiling((double)partition.NumberOfBytes / linuxFsInfo.BlockSize));
                    bitmap.SetBytes(0, linuxFsInfo.FsBitmap, linuxFsInfo.BlockCount);

                    IBitmap fsAllocBitmap = bitmap.TranslateUnits(linuxFsInfo.BlockSize, LinuxUtilities.DefaultBlockSize);

                    // Extent exclusion only runs when _useFileExtents is set, and never for Vfat,
                    // Btrfs, Ntfs or Unknown types.
                    if (_useFileExtents && type != FileSystemType.Vfat &&  type != FileSystemType.Btrfs && type != FileSystemType.Ntfs && type != FileSystemType.Unknown)
                    {
                        // The temporary mount directory is named after the partition's UniqueId,
                        // so different partitions do not collide.
                        string mountDir = Path.Combine("/tmp", partition.UniqueId.ToString());
                        bool isMounted = false;

                        try
                        {
                            Directory.CreateDirectory(mountDir);

                            string mountArgs = LinuxUtilities.GetMountArgs(type, true, snapshotDevicePath, "");
                            LinuxUtilities.MountDevice(snapshotDevicePath, mountDir, mountArgs, _mountTimeout);
                            isMounted = true;

                            // Both calls receive the mounted snapshot, the filesystem block size
                            // and fsAllocBitmap. The bitmap they are given is the same object this
                            // method returns.
                            ExcludeCopyOnWriteStorageFileExtentsFromBitmap(snapshotDevicePath, mountDir, linuxFsInfo.FsType, linuxFsInfo.BlockSize, fsAllocBitmap, dmm);
                            ExcludeBitmapStorageFileExtentsFromBitmap(snapshotDevicePath, mountDir, linuxFsInfo.FsType, linuxFsInfo.BlockSize, fsAllocBitmap, dmm);
                        }
                        catch (Exception ex)
                        {
                            // Extent processing failures are only logged, and the filesystem
                            // bitmap is still returned.
                            _logger.ErrorException(ex, String.Format("Failed to process files extents for device '{0}'.", snapshotDevicePath));
                        }
                        finally
                        {
                            // Unmounting and removing the directory happen only if the mount
                            // succeeded.
                            if (isMounted)
                            {
                                LinuxUtilities.UnmountDevice(mountDir, false, true);
                                Directory.Delete(mountDir);
                            }
                        }
                    }

                    return fsAllocBitmap;
                }
            }

            // In the fallback every block is marked, so the whole partition is copied.
            ulong allBlocksCount = (ulong)Math.Ceiling((double)partition.NumberOfBytes / LinuxUtilities.DefaultBlockSize);
            SparseBitmap allBlocksBitmap = new SparseBitmap(allBlocksCount, LinuxUtilities.DefaultBlockSize);
            allBlocksBitmap.SetRange(0, allBlocksCount, true);

            return allBlocksBitmap;
        }
    }
}
