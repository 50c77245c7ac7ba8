/*
 * Restores a volume image from a recovery point onto a local Linux block device, from either a
 * one-shot command line or the interactive shell. Both entry points build RollbackCommandArguments
 * and pass them to PerformRollback. It checks the file system, target size, swap use and free nbd
 * devices, attaches the remote image and asks for confirmation. It then copies the blocks selected
 * by a bitmap, reattaches, optionally checks the file system and writes volume metadata. Once the
 * user answers the confirmation prompt, the attached image is detached whether the user declines,
 * the rollback succeeds or a step throws.
 */
using System;
using System.IO;
using System.Linq;
using Replay.Common.Contracts.Storage;
using Replay.Core.Contracts.RecoveryPoints;
using Replay.Quanevex.Commands;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Metadata.System;
using Replay.Common.Contracts.Utilities.Converters;
using Replay.Common.Implementation.Drivers;
using Replay.Common.Implementation.Metadata;
using Replay.Common.Implementation.Rollback;
using Replay.Common.Implementation.Utilities;
using Replay.Common.Implementation.VirtualDiskDriver;
using Replay.Common.Containers.Implementation.Collections;
using Replay.Common.Implementation.Win32Api;
using System.Configuration;

namespace Replay.Quanevex.Handlers
{
	internal class RollbackCommandHandler : CommandHandler
	{
		/// <summary>
		/// Snapshot driver obtained at construction; it detaches overlapping devices before the
		/// copy and is also passed to VolumeRollbackManager.
		/// </summary>
		private IBlockSnap _blksnap;
		/// <summary>
		/// Used for a non-interactive command line; like the interactive constructor, it requires
		/// server credentials.
		/// </summary>
		public RollbackCommandHandler( CommandParser parser )
			: base( parser )
		{
			RequiresServerCredentials = true;
			_blksnap = GetBlockSnapDriver();
		}

		public RollbackCommandHandler( InteractiveStateManager manager ) :
			base( manager )
		{
			RequiresServerCredentials = true;
			_blksnap = GetBlockSnapDriver();
		}

        /// <summary>
        /// Splits str on delim and returns the item at elemNumber, e.g. ("abc:17", ':', 1) gives
        /// "17", while elemNumber 2 throws ArgumentException.
        /// </summary>
        private string GetSplittedItem( string str, char delim, int elemNumber )
        {
            string[] splitString = str.Split( delim );
            if( splitString.Count() <= elemNumber ) {
                throw new ArgumentException( string.Format( "Can not get an occurence no {0} in {1}", elemNumber, str ) );
            }

            return splitString[elemNumber];
        }

        /// <summary>
        /// Recovery point ids are read as "volumeId:epoch", so item 0 is the volume part.
        /// </summary>
        private string GetVolumeIdFromRpId( string id )
        {
            return GetSplittedItem( id, ':', 0 );
        }
        /// <summary>
        /// Item 1 is the epoch text, which callers parse as uint.
        /// </summary>
        private string GetEpochFromRpId( string id )
        {
            return GetSplittedItem( id, ':', 1 );
        }

		public override void HandleCommand()
		{
            // The command-line path has no interactive state, so it builds one from the server
            // information and loads agents before the arguments are resolved.
            var state = new InteractiveStateManager( Parser.ServerInformation );
            state.GetAgents();
            // Arguments are split on single spaces, so repeated spaces produce empty items.
            RollbackCommandArguments args = RollbackCommandArguments.CreateFromInteractive( Parser.CommandArguments.Arguments.Split( ' ' ), state );
            // askUser is false here, so the destructive rollback runs without the confirmation
            // prompt.
            PerformRollback( args, Parser.ServerInformation, false );
		}

		public override void HandleInteractiveCommand()
		{
			LogDebugInfo();
			RollbackCommandArguments args = RollbackCommandArguments.CreateFromInteractive( StateManager.CommandParameters, StateManager );
            PerformRollback( args, StateManager.ServerInformation );
		}

