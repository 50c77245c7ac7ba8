/*
 * Restores a block device from a self-backup snapshot. The snapshot path is split into a base
 * directory, a volume directory and a numeric epoch, and a reader is opened through
 * SnapshotReaderFactorySelfBackup. PerformRollback then finds the target partition, asks for
 * confirmation on the interactive path and records whether the blksnap driver had the target
 * attached. Next it unmounts and detaches the target and hands the reader to TransferData, which
 * copies each extent set in the reader's cumulative bitmap to the same byte offset on the device.
 * Afterwards it reattaches the driver if it was attached before, runs an XFS journal repair,
 * remounts the target and writes new volume information onto it.
 */
namespace Replay.Quanevex.Handlers
{
    using Agent.Contracts.Transfer.SelfBackup;
    using Agent.Implementation.Transfer.SelfBackup;
    using Quanevex.Commands;
    using Common.Contracts.Utilities.Converters;
    using Common.Implementation.Drivers;
    using Common.Implementation.Utilities;
    using Common.Implementation.Win32Api;
    using Common.Containers.Implementation.Buffers;
    using System;
    using System.IO;

    internal class RollbackSnapshotAgentCommandHandler : CommandHandler
    {
        /// <summary>
        /// Bytes covered by one bit of the reader's cumulative bitmap. Bitmap indices and lengths
        /// are multiplied by this value to get byte offsets and sizes on the target.
        /// </summary>
        private const ulong SnapshotBlockSize = 8192;

        /// <summary>
        /// Driver handle fetched once per constructor. It is used to check, detach and reattach the
        /// target device around the raw write.
        /// </summary>
        private IBlockSnap _blksnap;

        public RollbackSnapshotAgentCommandHandler(CommandParser parser)
            : base(parser)
        {
            // The rollback reads a local snapshot and writes a local device, so no server
            // credentials are needed.
            this.RequiresServerCredentials = false;
            _blksnap = GetBlockSnapDriver();
        }

        public RollbackSnapshotAgentCommandHandler(InteractiveStateManager manager)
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
            // On the command-line path the raw argument string is split on single spaces, and
            // askUser is false, so no confirmation is asked.
            SnapshotCommandArguments args = SnapshotCommandArguments.CreateFromInteractive(Parser.CommandArguments.Arguments.Split(' '));
            PerformRollback(args, false);
        }

        /// <summary>
        /// Handles the interactive command.
        /// </summary>
        public override void HandleInteractiveCommand()
        {
            this.LogDebugInfo();

            // The interactive path takes parameters from the state manager and keeps the default
            // askUser of true, so the user must confirm.
            SnapshotCommandArguments args = SnapshotCommandArguments.CreateFromInteractive(StateManager.CommandParameters);
            PerformRollback(args);
        }

