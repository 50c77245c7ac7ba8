using System;
using System.IO;
using System.Diagnostics;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.InteropServices;
using Mono.Unix;
using Mono.Unix.Native;
using Replay.Logging;
using Replay.Common.Contracts.VirtualDiskDriver;
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.Utilities;
using Replay.Common.Contracts.Utilities.Converters;
using Replay.Common.Contracts.TevoLib;
using Replay.Common.Implementation.Utilities;
using Replay.Common.Implementation.VirtualDiskDriver.BelrinoDiskDriver;
using Replay.Common.Implementation.Metadata;
using Replay.Common.Implementation.Rollback;
using Replay.Common.Implementation.Win32Api;
using Replay.Common.Implementation.Drivers;
using Replay.Common.Contracts.Virtualization.Linux;
using System.Configuration;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Drivers;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Common.Containers.Implementation.Collections;
using MountFlags = Replay.Common.Contracts.VirtualDiskDriver.MountFlags;

namespace Replay.Common.Implementation.VirtualDiskDriver
{
    /// <summary>
    /// Every public agent operation here is independent: it holds no open connection between calls,
    /// so calls can come in any order once the constructor has read the socket path.
    /// </summary>
    public class TevoLibWrapperLinux : ITevoLibWrapper
    {
        /// <summary>
        /// Settings parsed from the aavdisk config file. ReadAavdiskConfigurationFile fills only
        /// sockets_directory and sockaddr; sockaddr is the socket path ConnectToSocket uses, and
        /// sockets_directory is also handed to RollbackController.
        /// </summary>
        private struct SConfiguration
        {
            public int port;
            public int max_threads;
            public string sockets_directory;
            public int core_connection_timeout;
            public int event_notification_timeout;
            public string sockaddr;
        }

        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        /// <summary>
        /// RollbackVolume refuses to mount another image when the agent already lists this many or
        /// more virtual volumes.
        /// </summary>
        public static readonly int NbdDevicesCount = 16;

        private readonly SConfiguration _config;
        private readonly LinuxHardware _linuxHardware;
        /// <summary>
        /// Built on first access to DriverApi, so constructing the wrapper never builds the driver
        /// API; it receives the same hardware, blksnap and metadata manager instances as this
        /// class.
        /// </summary>
        private readonly Lazy<Drivers.DriverApiImplementation> _lazyDriverApi;
        private const string TmpFolder = "/tmp";

        /// <summary>
        /// When the progress callback returns this value, the poller cancels its token source and
        /// stops reporting.
        /// </summary>
        private const int ConsolidationNeededResponse = -2147483641;
        /// <summary>
        /// Unit, in bytes, of the intermediate restore bitmaps: GetFullRecoveryBitmap and
        /// GetChangesBetweenEpochsBitmap build in it, and NormalizeBitmap converts from it to
        /// LinuxUtilities.DefaultBlockSize.
        /// </summary>
        private const ulong ClusterSize = 8192;

        // Follower driver flags
        private const uint DoNotMountFlag = 1;
        /// <summary>
        /// Bits tested against the caller's flags word. FailoverFileFlag and
        /// ReplayCompatibleRollbackFlag share the value 32, and FastPersistantLazyUpdateFlag and
        /// BlockBasedRollbackFlag share 256. RollbackVolume therefore clears those mount-option
        /// bits whenever it clears the rollback bits, though GetMountFlags has already read the
        /// flags by then.
        /// </summary>
        private const uint DoNotReenableFlag = 2;
        private const uint RenewGuidFlag = 8;
        private const uint FastPersistantLazySeedingFlag = 16;
        private const uint FailoverFileFlag = 32;
        private const uint ReplayCompatibleRollbackFlag = 32;
        private const uint FastPersistantLazyUpdateFlag = 256;
        private const uint BlockBasedRollbackFlag = 256;
        private const uint WANOptimizedFlag = 512;
        /// <summary>
        /// When set, RollbackVolume skips both file system checks and the XFS journal repair,
        /// whatever _checkFileSystem says.
        /// </summary>
        private const uint SkipFileSystemCheckFlag = 16384;

        /// <summary>
        /// Supplies volume information and the storage-file extents excluded from restore bitmaps,
        /// and stores volume information after a raw or swap rollback.
        /// </summary>
        private readonly IDriverMetadataManager _metadataManager;

        /// <summary>
        /// Used for attach and detach state, changed-block bitmaps, the API version gate and the
        /// instant rollback start and status calls.
        /// </summary>
        private readonly IBlockSnap _blksnap;
        /// <summary>
        /// Set only by the app setting "enableInstantRollback"; bool.TryParse writes false when the
        /// key is missing or unparsable, so instant rollback stays off by default.
        /// </summary>
        private readonly bool _enableInstantRollback;

        // Parameters

        private readonly uint _readerThreadsCount = 1;
        /// <summary>
        /// These initial values stand unless the constructor finds a parsable app setting. The
        /// reader and writer thread counts, block size and queue capacity are passed unchanged to
        /// RollbackController.
        /// </summary>
        private readonly uint _writerThreadsCount = 1;
        private readonly uint _readerWriterBlockSize = 1024 * 1024; // 1MB
        private readonly uint _readWriteQueueCapacity = 128;
        /// <summary>
        /// Given to VolumeRollbackManager.MountTimeout; the temporary mount inside GetRestoreBitmap
        /// uses its own fixed value of 30000.
        /// </summary>
        private readonly int _mountTimeout = 30000;
        /// <summary>
        /// When false, GetFullRecoveryBitmap ignores the file system's allocation bitmap and marks
        /// every cluster of the disk.
        /// </summary>
        private readonly bool _useRestoreBitmap = true;
        /// <summary>
        /// Default for the pre- and post-rollback file system checks; SkipFileSystemCheckFlag
        /// overrides it per call.
        /// </summary>
        private readonly bool _checkFileSystem = true;
        /// <summary>
        /// Comma-separated list of file system names. IsInstantRollbackSupportedFileSystem matches
        /// against it by substring.
        /// </summary>
        private readonly string _instantRollbackSupportedFileSystems = string.Empty;


        /// <summary>
        /// Reads the aavdisk config file first, so a missing or unreadable file throws
        /// ApplicationException before any other field is assigned. The driver API is only wrapped
        /// in a Lazy here and is not built.
        /// </summary>
        public TevoLibWrapperLinux(LinuxHardware hardware, IBlockSnap blksnap, IDriverMetadataManager metadataManager, string inipath = @"/etc/ralridor/aavdisk.conf")
        {
            _config = ReadAavdiskConfigurationFile(inipath);
            _linuxHardware = hardware;
            _blksnap = blksnap;

            _lazyDriverApi = new Lazy<Drivers.DriverApiImplementation>(() =>
            {
                return new Drivers.DriverApiImplementation(hardware, blksnap, metadataManager);
            });
            _metadataManager = metadataManager;

            // If a key is missing or does not parse, the field keeps its initializer's value.
            uint parsedUint;
            int parsedInt;
            bool parsedBool;
            if (uint.TryParse(ConfigurationManager.AppSettings["rollbackReaderThreadsCount"], out parsedUint)) _readerThreadsCount = parsedUint;
            if (uint.TryParse(ConfigurationManager.AppSettings["rollbackWriterThreadsCount"], out parsedUint)) _writerThreadsCount = parsedUint;
            if (uint.TryParse(ConfigurationManager.AppSettings["rollbackReaderWriterBlockSize"], out parsedUint)) _readerWriterBlockSize = parsedUint;
            if (uint.TryParse(ConfigurationManager.AppSettings["rollbackReadWriteQueueCapacity"], out parsedUint)) _readWriteQueueCapacity = parsedUint;
            if (int.TryParse(ConfigurationManager.AppSettings["rollbackMountTimeout"], out parsedInt)) _mountTimeout = parsedInt;
            if (bool.TryParse(ConfigurationManager.AppSettings["rollbackUsesRestoreBitmap"], out parsedBool)) _useRestoreBitmap = parsedBool;
            if (bool.TryParse(ConfigurationManager.AppSettings["rollbackCheckFileSystem"], out parsedBool)) _checkFileSystem = parsedBool;
            // Unlike the lines above, this writes the out field directly, so a failed parse leaves
            // _enableInstantRollback false rather than unchanged.
            bool.TryParse(ConfigurationManager.AppSettings["enableInstantRollback"], out _enableInstantRollback);

            // A missing or empty setting falls back to "ext2, ext3, ext4", and a warning is
            // logged.
            _instantRollbackSupportedFileSystems = ConfigurationManager.AppSettings["instantRollbackSupportedFileSystems"];
            if (string.IsNullOrEmpty(_instantRollbackSupportedFileSystems))
            {
                _logger.Warn("Configuration Error: No value was specified in app.config for 'instantRollbackSupportedFileSystems'.  The default value will be used instead.");
                _instantRollbackSupportedFileSystems = "ext2, ext3, ext4";
            }

            _logger.Trace($"instantRollbackSupportedFileSystems = '{_instantRollbackSupportedFileSystems}'");
        }