		private void PerformRollback( RollbackCommandArguments args, ServerInformation serverInfo, bool askUser = true )
		{
            if( args != null ) {
                // A null result from argument parsing skips everything and only prints the
                // invalid-arguments message at the end.
                _logger.Debug( "Target Path ({0}) exists? {1}", args.TargetPath, File.Exists( args.TargetPath ) );
                if( File.Exists( args.TargetPath ) ) {
                    // The same uuid names the attached image and later retrieves its header, which
                    // ties the two calls together.
                    string uuid = Guid.NewGuid().ToString();
                    VolumeImageInfo volumeImageInfo = CoreClient.RecoveryPointsManagement.GetVolumeImageDetails( args.VolumeImageId );

                    // Windows file systems are rejected outright before any Linux-specific checks.
                    if( volumeImageInfo.FileSystem.IsWindows()) {
                        Console.WriteLine( "Failed to start rollback for '{0}'. The file system of source volume '{1}' does not compatible with machine's operating system.", args.TargetPath, FileSystemTypeConverter.ToFileSystemName( volumeImageInfo.FileSystem ) );
                        return;
                    }
                    if( !volumeImageInfo.FileSystem.IsLinuxProtectable() ) {
                        Console.WriteLine( "Failed to start rollback for '{0}'. The file system of source volume '{1}' is not linux protectable.", args.TargetPath, FileSystemTypeConverter.ToFileSystemName( volumeImageInfo.FileSystem ) );
                        return;
                    }
                    OperatingSystemFamily os = CommonMetadataService.GetOSInfo();
                    if( ( os == OperatingSystemFamily.LinuxDebian )
                        && volumeImageInfo.FileSystem == FileSystemType.Ext4 ||
                        ( os.IsCentosBased() && CommonMetadataService.GetOSArchitecture() == ProcessorArchitecture.i386 && volumeImageInfo.FileSystem == FileSystemType.Xfs ||
                        os.IsCentos8Based() && volumeImageInfo.FileSystem == FileSystemType.F2fs )
					   )
                    {
                        Console.WriteLine( "Failed to start rollback for '{0}'. The file system of source volume '{1}' does not compatible with machine's operating system.", args.TargetPath, FileSystemTypeConverter.ToFileSystemName(volumeImageInfo.FileSystem) );
						return;
                    }
					// On SLES the Ext4 case only prints a warning and the rollback continues.
					if( os == OperatingSystemFamily.LinuxSles || os == OperatingSystemFamily.LinuxSles11 ) {
						if( volumeImageInfo.FileSystem == FileSystemType.Ext4 ) {
							Console.WriteLine("WARNING! Read-write operations on '{0}' file system are still officially unsupported by SUSE Technical Services on SLE 11.", FileSystemTypeConverter.ToFileSystemName(volumeImageInfo.FileSystem) );
						}
					}
                    // Refuses a target that is currently in use as swap.
                    if( LinuxPartition.ActiveSwapPartitions.Contains( LinuxDeviceId.FromPath( args.TargetPath ) ) ) {
                        Console.WriteLine( "Failed to start rollback for '{0}'. Rollback on active swap device does not supported.", args.TargetPath );
                        return;
                    }

                    using( var source = File.OpenRead( args.TargetPath ) ) {
                        // A target equal to or larger than the image's raw capacity is accepted.
                        // Only a smaller one is refused.
                        if( (ulong)source.Length < volumeImageInfo.RawCapacity) {
                            Console.WriteLine("Failed to start rollback for '{0}'. The target device capacity less than source RP.", args.TargetPath);
                            return;
                        }
                    }
                    // The remote image needs a free nbd device, so the rollback stops once the
                    // attached count reaches the available device count.
                    if( GetAttachedVolumeNames().Count >= TevoLibWrapperLinux.NbdDevicesCount ) {
                        Console.WriteLine( "All nbd devices are busy.  Please try again later." );
                        return;
                    }
                    uint maxBlockSizeToUse = LinuxUtilities.GetVirtualVolumeMaxBlockSize(os, volumeImageInfo.FileSystem);
                    // From here on the image is attached, which is why the decline path and the
                    // finally block below both call DetachVolume.
                    VolumeName volumeName = AttachRemoteVolume( args.VolumeImageId, serverInfo, args.Flags, uuid, maxBlockSizeToUse );
                    IDriverMetadataManager dmm = GetDriverMetadataManager();
                    LinuxHardware hardware = GetLinuxHardware();
                    Console.WriteLine( "WARNING! The operation you're about to perform will destroy all of the data on '{0}' and restore volume '{1}'.", args.TargetPath, volumeName.DisplayName );
                    string proceed = string.Empty;
                    if( askUser ) {
                        Console.Write( "Are you sure you want to proceed? (Y/N) " );
                        // Only "y" or "yes", in any case and with surrounding spaces, proceeds;
                        // any other answer, or end of input, falls through to cleanup.
                        proceed = Console.ReadLine()?.ToLower().Trim();
                    } else
						proceed = "yes";
                    // In non-interactive mode proceed is preset to "yes", so this branch is always
                    // taken.
                    if( proceed == "yes" || proceed == "y" ) {
                        try {
                        hardware.RefreshDevices();
                        string physicalVolumeDevice = hardware.GetDeviceForFile( args.TargetPath ).DevicePath;
                        var tevoHeader = ((TevoLibWrapperLinux)GetTevoLibWrapper()).GetTevoHeader(uuid);
                        var rpList = CoreClient.RecoveryPointsManagement.GetAllRecoveryPoints(volumeImageInfo.Header.Metadata.AgentId.ToString());

                        string targetVolumeId = GetVolumeIdFromRpId(volumeImageInfo.Id);
                        // Gathers every volume image of the same agent whose id starts with this
                        // volume's id, so that the newest epoch of that volume can be found.
                        var filtered = rpList.SelectMany( (rp) => { return rp.VolumeImageSummaries; } )
                            .Where( vi => vi.Id.StartsWith(targetVolumeId, StringComparison.Ordinal) );
                        // Sorting uses the parsed number rather than the text, so epoch 10 ranks
                        // above 9. Last throws if nothing matched, and uint.Parse throws on a
                        // non-numeric epoch.
                        var newestVolumeImage = filtered .OrderBy( vi => uint.Parse( GetEpochFromRpId( vi.Id ) ) )
                            .Last();
                        uint maxEpochNumber = uint.Parse( GetEpochFromRpId( newestVolumeImage.Id ) );

                        var volumeInfo = new VolumeInformation();

                        // The new epoch is placed above the highest existing one, while
                        // PreviousEpoch and RestoredEpoch record the epoch being restored.
                        volumeInfo.Epoch             = maxEpochNumber + _epochNumberIncrement;                // last epoch
                        volumeInfo.PreviousEpoch     = volumeImageInfo.Header.ReplayInfo.Number;
                        volumeInfo.RestoredEpoch     = volumeImageInfo.Header.ReplayInfo.Number;      // restored epoch
                        volumeInfo.Guid              = volumeImageInfo.Header.ReplayInfo.Id;

                        // The using block disposes the rollback manager on every exit, including
                        // the thrown errors below.
                        using( var manager = new VolumeRollbackManager( _blksnap, dmm, hardware, physicalVolumeDevice, false, false, VolumeRollbackManager.OutputMethod.ToConsole ) ) {
                            _logger.Debug("Is the targeted path already attached? {0}, is the targeted path already mounted? {1}", manager.WasAttached, manager.WasMounted);
                            // Outside the recovery console, a target mounted at a system mount
                            // point is refused. The throw still reaches the finally block, so the
                            // image is detached.
                            if( manager.WasMounted && !ConfigurationUtils.IsRecoveryConsole && LinuxPartition.GetListSystemMountPoints().Contains( manager.MountPoint ) ) {
                                Console.WriteLine( "Failed to rollback '{0}' to '{1}'. We do not support rollback to system folders.",
                                                   volumeName.DisplayName, args.TargetPath );
                                throw new ApplicationException( "We do not support rollback to system folders" );
                            }

                            manager.FsType = volumeImageInfo.FileSystem;
                            manager.MountTimeout = _mountTimeout;

                            // The restored volume is marked enabled only if the target was already
                            // attached before, or when running in the recovery console.
                            if( manager.WasAttached || ConfigurationUtils.IsRecoveryConsole ) {
                                volumeInfo.VolumeState = VolumeStateFlags.Enabled;
                            }
                            try {
                                manager.PrepareVolumeForRollback();
                            } catch( Exception e ) {
                                _logger.ErrorException( e, "PrepareVolumeForRollback failed" );
                                throw;
                            }

							// For plain devices, any snapshot-attached device whose path is a
							// prefix of the target, or has the target as its prefix, is detached.
							// For example, /dev/sda and /dev/sda1 match each other. md, dm- and
							// mapper devices skip this step.
							if( !physicalVolumeDevice.StartsWith ("/dev/md",StringComparison.Ordinal) &&
								!physicalVolumeDevice.StartsWith("/dev/dm-", StringComparison.Ordinal) &&
								!physicalVolumeDevice.StartsWith("/dev/mapper" , StringComparison.Ordinal)
							) {
								foreach( var device in _blksnap.GetAttachedDevices() ) {
									if( physicalVolumeDevice.StartsWith( device.VolumeDevice, StringComparison.Ordinal ) ||
										device.VolumeDevice.StartsWith( physicalVolumeDevice, StringComparison.Ordinal )) {
										_blksnap.DetachDevice( device.VolumeDevice );
									}
								}
							}

							// A missing or unparsable setting makes TryParse write false, so the
							// copy then uses the full-volume bitmap.
							bool.TryParse(ConfigurationManager.AppSettings["enableUsingAafslib"],out _useDallatecLib);

							// Swap images are sized at 4096 bytes. Every other file system uses
							// the raw disk size from the image header.
							ulong aavdSize = volumeImageInfo.FileSystem == FileSystemType.Swap ? 4096 : tevoHeader.RawDiskTotalSize;

                            try {
							
                                IBitmap bitmap = null;
                                if( _useDallatecLib ) {
                                    var diskFsInfo = FileSystemLinux.GetFileSystemInformation(volumeName.DisplayName, false, false, true);
                                    bitmap = GetRestoreBitmap(aavdSize, volumeName.DisplayName, diskFsInfo, dmm);
                                } else {
                                    // Marks every block of the volume for copying. The count
                                    // rounds up, so a size of 10000 with a 4096-byte block size
                                    // gives 3 clusters.
                                    ulong bitmapCluster = (ulong)Math.Ceiling( (double)aavdSize / (double)LinuxUtilities.DefaultBlockSize );
                                    bitmap = new SparseBitmap(bitmapCluster, LinuxUtilities.DefaultBlockSize);
                                    bitmap.SetRange( 0, bitmapCluster, true );
                                }

                                // Copies only the blocks set in the bitmap from the attached image
                                // to the physical device.
                                TransferData(bitmap, volumeName.DisplayName, physicalVolumeDevice, aavdSize);
							
							}catch( Exception e ) {
								_logger.ErrorException( e, "RollbackVolume failed" );
								Console.WriteLine( "Failed to rollback '{0}' to '{1}'. The volume may not be in a usable state.",
								                   volumeName.DisplayName, args.TargetPath );
								throw;
							}

                            // The target is reattached right after the copy, before the file
                            // system check and metadata write.
                            manager.ReattachAfterRollback(false);

                            // These settings are read after the data copy, so they only affect
                            // later steps. A failed parse keeps the default.
                            int mountTimeout;
                            bool checkFileSystem;
                            if (Int32.TryParse(ConfigurationManager.AppSettings["rollbackMountTimeout"], out mountTimeout)) _mountTimeout = mountTimeout;
                            if (bool.TryParse(ConfigurationManager.AppSettings["rollbackCheckFileSystem"], out checkFileSystem)) _checkFileSystem = checkFileSystem;

                            try {
                                // The check is skipped for swap, Btrfs and F2fs, and for any file
                                // system that is not Linux.
                                if( _checkFileSystem && 
                                    volumeImageInfo.FileSystem.IsLinux() && 
                                    volumeImageInfo.FileSystem != FileSystemType.Swap &&
                                    volumeImageInfo.FileSystem != FileSystemType.Btrfs && 
                                    volumeImageInfo.FileSystem != FileSystemType.F2fs )
								{
                                    // For XFS the journal is repaired before the generic check
                                    // runs.
                                    if( volumeImageInfo.FileSystem == FileSystemType.Xfs ) {
                                        _logger.Debug("Rollback on xfs detected. Repairing xfs journal.");
                                        manager.RepairXfsJournal( physicalVolumeDevice );
                                    }

                                    manager.CheckFileSystem( physicalVolumeDevice );
                                }
                            } catch( Exception e ) {
                                _logger.ErrorException( e, "CheckFileSystem failed" );
                                Console.WriteLine( "File system check failed after rollback. Data on restored volume is corrupted" );
                                throw;
                            }

                            try {
                                // Swap and unknown file systems skip the manager's post-rollback
                                // work. The volume information is written directly under the
                                // partition's own unique id.
                                if (volumeImageInfo.FileSystem == FileSystemType.Swap ||
                                    volumeImageInfo.FileSystem == FileSystemType.Unknown) 
                                {
                                    LinuxPartition part = hardware.GetPartitionForDevice(physicalVolumeDevice);
                                    volumeInfo.Guid = part.UniqueId;
                                    dmm.WriteVolumeInformation (part.VolumeName, volumeInfo);
                                } else {
                                    manager.PerformPostRollbackOperations( volumeName.GuidName, volumeInfo );
                                }
                            } catch( Exception e ) {
                                _logger.ErrorException( e, "PerformPostRollbackOperations failed" );
                                Console.WriteLine( "Successfully restored '{0}' to '{1}' but encountered some errors post rollback.", volumeName.DisplayName, args.TargetPath );
                                Console.WriteLine( "See log for more details." );
                                throw;
                            }

                            // The return runs the finally block, so the image is detached after
                            // the success message.
                            Console.WriteLine( "Successfully restored '{0}' to '{1}'.", volumeName.DisplayName, args.TargetPath );
                            return;
                        }
                        } finally {
                            // Detaches the image after success or any exception once the user has
                            // confirmed.
                            DetachVolume( volumeName );
                        }
                    }
                    // Reached only when the user declines. The try block never ran, so the image
                    // is detached here instead.
                    Console.WriteLine( "No operation was performed, cleaning up..." );
                    DetachVolume( volumeName );
                    return;
                }
                Console.WriteLine( "The target device does not exist.  Please specify a valid target device." );
                return;
            }
            Console.WriteLine( "Invalid arguments for rollback command.  Please enter valid arguments or type help for more information." );
        }

        
        /// <summary>
        /// Builds the copy bitmap from the file system's used-block map. If the source can be
        /// mounted, it clears the extents of the snapshot storage files. It then resizes the bitmap
        /// to the nbd device.
        /// </summary>
        private IBitmap GetRestoreBitmap( ulong diskLength, string sourceDevice, FsInfoLinux fsInfo, IDriverMetadataManager dmm ) {

            IBitmap fullMap = null;
            FileSystemType currentFs = fsInfo != null ? FileSystemTypeConverter.ToFileSystemType(fsInfo.FsType) : FileSystemType.Unknown;
            fullMap = GetFullRecoveryBitmap(diskLength, fsInfo);

            string uuid = Guid.NewGuid().ToString();
            string tempMount = Path.Combine( "/tmp", uuid );
            bool isMounted = false;
            // Mounting is attempted only for Linux file systems other than swap, Btrfs, Ext3 and
            // F2fs. Any mount failure is swallowed and leaves the bitmap without exclusions.
            if( currentFs.IsLinux() && currentFs != FileSystemType.Swap && currentFs != FileSystemType.Btrfs && currentFs != FileSystemType.Ext3 && currentFs != FileSystemType.F2fs ) {
				try {
					Directory.CreateDirectory(tempMount);
					var mountArgs = LinuxUtilities.GetMountArgs( currentFs,true,sourceDevice,"");
					LinuxUtilities.MountDevice( sourceDevice,tempMount,mountArgs,30000);
					isMounted = true;
				}catch{
					isMounted = false;
				}
            }

            if( isMounted ) {
                // Both exclusion steps run on the temporary mount before it is unmounted and its
                // directory removed.
                ExcludeCopyOnWriteStorageFileExtentsFromBitmap( sourceDevice, tempMount, fsInfo.FsType, fsInfo.BlockSize, fullMap, dmm );
                ExcludeBitmapStorageFileExtentsFromBitmap( sourceDevice,tempMount,fsInfo.FsType, fsInfo.BlockSize, fullMap, dmm );
                LinuxUtilities.UnmountDevice( tempMount, true, false );
                Directory.Delete( tempMount);
            }

            // The result is converted from 8192-byte units to the default block size and trimmed
            // to the device length.
            fullMap = NormalizeBitmap( fullMap,sourceDevice );

            return fullMap;
        }

