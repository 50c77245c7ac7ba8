using System;
using System.Collections.Generic;
using System.Text;
using Replay.Quanevex.Commands;
using Replay.Common.Contracts.Virtualization.Linux;
using Replay.Core.Client;
using Replay.Core.Contracts.RecoveryPoints;
using Replay.Common.Contracts.TevoLib;
using Replay.Common.Contracts.VirtualDiskDriver;
using Replay.Common.Containers.Contracts.Collections;
using System.Linq;
using Replay.Common.Implementation.Drivers;
using Replay.Common.Implementation.Utilities;
using Replay.Common.Containers.Implementation.Buffers;
using System.IO;
using Replay.Common.Implementation.Win32Api;
using Replay.Common.Ioc;
using Replay.Agent.Implementation.LVM;
using Replay.Common.Contracts;
using Replay.Common.Contracts.Storage;
using Replay.Agent.Implementation.Raid;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Metadata.Storage;
using System.Net;
using Replay.Logging;

namespace Replay.Quanevex.Handlers
{
    /// <summary>
    /// Handles specific commands from the command line command local_mount
    /// </summary>
    public abstract class CommandHandler
    {
        #region Fields

        public static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        /// <summary>
        /// Set in derived class in specific instances when we zero the bitmap.  If we die in 
        /// the middle of transfer (rare occurance) this will let us know on exit that we should
        /// skip unmounting the volume.
        /// </summary>
        protected bool _useFileExtents = false;

        /// <summary>
        /// Value that the epoch number will be incremented by when we change the LastEpochUsed
        /// </summary>
        protected readonly uint _epochNumberIncrement = 100;

        /// <summary>
        /// The timeout in ms to wait for the mount to be successful.
        /// </summary>
        protected int _mountTimeout = 30000;

        /// <summary>
        /// Indicates whether the volume should be verified during the mount process
        /// </summary>
        protected bool _checkFileSystem = true;

