/*
 * Restores a block device from a flat image file produced by the snapshot command, together with
 * the bitmap stored beside it under the image path plus ".bitmap". After checking the arguments
 * and that the image exists, it resolves the target partition and asks for confirmation on the
 * interactive path. It then unmounts the target, detaches it from the blksnap driver, loads the
 * bitmap and calls TransferData with the image length as the size limit. The target is remounted
 * at its old mount point whether or not the transfer succeeded.
 */
namespace Replay.Quanevex.Handlers
{
    using Quanevex.Commands;
    using Common.Contracts;
    using Common.Contracts.Utilities.Converters;
    using Common.Implementation.Drivers;
    using Common.Implementation.Utilities;
    using Common.Implementation.Win32Api;
    using Common.Containers.Contracts.Collections;
    using Common.Containers.Implementation.Collections;
    using System;
    using System.CodeDom;
    using System.IO;
    using System.Linq;

    internal class RollbackSnapshotCommandHandler : CommandHandler
    {
        /// <summary>
        /// Used here only to detach the target before it is overwritten.
        /// </summary>
        private IBlockSnap _blksnap;

        public RollbackSnapshotCommandHandler(CommandParser parser)
            : base(parser)
        {
            this.RequiresServerCredentials = false;
            _blksnap = GetBlockSnapDriver();
        }

        public RollbackSnapshotCommandHandler(InteractiveStateManager manager)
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

            PerformRollback(args, false);
        }

        /// <summary>
        /// Handles the interactive command.
        /// </summary>
        public override void HandleInteractiveCommand()
        {
            this.LogDebugInfo();

            SnapshotCommandArguments args = SnapshotCommandArguments.CreateFromInteractive(this.StateManager.CommandParameters);
            PerformRollback(args);
        }

        private void PerformRollback(SnapshotCommandArguments args, bool askUser = true)
        {
            // The source is an image file, so any absolute path is accepted, but the target must
            // be a device under /dev/.
            if (args == null
                || string.IsNullOrEmpty(args.SourceDevice)
                || !args.SourceDevice.StartsWith("/", StringComparison.Ordinal)
                || string.IsNullOrEmpty(args.TargetPath)
                || !args.TargetPath.StartsWith("/dev/", StringComparison.Ordinal))
            {
                Console.WriteLine("Invalid arguments for rollback command.  Please enter valid arguments or type help for more information.");
                return;
            }

            _logger.Debug("Source ({0}) exists? {1}", args.SourceDevice, File.Exists(args.SourceDevice));

            // A missing image is reported before any hardware query or change.
            if (!File.Exists(args.SourceDevice))
            {
                Console.WriteLine("The source does not exist.  Please specify a valid source.");
                return;
            }

            // The image length, not the target partition size, is passed on as the size limit for
            // the transfer.
            long sourceDeviceSize = File.OpenRead(args.SourceDevice).Length;

            LinuxHardware hw = GetLinuxHardware();
            hw.RefreshDevices();

            LinuxPartition destinationPartition = hw.GetPartitionForDevice(args.TargetPath);
            if (destinationPartition == null)
            {
                Console.WriteLine("Failed to get partition for target device.");
                return;
            }

            Console.WriteLine("WARNING! The operation you're about to perform will destroy all of the data on '{0}' and restore data from '{1}'.", args.TargetPath, args.SourceDevice);

            // Only the interactive path prompts, and any answer other than "y" or "yes" cancels.
            if (askUser)
            {
                Console.Write("Are you sure you want to proceed? (Y/N) ");
                string confirmationResponse = Console.ReadLine().ToLower().Trim();

                if (confirmationResponse != "yes" && confirmationResponse != "y")
                {
                    return;
                }
            }

            // Captured before unmounting so the finally block can remount at the same path.
            string mountPoint = destinationPartition?.MountPoint?.MountPath;
            if (!String.IsNullOrEmpty(mountPoint))
            {
                LinuxUtilities.UnmountDevice(mountPoint);
            }

            _blksnap.DetachDevice(args.TargetPath);

            // A missing or unreadable bitmap, or a failed transfer, is logged and reported, and
            // the finally block still remounts the target.
            try
            {
                // The bitmap name matches the one SnapshotCommandHandler.SaveBitmap writes next to
                // the image.
                IBitmap restoreBitmap = LoadBitmap(args.SourceDevice + ".bitmap");

                this.TransferData(restoreBitmap, args.SourceDevice, args.TargetPath, (ulong)sourceDeviceSize);
            }
            catch (Exception ex)
            {
                _logger.DebugException(ex, "Failed to restore target.");
                Console.WriteLine("Failed to restore target.");
            }
            finally
            {
                if (!string.IsNullOrEmpty(mountPoint))
                {
                    LinuxUtilities.MountDevice(args.TargetPath, mountPoint, "");
                }
            }
        }

        /// <summary>
        /// Creates an empty SparseBitmap and fills it from the file through IBitmap.Load. The using
        /// block also disposes the stream if Load throws.
        /// </summary>
        private IBitmap LoadBitmap(string path)
        {
            IBitmap bitmap = new SparseBitmap(0);
            using (var bitmapFile = File.OpenRead(path))
            {
                bitmap.Load(bitmapFile);
                bitmapFile.Close();
            }

            return bitmap;
        }
    }
}