        /// <summary>
        /// Returns a bitmap in 8192-byte units. It comes from the file system's allocation bitmap
        /// when usable block data exists, and is otherwise set in full.
        /// </summary>
        private IBitmap GetFullRecoveryBitmap( ulong diskLength, FsInfoLinux fsInfo ) {
            FileSystemType fsType = fsInfo != null ? FileSystemTypeConverter.ToFileSystemType(fsInfo.FsType) : FileSystemType.Unknown;
            if( fsType.IsLinux() && fsType != FileSystemType.Swap && fsInfo != null && fsInfo.FsBitmap != null && fsInfo.BlockSize != 0 &&
                fsInfo.BlockCount != 0 ) {
                // The bitmap starts in file system block units, e.g. a 1 MiB disk with 4096-byte
                // blocks gives 256 bits, then is translated to 8192-byte units.
                var bitmap = new SparseBitmap( (ulong)Math.Ceiling( (double)diskLength / (double)fsInfo.BlockSize ) );
                bitmap.SetBytes( 0,fsInfo.FsBitmap,fsInfo.BlockCount );
                return bitmap.TranslateUnits( fsInfo.BlockSize, 8192 );
            }
            // metadata information not exist. We should consider all volume as a modified.
            ulong bitmapClusters = diskLength >= 8192 ? diskLength / 8192 : 1;
            var fullBitmap = new SparseBitmap( bitmapClusters );
            fullBitmap.SetRange(0,bitmapClusters,true);
            return fullBitmap;
        }
        /// <summary>
        /// Converts to default-block units. Bits beyond the nbd device size are cleared, e.g. a
        /// count of 1000 against 990 device blocks clears 10 bits starting at block 990.
        /// </summary>
        private IBitmap NormalizeBitmap( IBitmap bitmap, string nbdDevice ) {
            ulong nbdBlocksCount = GetBlockDeviceSize( nbdDevice ) / LinuxUtilities.DefaultBlockSize;
            IBitmap normalized = bitmap.TranslateUnits( 8192, (ulong)LinuxUtilities.DefaultBlockSize );
            if( normalized.Count > nbdBlocksCount ) {
                ulong diff = normalized.Count - nbdBlocksCount;
                normalized.SetRange( nbdBlocksCount, diff, false );
            }
            return normalized;
        }

        /// <summary>
        /// Returns true with the existing mount point when the device is mounted. Otherwise it
        /// returns false and supplies a newly created temporary directory.
        /// </summary>
        private bool GetMountPoint( string devicePath, out string mountPoint ) {
           var result = LinuxUtilities.GetMountPoint(GetLinuxHardware().MountPoints, devicePath, out mountPoint);
            if( !result )
            {
                mountPoint = GetTemporaryMountPointName();
            }
            return result;
        }

        /// <summary>
        /// Creates a randomly named directory under the system temp path and returns its path.
        /// </summary>
        private string GetTemporaryMountPointName() {
            string path = Path.Combine( Path.GetTempPath(), Path.GetRandomFileName() );
            Directory.CreateDirectory( path);
            return path;
        }
	}
}