        /// <summary>
        /// Use dallatec library
        /// </summary>
        protected bool _useDallatecLib = true;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parser">CommandParser to use for state.</param>
        public CommandHandler(CommandParser parser)
        {
            Parser = parser;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="manager">InteractiveStateManager this is called from</param>
        public CommandHandler(InteractiveStateManager manager)
        {
            StateManager = manager;
        }

        #endregion

        #region Properties

        /// <summary>
        /// If Parser is set, returns Parser.ServerInformation. 
        /// Otherwise, it will return the StateManager.Serverinformation value.
        /// </summary>
        protected ServerInformation ServerInfo
        {
            get
            {
                // Parser server information takes precedence. When Parser is null or has no server
                // information, the StateManager value is used if there is one.
                if (Parser != null && Parser.ServerInformation != null)
                {
                    return Parser.ServerInformation;
                }

                else if (StateManager == null || StateManager.ServerInformation == null)
                {
                    return null;
                }

                else
                {
                    return StateManager.ServerInformation;
                }
            }
        }

        /// <summary>
        /// Gets the cored client instance the command should use to query details from the Rapid Recovery Core
        /// </summary>
        protected ICoreClient CoreClient
        {
            get
            {
                if (ServerInfo == null)
                {
                    return null;
                }

                return ServerInfo.CoreClient;
            }
        }

        /// <summary>
        /// Associated CommandParser that provieds information such as Server information (hostname, port, certificate thumbprint, etc)
        /// </summary>
        protected CommandParser Parser { get; set; }

        /// <summary>
        /// Indicates whether or not this command handler requires servers/agents to be queried from the Core.  If the information is not present,
        /// it will prompt the user for the credentials before executing the command.
        /// </summary>
        public bool RequiresServerCredentials { get; set; }

        /// <summary>
        /// Gets the interactive state manager instance this is called in the context of.
        /// </summary>
        protected InteractiveStateManager StateManager { get; set; }
        #endregion

        #region Public Methods

        /// <summary>
        /// Prompts user for the data neccesssary to handle the command and completes the work necessary based on what
        /// the user provides.  CommandParser will call this.  
        /// NOTE: This method will be overridden by derived classes.
        /// </summary>
        public virtual void HandleCommand()
        {
            throw new InvalidOperationException("HandleCommand must be overridden by its derived class");
        }

        /// <summary>
        /// Like the above except it is called by an InteractiveStateManager
        /// </summary>
        public virtual void HandleInteractiveCommand()
        {
            throw new InvalidOperationException("HandleInteractiveCommand must be overridden by its derived class");
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Given an image ID, mounts the volume to the remote server, and returns the resulting data/control device names
        /// </summary>
        /// <param name="imageId"></param>
        /// <param name="serverInfo"></param>
        /// <param name="flags"></param>
        /// <param name="linkName"></param>
        /// <param name="maxNbdBlockSize"></param>
        /// <returns></returns>
        protected VolumeName AttachRemoteVolume(string imageId, ServerInformation serverInfo, MountFlags flags = MountFlags.NbdDevice|MountFlags.ExportRaw, string linkName = null, uint maxNbdBlockSize = 0) 
        {
            Console.WriteLine("Getting volume details from server...");
            VolumeName mountedVolumeName;
            string deviceName;
            VolumeImageInfo imageDetails = CoreClient.RecoveryPointsManagement.GetVolumeImageDetails(imageId);

            ITevoLibWrapper tlw = GetTevoLibWrapper();

            // The first resolved IPv4 address is used, and its bytes are packed in machine byte
            // order.
            uint serverIpv4Address = BitConverter.ToUInt32(Dns.GetHostAddresses(serverInfo.Server).First(a => a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork).GetAddressBytes(), 0);

            string domain = serverInfo.Credentials.Domain;
            if (string.IsNullOrEmpty(domain))
            {
                // With no domain in the credentials, the Core's fully qualified domain name is
                // used for NEGOTIATE authentication.
                domain = CoreClient.CoreMetadataManagement.GetCurrent().FullyQualifiedDomainName;
            }

            Console.WriteLine("Attaching to local block device ...");

            // The ports are cast to ushort; GetPortValue already bounds them to 65535.
            tlw.MountReplay(serverIpv4Address, (ushort)serverInfo.RemoteDaemonPort, imageId, imageDetails.Header.ReplayInfo.Number, imageDetails.Header.ReplayInfo.PreviousImageNumber, (ushort)flags, linkName, "NEGOTIATE", domain, serverInfo.Credentials.UserName, serverInfo.Credentials.Password, maxNbdBlockSize,
                        out mountedVolumeName, out deviceName);

            Console.WriteLine("Successfully attached volume image '{0}' to {1}", imageId, deviceName);

            return mountedVolumeName;
        }

        /// <summary>
        /// Releases the device/mount given to this method
        /// </summary>
        /// <param name="mountedVolumeName">TevoLib name of the device to detach</param>
        protected void DetachVolume(VolumeName mountedVolumeName)
        {
            GetTevoLibWrapper().DismountVirtualDiskVolume(mountedVolumeName);
        }

        /// <summary>
        /// Use TevoLibWrapper to set the epoch where we should start for the device to previousEpoch
        /// </summary>
        /// <param name="deviceName">kernel device name</param>
        /// <param name="previousEpoch">the new previousEpoch number for the list of recovery points UP TO but NOT INCLUDING</param>
        protected bool SetPreviousEpoch(string deviceName, uint previousEpoch)
        {
            var tlw = GetTevoLibWrapper();
            var hardware = GetLinuxHardware();
            LinuxPartition partition = hardware.GetPartitionForDevice(deviceName);
            if (partition != null)
            {
                tlw.SetPreviousEpoch(partition.GuidName, previousEpoch);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets all of the attached volume names on the target machine.
        /// </summary>
        /// <returns></returns>
        protected List<VolumeName> GetAttachedVolumeNames()
        {
            return GetTevoLibWrapper().EnumerateVirtualDiskVolumes().ToList();
        }

        /// <summary>
        /// Queries details about the volumeDeviceName passed in
        /// </summary>
        /// <param name="volumeDeviceName"></param>
        /// <returns></returns>
        protected QueryVolumeOutput GetAttachedVolumeInformation(VolumeName volumeDeviceName)
        {
            return GetTevoLibWrapper().QueryVirtualDiskVolume(volumeDeviceName);
        }

        /// <summary>
        /// Checks the loglevel and if at trace, logs relevant volume information
        /// </summary>
        protected void LogDebugInfo()
        {
            try
            {
                if (_logger.IsTraceEnabled)
                {
                    var sb = new StringBuilder();
                    sb.AppendLine("**** Debug Info ****");

                    // blocksnap version
                    var blockSnapDriver = GetBlockSnapDriver();
                    var bver = blockSnapDriver.GetBlockSnapVersion();
                    sb.AppendFormat("blocksnap version = '{0}'\n", bver);

                    //attached devices
                    List<BlockSnapDevice> attachedDevices = blockSnapDriver.GetAttachedDevices();
                    sb.AppendLine("Attached devices:");
                    if (attachedDevices.Count == 0)
                    {
                        sb.AppendLine("\tnone");
                    }
                    else
                    {
                        foreach (BlockSnapDevice device in attachedDevices)
                        {
                            sb.AppendLine(device.ToString());
                        }
                    }

                    // disk Info
                    var factory = new LinuxHardwareFactory();
                    List<LinuxDisk> disks = factory.GetDisks();
                    sb.AppendLine("Disk Info:");
                    if (disks.Count == 0)
                    {
                        sb.AppendLine("none");
                    }
                    else
                    {
                        foreach (var disk in disks)
                        {
                            sb.AppendLine(disk.GetDebugInfo());
                        }
                    }

                    _logger.Trace(sb.ToString());
                }
            }
            catch (Exception ex)
            {
                _logger.TraceException(ex, "An error occured while getting the debug info!");
            }
        }

        /// <summary>
        /// Gets a driver for the blocksnap instance.
        /// </summary>
        /// <returns></returns>
        protected IBlockSnap GetBlockSnapDriver()
        {
            return Container.Current.Resolve<IBlockSnap>();
        }

        /// <summary>
        /// Gets TevoLibWrapper instance
        /// </summary>
        /// <returns></returns>
        protected ITevoLibWrapper GetTevoLibWrapper()
        {
            return Container.Current.Resolve<ITevoLibWrapper>();
        }

        /// <summary>
        /// Gets the driver generation instance to handle protection, rollupback, and deltafs related operations
        /// </summary>
        /// <returns></returns>
        protected IDriverMetadataManager GetDriverMetadataManager()
        {
            return Container.Current.Resolve<IDriverMetadataManager>();
        }

        /// <summary>
        /// Gets the hardware instance used to reason the hardware state/configuration on the current machine.
        /// </summary>
        /// <returns></returns>
        protected LinuxHardware GetLinuxHardware()
        {
            return Container.Current.Resolve<LinuxHardware>();
        }

        /// <summary>
        /// Gets access to the service (and its data) for reasoning the state and configuration of LVM on this machine.
        /// </summary>
        /// <returns></returns>
        protected ILvmMetadataService GetLvmMetadataService()
        {
            return Container.Current.Resolve<ILvmMetadataService>();
        }

        /// <summary>
        /// Gets access to the service for accessing Raid configuration information on this machine.
        /// </summary>
        /// <returns></returns>
        protected IRaidMetadataService GetRaidMetadataService()
        {
            return Container.Current.Resolve<IRaidMetadataService>();
        }

        /// <summary>
        /// Restores content given a source and dest device path to the paths given 
        /// </summary>
        /// <param name="restoreBitmap">IBitmap instance identifying only the data to restore for bandwidth savings</param>
        /// <param name="sourcePath">Device path to transfer data from (/dev/sde)</param>
        /// <param name="targetPath">Device path to store data to restore (/dev/sdd, the mount of /perm, /dev/mapper/rockdevice_boot, etc...)</param>
        /// <param name="sourceSize">What the capacity for the source device it passed in here</param>
        protected void TransferData(IBitmap restoreBitmap, string sourcePath, string targetPath, ulong sourceSize)
        {
            Console.WriteLine("Beginning data transfer, please be patient...");
            Console.WriteLine();

            // A zero size is measured from the device only for /dev/ paths; any other zero-size
            // source aborts below.
            if (sourceSize == 0 && sourcePath.StartsWith("/dev/", StringComparison.Ordinal))
            {
                sourceSize = GetBlockDeviceSize(sourcePath);
            }

            if (sourceSize == 0)
            {
                var ex = new InvalidOperationException(string.Format("ERROR! Cannot transfer data from source '{0}'. Size of source is zero. Aborting with no change.", sourcePath));
                Console.WriteLine(ex.Message);
                throw ex;
            }

            // Only set bitmap blocks are counted, capped at the source size. For example, 1000 set
            // bits with a 4096-byte block size give 4,096,000 bytes.
            var totalBytesToRestore = Math.Min(restoreBitmap.CountSetBits() * LinuxUtilities.DefaultBlockSize, sourceSize);
            Console.WriteLine("{0} of {1} will be transferred from '{2}' to '{3}'", ByteCount.Format(totalBytesToRestore), ByteCount.Format(sourceSize), sourcePath, targetPath);

            // Buffer size to use to read and write.  We chew up about 4MB of memory with this buffer, but we increase performance. If you mess with this, also mess with the block enumeration
            var minBlocksToBeTransferred = (ulong)(4194304u / LinuxUtilities.DefaultBlockSize);

            using (var sourceStream = File.OpenRead(sourcePath))
            {
                using (var targetStream = File.OpenWrite(targetPath))
                {
                    var targetBuffer = new byte[4194304];

                    var bytesRead = 0;

                    var startTime = System.DateTime.Now;
                    ulong totalDataRead = 0;

                    foreach (var extent in restoreBitmap.EnumerateExtents(minBlocksToBeTransferred))
                    {
                        if (extent.Length == 0)
                        {
                            continue;
                        }

                        var extentStartOffset = extent.Index * LinuxUtilities.DefaultBlockSize;
                        var extentByteLength = extent.Length * LinuxUtilities.DefaultBlockSize;

                        try
                        {
                            sourceStream.Seek((long)extentStartOffset, SeekOrigin.Begin);
                            // The last extent is clipped to the end of the source. Reads repeat
                            // until the extent is filled or the source ends, and only bytesRead
                            // bytes are written.
                            var bytesToRead = sourceSize <= extentStartOffset + extentByteLength ? (int)(sourceSize - extentStartOffset) : (int)extentByteLength;
                            bytesRead = 0;
                            int chunkRead;
                            while (bytesRead < bytesToRead && (chunkRead = sourceStream.Read(targetBuffer, bytesRead, bytesToRead - bytesRead)) > 0)
                            {
                                bytesRead += chunkRead;
                            }
                        }
                        catch (Exception e)
                        {
                            Console.WriteLine();
                            Console.WriteLine("Error reading source '{0}'.  See log for details.", sourcePath);
                            _logger.ErrorException(e, "Failed to read from source '{0}'.", sourcePath);
                            throw;
                        }

                        // totalDataRead counts what was read, so the percentage can pass 100 if
                        // the extents cover more than totalBytesToRestore.
                        totalDataRead += (ulong)bytesRead;

                        try
                        {
                            targetStream.Seek((long)extentStartOffset, SeekOrigin.Begin);
                            targetStream.Write(targetBuffer, 0, bytesRead);
                            TimeSpan timeSoFar = System.DateTime.Now - startTime;
                            double dataPerSecond = totalDataRead != 0 ? totalDataRead / timeSoFar.TotalSeconds : double.NaN;

                            try
                            {
                                // When totalDataRead is greater than totalBytesToRestore, this
                                // unsigned subtraction wraps around, giving a huge estimate that
                                // FromSeconds may reject. The surrounding catch keeps that from
                                // stopping the copy.
                                TimeSpan estimateRemaining = !double.IsNaN(dataPerSecond) ? TimeSpan.FromSeconds((totalBytesToRestore - totalDataRead) / dataPerSecond) : TimeSpan.MaxValue;

                                // The cursor returns to column 0 so that each progress update
                                // overwrites the same console line.
                                Console.SetCursorPosition(0, Console.CursorTop);
                                Console.Write("Remaining {0}, {1}/{2} copied,  {3:0.#}% completed ({4}/s).    ", estimateRemaining.ToString("hh\\:mm\\:ss"), ByteCount.Format(totalDataRead), ByteCount.Format(totalBytesToRestore), (double)(100 * totalDataRead) / (double)totalBytesToRestore, ByteCount.Format((ulong)dataPerSecond));
                            }
                            catch (Exception e)
                            {
                                // Don't die for display only stuff
                                _logger.ErrorException(e, "Failed to display transfer data progress: totalDataRead={0}, totalBytesToRestore={1}, dataPerSecond={2}.", totalDataRead, totalBytesToRestore, dataPerSecond);
                            }
                        }
                        catch (Exception e)
                        {
                            Console.WriteLine();
                            Console.WriteLine("Error writing to target '{0}'.  See log for details.", targetPath);
                            _logger.ErrorException(e, "Failed to transfer data from '{0}' to '{1}'.", sourcePath, targetPath);
                            throw;
                        }
                    }

                    var totalElapsedTime = System.DateTime.Now - startTime;
                    Console.WriteLine();
                    Console.WriteLine("Total elapsed time: {0}. ", totalElapsedTime.ToString("hh\\:mm\\:ss"));
                    Console.WriteLine();
                }
            }
        }

        /// <summary>
        /// Given a list of extents we have to exclude, it removes them from the bitmap.
        /// </summary>
        /// <param name="devicePath"></param>
        /// <param name="mountPath"></param>
        /// <param name="fsType"></param>
        /// <param name="clusterSize"></param>
        /// <param name="bitmap"></param>
        /// <param name="dmm"></param>
        protected void ExcludeCopyOnWriteStorageFileExtentsFromBitmap(string devicePath, string mountPath, string fsType, ulong clusterSize, IBitmap  bitmap, IDriverMetadataManager dmm)
        {
            LinuxFileExtents linuxFileExtents = dmm.GetCopyOnWriteStorageFileExtents(devicePath, mountPath, fsType, clusterSize);

            _logger.Debug("Excluding COW storage file extents '{0}' bytes from bitmap", linuxFileExtents.Extents.Sum(e => (long)e.Length));
            // Blocks of the copy-on-write storage file are cleared from the bitmap, so the
            // transfer does not overwrite them.
            LinuxUtilities.ExcludeExtentsFromBitmap(linuxFileExtents, bitmap);
        }

        /// <summary>
        /// Given a list of extents we have to exclude, it removes them from the bitmap.
        /// </summary>
        /// <param name="devicePath"></param>
        /// <param name="mountPath"></param>
        /// <param name="fsType"></param>
        /// <param name="clusterSize"></param>
        /// <param name="bitmap"></param>
        /// <param name="dmm"></param>
        protected void ExcludeBitmapStorageFileExtentsFromBitmap(string devicePath, string mountPath, string fsType, ulong clusterSize, IBitmap bitmap, IDriverMetadataManager dmm)
        {
            LinuxFileExtents linuxFileExtents = dmm.GetBitmapFileExtents(devicePath, mountPath, fsType, clusterSize);

            _logger.Debug("Excluding Bitmap storage file extents '{0}' bytes from bitmap", linuxFileExtents.Extents.Sum(e => (long)e.Length));
            // Blocks of the bitmap storage file are cleared the same way, so the restore does not
            // overwrite the driver's own tracking file.
            LinuxUtilities.ExcludeExtentsFromBitmap(linuxFileExtents, bitmap);
        }

        /// <summary>
        ///  Query the size of the given block device
        /// </summary>
        /// <param name="devicePath"></param>
        /// <returns></returns>
        protected ulong GetBlockDeviceSize(string devicePath)
        {
            // Every occurrence of "dev" is replaced, not just the prefix, so "/dev/sda" becomes
            // "/sys/block/sda". A device name containing "dev" would be changed as well.
            var blockSysPath = devicePath.Replace("dev", "sys/block");
            var bytesPerSector = LinuxDisk.GetBytesPerSector(blockSysPath);
            return LinuxBlockDevice.GetCapacity(blockSysPath, bytesPerSector);
        }

        #endregion
    }
}