        private void PerformRollback(SnapshotCommandArguments args, bool askUser = true)
        {
            // The source only has to be an absolute path, but the target must be under /dev/.
            // Anything else prints the usage message and returns before any device is touched.
            if (args == null
                || string.IsNullOrEmpty(args.SourceDevice)
                || !args.SourceDevice.StartsWith("/", StringComparison.Ordinal)
                || string.IsNullOrEmpty(args.TargetPath)
                || !args.TargetPath.StartsWith("/dev/", StringComparison.Ordinal))
            {
                Console.WriteLine("Invalid arguments for rollback command.  Please enter valid arguments or type help for more information.");
                return;
            }

            var snapshotReaderFactory = new SnapshotReaderFactorySelfBackup();

            string sourcePath = args.SourceDevice;

            // Example: "/snaps/vol1/42" gives epoch 42, volume directory "vol1" and base directory
            // "/snaps". If the last segment is not numeric, ulong.Parse throws before anything is
            // opened.
            ulong epoch = ulong.Parse(Path.GetFileName(sourcePath));
            string snDir = Path.GetDirectoryName(sourcePath);
            string volumeDirectoryName = Path.GetFileName(snDir);
            string snapshotBaseDirectory = Path.GetDirectoryName(snDir);
            
            // The reader stays open for the whole rollback because its SnapshotInfo is still
            // needed after the confirmation step.
            using (ISnapshotReaderSelfBackup reader = snapshotReaderFactory.Create(snapshotBaseDirectory, volumeDirectoryName, epoch))
            {
                LinuxHardware hw = this.GetLinuxHardware();

                // Devices are refreshed before the lookup so the target's partition and mount
                // state are current.
                hw.RefreshDevices();
                LinuxPartition destinationPartition = hw.GetPartitionForDevice(args.TargetPath);
                if (destinationPartition == null)
                {
                    Console.WriteLine("Failed to get partition for target device.");
                    return;
                }

                Console.WriteLine(
                    "WARNING! The operation you're about to perform will destroy all of the data on '{0}' and restore data from '{1}'.",
                    args.TargetPath, args.SourceDevice);

                if (askUser)
                {
                    Console.Write("Are you sure you want to proceed? (Y/N) ");
                    // Only "y" or "yes" proceeds, in any case and with surrounding spaces. Any
                    // other answer returns without changing anything.
                    string confirmationResponse = Console.ReadLine().ToLower().Trim();

                    if (confirmationResponse != "yes" && confirmationResponse != "y")
                    {
                        return;
                    }
                }

                // The attach state is captured before the detach below. It decides both whether to
                // reattach afterwards and which VolumeState is recorded.
                bool wasBackupEnabled = _blksnap.IsDeviceAttached(args.TargetPath);

                var origVolumeInformation = reader.SnapshotInfo; 
                VolumeInformation targetVolumeInfo = new VolumeInformation();
                // The new volume information takes the destination partition's id, not the id of
                // the volume the snapshot came from.
                targetVolumeInfo.Guid = destinationPartition.UniqueId;
                // The new epoch is set _epochNumberIncrement (100) above the snapshot's epoch, with
                // the previous epoch pointing back to the snapshot and the restored epoch equal to
                // the new one.
                targetVolumeInfo.Epoch = (uint) (origVolumeInformation.Epoch + _epochNumberIncrement);
                targetVolumeInfo.PreviousEpoch = (uint) origVolumeInformation.Epoch;
                targetVolumeInfo.RestoredEpoch = targetVolumeInfo.Epoch;
                // The state is Enabled only when the driver was attached to the target before the
                // rollback.
                targetVolumeInfo.VolumeState = wasBackupEnabled ? VolumeStateFlags.Enabled : VolumeStateFlags.None;

                // The mount path is captured before unmounting so the target can be remounted at
                // the same place. It is null when the partition has no mount information.
                string mountPoint = destinationPartition?.MountPoint?.MountPath;
                if (!String.IsNullOrEmpty(mountPoint))
                {
                    // The filesystem is unmounted so it is not in use while its device is
                    // overwritten block by block.
                    LinuxUtilities.UnmountDevice(mountPoint);
                }

                // The target is detached from the driver before the write. The finally-like block
                // below reattaches it only if wasBackupEnabled is true.
                _blksnap.DetachDevice(args.TargetPath);

                // A transfer failure is logged and reported but does not return. Reattaching,
                // journal repair and remounting still run afterwards.
                try
                {
                    // The partition size caps writes so no data lands past the end of the target.
                    this.TransferData(reader, args.SourceDevice, args.TargetPath, destinationPartition.NumberOfBytes);
                }
                catch (Exception ex)
                {
                    _logger.DebugException(ex, "Failed to restore target.");
                    Console.WriteLine("Failed to restore target.");
                }

                try
                {
                    if (wasBackupEnabled)
                    {
                        _blksnap.AttachDevice(args.TargetPath);
                    }

                    // Any journal repair error is ignored so that remounting is still attempted.
                    try
                    {
                        // The repair runs on every target, whatever its filesystem type.
                        LinuxUtilities.RepairXfsJournal(args.TargetPath);
                    }
                    catch (Exception)
                    { }

                    if (!string.IsNullOrEmpty(mountPoint))
                    {
                        // Volume information is written only after a successful remount at the
                        // original mount point. A target that was not mounted gets no volume
                        // information written.
                        LinuxUtilities.MountDevice(args.TargetPath, mountPoint, "");

                        GetDriverMetadataManager().WriteVolumeInformation(mountPoint, targetVolumeInfo);
                    }
                }
                catch (Exception ex)
                {
                    _logger.DebugException(ex, "Failed to post-process target.");
                    Console.WriteLine("Failed to post-process target.");
                }
            }
        }