        /// <summary>
        /// Lower-cases both sides and tests whether the name occurs anywhere in the configured
        /// list; for example "ext4" against "ext2, ext3, ext4" is accepted. A null or empty name is
        /// always rejected.
        /// </summary>
        private bool IsInstantRollbackSupportedFileSystem(string fileSystemName)
        {
            return (!string.IsNullOrEmpty(fileSystemName)
                && _instantRollbackSupportedFileSystems.ToLower().Contains(fileSystemName.ToLower()));
        }

        /// <summary>
        /// Every driver-level call goes through here, so the first such call builds
        /// DriverApiImplementation and later calls reuse it.
        /// </summary>
        private DriverApiImplementation DriverApi
        {
            get
            {
                return _lazyDriverApi.Value;
            }
        }

        /// <summary>
        /// This polls blksnap about once a second and reports progress through the native callback.
        /// It stops on cancellation, when the callback asks for consolidation, when the reported
        /// total is reached, or when the status query fails, which is logged.
        /// </summary>
        private void RunInstantRollbackProgressCallbackTask(string volume, string deviceForRestore, long totalBytesToRestore, long bytesRestoredSoFar, RestoreVolumeCallback callback, CancellationTokenSource cancellationTokenSource)
        {
            // The progress structure is built once. Only BytesRestoredSoFar changes on each round,
            // and the totals passed in come from RollbackVolume's copy phase.
            var progressInfo = new RestoreVolumeProgressParameters();
            // The volume name goes to the callback as UTF-16 bytes, and the length field counts
            // bytes, not characters: "sda1" gives 8.
            progressInfo.RestoreVolumeName = System.Text.Encoding.Unicode.GetBytes(volume);
            progressInfo.RestoreVolumeNameLength = (uint)progressInfo.RestoreVolumeName.Length;
            progressInfo.TotalBytesToRestore = totalBytesToRestore;
            progressInfo.BytesRestoredSoFar = bytesRestoredSoFar;

            // One unmanaged buffer is reused on every round and freed after the loop. It is freed
            // whether the loop ends by cancellation, by reaching the total, or by a caught
            // exception.
            IntPtr infoPtr = Marshal.AllocHGlobal(Marshal.SizeOf(progressInfo));

            while (!cancellationTokenSource.IsCancellationRequested)
            {
                try
                {
                    ulong bytesRestored = 0;
                    _blksnap.GetInstantRollbackStatus(deviceForRestore, out bytesRestored);

                    // blksnap reports only what instant rollback itself restored, so the bytes
                    // already copied before it started are added. For example, 40 MiB copied
                    // earlier plus 10 MiB reported gives 50 MiB.
                    progressInfo.BytesRestoredSoFar = bytesRestoredSoFar + (long)bytesRestored;

                    // Copies the current values into the buffer whose address is handed to the
                    // callback.
                    Marshal.StructureToPtr(progressInfo, infoPtr, true);

                    int response = callback(infoPtr);

                    _logger.Trace($"Progress callback fired. Bytes restored so far: '{progressInfo.BytesRestoredSoFar}'");

                    // Cancelling the shared source also makes the while condition fail, although
                    // break already leaves the loop.
                    if (response == ConsolidationNeededResponse)
                    {
                        cancellationTokenSource.Cancel();
                        break;
                    }

                    // With TotalBytesToRestore at 0, this stops after the first callback.
                    if (progressInfo.BytesRestoredSoFar >= progressInfo.TotalBytesToRestore)
                    {
                        // No more progress to report.
                        break;
                    }

                    // Sleep for 1 sec
                    Thread.Sleep(1000);
                }
                catch (NotImplementedException ex)
                {
                    _logger.DebugException(ex, $"Failed to update instant rollback status for device '{deviceForRestore}'");
                    // Instant rollback status is not supported. Cancel progress monitor.
                    break;
                }
                catch (Exception ex)
                {
                    _logger.DebugException(ex, $"Failed to update instant rollback status for device '{deviceForRestore}'");
                    break;
                }
            }

            if (infoPtr != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(infoPtr);
                infoPtr = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Opens a fresh Unix domain stream socket to the path from the aavdisk config for a single
        /// request and reply. Callers dispose it with using. A connect failure is logged as fatal
        /// and rethrown as ApplicationException, with the original exception kept as the inner
        /// exception.
        /// </summary>
        protected Socket ConnectToSocket()
        {
            Socket s = new Socket(AddressFamily.Unix, SocketType.Stream, ProtocolType.IP);

            try
            {
                UnixEndPoint remoteEp = new UnixEndPoint(_config.sockaddr);
                s.Connect(remoteEp);
            }
            catch (Exception e)
            {
                _logger.Fatal("Error opening socket");
                throw new ApplicationException(String.Format("{0}, {1}", TevolibWrapperLinuxLocalization.ErrorWhenTryingToOpenSocket, e.Message), e);
            }

            return s;
        }

        /// <summary>
        /// Calling this builds the lazy driver API if it does not exist yet.
        /// </summary>
        public Version GetVDiskVersion()
        {
            return DriverApi.GetVolumeFilterDriverVersion();
        }

        /// <summary>
        /// Both a missing file and any parse failure surface as ApplicationException with the same
        /// message. Only the parse failure carries an inner exception.
        /// </summary>
        SConfiguration ReadAavdiskConfigurationFile(string configPath)
        {
            if (!File.Exists(configPath))
                throw new ApplicationException(TevolibWrapperLinuxLocalization.ErrorWhileParsingAavdiskConfigFile);
            try
            {
                SConfiguration retval = new SConfiguration();
                using (var nconf = new ConfigParser(configPath))
                {
                    // The directory under key "sockets_path" is kept on its own, because
                    // RollbackController also receives it.
                    retval.sockets_directory = nconf.GetStringValue("sockets_path");
                    // The agent's socket file has a fixed name inside that directory.
                    retval.sockaddr = Path.Combine(retval.sockets_directory, "=aavdisk=dispatcher=extern");

                    _logger.Trace("Parsed config file {0} got sockpath {1}", configPath, retval.sockaddr);

                }
                return retval;
            }
            catch (Exception e)
            {
                throw new ApplicationException(TevolibWrapperLinuxLocalization.ErrorWhileParsingAavdiskConfigFile, e);
            }
        }

        /// <summary>
        /// Reads the reply header as two receives into one reused buffer: 8 bytes decoded as the
        /// body length, then 2 bytes decoded as the command code. BitConverter decodes in host byte
        /// order. A receive that returns 0, meaning the peer closed, throws
        /// InvalidOperationException.
        /// </summary>
        private AAVDAgentCommandHeader GetHeader(Socket sock)
        {
            AAVDAgentCommandHeader header = new AAVDAgentCommandHeader();
            byte[] header_bytes = new byte[8];
            int rc = sock.Receive(header_bytes, 8, SocketFlags.None);
            if (rc == 0)
                throw new InvalidOperationException(TevolibWrapperLinuxLocalization.ErrorReceivingDataFromSocket);
            header.length = BitConverter.ToUInt64(header_bytes, 0);
            rc = sock.Receive(header_bytes, 2, SocketFlags.None);
            if (rc == 0)
                throw new InvalidOperationException(TevolibWrapperLinuxLocalization.ErrorReceivingDataFromSocket);
            header.cmd = BitConverter.ToUInt16(header_bytes, 0);
            return header;
        }

        /// <summary>
        /// Maps the header's command code to a reply type, then lets that type read its body using
        /// the header length. An ERROR_RESPONSE is read in full and turned into
        /// TevoLibraryErrorException with the agent's code and message, so callers never get an
        /// error reply back. UNKNOWN_COMMAND and any code not listed also throw.
        /// </summary>
        private BelriNoDiskCommand GetResponse(Socket sock)
        {
            BelriNoDiskCommand response = null;
            AAVDAgentCommandHeader h = GetHeader(sock);
            switch ((BelriNoDiskCommand.AAVDAgentCommands)h.cmd)
            {
                case BelriNoDiskCommand.AAVDAgentCommands.MOUNT_RESPONSE:
                    {
                        response = new AAVDAgentMountResponse();
                        break;
                    }
                case BelriNoDiskCommand.AAVDAgentCommands.UMOUNT_RESPONSE:
                    {
                        response = new AAVDAgentUmountResponse();
                        break;
                    }
                case BelriNoDiskCommand.AAVDAgentCommands.LIST_RESPONSE:
                    {
                        response = new AAVDAgentListResponse();
                        break;
                    }
                case BelriNoDiskCommand.AAVDAgentCommands.ERROR_RESPONSE:
                    {
                        response = new AAVDAgentErrorResponse();
                        // The error body has to be read here, before the throw, because the shared
                        // DeserializeBody call below is never reached on this path.
                        response.DeserializeBody(sock, h.length);
                        AAVDAgentErrorResponse err = response as AAVDAgentErrorResponse;
                        throw new TevoLibraryErrorException(TevolibWrapperLinuxLocalization.ErrorResponseGotfromAvvdisk, (int)err.ErrorCode, err.Message);
                    }
                case BelriNoDiskCommand.AAVDAgentCommands.QUERY_VOLUME_INFO_RESPONSE:
                    {
                        response = new AAVDAgentQueryVolumeInfoResponse();
                        break;
                    }
                case BelriNoDiskCommand.AAVDAgentCommands.UNKNOWN_COMMAND:
                    {
                        throw new TevoLibraryErrorException(TevolibWrapperLinuxLocalization.UnknownCommandGotfromAvvdisk, (int)BelriNoDiskCommand.AAVDAgentCommands.UNKNOWN_COMMAND, "Unknown Command");
                    }
                case BelriNoDiskCommand.AAVDAgentCommands.GET_VOLUME_TEVO_HEADER_RESPONSE:
                    {
                        response = new AAVDAgentTevoHeaderResponse();
                        break;
                    }
                default:
                    {
                        throw new InvalidOperationException(TevolibWrapperLinuxLocalization.ErrorReceivingResponsefromAvvdisk);
                    }
            }
            response.DeserializeBody(sock, h.length);
            return response;
        }

        /// <summary>
        /// Picks the cache mode from the WAN bit, then adds exactly one extra option in priority
        /// order: lazy seeding, lazy update, failover file, and lazy seeding again when none of
        /// these bits is set. For example, flags 512|256 give
        /// EnablePersistantCacheLazySeeding|LazyUpdateEnabled, flags 16|32 give
        /// EnablePersistantCache|LazySeedingEnabled, and 0 gives
        /// EnablePersistantCache|LazySeedingEnabled.
        /// </summary>
        private MountFlags GetMountFlags(uint flags)
        {
            MountFlags retval = ((flags & WANOptimizedFlag) == WANOptimizedFlag) ?
                MountFlags.EnablePersistantCacheLazySeeding :
                MountFlags.EnablePersistantCache;

            if ((flags & FastPersistantLazySeedingFlag) != 0)
            {
                retval |= MountFlags.LazySeedingEnabled;
            }
            else if ((flags & FastPersistantLazyUpdateFlag) != 0)
            {
                retval |= MountFlags.LazyUpdateEnabled;
            }
            else if ((flags & FailoverFileFlag) != 0)
            {
                retval |= MountFlags.EnableFailoverFile;
            }
            else
            {
                retval |= MountFlags.LazySeedingEnabled; //no persistance cache
            }

            return retval;
        }

        /// <summary>
        /// Asks the agent to mount one epoch range of an image as a virtual volume and returns its
        /// GUID name and drive letter. RollbackVolume later uses the drive letter as the device
        /// path of the mounted image. An agent error, or a reply of the wrong type, throws
        /// TevoLibraryErrorException.
        /// </summary>
        public void MountReplay(uint replayEngineAddress, ushort port, String imageFile, uint epoch, uint startEpoch, ushort flags,
            String linkName, String securityProvider, String domain, String userName, String password, uint virtualVolumeMaxBlockSize, out VolumeName virtualVolumeGuidName,
            out String virtualVolumeDriveLetter)
        {
            using (Socket s = ConnectToSocket())
            {
                AAVDAgentMountRequest request = new AAVDAgentMountRequest();
                _logger.Trace("Setting parameters");
                request.IpAddress = replayEngineAddress;
                // The port is stored in network byte order, while the address is sent as given. On
                // a little-endian host, port 8006 (0x1F46) is stored as 0x461F.
                request.Port = (ushort)IPAddress.HostToNetworkOrder((short)port);
                request.ImageFile = imageFile;
                request.Epoch = epoch;
                request.StartEpoch = startEpoch;
                request.Flags = flags;

                // A null link name becomes a new GUID string. The link name is also the key used
                // for the header request, the modified-blocks requests and the temporary mount
                // directory.
                request.LinkName = ((linkName == null) ? System.Guid.NewGuid().ToString() : linkName);
                request.SecurityProvider = securityProvider;
                request.Domain = domain;
                request.UserName = userName;
                request.Password = password;
                request.MaxNbdBlockSize = virtualVolumeMaxBlockSize;

                request.Serialize(s);

                _logger.Trace("Request Sended");
                BelriNoDiskCommand response = GetResponse(s);

                if (response.Command != BelriNoDiskCommand.AAVDAgentCommands.MOUNT_RESPONSE)
                {
                    AAVDAgentErrorResponse err = response as AAVDAgentErrorResponse;
                    if (err == null)
                    {
                        throw new TevoLibraryErrorException(TevolibWrapperLinuxLocalization.ErrorNotValidResponse, (int)BelriNoDiskCommand.AAVDAgentCommands.MOUNT_RESPONSE, "Mount Response");
                    }
                    throw new TevoLibraryErrorException(TevolibWrapperLinuxLocalization.ErrorResponseGotfromAvvdisk, (int)err.ErrorCode, err.Message);
                }
                AAVDAgentMountResponse mountResponse = response as AAVDAgentMountResponse;
                _logger.Trace("Received response from aavdisk Guid={0}, Letter={1}", mountResponse.VolumeGuid, mountResponse.DriveLetter);
                // The agent returns a UUID string, which is converted to the GUID-name form used
                // elsewhere; Guid.Parse throws FormatException if the string is malformed.
                virtualVolumeGuidName = new VolumeName(LinuxPartition.GetGuidNameFromUuid(Guid.Parse(mountResponse.VolumeGuid)), mountResponse.DriveLetter);
                virtualVolumeDriveLetter = mountResponse.DriveLetter;
            }
        }

        /// <summary>
        /// Returns a fully built list rather than a lazy sequence, so the socket is closed before
        /// callers iterate. A reply with a null list gives an empty result.
        /// </summary>
        public IEnumerable<VolumeName> EnumerateVirtualDiskVolumes()
        {
            using (Socket s = ConnectToSocket())
            {
                AAVDAgentListRequest request = new AAVDAgentListRequest();
                request.Serialize(s);
                BelriNoDiskCommand response = GetResponse(s);
                if (response.Command != BelriNoDiskCommand.AAVDAgentCommands.LIST_RESPONSE)
                {
                    throw new TevoLibraryErrorException(TevolibWrapperLinuxLocalization.ErrorNotValidResponse, (int)BelriNoDiskCommand.AAVDAgentCommands.LIST_RESPONSE, "List Response");
                }
                AAVDAgentListResponse list = response as AAVDAgentListResponse;
                List<VolumeName> volumes = new List<VolumeName>();

                if (list.response != null)
                {
                    foreach (var i in list.response)
                        volumes.Add(new VolumeName(LinuxPartition.GetGuidNameFromUuid(Guid.Parse(i._volumeGuidName)), i._driveLetter));
                }

                return volumes;
            }
        }

        /// <summary>
        /// Converts the GUID name back to a UUID string for the agent and copies the reply into
        /// QueryVolumeOutput. The returned VolumeName is built from the agent's raw volume GUID
        /// name without the UUID conversion used by EnumerateVirtualDiskVolumes.
        /// </summary>
        public QueryVolumeOutput QueryVirtualDiskVolume(VolumeName volumeName)
        {
            using (Socket s = ConnectToSocket())
            {
                AAVDAgentQueryVolumeInfoRequest request = new AAVDAgentQueryVolumeInfoRequest();
                Guid volumeGuid = LinuxPartition.GetUuidFromGuidName(volumeName.GuidName);
                request.volumeGuidName = volumeGuid.ToString();
                request.Serialize(s);
                _logger.Trace("QueryVirtualDiskVolume");
                BelriNoDiskCommand response = GetResponse(s);
                if (response.Command != BelriNoDiskCommand.AAVDAgentCommands.QUERY_VOLUME_INFO_RESPONSE)
                {
                    throw new TevoLibraryErrorException(TevolibWrapperLinuxLocalization.ErrorNotValidResponse, (int)BelriNoDiskCommand.AAVDAgentCommands.QUERY_VOLUME_INFO_RESPONSE, "QueryVolumeInfo response");
                }
                AAVDAgentQueryVolumeInfoResponse queryVolInfoResp = response as AAVDAgentQueryVolumeInfoResponse;
                return new QueryVolumeOutput()
                {
                    Epoch = queryVolInfoResp.Epoch,
                    StartEpoch = queryVolInfoResp.StartEpoch,
                    ReplayEngineIPAddress = queryVolInfoResp.IpAddress,
                    ReplayEnginePort = queryVolInfoResp.Port,
                    Flags = queryVolInfoResp.Flags,
                    StreamCount = queryVolInfoResp.StreamCount,
                    Guid = new Guid(queryVolInfoResp.Guid),
                    VolumeName = new VolumeName(queryVolInfoResp.VolumeGuidName),
                    ImageFile = queryVolInfoResp.FileName
                };
            }
        }

        /// <summary>
        /// Sends the same UUID form as QueryVirtualDiskVolume. Only the reply type is checked,
        /// because an agent error already throws inside GetResponse.
        /// </summary>
        public void DismountVirtualDiskVolume(VolumeName volumeName)
        {
            using (Socket s = ConnectToSocket())
            {
                AAVDAgentUmountRequest request = new AAVDAgentUmountRequest();
                Guid volumeGuid = LinuxPartition.GetUuidFromGuidName(volumeName.GuidName);
                request.volumeGuidName = volumeGuid.ToString();
                request.Serialize(s);
                BelriNoDiskCommand response = GetResponse(s);
                if (response.Command != BelriNoDiskCommand.AAVDAgentCommands.UMOUNT_RESPONSE)
                {
                    throw new TevoLibraryErrorException(TevolibWrapperLinuxLocalization.ErrorNotValidResponse, (int)BelriNoDiskCommand.AAVDAgentCommands.UMOUNT_RESPONSE, "Umount response");
                }
            }
        }

        /// <summary>
        /// Uses one connection to list the volumes and then one per dismount. The first dismount
        /// that throws stops the loop, leaving the remaining volumes mounted.
        /// </summary>
        public void DismountAllVirtualDiskVolumes()
        {
            var volumes = this.EnumerateVirtualDiskVolumes();
            foreach (var volume in volumes)
            {
                this.DismountVirtualDiskVolume(volume);
            }
        }

        public Tuple<UInt64, UInt64> GetVolumeExtendedDataAreaLocation(SafeHandle volumeHandle)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Sends the argument unchanged as the volume GUID name. RollbackVolume passes the mount's
        /// link name here, not a UUID.
        /// </summary>
        public AAVDCoreLegacyFileHeaderType GetTevoHeader(string volumeGuid)
        {
            using (Socket s = ConnectToSocket())
            {
                var request = new AAVDAgentTevoHeaderRequest { volumeGuidName = volumeGuid };
                request.Serialize(s);

                var response = GetResponse(s);
                if (response.Command != BelriNoDiskCommand.AAVDAgentCommands.GET_VOLUME_TEVO_HEADER_RESPONSE)
                {
                    throw new TevoLibraryErrorException(TevolibWrapperLinuxLocalization.ErrorNotValidResponse, (int)BelriNoDiskCommand.AAVDAgentCommands.GET_VOLUME_TEVO_HEADER_RESPONSE, "Get Tevolib Header response");
                }
                var tevoHeaderResp = response as AAVDAgentTevoHeaderResponse;
                return tevoHeaderResp.TevoHeader;
            }
        }

        /// <summary>
        /// Restores a local partition from an image epoch. The steps are: mount the image
        /// virtually, inspect its header and file system, build the cluster bitmap, unmount and
        /// detach the target, copy with RollbackController, reattach, and run post-rollback
        /// metadata steps. Any exception dismounts the virtual volume and is rethrown. It returns
        /// the GUID name of the restored volume, which can differ from the input when the volume is
        /// recreated or is raw or swap.
        /// </summary>
        public string RollbackVolume
        (
            string volume,
            uint address,
            ushort port,
            string volumeImage,
            uint epoch,
            uint startEpoch,
            uint flags,
            uint newNextEpoch,
            string securityProvider,
            string domain,
            string userName,
            string password, 
			RestoreVolumeCallback restoreDelegate,
            uint networkTimeoutInSeconds,
            bool instantRollback = false
        )
        {
            string replayVolume = volume; // in the case will throw exception in the beginning of the rollback. 
            // replay volume should be set to the original volume.

            var partition = _linuxHardware.GetPartitionForVolumeName(volume);
            // The input must resolve to a local partition, whose device path is the one that gets
            // overwritten.
            if (partition == null)
            {
                throw new InvalidOperationException(String.Format("{1} '{0}'", volume, TevolibWrapperLinuxLocalization.ErrorWhileFindingPartition));
            }

            string deviceForRestore = partition.DevicePath;
            // The password is deliberately replaced by "<hidden>" in the trace.
            _logger.Trace("RestoreVolume" +
              $"\n volume = {volume}" +
              $"\n address = {address}" +
              $"\n port = {port}" +
              $"\n volumeImage = {volumeImage}" +
              $"\n epoch = {epoch}" +
              $"\n startEpoch = {startEpoch}" +
              $"\n flags = {flags}" +
              $"\n newNextEpoch = {newNextEpoch}" +
              $"\n securityProvider = {securityProvider}" +
              $"\n domain = {domain}" +
              $"\n userName = {userName}" +
              "\n password = <hidden>" +
              $"\n deviceForRestore = {deviceForRestore}");

            // GuidName is set only once MountReplay succeeds. The catch and finally blocks test it
            // before dismounting, so a failure before the mount does not dismount anything.
            VolumeName virtualVolumeName = new VolumeName();
            String virtualVolumeDriveLetter = String.Empty;

            var linkName = Guid.NewGuid().ToString();
            // Mount flags are computed from the caller's original flags, before later steps clear
            // the rollback bits.
            var flagsBelrino = GetMountFlags(flags);
            bool checkFileSystem = _checkFileSystem;
            if ((flags & SkipFileSystemCheckFlag) != 0)
            {
                checkFileSystem = false;
            }
            RollbackController rollbackController = null;
            try
            {
                uint virtualVolumeMaxBlockSize = LinuxUtilities.GetVirtualVolumeMaxBlockSize(CommonMetadataService.GetOSInfo(), FileSystemType.Unknown);

                // test how many virtual disks are currently busy
                var virtualDisks = EnumerateVirtualDiskVolumes();
                if (virtualDisks.Count() >= NbdDevicesCount)
                {
                    throw new ApplicationException("All nbd devices are busy.  Please try again later.");
                }

                MountReplay(address, port, volumeImage, epoch, startEpoch, (ushort)flagsBelrino, linkName, securityProvider, domain, userName, password, virtualVolumeMaxBlockSize, out virtualVolumeName, out virtualVolumeDriveLetter);

                // DoNotMountFlag is passed to VolumeRollbackManager as its detach-without-mount
                // switch.
                var detachNotMount = (flags & DoNotMountFlag) != 0;
                long totalBytesToRestore = 0;
                long bytesRestoredSoFar = 0;

                // The manager is disposed when this block ends, whether rollback succeeds or
                // throws, and the virtual volume is dismounted afterwards in finally.
                using (var volRollback = new VolumeRollbackManager(_blksnap, _metadataManager, _linuxHardware, deviceForRestore, detachNotMount,
                    instantRollback, VolumeRollbackManager.OutputMethod.ToLog))
                {
                    VolumeInformation volumeInformation = null;

                    // A mounted target supplies its stored volume information. Outside the
                    // recovery console, rollback onto a system mount point is refused.
                    if (volRollback.WasMounted)
                    {
                        volumeInformation = _metadataManager.GetVolumeInformation(volRollback.MountPoint);
                        if (!ConfigurationUtils.IsRecoveryConsole && LinuxPartition.GetListSystemMountPoints().Contains(volRollback.MountPoint))
                        {
                            throw new ApplicationException("We do not support rollback to system folders");
                        }
                    }
                    else
                    {
                        volumeInformation = new VolumeInformation();
                        // Without a mount, the volume GUID comes from the image string: it is
                        // split on '#' and ':' with empty parts dropped, and the second-to-last
                        // part is used. For example, "a#b:GUID:x" gives the parts a, b, GUID, x
                        // and picks GUID; fewer than two parts or a non-GUID part throws.
                        string[] tokens = volumeImage.Split(new[] { '#', ':' }, StringSplitOptions.RemoveEmptyEntries);
                        volumeInformation.Guid = Guid.Parse(tokens[tokens.Length - 2]);
                    }
                    // The restored volume continues at newNextEpoch and records the restored epoch
                    // as both its previous and restored epoch.
                    volumeInformation.Epoch = newNextEpoch;
                    volumeInformation.PreviousEpoch = epoch;
                    volumeInformation.RestoredEpoch = epoch;

                    volRollback.RenewGuid = (flags & RenewGuidFlag) != 0;
                    volRollback.DoNotReenable = (flags & DoNotReenableFlag) != 0;
                    // A target that blksnap did not have attached is not re-enabled, and the
                    // rollback bits are cleared so GetRestoreBitmap builds a full bitmap instead
                    // of a delta.
                    if (!volRollback.WasAttached && !ConfigurationUtils.IsRecoveryConsole)
                    {
                        volRollback.DoNotReenable = true;
                        flags &= ~BlockBasedRollbackFlag;
                        flags &= ~ReplayCompatibleRollbackFlag;
                    }
                    // This volume state flags will be set if rollback is performed after Agent crash.
                    if (volRollback.WasAttached || ConfigurationUtils.IsRecoveryConsole)
                    {
                        // Marks the volume as enabled and clean, so its state is consistent after
                        // a rollback done following an agent crash.
                        volumeInformation.VolumeState = VolumeStateFlags.Enabled | VolumeStateFlags.Clean;
                    }

                    // The header is requested by link name. A zero raw size aborts, because that
                    // size bounds the restore bitmap.
                    var tevoHeader = GetTevoHeader(linkName);
                    if (tevoHeader.RawDiskTotalSize == 0)
                    {
                        throw new InvalidOperationException("Got zero raw disk size from tevo header.");
                    }

                    // For every type except swap, this is the disk length GetRestoreBitmap builds
                    // its bitmaps over.
                    var rawDiskSize = tevoHeader.RawDiskTotalSize;

                    var fsInfo = FileSystemLinux.GetFileSystemInformation(virtualVolumeDriveLetter, true, false, true);
                    FsInfoLinux instantFsInfo = null;
                    // With no file system information, or when the device is an LVM or RAID
                    // member, the device is treated as Raw.
                    FileSystemType fsTypeDevice = fsInfo == null || (string.CompareOrdinal(fsInfo.FsType, "LVM2_member") == 0
                        || string.CompareOrdinal(fsInfo.FsType, "isw_raid_member") == 0 || string.CompareOrdinal(fsInfo.FsType, "linux_raid_member") == 0)
                            ? FileSystemType.Raw : FileSystemTypeConverter.ToFileSystemType(fsInfo.FsType);
                    // A Linux file system may use instant rollback. A protectable type that is not
                    // a Linux file system gets a full rollback without instant mode, and any other
                    // type aborts with ApplicationException.
                    if (fsTypeDevice.IsLinuxProtectable())
                    {
                        if (fsTypeDevice.IsLinux())
                        {
                            // getting file system bitmap
                            fsInfo = FileSystemLinux.GetFileSystemInformation(virtualVolumeDriveLetter, false, false, true);
                            // Instant rollback requires all of these: the caller asked for it, the
                            // app setting enables it, the file system name is in the configured
                            // list, and the blksnap API version is at least BsctlApiVersion7.
                            instantRollback = instantRollback && _enableInstantRollback && IsInstantRollbackSupportedFileSystem(FileSystemTypeConverter.ToFileSystemName(fsTypeDevice)) && _blksnap.GetBlockSnapApiVersion() >= Drivers.DriverConstants.BsctlApiVersion7;
                            if (instantRollback)
                            {
                                // A third probe with different arguments supplies the information
                                // for the instant copy-phase bitmap. If it returns null, instant
                                // rollback is dropped and the earlier fsInfo is used.
                                instantFsInfo = FileSystemLinux.GetFileSystemInformation(virtualVolumeDriveLetter, false, true, true);
                                if (instantFsInfo == null)
                                {
                                    _logger.Debug($"Failed to get fsblocksInfo for '{virtualVolumeDriveLetter}'. Can not perform instant rollback.");
                                    instantRollback = false;
                                }
                                else
                                {
                                    //forse consolidation
                                    flags &= ~BlockBasedRollbackFlag;
                                    // With both delta bits cleared, GetRestoreBitmap takes the
                                    // full-bitmap path for both instant bitmaps.
                                    flags &= ~ReplayCompatibleRollbackFlag;
                                }
                            }
                        }
                        else
                        {
                            if (instantRollback)
                            {
                                _logger.Debug($"Can not perform instant rollback for '{virtualVolumeDriveLetter}' with '{FileSystemTypeConverter.ToFileSystemName(fsTypeDevice)}' file system.");
                            }

                            instantRollback = false;
                            if (!volRollback.WasAttached)
                            {
                                volRollback.DoNotReenable = true;
                            }
                            // Non-Linux protectable types always get a full rollback, and an
                            // unattached target is also kept from being re-enabled.
                            flags &= ~BlockBasedRollbackFlag;
                            flags &= ~ReplayCompatibleRollbackFlag;
                        }
                    }
                    else
                    {
                        _logger.Debug($"Drive '{virtualVolumeDriveLetter}' contains not supported file system '{FileSystemTypeConverter.ToFileSystemName(fsTypeDevice)}'.");
                        instantRollback = false;
                        // A Windows file system and any other unsupported type get different
                        // messages; both abort before the target is touched.
                        if (fsTypeDevice.IsWindows())
                        {
                            throw new ApplicationException(string.Format("The file system of source volume '{0}' does not compatible with machine's operating system.", FileSystemTypeConverter.ToFileSystemName(fsTypeDevice)));
                        }
                        else // raw drive
                        {
                            throw new ApplicationException(string.Format("The file system of source volume '{0}' is not linux protectable.", FileSystemTypeConverter.ToFileSystemName(fsTypeDevice)));
                        }
                    }

                    volRollback.FsType = fsTypeDevice;
                    volRollback.MountTimeout = _mountTimeout;


                    // The image is checked on the virtual device before anything is written. XFS
                    // is left out here, while the check after rollback includes XFS because its
                    // journal is repaired first.
                    if (checkFileSystem && fsTypeDevice.IsLinux() && fsTypeDevice != FileSystemType.UFS && fsTypeDevice != FileSystemType.Xfs && fsTypeDevice != FileSystemType.Rise)
                    {
                        //check file system fs integrity before rollback.
                        volRollback.CheckFileSystem(virtualVolumeDriveLetter);
                    }

                    // An active swap on the target is switched off before its blocks are
                    // overwritten.
                    if (LinuxPartition.ActiveSwapPartitions.Contains(LinuxDeviceId.FromPath(deviceForRestore)))
                    {
                        LinuxUtilities.DisableSwap(deviceForRestore);
                    }

                    // A reported sector size of 0 is treated as 512. The sector count is rounded
                    // up: for example, 1,000,000 bytes / 512 = 1953.125 gives 1954.
                    uint sectorSize = partition.SectorSize == 0 ? 512 : partition.SectorSize;
                    ulong totalSectorsInPart = (ulong)Math.Ceiling(partition.NumberOfBytes / (double)sectorSize);
                    // For swap, 4096 goes in as the disk length, so a full bitmap covers one
                    // 8192-byte cluster (4096 < 8192 gives a count of 1). Other types use the
                    // image's raw size.
                    ulong diskBlkSize = (fsTypeDevice == FileSystemType.Swap) ? 4096 : rawDiskSize;
                    // The target must be unmounted before its changed blocks are read and before
                    // it is detached and overwritten.
                    volRollback.UnmountDevice();
                    partition = null;

                    // For a delta rollback of a mounted XFS target, the target is mounted and
                    // unmounted once before its changed blocks are collected.
                    if (volRollback.WasMounted && (fsTypeDevice == FileSystemType.Xfs))
                    {
                        // xfs patch
                        if ((flags & BlockBasedRollbackFlag) != 0 || (flags & ReplayCompatibleRollbackFlag) != 0)
                        {
                            _logger.Debug("Delta rollback of xfs detected. Mounting an unmounting device before getting changed blocks");
                            volRollback.MountDevice(false);
                            volRollback.UnmountDevice();
                        }
                    }

                    // The copy-phase bitmap uses the instant-specific file system information when
                    // instant rollback is on. An empty bitmap remounts the target and aborts,
                    // because there is nothing to copy.
                    IBitmap restoreBitmap = GetRestoreBitmap(flags, diskBlkSize, sectorSize, totalSectorsInPart, virtualVolumeDriveLetter, deviceForRestore, linkName, instantRollback ? instantFsInfo : fsInfo);

                    if (restoreBitmap.CountSetBits() == 0)
                    {
                        volRollback.MountDevice(false);
                        throw new ApplicationException(string.Format("Got an empty bitmap to restore device '{0}'. Nothing to do.", deviceForRestore));
                    }

                    IBitmap instantRestoreBitmap = null;
                    if (instantRollback)
                    {
                        // The second bitmap covers the whole file system. Clearing every extent
                        // already in restoreBitmap leaves only what blksnap must restore later: if
                        // the copy phase holds blocks 0-9 and the full bitmap 0-99, the instant
                        // bitmap keeps 10-99.
                        instantRestoreBitmap = GetRestoreBitmap(flags, diskBlkSize, sectorSize, totalSectorsInPart, virtualVolumeDriveLetter, deviceForRestore, linkName, fsInfo);
                        if (instantRestoreBitmap == null)
                        {
                            _logger.Debug($"Failed to get instantRestoreBitmap for '{virtualVolumeDriveLetter}'. Can not perform instant rollback.");
                            instantRollback = false;
                        }
                        else
                        {
                            foreach (var extent in restoreBitmap.EnumerateExtents())
                            {
                                instantRestoreBitmap.SetRange(extent.Index, extent.Length, false);
                            }
                        }
                    }


                    // The target is detached from blksnap before writing. The parent and child
                    // pass below runs only for targets that are neither RAID nor LVM.
                    volRollback.DetachDevice();
                    if (!LinuxDisk.IsDeviceRaid(deviceForRestore) && !LinuxDisk.IsDeviceLvm(deviceForRestore))
                    {
                        var attachedDevices = _blksnap.GetAttachedDevices();

                        foreach (var item in attachedDevices)
                        {
                            if (!LinuxHardware.IsDeviceSame(deviceForRestore, item.VolumeDevice) &&
                                !LinuxDisk.IsDeviceRaid(item.VolumeDevice) && !LinuxDisk.IsDeviceLvm(item.VolumeDevice))
                            {
                                //Both devices are parents one to each other, like /dev/sda and /dev/sda1, or /dev/md0 and /dev/md0p1 
                                //and both of them are attached, then we need to detach child device (/dev/sda1, /dev/md0p1) to be able to 
                                //attach parents (/dev/sda and /dev/md0) and perform rollback for them.
                                if ((_linuxHardware.IsDeviceParent(item.VolumeDevice) && deviceForRestore.StartsWith(item.VolumeDevice, StringComparison.Ordinal)) ||
                                    (_linuxHardware.IsDeviceParent(deviceForRestore) && item.VolumeDevice.StartsWith(deviceForRestore, StringComparison.Ordinal)))
                                {
                                    if(_blksnap.IsDeviceAttached(item.VolumeDevice))
                                    {
                                        _logger.Debug($"Detaching device '{item.VolumeDevice}' from blksnap.");

                                        try
                                        {
                                            _blksnap.DetachDevice(item.VolumeDevice);
                                        }
                                        catch { }
                                    }

                                    if (!ConfigurationUtils.IsRecoveryConsole)
                                    {
                                        // Outside the recovery console, the detached relative's
                                        // attach metadata is also removed.
                                        _metadataManager.RemoveDeviceAttachedMetadata(item.VolumeDevice, "/");                               
                                    }
                                }
                            }
                        }
                    }

                    // The controller reads from the mounted image's device and writes to the local
                    // target, reporting through the caller's callback.
                    rollbackController = new RollbackController(virtualVolumeDriveLetter, deviceForRestore, _config.sockets_directory, restoreDelegate,
                        _readerThreadsCount, _writerThreadsCount, _readerWriterBlockSize, _readWriteQueueCapacity, networkTimeoutInSeconds);
                    if (instantRollback)
                    {
                        // Only instant rollback sets a total: the set bits of both bitmaps times
                        // DefaultBlockSize. Otherwise 0 is passed as the total to StartRollback.
                        totalBytesToRestore = (long)(restoreBitmap.CountSetBits() + instantRestoreBitmap.CountSetBits()) * LinuxUtilities.DefaultBlockSize;
                    }

                    // The copy runs as a task, and Wait blocks until it ends; a failure inside it
                    // arrives wrapped in AggregateException and is caught by the general handler
                    // below.
                    var rollbackTask = rollbackController.StartRollback(restoreBitmap, totalBytesToRestore, bytesRestoredSoFar);

                    _logger.Trace(string.Format("Restore volume '{0}': Started rollback, waiting for completion.", volume));

                    // wait process to finish
                    rollbackTask.Wait();

                    _logger.Trace(string.Format("Restore volume '{0}': Rollback completed.", volume));

                    if (ConfigurationUtils.IsRecoveryConsole)
                    {
                        // Recovery Console must delete output files for safety reasons (in case of power lost)
                        rollbackController.RemoveAllWriteStreams();
                    }

                    // Reattaches the target to blksnap, telling the manager whether instant
                    // rollback follows.
                    volRollback.ReattachAfterRollback(instantRollback);

                    _logger.Trace(string.Format("Restore volume '{0}': Reattach completed.", volume));

                    if (instantRollback)
                    {
                        // The bytes copied in the copy phase become the baseline for progress
                        // reporting, both for the fallback copy and for the poller.
                        bytesRestoredSoFar = (long)restoreBitmap.CountSetBits() * LinuxUtilities.DefaultBlockSize;

                        try
                        {
                            // If blksnap cannot start instant rollback, the remaining blocks are
                            // copied normally instead. The target is detached again,
                            // instantRestoreBitmap goes through the same controller, and the
                            // target is reattached in non-instant mode.
                            _blksnap.StartInstantRollback(virtualVolumeDriveLetter, deviceForRestore, instantRestoreBitmap);
                        }
                        catch (Exception ex)
                        {
                            _logger.ErrorException(ex, $"Failed to start instant rollback");
                            instantRollback = false;
                            //blksnap restarts volume automatically on fail
                            volRollback.DetachDevice();
                            var instRollbackTask = rollbackController.StartRollback(instantRestoreBitmap, totalBytesToRestore, bytesRestoredSoFar);
                            // wait process to finish
                            instRollbackTask.Wait();

                            if (ConfigurationUtils.IsRecoveryConsole)
                            {
                                // Recovery Console must delete output files for safety reasons (in case of power lost)
                                rollbackController.RemoveAllWriteStreams();
                            }

                            volRollback.ReattachAfterRollback(false);
                        }
                    }

                    // After an XFS delta rollback on a mounted target, one read-only mount and
                    // unmount follows. The journal is repaired only when checks are enabled.
                    if (fsTypeDevice == FileSystemType.Xfs)
                    {
                        if (volRollback.WasMounted)
                        {
                            // xfs patch
                            if ((flags & BlockBasedRollbackFlag) != 0 || (flags & ReplayCompatibleRollbackFlag) != 0)
                            {
                                _logger.Debug("Delta rollback of xfs detected. Mounting device as readonly after rollback.");
                                volRollback.MountDevice(true);
                                volRollback.UnmountDevice();
                            }
                        }
                        if (checkFileSystem)
                        {
                            _logger.Debug("Rollback of xfs detected. Repairing xfs journal.");
                            volRollback.RepairXfsJournal(deviceForRestore);
                        }
                    }
                    if (checkFileSystem && fsTypeDevice.IsLinux() && fsTypeDevice != FileSystemType.UFS && fsTypeDevice != FileSystemType.Rise)
                    {
                        //check file system fs integrity after rollback.
                        volRollback.CheckFileSystem(deviceForRestore);
                    }

                    // Swap and raw targets skip the manager's post-processing. The partition is
                    // reread from the device, its UniqueId becomes the volume GUID, the volume
                    // information is written directly, and the partition's GUID name is returned.
                    if (fsTypeDevice == FileSystemType.Swap || fsTypeDevice == FileSystemType.Raw)
                    {
                        _logger.Trace(String.Format("Restore volume '{0}': Post processing '{1}' file system, getting partition for device '{2}'.",
                                        volume, FileSystemTypeConverter.ToFileSystemName(fsTypeDevice), deviceForRestore));

                        var raw = _linuxHardware.GetPartitionForDevice(deviceForRestore);

                        volumeInformation.Guid = raw.UniqueId;
                        _logger.Trace(String.Format("Restore volume '{0}': Post processing '{1}' file system, writing volume information.",
                            volume, FileSystemTypeConverter.ToFileSystemName(fsTypeDevice)));
                        _metadataManager.WriteVolumeInformation(raw.VolumeName, volumeInformation);
                        replayVolume = raw.GuidName;
                    }
                    else
                    {
                        // Other file systems get their final volume name from the manager, which
                        // also stores the prepared volume information.
                        replayVolume = volRollback.PerformPostRollbackOperations(volume, volumeInformation);
                    }
                    _logger.Trace(String.Format("Restore volume '{0}': Removing all writers streams.", volume));
                    // Write streams are removed after every successful rollback, not only in the
                    // recovery console.
                    rollbackController.RemoveAllWriteStreams();
                }

                // Polling runs only if instant rollback is still on after a successful blksnap
                // start and a callback was given. Wait keeps RollbackVolume from returning until
                // the poller stops. The poller watches the token source itself; the token passed
                // to StartNew only affects whether the task starts.
                if (instantRollback && restoreDelegate != null)
                {
                    CancellationTokenSource cts = new CancellationTokenSource();
                    CancellationToken token = cts.Token;
                    Task.Factory.StartNew(() => RunInstantRollbackProgressCallbackTask(volume, deviceForRestore, totalBytesToRestore, bytesRestoredSoFar, restoreDelegate, cts), token).Wait();
                }
            }
            catch (TevoLibraryErrorException ex)
            {
                // Both handlers dismount the virtual volume and null the name, which keeps finally
                // from dismounting it a second time, then rethrow.
                _logger.ErrorException(ex, $"Got an TevoLibraryErrorException while doing Rollback procedure: error code={ex.ErrorCode}, description '{ex.ErrorCodeName}'");
                if (virtualVolumeName != null && !string.IsNullOrEmpty(virtualVolumeName.GuidName))
                {
                    this.DismountVirtualDiskVolume(virtualVolumeName);
                    virtualVolumeName = null;
                }
                throw ex;
            }
            catch (Exception ex)
            {
                _logger.ErrorException(ex, $"Got an exception while doing Rollback procedure: {ex.Message}");
                if (virtualVolumeName != null && !string.IsNullOrEmpty(virtualVolumeName.GuidName))
                {
                    this.DismountVirtualDiskVolume(virtualVolumeName);
                    virtualVolumeName = null;
                }
                throw ex;
            }
            finally
            {
                // On the success path this is the only dismount. The controller is disposed on
                // every path once it has been created.
                if (virtualVolumeName != null && !string.IsNullOrEmpty(virtualVolumeName.GuidName))
                {
                    _logger.Trace(String.Format("Restore volume '{0}': Dismounting virtual disk volume '{1}'.", volume, virtualVolumeName));
                    this.DismountVirtualDiskVolume(virtualVolumeName);
                }
                if (rollbackController != null)
                {
                    _logger.Trace(String.Format("Restore volume '{0}': Disposing rollback controller.", volume));
                    rollbackController.Dispose();
                    rollbackController = null;
                }
            }

            _logger.Trace(string.Format("Restore volume '{0}' completed. Restored volume '{1}'.", volume, replayVolume));
            return replayVolume;
        }

        /// <summary>
        /// Runs RollbackVolume with instant rollback off and returns its restored volume name.
        /// </summary>
        public string RestoreVolumeNormal
        (
            string volume,
            uint address,
            ushort port,
            string volumeImage,
            uint epoch,
            uint startEpoch,
            uint flags,
            uint newNextEpoch,
            string securityProvider,
            string domain,
            string userName,
            string password,
            RestoreVolumeCallback restoreDelegate,
            uint networkTimeoutInSeconds
        )
        {
            return RollbackVolume(volume, address, port, volumeImage, epoch, startEpoch, flags, newNextEpoch, securityProvider, domain, userName, password, restoreDelegate, networkTimeoutInSeconds);
        }

        /// <summary>
        /// Requests instant rollback, but still returns only after the copy phase and any progress
        /// polling finish. When the conditions in RollbackVolume are not met, this becomes a normal
        /// rollback.
        /// </summary>
        public void StartRestoreVolumeInstant
        (
            string volume,
            uint address,
            ushort port,
            string volumeImage,
            uint epoch,
            uint startEpoch,
            uint flags,
            uint newNextEpoch,
            string securityProvider,
            string domain,
            string userName,
            string password,
            RestoreVolumeCallback restoreDelegate,
            uint networkTimeoutInSeconds,
            out string replayVolume
        )
        {
            replayVolume = RollbackVolume(volume, address, port, volumeImage, epoch, startEpoch, flags, newNextEpoch, securityProvider, domain, userName, password, restoreDelegate, networkTimeoutInSeconds, true);
        }

        public void MonitorRestoreVolumeInstant
        (
            string volume,
            RestoreVolumeCallback restoreDelegate
        )
        {
            throw new NotImplementedException();
        }

        //
        // Clustered Sharable Volumes
        //
        public bool CsvIsPathOnSharedVolume(string volume)
        {
            // This class has no shared volumes: the Csv queries here return false, an empty string
            // or null, and the Csv setters do nothing.
            return false;
        }
        public void CsvSetRedirectedMode(string volume, bool value)
        {
        }
        public string CsvGetVolumePathName(string fileName)
        {
            return string.Empty;
        }
        public string CsvGetVolumeNameForVolumeMountPoint(string volumeMountPoint)
        {
            return string.Empty;
        }
        public string CsvPrepareSharedVolumeForBackup(string fileName)
        {
            return string.Empty;
        }
        public void CsvClearBackupStateForSharedVolume(string fileName)
        {
        }
        public IEnumerable<CsvVolumeInfo> CsvEnumVolumes()
        {
            return null;
        }
        public bool CsvInitialize()
        {
            return false;
        }
        public void CsvDeleteConfiguration()
        {
        }
        public void CsvNotificationThread()
        {
        }
        public CsvVolumeInfo CsvQueryByName(string volumeMountPoint)
        {
            return null;
        }
        //
        // Driver interface
        //
        public void SetPreviousEpoch(string volume, uint previousEpoch)
        {
            // Sets the previous epoch on a local volume. Raw and swap partitions are updated
            // directly. Other file systems are mounted and attached through a temporary
            // VolumeRollbackManager and updated through the mount point, and the manager's
            // disposal ends that state.
            _logger.Trace("SetPreviousEpoch got volume={0}, previous epoch = {1}", volume, previousEpoch);

            var partition = _linuxHardware.GetPartitionForVolumeName(volume);
            if (partition == null)
            {
                throw new InvalidOperationException(String.Format("{1} '{0}'", volume, TevolibWrapperLinuxLocalization.ErrorWhileFindingPartition));
            }

            // The same probe as in RollbackVolume decides the path, with no file system
            // information counting as Raw.
            var fsInfo = FileSystemLinux.GetFileSystemInformation(partition.DevicePath, true, false, true);
            var fsType = fsInfo == null ? FileSystemType.Raw : FileSystemTypeConverter.ToFileSystemType(fsInfo.FsType);
            if (fsType == FileSystemType.Swap || fsType == FileSystemType.Raw)
            {
                DriverApi.SetVolumeInformation(partition, SetVolumeInformationFlags.SetPreviousEpoch, 0, 0, previousEpoch);
                return;
            }

            using (var volRollback = new VolumeRollbackManager(_blksnap, _metadataManager, _linuxHardware, partition.DevicePath,
                true, false, VolumeRollbackManager.OutputMethod.ToLog))
            {
                volRollback.FsType = fsType;
                // The mount point is needed because the driver API addresses file-system volumes
                // by path here.
                volRollback.TryMountAndAttach();

                _logger.Trace("SetPreviousEpoch got volume={0}, previous epoch = {1}", volume, previousEpoch);
                DriverApi.SetVolumeInformation(volRollback.MountPoint, SetVolumeInformationFlags.SetPreviousEpoch, 0, 0, previousEpoch);


            }
        }

        public void SetFailoverFileClean(string volume)
        {
            DriverApi.SetFailoverFileClean(volume);
        }

        public void EnableVolumeLogging(string volume, uint epoch, bool generateNewGuid)
        {
            // The plain string is wrapped in VolumeName before being passed to the driver API, as
            // in DisableVolumeLogging.
            DriverApi.EnableVolumeLogging(new VolumeName(volume), epoch, generateNewGuid);
        }

        public void DisableVolumeLogging(string volume)
        {
            DriverApi.DisableVolumeLogging(new VolumeName(volume));
        }

        public void SetVolumeShutdownStateClean(string volume)
        {
            throw new NotSupportedException();
        }
        //
        // Ofline volume interface
        //
        public void SetEpochInOfflineVolume(string mountPoint, UInt32 newEpochNumber, UInt32 previousEpochNumber)
        {
            // Both epoch numbers are written together in one driver call.
            EpochNumbers epochs = new EpochNumbers();
            epochs.EpochNumber = newEpochNumber;
            epochs.PreviousEpochNumber = previousEpochNumber;
            DriverApi.SetEpochNumbersInOfflineVolume(mountPoint, epochs);
        }
        public void GetEpochInOfflineVolume(string mountPoint, out UInt32 newEpochNumber, out UInt32 previousEpochNumber)
        {
            // Both out values come from a single driver read.
            EpochNumbers epochs = DriverApi.GetEpochNumbersInOfflineVolume(mountPoint);
            newEpochNumber = epochs.EpochNumber;
            previousEpochNumber = epochs.PreviousEpochNumber;
        }
        public byte[] ReadEpochMetadata(string mountPoint)
        {
            throw new NotImplementedException();
        }
        public UInt32 GetFlagsInOfflineVolume(string mountPoint)
        {
            // The driver's flag enum is returned as its raw bits.
            return (uint)DriverApi.GetFlagsInOfflineVolume(mountPoint);
        }
        public void SetFlagsInOfflineVolume(string mountPoint, UInt32 flags)
        {
            // The raw bits are cast to the driver's flag enum without filtering.
            DriverApi.SetFlagsInOfflineVolume(mountPoint, (DriverMetadataFlags)flags);
        }

        public void LockCsvConfiguration()
        {
            throw new NotImplementedException();
        }
        public void UnlockCsvConfiguration()
        {
            throw new NotImplementedException();
        }
        public void VerifyReplayEngineIsAccessible(UInt32 address, UInt16 port, string securityProvider, string domain, string userName, string password)
        {
            // no verification needed
        }

        /// <summary>
        /// Builds the cluster bitmap to copy from sourceDevice, the mounted image, onto
        /// targetDevice, the local partition. mountPoint is the link name. A Linux file system with
        /// either delta bit set gets a delta bitmap; everything else gets a full one. Extents of
        /// storage files found inside the image are then cleared, and the result is converted to
        /// DefaultBlockSize units and cut to the image device's size.
        /// </summary>
        private IBitmap GetRestoreBitmap(uint flags, ulong diskLength, uint sectorSize, ulong totalSectorsInPart, string sourceDevice, string targetDevice, string mountPoint, FsInfoLinux fsInfo)
        {
            IBitmap bitmap = null;
            FileSystemType fsType = fsInfo == null ? FileSystemType.Raw : FileSystemTypeConverter.ToFileSystemType(fsInfo.FsType);
            if (fsType.IsLinux())
            {
                if ((flags & BlockBasedRollbackFlag) != 0 || (flags & ReplayCompatibleRollbackFlag) != 0)
                {
                    bitmap = GetDeltaRecoveryBitmap(diskLength, sectorSize, totalSectorsInPart, targetDevice, mountPoint);
                }
                else
                {
                    bitmap = GetFullRecoveryBitmap(diskLength, fsInfo);
                }
            }
            else
            {
                bitmap = GetFullRecoveryBitmap(diskLength, fsInfo);
            }

            // The image is mounted temporarily at /tmp/<link name> to find its storage files.
            var mountPath = Path.Combine(TmpFolder, mountPoint);
            bool mounted = false;
            // Storage-file exclusion applies only to Linux file systems other than UFS, SquashFs
            // and Rise. A failed mount is ignored, and the bitmap is then used without those files
            // excluded.
            if (fsType.IsLinux() &&
                fsType != FileSystemType.UFS &&
                fsType != FileSystemType.SquashFs &&
                fsType != FileSystemType.Rise)
            {
                // exclude bitmap storage file extents from bitmap.
                try
                {
                    Directory.CreateDirectory(mountPath);
                    var mountArgs = LinuxUtilities.GetMountArgs(fsType, true, sourceDevice, "");
                    LinuxUtilities.MountDevice(sourceDevice, mountPath, mountArgs, 30000);
                    mounted = true;
                }
                catch
                {
                    mounted = false;
                }
            }

            if (mounted)
            {
                // Clears the clusters of the copy-on-write and bitmap storage files inside the
                // image, so those files are not copied onto the target. The file system block size
                // is passed as their cluster size.
                ExcludeCopyOnWriteStorageFileExtentsFromBitmap(sourceDevice, mountPath, fsInfo.FsType, fsInfo.BlockSize, bitmap);
                ExcludeBitmapStorageFileExtentsFromBitmap(sourceDevice, mountPath, fsInfo.FsType, fsInfo.BlockSize, bitmap);
                // Unmounts and removes the temporary directory only when the mount succeeded.
                LinuxUtilities.UnmountDevice(mountPath, true, false);
                Directory.Delete(mountPath);
            }

            return NormalizeBitmap(bitmap, sourceDevice);
        }

        private void ExcludeCopyOnWriteStorageFileExtentsFromBitmap(string devicePath, string mountPath, string fsType, ulong clusterSize, IBitmap bitmap)
        {
            // The extents found inside the mounted image are logged by total length in bytes
            // before being cleared from the bitmap.
            var extents = _metadataManager.GetCopyOnWriteStorageFileExtents(devicePath, mountPath, fsType, clusterSize);
            _logger.Debug($"Excluding COW storage file extents '{extents.Extents.Sum(e => (long)e.Length)}' bytes from rollback");
            LinuxUtilities.ExcludeExtentsFromBitmap(extents, bitmap);
        }
        private void ExcludeBitmapStorageFileExtentsFromBitmap(string devicePath, string mountPath, string fsType, ulong clusterSize, IBitmap bitmap)
        {
            // Same as the copy-on-write exclusion, but for the bitmap storage file.
            var extents = _metadataManager.GetBitmapFileExtents(devicePath, mountPath, fsType, clusterSize);
            _logger.Debug($"Excluding Bitmap storage file extents '{extents.Extents.Sum(e => (long)e.Length)}' bytes from rollback");
            LinuxUtilities.ExcludeExtentsFromBitmap(extents, bitmap);
        }

        /// <summary>
        /// Converts the bitmap from ClusterSize units to DefaultBlockSize units and clears every
        /// bit at or beyond the image device's block count. The count is rounded down, so a partial
        /// final block is cleared as well.
        /// </summary>
        private IBitmap NormalizeBitmap(IBitmap bitmap, string nbdDevice)
        {
            var deviceSize = GetNetworkBlockDeviceSize(nbdDevice);

            var newBitmap = bitmap.TranslateUnits(ClusterSize, (ulong)LinuxUtilities.DefaultBlockSize);
            var bitmapCount = deviceSize / LinuxUtilities.DefaultBlockSize;
            if (newBitmap.Count > bitmapCount)
            {
                var diff = newBitmap.Count - bitmapCount;
                newBitmap.SetRange(bitmapCount, diff, false);
            }

            return newBitmap;
        }

        private ulong GetNetworkBlockDeviceSize(string source)
        {
            // Opens the device path read-only and uses its stream length as the size in bytes.
            using (var deviceStream = File.OpenRead(source))
            {
                return (ulong)deviceStream.Length;
            }
        }

        /// <summary>
        /// When the image holds a Linux file system, the restore bitmap setting is on, and the
        /// allocation bitmap, block size and block count are all present, only allocated blocks are
        /// marked. That bitmap is sized ceil(diskLength / BlockSize), so 10,000 bytes with
        /// 4096-byte blocks give 3, and it is then translated to clusters. Otherwise every cluster
        /// is set, counting diskLength / 8192 rounded down with at least 1: 20000 bytes give 2 and
        /// 4096 give 1.
        /// </summary>
        private IBitmap GetFullRecoveryBitmap(ulong diskLength, FsInfoLinux fsInfo)
        {
            if (fsInfo != null && FileSystemTypeConverter.ToFileSystemType(fsInfo.FsType).IsLinux()
                && _useRestoreBitmap && fsInfo != null
                && fsInfo.FsBitmap != null && fsInfo.BlockSize != 0 && fsInfo.BlockCount != 0)
            {
                var bitmap = new SparseBitmap((ulong)Math.Ceiling((double)diskLength / fsInfo.BlockSize));
                bitmap.SetBytes(0, fsInfo.FsBitmap, (ulong)fsInfo.BlockCount);
                return bitmap.TranslateUnits(fsInfo.BlockSize, ClusterSize);
            }

            var clustersCount = (ulong)(diskLength >= ClusterSize ? diskLength / ClusterSize : 1);
            var fullDiskBitmap = new SparseBitmap(clustersCount);
            fullDiskBitmap.SetRange(0, clustersCount, true);
            return fullDiskBitmap;
        }

        /// <summary>
        /// Marks every cluster set in either source: changes between epochs reported by the agent
        /// for the link name, and blksnap's current changed blocks on the target. The result is
        /// sized to the larger of the two.
        /// </summary>
        private IBitmap GetDeltaRecoveryBitmap(ulong diskLength, uint sectorSize, ulong totalSectorsInPart, string targetDevice, string mountPoint)
        {
            IBitmap bitmap = GetChangesBetweenEpochsBitmap(diskLength, mountPoint);
            IBitmap blockSnapBitmap = GetCurrentChangesBitmap(targetDevice, sectorSize, totalSectorsInPart);

            IBitmap resultBitmap = new SparseBitmap(Math.Max(blockSnapBitmap.Count, bitmap.Count));

            foreach (var p in blockSnapBitmap.EnumerateExtents())
            {
                resultBitmap.SetRange(p.Index, p.Length, true);
            }

            foreach (var p in bitmap.EnumerateExtents())
            {
                resultBitmap.SetRange(p.Index, p.Length, true);
            }

            return resultBitmap;
        }

        private IBitmap GetCurrentChangesBitmap(string device, uint sectorSize, ulong totalSectorsInPart)
        {
            // blksnap receives the target's sector size and rounded-up sector count to size its
            // changed-block bitmap.
            return _blksnap.GetChangedBlocksForSnapshot(device, sectorSize, totalSectorsInPart);
        }

        /// <summary>
        /// Pages through the agent's modified-block list, opening a new connection per page. The
        /// first request carries the first-page marker 1 and later ones 0, and the loop ends on the
        /// first reply with a count of 0. Each change is a byte offset and length, marked as every
        /// 8192-byte cluster it touches. The bitmap holds diskLength / 8192 clusters, rounded down.
        /// </summary>
        private IBitmap GetChangesBetweenEpochsBitmap(ulong diskLength, string mountPoint)
        {
            SparseBitmap bitmap = new SparseBitmap(diskLength / ClusterSize);
            bool loop = true;
            bool get_first = true;
            while (loop)
            {
                using (Socket s = ConnectToSocket())
                {
                    // 128 is passed to the request on every page; only the first-page marker
                    // changes between pages.
                    AAVDAgentGetModifiedBlocksRequest request = new AAVDAgentGetModifiedBlocksRequest(128u, mountPoint, get_first ? (byte)0x01 : (byte)0x00);
                    request.Serialize(s);
                    AAVDAgentGetModifiedBlocksResponse resp = new AAVDAgentGetModifiedBlocksResponse();
                    resp.DeserializeBody(s);
                    if (resp.Count == 0)
                        loop = false;
                    else
                    {
                        foreach (var change in resp.ChangedBlocks)
                        {
                            // The index is rounded down and the end is rounded up. For example,
                            // offset 10000 with length 5000 gives index 1 and length 1.
                            var blockIndex = (ulong)Math.Floor(change.Item1 / (double)ClusterSize);
                            var blockLength = (ulong)Math.Ceiling((change.Item1 + (double)change.Item2) / ClusterSize) - blockIndex;
                            bitmap.SetRange(blockIndex, blockLength, true);
                        }
                    }
                }
                get_first = false;
            }
            return bitmap;
        }

        public IEnumerable<TevoDeltaExtent> GetDeltaExtents(string volume, uint requestedCount)
        {
            throw new NotImplementedException();
        }

        public bool UseAAVdisk()
        {
            return true;
        }
    }
}