        /// <summary>
        /// Copies every extent set in the cumulative bitmap from the snapshot reader into the
        /// target at the same byte offset, while printing progress on one console line. A read or
        /// write failure is logged and rethrown to PerformRollback.
        /// </summary>
        private void TransferData(ISnapshotReaderSelfBackup reader, string sourcePath, string targetPath, ulong targetSize)
        {
            Console.WriteLine("Beginning data transfer, please be patient...");
            Console.WriteLine(string.Empty);

            // Example: a bitmap of 1000 blocks with 250 bits set gives 8,192,000 bytes in total
            // and 2,048,000 bytes to read. The Min keeps the read total from exceeding the overall
            // total.
            ulong totalBytesToRestore = reader.CumulativeBitmap.Count*SnapshotBlockSize;
            ulong totalDataToRead = Math.Min(reader.CumulativeBitmap.CountSetBits() * SnapshotBlockSize, totalBytesToRestore);

            Console.WriteLine("{0} of {1} will be transferred from '{2}' to '{3}'",
                ByteCount.Format(totalDataToRead), ByteCount.Format(totalBytesToRestore), sourcePath, targetPath);

            using (FileStream outputStream = File.OpenWrite(targetPath))
            {
                // The 8 MiB buffer is reused for every extent. Extents are requested at most 8 MiB
                // / 8192 = 1024 blocks long, so each one fits in the buffer.
                byte[] block = new byte[8*1024*1024];
                DateTime startTime = DateTime.Now;
                ulong totalDataRead = 0;

                foreach (var range in reader.CumulativeBitmap.EnumerateExtents((ulong)block.Length / SnapshotBlockSize))
                {
                    // Zero-length extents carry no data and are skipped.
                    if (range.Length == 0)
                    {
                        continue;
                    }

                    // Example: an extent at index 10 with length 4 covers bytes 81,920 to 114,687,
                    // so offset is 81920 and length is 32768.
                    ulong offset = range.Index * SnapshotBlockSize;
                    ulong length = range.Length * SnapshotBlockSize;

                    try
                    {
                        // The wrapper lets the reader fill the shared block array in place. The
                        // data stays in block after the wrapper is disposed and is written from
                        // there.
                        using (var bufferFinal = new AdHocBuffer<byte>(block))
                        {
                            reader.Read(bufferFinal, offset, (uint)length);
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine();
                        Console.WriteLine("Error reading source '{0}'.  See log for details.", sourcePath);
                        CommandHandler._logger.ErrorException(ex, "Failed to read from source '{0}'.", sourcePath);
                        // Read errors are shown and logged, then rethrown, which ends the
                        // transfer.
                        throw;
                    }

                    // Progress counts bytes read, before any clipping to the target size.
                    totalDataRead += length;

                    try
                    {
                        // restricting write size within the target volume (a size of 0 is unknown)
                        ulong availableLength = targetSize == 0 ? length : offset < targetSize ? Math.Min(length, targetSize - offset) : 0;

                        if (availableLength > 0)
                        {
                            // An absolute seek is needed because extents are not contiguous.
                            // Blocks with no bit set are never written, so their old contents stay
                            // on the target.
                            outputStream.Seek((long)offset, SeekOrigin.Begin);
                            outputStream.Write(block, 0, (int)availableLength);
                        }

                        TimeSpan elapsedTime = DateTime.Now - startTime;
                        // The rate is NaN until data has been read, and time left is then shown as
                        // TimeSpan.MaxValue.
                        double dataPerSecond = ((totalDataRead != 0) ? (totalDataRead / elapsedTime.TotalSeconds) : double.NaN);

                        try
                        {
                            TimeSpan timeLeft = (!double.IsNaN(dataPerSecond)
                                ? TimeSpan.FromSeconds((totalDataToRead - totalDataRead) / dataPerSecond)
                                : TimeSpan.MaxValue);

                            // Moving to column 0 overwrites the previous progress line in place,
                            // and the trailing spaces clear leftover characters from a longer
                            // line.
                            Console.SetCursorPosition(0, Console.CursorTop);

                            Console.Write(
                                @"Remaining {0}, {1}/{2} copied,  {3:0.#}% completed ({4}/s).    ",
                                timeLeft.ToString(@"hh\:mm\:ss"),
                                ByteCount.Format(totalDataRead),
                                ByteCount.Format(totalDataToRead),
                                (double)(100 * totalDataRead) / (double)totalDataToRead, /* NOTE: this step may overflow! */
                                ByteCount.Format((ulong)dataPerSecond));
                        }
                        catch (Exception ex)
                        {
                            // Progress display failures are only logged, so they never stop the
                            // copy.
                            CommandHandler._logger.ErrorException(ex,
                                "Failed to display transfer data progress: totalDataRead={0}, totalBytesToRestore={1}, dataPerSecond={2}.",
                                totalDataRead, totalDataToRead, dataPerSecond);
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine();
                        Console.WriteLine("Error writing to target '{0}'.  See log for details.", targetPath);
                        CommandHandler._logger.ErrorException(ex, "Failed to transfer data from '{0}' to '{1}'.", sourcePath, targetPath);
                        // Write errors are shown, logged and rethrown like read errors.
                        throw;
                    }
                }

                TimeSpan totalElapsedTime = DateTime.Now - startTime;

                Console.WriteLine();
                Console.WriteLine("Total elapsed time: {0}. ", totalElapsedTime.ToString(@"hh\:mm\:ss"));
                Console.WriteLine();
            }
        }
    }
}
