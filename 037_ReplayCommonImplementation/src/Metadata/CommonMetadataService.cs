/*
 * Collects a description of a Linux host into caller-supplied metadata objects: OS family from
 * release files, disks and volumes from the storage service, memory, processors, network addresses
 * and adapters, and virtual machine and cloud type. It also groups volumes that hold files of the
 * same application database. The full and summary paths first replace the metadata's collections,
 * then read one storage snapshot inside a using block that the disk pass and the volume pass
 * share. Processor list, BIOS type and the caption/virtualization snapshot are held in Lazy
 * fields, so each instance reads them once. Volume grouping runs in stages: GetComponentsForVolume
 * maps a volume to the application objects whose files lie on it, the Get*VolumeGroups methods
 * turn those objects into groups of volumes, and MergeVolumeGroups joins groups that share a
 * volume into connected sets.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.Win32;
using Replay.Logging;
using Replay.Common.Contracts.ApplicationId;
using Replay.Common.Contracts.Cloud;
using Replay.Common.Contracts.CollectionAlgorithms;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Metadata.DeviceDrivers;
using Replay.Common.Contracts.Metadata.Exchange;
using Replay.Common.Contracts.Metadata.Network;
using Replay.Common.Contracts.Metadata.Sql;
using Replay.Common.Contracts.Metadata.Sql.Base;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Metadata.Storage.Deduplication;
using Replay.Common.Contracts.Metadata.Storage.Quota;
using Replay.Common.Contracts.Metadata.System;
using Replay.Common.Contracts.Metadata.VolumeGroups;
using Replay.Common.Contracts.Product;
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.Win32Api;
using Replay.Common.Contracts.Win32Api.NativeTypes;
using Replay.ServiceHost.Contracts.Certificates;
using Replay.Common.Contracts.Oracle;
using Replay.Common.Contracts.Metadata.Oracle;
using Replay.Common.Contracts.WmiApi.Environment;
using Replay.Common.Implementation.Win32Api;
using Replay.Common.Implementation.Utilities;
using Replay.Common.Implementation.Storage;
using Replay.Common.Implementation.Drivers;
using Replay.Common.Contracts.Virtualization.Linux;
using Replay.Common.Contracts.Metadata.System.Kernel;
using IPAddress = Replay.Common.Contracts.Metadata.Network.IPAddress;

namespace Replay.Common.Implementation.Metadata
{
    /// <summary>
    /// Holds no per-call state besides the three Lazy caches; each public method writes straight
    /// into the metadata object it is given, which the caller owns.
    /// </summary>
    public class CommonMetadataService : ICommonMetadataService
    {
        /// <summary>
        /// Filled from _win32.GetProcessors on the first read of Value. A Lazy built from just a
        /// factory uses thread-safe execution-and-publication mode, so parallel async metadata
        /// calls run the factory once. If the factory throws, that exception is cached and rethrown
        /// on every later read.
        /// </summary>
        private readonly Lazy<IList<Processor>> _processors;
        private readonly Lazy<BiosType> _biosType;

        /// <summary>
        /// Built by GetCommonMetadataWmi on first use, which may start external processes. Caching
        /// it means later full and summary calls reuse the caption and virtualization result
        /// instead of running those commands again.
        /// </summary>
        private readonly Lazy<CommonMetadataWmi> _commonMetadataWmi;
        private readonly IWin32 _win32;
        private readonly ICertificateService _certificateService;
        private readonly IStorageService _storageService;
        private readonly IApplicationIdService _agentIdService;
        private readonly IDriverMetadataManager _driverMetadataManager;
        /// <summary>
        /// Supplies the disk vendor, model and device path list that GetVirtualMachineType checks
        /// before it falls back to external commands; a null Disks value skips those disk checks.
        /// </summary>
        private readonly LinuxHardware _linuxHardware;
        private const int MetadataGatheringTimeout = 120000;
        /// <summary>
        /// Network address and mask of the IPv4 link-local block named in IsLinkLocalAddress; both
        /// are parsed once and compared byte by byte there.
        /// </summary>
        private static readonly System.Net.IPAddress _linkLocalRangeNetworkAddress = System.Net.IPAddress.Parse("169.254.0.0");
        private static readonly System.Net.IPAddress _linkLocalRangeSubnetMask = System.Net.IPAddress.Parse("255.255.0.0");
        /// <summary>
        /// Captures only the leading digits of a quoted VERSION_ID, so VERSION_ID="20.04" yields
        /// "20", which is the string GetOSInfo switches on.
        /// </summary>
        private static readonly Regex _osReleaseVersionRetriever = new Regex("VERSION_ID=\"(?<version>[0-9]+).*\"");
        /// <summary>
        /// Captures the run of letters and digits right after "ID=", so ID=debian yields "debian";
        /// GetOSInfo compares the result case-insensitively.
        /// </summary>
        private static readonly Regex _osReleaseNameRetriever = new Regex(@"ID=(?<name>[a-zA-Z0-9]+)");
        /// <summary>
        /// Takes the major number of DISTRIB_RELEASE, so DISTRIB_RELEASE=18.04 yields "18".
        /// </summary>
        private static readonly Regex _lsbReleaseVersionRetriever = new Regex(@"DISTRIB_RELEASE=(?<version>[0-9]+).*");
        /// <summary>
        /// Takes the DISTRIB_ID value; a capitalised value still matches the lower-case "ubuntu"
        /// test in GetOSInfo because that comparison ignores case.
        /// </summary>
        private static readonly Regex _lsbReleaseNameRetriever = new Regex(@"DISTRIB_ID=(?<name>[a-zA-Z0-9]+)");
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();
        /// <summary>
        /// Source file and key for GetRecordFromMeminfo; lines in that file look like "SwapTotal:
        /// 2097148 kB".
        /// </summary>
        private const string _meminfoPath = @"/proc/meminfo";
        private const string _swapSizeSection = @"SwapTotal:";

        /// <summary>
        /// Only stores dependencies and creates the Lazy wrappers. No system query runs until a
        /// metadata method reads a Value, so constructing the service touches no files and starts
        /// no commands.
        /// </summary>
        public CommonMetadataService(IWin32 win32, ICertificateService certificateService, IStorageService storageService, IApplicationIdService agentIdService, IDriverMetadataManager driverMetadataManager, LinuxHardware linuxHardware)
        {
            _win32 = win32;
            _driverMetadataManager = driverMetadataManager;
            _linuxHardware = linuxHardware;

            _certificateService = certificateService;
            _storageService = storageService;
            _agentIdService = agentIdService;
            _processors = new Lazy<IList<Processor>>(() => { return _win32.GetProcessors(); });
            _biosType = new Lazy<BiosType>(() => { return _win32.GetBiosType(); });

            _commonMetadataWmi = new Lazy<CommonMetadataWmi>(GetCommonMetadataWmi);
        }

        private static Version Version
        {
            get { return ReleaseVersion.CurrentVersion; }
        }

        private static string HostName
        {
            // Comes from Environment.MachineName, which can differ from the IPGlobalProperties
            // host name that GetFQDN uses.
            get { return Environment.MachineName; }
        }

        /// <summary>
        /// Read through the application id service on every access, so metadata gets whatever
        /// CoreId that service reports at that moment.
        /// </summary>
        private Guid Id
        {
            get { return _agentIdService.CoreId; }
        }

        #region ICommonMetadataService Implementation

        /// <summary>
        /// Fills just the three identity fields and touches neither storage nor network, which
        /// makes it the cheapest metadata call here.
        /// </summary>
        public void GetCommonBasicMetadata(ICommonBasicMetadata metadata)
        {
            metadata.Version = Version;
            metadata.HostName = HostName;
            metadata.Id = Id;
        }

        public void GetCommonMetadata(ICommonMetadata metadata, bool includeNonSnapableVolumes = false)
        {
            // Both setup calls must run before any step that adds to a collection, since they
            // create the Disks, Volumes, IPAddresses, NetworkAdapters, Processors, Devices and
            // Drivers collections. Calling this method twice on one object therefore replaces the
            // earlier results instead of appending to them.
            SetupSummaryInitialValues(metadata);
            SetupInitialValues(metadata);

            metadata.ServerCertificateThumbprint = _certificateService.GetServerCertificateThumbprint();
            // The first read builds the cached snapshot, which can start external processes; every
            // later call on this instance reuses it.
            CommonMetadataWmi commonMetadataWmi = _commonMetadataWmi.Value;
            metadata.OSCaption = commonMetadataWmi.OSCaption;
            metadata.VirtualMachineType = commonMetadataWmi.VirtualMachineType;

            metadata.OSArchitecture = GetOSArchitecture();
            // OSVersion has to be set before GetVolumeInformation, which reads it to decide
            // between Volume and LinuxVolume objects.
            metadata.OSVersion = GetOSInfo();
            metadata.OSPath = GetOSPath();
            metadata.CSDVersion = String.Empty;

            metadata.HasSwapPartition = IsActiveSwapPartitionPresent();

            metadata.KernelVersion = KernelVersion.Current;

            // includeNonSnapableVolumes is passed through as the second flag. The snapshot is
            // disposed at the end of the block, after both passes have read it, so disk volume
            // names and volume disk numbers come from the same state.
            using (IStorageMetadata storageMetadata = _storageService.GetMetadata(false, includeNonSnapableVolumes, true, false))
            {
                GetDiskInformation(metadata, storageMetadata);

                metadata.OSSupportsDeduplication = false;

                GetVolumeInformation(metadata, storageMetadata);
            }

            GetPhysicalMemory(metadata);
            GetFQDN(metadata);

            GetProcessors(metadata);
            metadata.BiosType = _biosType.Value;

            // Addresses come from the static Win32.GetNetworkAdaptersStatic, while
            // GetNICInformation below asks the injected _win32, so the two lists come from
            // separate calls.
            GetIPAddresses(metadata);
            GetNICInformation(metadata);
            GetStoragePoolSupport(metadata);
        }

        /// <summary>
        /// Runs the synchronous method on a task. The metadata object is filled field by field on
        /// that worker thread, so the caller should not read it until the returned task completes.
        /// </summary>
        public Task GetCommonMetadataAsync(ICommonMetadata metadata, bool includeNonSnapableVolumes = false)
        {
            return Task.Factory.StartNew(() =>
            {
                GetCommonMetadata(metadata, includeNonSnapableVolumes);
            }).IgnoreExceptions();
        }

        /// <summary>
        /// Covers a subset of GetCommonMetadata. SetupInitialValues is not called, so the address,
        /// adapter, processor, device and driver collections on the object are left as they were.
        /// OSVersion is still set before the volume pass, for the same Volume/LinuxVolume choice.
        /// </summary>
        public void GetCommonSummaryMetadata(ICommonSummaryMetadata metadata, bool includeNonSnapableVolumes = false)
        {
            SetupSummaryInitialValues(metadata);
            metadata.OSArchitecture = GetOSArchitecture();
            metadata.OSVersion = GetOSInfo();
            metadata.OSPath = GetOSPath();

            using (IStorageMetadata storageMetadata = _storageService.GetMetadata(false, includeNonSnapableVolumes, true, false))
            {
                GetDiskInformation(metadata, storageMetadata);
                GetVolumeInformation(metadata, storageMetadata);
            }

            GetPhysicalMemory(metadata);
            GetStoragePoolSupport(metadata);
            // Reading VirtualMachineType still builds the whole cached snapshot on first use,
            // including the OS caption.
            metadata.VirtualMachineType = _commonMetadataWmi.Value.VirtualMachineType;
            metadata.OSSupportsDeduplication = false;
        }

        public Task GetCommonSummaryMetadataAsync(ICommonSummaryMetadata metadata, bool includeNonSnapableVolumes = false)
        {
            return Task.Factory.StartNew(() =>
            {
                GetCommonSummaryMetadata(metadata, includeNonSnapableVolumes);
            }).IgnoreExceptions();
        }

        /// <summary>
        /// Appends to metadata.IPAddresses, so that collection must already exist; repeated calls
        /// add the same addresses again.
        /// </summary>
        public static void ResolveMetadataIPv4Addresses(ICommonMetadata metadata)
        {
            GetIPAddresses(metadata);
        }

        /// <summary>
        /// Yields one VolumeComponents per volume, in metadata order; a null Volumes list gives an
        /// empty result rather than an exception.
        /// </summary>
        public IEnumerable<VolumeComponents> GetVolumeComponentsFromAgentMetadata(AgentMetadata metadata)
        {
            List<VolumeComponents> volumeComponents = new List<VolumeComponents>();

            if (metadata.Volumes != null)
            {
                foreach (Volume volume in metadata.Volumes)
                {
                    volumeComponents.Add(GetComponentsForVolume(metadata, volume));
                }
            }

            return volumeComponents;
        }

        /// <summary>
        /// Applies the same mapping to a caller-chosen subset. File paths are still resolved
        /// against every volume in metadata.Volumes, and a null volumes argument throws when it is
        /// enumerated.
        /// </summary>
        public IEnumerable<VolumeComponents> GetVolumeComponentsFromVolumes(AgentMetadata metadata, IEnumerable<Volume> volumes)
        {
            List<VolumeComponents> volumeComponents = new List<VolumeComponents>();

            foreach (Volume volume in volumes)
            {
                volumeComponents.Add(GetComponentsForVolume(metadata, volume));
            }

            return volumeComponents;
        }

        /// <summary>
        /// Builds one raw group per legacy storage group (its log path, system path and every mail
        /// store database) and one per newer mail store. Components from different volumes can each
        /// hold the same storage group, so raw groups repeat. The final merge collapses repeats and
        /// groups that share a volume, and drops groups that resolved no volume, because those
        /// contribute no keys.
        /// </summary>
        public VolumeGroupsCollection GetExchangeVolumeGroups(AgentMetadata metadata, IEnumerable<VolumeComponents> components)
        {
            VolumeGroupsCollection volumeGroups = new VolumeGroupsCollection();

            foreach (VolumeComponents component in components)
            {
                if (component.ExchangeComponents != null)
                {
                    foreach (var storageGroup in component.ExchangeComponents.LegacyStorageGroups)
                    {
                        var volumeGroup = new VolumeGroup();

                        // Uses the recorded volume name when present and otherwise resolves the
                        // path by mount point.
                        AddVolumeToVolumeGroup(metadata, volumeGroup, storageGroup.LogFilePath, storageGroup.LogVolume);
                        AddVolumeToVolumeGroup(metadata, volumeGroup, storageGroup.SystemPath, storageGroup.SystemVolume);

                        foreach (var mailStore in storageGroup.MailStores)
                        {
                            AddVolumeToVolumeGroup(metadata, volumeGroup, mailStore.ExchangeDatabasePath, mailStore.ExchangeDatabaseVolume);                            
                        }

                        volumeGroups.Add(volumeGroup);
                    }

                    foreach (var mailStore in component.ExchangeComponents.MailStores)
                    {
                        var volumeGroup = new VolumeGroup();

                        AddVolumeToVolumeGroup(metadata, volumeGroup, mailStore.SystemPath, mailStore.SystemVolume);
                        AddVolumeToVolumeGroup(metadata, volumeGroup, mailStore.LogFilePath, mailStore.LogVolume);
                        AddVolumeToVolumeGroup(metadata, volumeGroup, mailStore.ExchangeDatabasePath, mailStore.ExchangeDatabaseVolume);

                        volumeGroups.Add(volumeGroup);
                    }
                }
            }

            return MergeVolumeGroups(new[] { volumeGroups });
        }

        /// <summary>
        /// Builds one raw group per database from the volumes of its log files, all data files in
        /// every file group and any full-text catalogs. Databases, LogFiles and FileGroups are
        /// enumerated without null checks, while FullTextCatalogs may be null.
        /// </summary>
        public VolumeGroupsCollection GetSqlServerVolumeGroups(AgentMetadata metadata, IEnumerable<VolumeComponents> components)
        {
            VolumeGroupsCollection volumeGroups = new VolumeGroupsCollection();

            foreach (VolumeComponents component in components)
            {
                if (component.SqlServerComponents != null)
                {
                    foreach (var instanceComponent in component.SqlServerComponents.Instances)
                    {
                        foreach (var database in instanceComponent.Databases)
                        {
                            var databaseVolumeGroup = new VolumeGroup();

                            foreach (var logFile in database.LogFiles)
                            {
                                AddVolumeToVolumeGroup(metadata, databaseVolumeGroup, logFile.Path, logFile.PathVolume);
                            }

                            foreach (FileGroup fileGroup in database.FileGroups)
                            {
                                foreach (DataFile dataFile in fileGroup.DataFiles)
                                {
                                    AddVolumeToVolumeGroup(metadata, databaseVolumeGroup, dataFile.Path, dataFile.PathVolume);
                                }
                            }

                            if (database.FullTextCatalogs != null)
                            {
                                foreach (FullTextCatalog fullTextCatalog in database.FullTextCatalogs)
                                {
                                    AddVolumeToVolumeGroup(metadata, databaseVolumeGroup, fullTextCatalog.Location, fullTextCatalog.LocationVolume);
                                }                                
                            }

                            volumeGroups.Add(databaseVolumeGroup);

                        }
                    }
                }
            }

            return MergeVolumeGroups(new[] { volumeGroups });
        }

        /// <summary>
        /// Builds one raw group per instance. Each call here passes a null volume name, so each
        /// file is placed by its longest matching mount point. instance.Database is read without a
        /// null check; that holds for instances added by GetOracleServerComponentsForVolume, which
        /// adds only instances that have a database.
        /// </summary>
        public VolumeGroupsCollection GetOracleVolumeGroups(AgentMetadata metadata, IEnumerable<VolumeComponents> components)
        {
            VolumeGroupsCollection volumeGroups = new VolumeGroupsCollection();

            foreach (VolumeComponents component in components)
            {
                if (component.OracleComponents != null)
                {
                    foreach (var instance in component.OracleComponents.Instances)
                    {
                        var volumeGroup = new VolumeGroup();

                        var database = instance.Database;

                        foreach (var logFile in database.LogFiles)
                        {
                            AddVolumeToVolumeGroup(metadata, volumeGroup, logFile.Path, null);
                        }

                        foreach (var dataFile in database.DataFiles)
                        {
                            AddVolumeToVolumeGroup(metadata, volumeGroup, dataFile.Path, null);
                        }

                        foreach (var controlFile in database.ControlFiles)
                        {
                            AddVolumeToVolumeGroup(metadata, volumeGroup, controlFile.Path, null);
                        }

                        AddVolumeToVolumeGroup(metadata, volumeGroup, instance.OracleHomePath, null);

                        volumeGroups.Add(volumeGroup);
                    }
                }
            }

            return MergeVolumeGroups(new[] { volumeGroups });
        }

        /// <summary>
        /// Seeds one single-volume group per volume, so volumes without application data still
        /// appear in the result, then merges those with the three application groupings;
        /// metadata.Volumes must be non-null here.
        /// </summary>
        public VolumeGroupsCollection GetAllVolumeGroups(AgentMetadata metadata, IEnumerable<VolumeComponents> components)
        {
            VolumeGroupsCollection allVolumeGroups = new VolumeGroupsCollection();

            foreach (Volume volume in metadata.Volumes)
            {
                allVolumeGroups.Add(new VolumeGroup { Volumes = { volume } });
            }

            VolumeGroupsCollection[] volumeGroupsCollections = new[] 
            { 
                allVolumeGroups, 
                GetExchangeVolumeGroups(metadata, components), 
                GetSqlServerVolumeGroups(metadata, components), 
                GetOracleVolumeGroups(metadata, components)
            };

            return MergeVolumeGroups(volumeGroupsCollections);
        }

        /// <summary>
        /// With grouping disabled, the result is one unmerged group per given volume. With grouping
        /// enabled, application groups are resolved against all of metadata.Volumes, so the merged
        /// result can contain volumes that were not in the volumes argument.
        /// </summary>
        public VolumeGroupsCollection GetVolumeGroupsFromVolumes(AgentMetadata metadata, IEnumerable<Volume> volumes, IEnumerable<VolumeComponents> components, bool isVolumeGroupingEnabled = true)
        {
            VolumeGroupsCollection volumesCollection = new VolumeGroupsCollection();
            volumesCollection.AddRange(volumes.Select(volume =>
            {
                VolumeGroup volumeGroup = new VolumeGroup();
                volumeGroup.Volumes.Add(volume);
                return volumeGroup;
            }));

            if (!isVolumeGroupingEnabled)
            {
                return volumesCollection;
            }

            VolumeGroupsCollection exchange = GetExchangeVolumeGroups(metadata, components);
            VolumeGroupsCollection sqlServer = GetSqlServerVolumeGroups(metadata, components);
            VolumeGroupsCollection oracle = GetOracleVolumeGroups(metadata, components);
            VolumeGroupsCollection[] volumeGroupsCollections = new[] { volumesCollection, exchange, sqlServer, oracle };

            return MergeVolumeGroups(volumeGroupsCollections);
        }

        /// <summary>
        /// Computes connected sets: two volumes end up together when some chain of input groups
        /// links them. Example: input groups {A,B}, {B,C} and {D} give outputs {A,B,C} and {D}.
        /// Volume identity throughout uses VolumeComparer, not default equality.
        /// </summary>
        public VolumeGroupsCollection MergeVolumeGroups(IEnumerable<VolumeGroupsCollection> volumeGroupsCollection)
        {
            var nameComparer = new VolumeComparer();

            var volumeGroups = new VolumeGroupsCollection();
            // Maps each volume to every input group that contains it; this adjacency lets the loop
            // below find neighbours without rescanning the input.
            var vg = new Dictionary<Volume, List<VolumeGroup>>(nameComparer);

            foreach (var volumeGroup in volumeGroupsCollection.SelectMany(x => x))
            {
                foreach (var volume in volumeGroup.Volumes)
                {
                    if (!vg.ContainsKey(volume))
                    {
                        vg[volume] = new List<VolumeGroup>();
                    }

                    vg[volume].Add(volumeGroup);
                }
            }

            foreach (var volume in vg.Keys)
            {
                // Skips a volume already placed in an earlier output group, which is why B and C
                // in the example start no group of their own.
                if (!volumeGroups.Any(x => x.Volumes.Contains(volume, nameComparer)))
                {
                    var volumes = new VolumesCollection();
                    volumes.Add(volume);

                    // volumes.Count is re-read on each pass, so volumes appended during the loop
                    // are expanded too. Except keeps any volume from being added twice, which
                    // bounds the loop by the number of distinct volumes. Example: starting from A,
                    // expanding A adds B, expanding B adds C, and expanding C adds nothing, so the
                    // loop ends.
                    for (int i = 0; i < volumes.Count; i++)
                    {
                        var newNeighbours =
                            vg[volumes[i]].SelectMany(x => x.Volumes).Distinct(nameComparer).Except(volumes, nameComparer);
                        volumes.AddRange(newNeighbours.ToList());
                    }

                    volumeGroups.Add(new VolumeGroup { Volumes = volumes });
                }
            }

            return volumeGroups;
        }

        /// <summary>
        /// Picks an IPv4 address in four stages and returns at the first hit. First, a metadata
        /// address whose text matches a non-loopback, non-link-local DNS result for the machine
        /// name; next, the first such address on an enabled, connected adapter; then any IPv4 entry
        /// in metadata.IPAddresses, loopback included; finally 0.0.0.0. Only a SocketException from
        /// the lookup is caught. metadata.IPAddresses and NetworkAdapters must already be filled,
        /// for example by GetCommonMetadata.
        /// </summary>
        public static IPAddress GetDefaultIPv4Address(ICommonMetadata metadata)
        {
            _logger.Debug("Attempting to guess default IP address");
            try
            {
                IEnumerable<System.Net.IPAddress> addresses = Dns.GetHostEntry(Environment.MachineName) //<-- this might not resolve on non-English machines
                                                      .AddressList.Where(ae => ae.AddressFamily == AddressFamily.InterNetwork)
                                                      .Where(ae => !System.Net.IPAddress.IsLoopback(ae))
                                                      .Where(ae => !IsLinkLocalAddress(ae));
                foreach (var adapterAddress in metadata.IPAddresses)
                {
                    // Matching compares string forms, and the order of metadata.IPAddresses
                    // decides which matching entry wins.
                    if (addresses.Any(address => address.ToString() == adapterAddress.Address))
                    {
                        _logger.Debug("Found adapter address '{0}' matching host DNS entry; this address is default", adapterAddress.Address);
                        return adapterAddress;
                    }
                }
            }
            catch (SocketException e)
            {
                //<-- if this failed because the host doesn't have a suitable IP address, we should fall through to use the Agent's reported network interface metadata
                _logger.DebugException(e, "Failed to get core's IPv4 address by resolving its hostname; trying network metadata instead");
            }

            _logger.Debug("Unable to determine IP address by matching DNS lookups to adapter addresses; falling back to heuristic based on adapter addresses only");
            // Adapters are taken in metadata order. Within one adapter the first qualifying IPv4
            // string wins, and each string goes through System.Net.IPAddress.Parse.
            foreach (var adapter in metadata.NetworkAdapters)
            {
                if (adapter.IsEnabled && (adapter.Status == NetworkConnectionStatus.Connected))
                {
                    var adapterAddress = adapter.IPAddresses
                                                .Cast<string>().Select(aa => System.Net.IPAddress.Parse(aa))
                                                .Where(aa => (aa.AddressFamily == AddressFamily.InterNetwork) && (!System.Net.IPAddress.IsLoopback(aa)) && !IsLinkLocalAddress(aa))
                                                .FirstOrDefault();
                    if (adapterAddress != null)
                    {
                        _logger.Debug("Using address {0} on adapter {1} as default address", adapterAddress, adapter.ConnectionName);
                        return new IPAddress
                        {
                            AddressFamily = adapterAddress.AddressFamily.ToString(),
                            Address = adapterAddress.ToString()
                        };
                    }
                }
            }

            //<-- if there's no other IPv4 address except for the loopback found so far; use any available address if we find one (this will likely be loopback)
            IPAddress result = metadata.IPAddresses.FirstOrDefault(address => address.AddressFamily == AddressFamily.InterNetwork.ToString());
            if (result != null)
            {
                _logger.Warn("No suitable adapter address found; falling back to address {0}", result.Address);
                return result;
            }

            //<-- this agent likely has no addresses at all, and thus won't be able to start the service until it's connected to a network
            _logger.Warn("No IP addresses found for this system; no default address is available");
            return new IPAddress
            {
                AddressFamily = System.Net.IPAddress.Any.AddressFamily.ToString(),
                Address = System.Net.IPAddress.Any.ToString()
            };
        }

        /// <summary>
        /// Returns a new empty collection on each call.
        /// </summary>
        public DeduplicationJobInfoCollection GetCurrentDeduplicationJobs()
        {
            return new DeduplicationJobInfoCollection();
        }

        /// <summary>
        /// Checks run in order and stop at the first match: DHCP lease or registration files give
        /// CloudType.WindowsAzure, then the hypervisor UUID prefix or the IsEc2Instance flag gives
        /// CloudType.Amazon. When none match, CloudType is left unchanged. metadata.OSVersion must
        /// already be set, because the first check branches on it.
        /// </summary>
        public void ResolveCloudType(ICommonMetadata metadata)
        {
            if (IsLinuxInWindowsAzureCloud(metadata.OSVersion))
            {
                metadata.CloudType = CloudType.WindowsAzure;
            }
            else if (IsLinuxInAmazonCloud())
            {
                metadata.CloudType = CloudType.Amazon;
            }
            else if (metadata.IsEc2Instance)
            {
                metadata.CloudType = CloudType.Amazon;
            }
        }
        #endregion

        /// <summary>
        /// Replaces components.OracleComponents whenever the metadata reports an installed server
        /// with at least one home, even if no instance matches; in that case Instances stays empty.
        /// An instance is placed by its first data file alone, so an instance with data files on
        /// several volumes is listed under one volume. The same components object is returned.
        /// </summary>
        public VolumeComponents GetOracleServerComponentsForVolume(AgentMetadata metadata, VolumeName volumeName, VolumeComponents components)
        {
            if (metadata.OracleMetadata == null ||
                !metadata.OracleMetadata.IsOracleServerInstalled ||
                !metadata.OracleMetadata.Homes.Any())
            {
                return components;
            }

            components.OracleComponents = new OracleComponents
            {
                Instances = new OracleInstanceCollection()
            };

            foreach (var oracleHome in metadata.OracleMetadata.Homes)
            {
                foreach (var instance in oracleHome.Instances)
                {
                    var database = instance.Database;

                    if (database != null)
                    {
                        var dataFile = database.DataFiles.FirstOrDefault();

                        if (dataFile != null)
                        {
                            if (IsPathOnVolume(metadata, volumeName, null, dataFile.Path))
                            {
                                components.OracleComponents.Instances.Add(instance);
                            }
                        }
                    }
                }
            }

            return components;
        }

        /// <summary>
        /// Branches on the distribution family passed in and scans the matching DHCP directory or
        /// registration cache; families outside the three handled branches get false. The
        /// Directory.Exists guards avoid DirectoryNotFoundException, and File.ReadLines with Any
        /// stops reading a file at the first hit.
        /// </summary>
        private static bool IsLinuxInWindowsAzureCloud(OperatingSystemFamily operatingSystem)
        {
            if (!operatingSystem.IsLinux())
            {
                return false;
            }

            if (operatingSystem.IsDebianBased())
            {
                //Ubuntu and Debian
                //This file can have different prefixes (for example, it can be /etc/dhclient-eth0.conf
                //or /etc/dhclient-enp0s3.conf and so on) but it always has a content like this in Azure clouds:
                //
                // option wireserver-storage code 245 = { unsigned integer 32 };
                // option org.nwifetstorage code 245 = { unsigned integer 32 };
                // also send dhcp-client-identifier = concat(00:d0:b5:19:86:ff:4e:8e:a5:22:9e:7f:85:9c:40:8f:51:1d,define-wireserver-lease);
                //
                //Azure-shipped file contains "unknown-245", but the shipped configuration files does not.
                foreach (var file in Directory.Exists("/var/lib/dhcp/") ? Directory.EnumerateFiles("/var/lib/dhcp/") : Enumerable.Empty<string>())
                {
                    if (File.ReadLines(file).Any(s => s.Contains("unknown-245")))
                    {
                        return true;
                    }
                }
            }
            else if (operatingSystem.IsCentosBased())
            {
                //"/var/lib/dhclient/dhclient--eth0.lease" - note this dot at the end, it's there in Azure only
                //Azure-shipped file contains "unknown-245", but the shipped configuration files does not.
                foreach (var file in Directory.Exists("/var/lib/dhclient/") ? Directory.EnumerateFiles("/var/lib/dhclient/") : Enumerable.Empty<string>())
                {
                    if (File.ReadLines(file).Any(s => s.Contains("unknown-245")))
                    {
                        return true;
                    }
                }
            }
            else if (operatingSystem.IsOpensuseBased())
            {
                //This behavior is merely `brunching` of broken SLES 11.3 (caused by lost Open Source support)
                string lastRegisterFile = "/var/cache/SuseRegister/lastzmdconfig.cache";
                if (File.Exists(lastRegisterFile))
                {
                    //Azure-shipped file contains "/opt/cloud/bin/smt-azure", but the shipped configuration files does not.
                    return File.ReadLines(lastRegisterFile).Any(s => s.Contains("smt-azure"));
                }

                return false;
            }

            return false;
        }

        /// <summary>
        /// True when /sys/hypervisor/uuid exists and its text starts with "ec2"; the ordinal
        /// comparison is case-sensitive, so an upper-case prefix gives false.
        /// </summary>
        private static bool IsLinuxInAmazonCloud()
        {
            const string hypervisorFile = "/sys/hypervisor/uuid"; // Xen hypervisor.

            return (File.Exists(hypervisorFile) && File.ReadAllText(hypervisorFile).StartsWith("ec2", StringComparison.Ordinal));
        }

        /// <summary>
        /// Factory for _commonMetadataWmi. The caption comes from GetOSInfo, the virtualization
        /// type from GetVirtualMachineType, and the storage controller list from
        /// GetStorageControllers, which returns an empty collection.
        /// </summary>
        private CommonMetadataWmi GetCommonMetadataWmi()
        {
            var metadata = new CommonMetadataWmi
            {
                OSCaption = GetOSCaption(),
                VirtualMachineType = GetVirtualMachineType()
            };

            metadata.StorageControllers.AddRange(GetStorageControllers());

            return metadata;
        }

        private static bool IsLinkLocalAddress(System.Net.IPAddress address)
        {
            //RFC-3927: LinkLocal Range: 169.254.0.0 / 255.255.0.0
            if (address.AddressFamily != AddressFamily.InterNetwork)
            {
                return false;
            }

            var addressBytes = address.GetAddressBytes();
            var networkAddressBytes = _linkLocalRangeNetworkAddress.GetAddressBytes();
            var subnetMaskBytes = _linkLocalRangeSubnetMask.GetAddressBytes();

            for (int i = 0; i < addressBytes.Length; i++)
            {
                if ((addressBytes[i] & subnetMaskBytes[i]) != networkAddressBytes[i])
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// A null or empty volume name sends the lookup through the path; a null or empty path then
        /// resolves to no volume, and nothing is added.
        /// </summary>
        private static void AddVolumeToVolumeGroup(AgentMetadata metadata, VolumeGroup volumeGroup, string path, VolumeName volumeName)
        {
            if (volumeName.IsNullOrEmpty())
            {
                AddPathToVolumeGroup(metadata, volumeGroup, path);
            }
            else
            {
                AddVolumeNameToVolumeGroup(metadata, volumeGroup, volumeName);
            }
        }

        /// <summary>
        /// Adds the volume that owns the path by longest mount point. It adds nothing when the path
        /// is unresolved or when the group's Volumes.Contains already reports that volume.
        /// </summary>
        private static void AddPathToVolumeGroup(AgentMetadata metadata, VolumeGroup volumeGroup, string path)
        {
            Volume volume = GetVolumeForPath(metadata, path);

            if (volume != null && !volumeGroup.Volumes.Contains(volume))
            {
                volumeGroup.Volumes.Add(volume);
            }
        }

        /// <summary>
        /// Adds the volume whose name equals volumeName, under the same skip rules as the path
        /// variant.
        /// </summary>
        private static void AddVolumeNameToVolumeGroup(AgentMetadata metadata, VolumeGroup volumeGroup, VolumeName volumeName)
        {
            Volume volume = GetVolumeForName(metadata, volumeName);

            if (volume != null && !volumeGroup.Volumes.Contains(volume))
            {
                volumeGroup.Volumes.Add(volume);
            }
        }

        /// <summary>
        /// Fills the three application slots in turn. A slot stays null when the matching
        /// application metadata is absent, and the Get*VolumeGroups methods skip null slots.
        /// </summary>
        private VolumeComponents GetComponentsForVolume(AgentMetadata metadata, Volume volume)
        {
            VolumeComponents volumeComponents = new VolumeComponents { VolumeName = volume.Name };

            GetExchangeComponentsForVolume(metadata, volume, volumeComponents);
            GetSqlServerComponentsForVolume(metadata, volume, volumeComponents);
            GetOracleServerComponentsForVolume(metadata, volume.Name, volumeComponents);

            return volumeComponents;
        }

        /// <summary>
        /// Leaves ExchangeComponents null when no server is reported. A legacy storage group is
        /// attached when its system or log path is on this volume. It is attached again, together
        /// with a mail store, when that store's database is on this volume, so a storage group
        /// appears even if only one of its databases lives here.
        /// </summary>
        private static void GetExchangeComponentsForVolume(AgentMetadata metadata, Volume volume, VolumeComponents components)
        {
            if (metadata.ExchangeMetadata == null ||
                !metadata.ExchangeMetadata.IsExchangeInstalled ||
                metadata.ExchangeMetadata.ExchangeServer == null)
            {
                return;
            }

            components.ExchangeComponents = new ExchangeComponents();

            if (metadata.ExchangeMetadata.ExchangeServer.LegacyStorageGroups != null)
            {
                foreach (LegacyStorageGroup storageGroup in metadata.ExchangeMetadata.ExchangeServer.LegacyStorageGroups)
                {
                    if (IsPathOnVolume(metadata, volume.Name, storageGroup.SystemVolume, storageGroup.SystemPath) ||
                        IsPathOnVolume(metadata, volume.Name, storageGroup.LogVolume, storageGroup.LogFilePath))
                    {
                        components.ExchangeComponents.AddLegacyStorageGroupToComponent(storageGroup);
                    }

                    foreach (LegacyMailStore mailStore in storageGroup.MailStores)
                    {
                        if (IsPathOnVolume(metadata, volume.Name, mailStore.ExchangeDatabaseVolume, mailStore.ExchangeDatabasePath))
                        {
                            components.ExchangeComponents.AddLegacyStorageGroupToComponent(storageGroup);
                            components.ExchangeComponents.AddLegacyMailStoreToComponent(storageGroup.ObjectGuid, mailStore);
                        }
                    }
                }
            }

            if (metadata.ExchangeMetadata.ExchangeServer.MailStores != null)
            {
                foreach (MailStore mailStore in metadata.ExchangeMetadata.ExchangeServer.MailStores)
                {
                    if (IsPathOnVolume(metadata, volume.Name, mailStore.ExchangeDatabaseVolume, mailStore.ExchangeDatabasePath))
                    {
                        components.ExchangeComponents.AddMailStoreToComponent(mailStore);
                    }
                }
            }
        }

        /// <summary>
        /// For each database, picks a default file group: the first flagged IsDefault, else the
        /// first file group. Within it, picks a primary data file: the first flagged IsPrimary,
        /// else the first data file. The database and its instance are attached to this volume only
        /// when that primary file lies on it, so a database spread over several volumes is listed
        /// under one.
        /// </summary>
        private static void GetSqlServerComponentsForVolume(AgentMetadata metadata, Volume volume, VolumeComponents components)
        {
            if (metadata.SqlMetadata == null ||
                !metadata.SqlMetadata.IsSqlServerInstalled ||
                metadata.SqlMetadata.Instances == null)
            {
                return;
            }

            components.SqlServerComponents = new SqlServerComponents();

            foreach (var instance in metadata.SqlMetadata.Instances)
            {
                foreach (Database database in instance.Databases)
                {
                    var defaultFileGroups = database.FileGroups.Where(x => x.IsDefault).ToList();
                    FileGroup defaultFileGroup = null; //<-- default file group

                    if (defaultFileGroups.Any())
                    {
                        if (defaultFileGroups.Count() > 1)
                        {
                            _logger.Trace("'{0}' default file groups have been found for database '{1}'. The following file groups have default flag: '{2}'. Will use first file group as default.", defaultFileGroups.Count(), database.Name, String.Join(",", defaultFileGroups.Select(x => x.Name)));
                            defaultFileGroup = defaultFileGroups.First();
                        }
                        else if (defaultFileGroups.Count() == 1)
                        {
                            defaultFileGroup = defaultFileGroups.Single();
                        }
                    }
                    else
                    {
                        _logger.Warn("No default file groups have been found for database '{0}'. Will use first file group as default.", database.Name);
                        defaultFileGroup = database.FileGroups.FirstOrDefault();
                    }

                    if (defaultFileGroup != null)
                    {
                        _logger.Trace("'{0}' file group is considered as default for database '{1}'", defaultFileGroup.Name, database.Name);
                    }
                    else
                    {
                        _logger.Warn("Default file group has been found for database '{0}'", database.Name);
                    }

                    if (defaultFileGroup != null)
                    {
                        var primaryDataFiles = defaultFileGroup.DataFiles.Where(x => x.IsPrimary).ToList(); //<-- primary data file
                        DataFile primaryDataFile = null;

                        if (primaryDataFiles.Any())
                        {
                            if (primaryDataFiles.Count > 1)
                            {
                                _logger.Warn("'{0}' primary data files have been found in file group '{1}' for database '{2}'. The following data files have primary flag: '{3}'. Will use first data file as primary.", primaryDataFiles.Count, defaultFileGroup.Name, database.Name, String.Join(",", primaryDataFiles.Select(x => x.Path)));
                                primaryDataFile = primaryDataFiles.First();
                            }
                            else if (primaryDataFiles.Count == 1)
                            {
                                primaryDataFile = primaryDataFiles.Single();
                            }
                        }
                        else
                        {
                            _logger.Trace("No primary data files have been found in file group '{0}' for database '{1}'. Will use first data file as default.", defaultFileGroup.Name, database.Name);
                            primaryDataFile = defaultFileGroup.DataFiles.FirstOrDefault();
                        }

                        if (primaryDataFile != null)
                        {
                            _logger.Trace("'{0}' data file is considered as default in file group '{1} for database '{2}''", primaryDataFile.Path, defaultFileGroup.Name, database.Name);
                        }
                        else
                        {
                            _logger.Warn("Primary data file has not been found in file group '{0}' for database '{1}'", defaultFileGroup.Name, database.Name);
                        }

                        if (primaryDataFile != null &&
                            IsPathOnVolume(metadata, volume.Name, primaryDataFile.PathVolume, primaryDataFile.Path))
                        {
                            components.SqlServerComponents.AddInstanceToComponent(instance);
                            components.SqlServerComponents.AddDatabaseToComponent(instance.Name, database);
                        }
                    }
                }

                // An instance with MetadataError is still attached even if none of its databases
                // matched, unless an instance of that name is already present.
                if (instance.MetadataError != null && components.SqlServerComponents.Instances.All(i => i.Name != instance.Name))
                {
                    components.SqlServerComponents.AddInstanceToComponent(instance);
                }
            }
        }

        /// <summary>
        /// A recorded object volume equal to the candidate answers true at once. When the recorded
        /// name is missing or names another volume, the path is resolved instead, so a path under
        /// the candidate's mount point still counts. Example: recorded V1, candidate V2 and a path
        /// under V2's mount point give true.
        /// </summary>
        private static bool IsPathOnVolume(AgentMetadata metadata, VolumeName candidateVolume, VolumeName objectVolume, string path)
        {
            if (objectVolume.IsNullOrEmpty() || candidateVolume != objectVolume)
            {
                Volume volume = GetVolumeForPath(metadata, path);

                if (volume != null && volume.Name == candidateVolume)
                {
                    return true;
                }
            }
            else
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Pairs each volume with each of its mount points, keeps the pairs whose mount point
        /// contains the path, and returns the volume with the longest mount point string. Example:
        /// for /var/lib/x with mounts "/" and "/var", "/var" is longer and wins. Volumes with null
        /// MountPoints are skipped, and a null or empty path returns null.
        /// </summary>
        private static Volume GetVolumeForPath(AgentMetadata metadata, string path)
        {
            var volumes = metadata.Volumes.Where(vol => vol.MountPoints != null)
                                  .SelectMany(vol => vol.MountPoints, (vol, mp) => new { vol, mp })
                                  .Where(d => !String.IsNullOrEmpty(path) && IsPathUnderMountPoint(path, d.mp))
                                  .Select(d => new { Volume = d.vol, Length = d.mp.Length }).ToList();

            if (!volumes.Any())
            {
                return null;
            }

            var mountedVolume = volumes.OrderByDescending(mv => mv.Length).First();

            return mountedVolume.Volume;
        }

        /// <summary>
        /// Trailing separators are trimmed, so "/" becomes "" and matches every path through the
        /// Length == 0 case. The boundary test stops "/var" from matching "/variable": after the
        /// prefix, the next character must be a separator or the end of the path. Comparison
        /// ignores case.
        /// </summary>
        private static bool IsPathUnderMountPoint(string path, string mountPoint)
        {
            string trimmedPath = path.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            string trimmedMountPoint = mountPoint.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);

            if (!trimmedPath.StartsWith(trimmedMountPoint, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            return trimmedMountPoint.Length == 0 ||
                   trimmedPath.Length == trimmedMountPoint.Length ||
                   trimmedPath[trimmedMountPoint.Length] == Path.DirectorySeparatorChar ||
                   trimmedPath[trimmedMountPoint.Length] == Path.AltDirectorySeparatorChar;
        }

        /// <summary>
        /// Returns the first volume whose name compares equal through VolumeName's == operator, or
        /// null when none does.
        /// </summary>
        private static Volume GetVolumeForName(AgentMetadata metadata, VolumeName volumeName)
        {
            return metadata.Volumes.FirstOrDefault(x => x.Name == volumeName);
        }

        /// <summary>
        /// Fresh collections replace any from an earlier call, so Disks and Volumes do not
        /// accumulate across calls on one object.
        /// </summary>
        private void SetupSummaryInitialValues(ICommonSummaryMetadata metadata)
        {
            metadata.AgentId = this.Id;
            metadata.Disks = new DiskCollection();
            metadata.HostName = HostName;
            metadata.Volumes = new VolumesCollection();
        }

        /// <summary>
        /// Devices and Drivers are created empty, so consumers see empty collections rather than
        /// null.
        /// </summary>
        private static void SetupInitialValues(ICommonMetadata metadata)
        {
            metadata.IPAddresses = new IPAddressesCollection();
            metadata.NetworkAdapters = new NetworkAdapterCollection();
            metadata.Processors = new ProcessorCollection();
            metadata.Version = Version;

            metadata.Devices = new DevicesCollection();
            metadata.Drivers = new DriversCollection();
        }

        /// <summary>
        /// Copies each disk from the storage snapshot in snapshot order, narrowing BytesPerSector
        /// to uint, and records the names of its volumes and its area metadata.
        /// </summary>
        private static void GetDiskInformation(ICommonSummaryMetadata metaData, IStorageMetadata storageMetadata)
        {
            foreach (IDiskMetadata diskMetadata in storageMetadata.Disks)
            {
                Disk disk = new Disk
                {
                    BytesPerSector = (uint)diskMetadata.BytesPerSector,
                    Capacity = diskMetadata.Capacity,
                    DiskNumber = diskMetadata.Number,
                    Name = diskMetadata.Name,
                    Id = diskMetadata.Id,
                    PartitionStyle = diskMetadata.PartitionStyle,
                    IsDynamic = diskMetadata.IsDynamic,
                    SectorsPerTrack = diskMetadata.SectorsPerTrack,
                    TracksPerCylinder = diskMetadata.TracksPerCylinder,
                    IsReadOnly = diskMetadata.IsReadOnly,
                    BusType = diskMetadata.BusType,
                    IsOnline = diskMetadata.IsOnline
                };

                foreach (var volume in diskMetadata.GetVolumes())
                {
                    disk.VolumeNames.Add(volume.Name);
                }

                foreach (var diskArea in diskMetadata.DiskAreas)
                {
                    disk.Areas.Add(diskArea.GetAreaMetadata());
                }

                metaData.Disks.Add(disk);
            }
        }

        private void GetVolumeInformation(ICommonSummaryMetadata metaData, IStorageMetadata storageMetadata)
        {
            var deduplicationVolumesGuid = new List<string>();
            var quotaSettings = new List<QuotaSetting>();
            var pageFileVolumesDisplayName = new List<string>();

            foreach (IVolumeMetadata volumeMetadata in storageMetadata.Volumes)
            {
                // CreateVolume reads metaData.OSVersion, so a Linux family yields LinuxVolume
                // objects; GetLinuxVolumeMetadata later does nothing for plain Volume objects.
                Volume volume = CreateVolume(metaData.OSVersion);
                volume.Quota = quotaSettings.FirstOrDefault(quota => quota.VolumePath == volumeMetadata.Name.DisplayName || quota.VolumePath == volumeMetadata.Name.GuidName);
                volume.AllocationUnitSize = (uint)volumeMetadata.AllocationUnitSize;
                volume.DeviceId = volumeMetadata.DeviceName;
                volume.DisplayName = volumeMetadata.DisplayName;
                volume.FormattedCapacity = volumeMetadata.Capacity;
                volume.IsBoot = volumeMetadata.IsBoot;
                volume.IsSystem = volumeMetadata.IsSystem;
                volume.IsSimple = volumeMetadata.IsSimple;

                volume.Label = volumeMetadata.Label;
                volume.MountPoints = new MountPointsCollection();
                // When a primary mount point is known, it compares equal to itself, scores 0 and
                // sorts first. OrderBy is stable, so access paths with equal scores keep the
                // storage service's order. Without a primary mount point the access paths are
                // copied as given.
                volume.MountPoints.AddRange(!String.IsNullOrEmpty(volumeMetadata.PrimaryMountPoint) ? volumeMetadata.AccessPaths.OrderBy(x => Math.Abs(String.Compare(volumeMetadata.PrimaryMountPoint, x, StringComparison.OrdinalIgnoreCase))) : volumeMetadata.AccessPaths);
                volume.Name = volumeMetadata.Name;
                volume.RawCapacity = volumeMetadata.RawPartitionTotalSize;
                volume.SerialNumber = volumeMetadata.SerialNumber;
                // Derived from the snapshot: for example, 100 GB capacity with 30 GB free gives 70
                // GB used.
                volume.UsedCapacity = volumeMetadata.Capacity - volumeMetadata.FreeSpace;
                volume.IsNotSuitableForVss = volumeMetadata.IsNotSuitableForVss;
                volume.FileSystem = volumeMetadata.FileSystem;
                volume.IsReadOnly = volumeMetadata.IsReadOnly;
                volume.VolumeIndex = volumeMetadata.VolumeIndex;
                volume.HasBootIndicator = volumeMetadata.HasBootIndicator;
                volume.HasPageFile = pageFileVolumesDisplayName.Contains(volumeMetadata.DisplayName);
                volume.IsDeduplicationEnabled = volumeMetadata.Name != null && volumeMetadata.Name.GuidName != null && deduplicationVolumesGuid.Contains(volumeMetadata.Name.GuidName);
                Storage.VolumeMetadataLinux linuxVolumeMetadata = volumeMetadata as Storage.VolumeMetadataLinux;
                // Partition type is known only for VolumeMetadataLinux snapshots; other snapshots
                // get PartitionEntryUnused.
                volume.PartitionType = linuxVolumeMetadata != null ? linuxVolumeMetadata.PartitionType : PartitionType.PartitionEntryUnused;

                // Must come after FileSystem, IsSimple and Name are assigned, because
                // GetLinuxVolumeMetadata uses them to decide whether to run and which extents to
                // look up.
                GetLinuxVolumeMetadata(volume);

                foreach (var diskMetadata in volumeMetadata.Disks)
                {
                    volume.DiskNumbers.Add(diskMetadata.Number);
                }

                metaData.Volumes.Add(volume);
            }
        }

        private static Volume CreateVolume(OperatingSystemFamily operatingSystemFamily)
        {
            if (operatingSystemFamily.IsLinux())
            {
                return new LinuxVolume();
            }

            return new Volume();
        }

        /// <summary>
        /// Checks run in a fixed order and the first hit wins: disk vendor or model strings, then
        /// the dmidecode product name, then the BIOS version string, then Xen signs in /dev/xvd
        /// device paths, dmidecode or dmesg. Each command contributes only its first output line. A
        /// failed command yields an empty string, so that check just fails and the next one runs.
        /// </summary>
        private VirtualMachineType GetVirtualMachineType()
        {
            var disks = _linuxHardware.Disks;
            if (disks != null)
            {
                //VMWare?
                if (disks.Any(d => d.Vendor.Contains("VMware") || d.Model.Contains("VMware")))
                {
                    return VirtualMachineType.VMWare;
                }
                if (disks.Any(d => d.Vendor.Contains("Msft")))
                {
                    return VirtualMachineType.HyperV;
                }
            }

            const string queryScript = "/bin/bash";

            string serverType = GetProcessOutput(queryScript, "-c 'dmidecode -s system-product-name'");
            if (serverType.Contains("VMware"))
            {
                return VirtualMachineType.VMWare;
            }

            string serverManufacturer = GetProcessOutput(queryScript, "-c 'dmidecode -s bios-version'");
            if (serverType.Contains("VirtualBox") || serverManufacturer.Contains("VirtualBox"))
            {
                return VirtualMachineType.VirtualBox;
            }

            //Xen?
            if ((disks != null && disks.Any(d => d.DevicePath.StartsWith("/dev/xvd", StringComparison.Ordinal))) ||
                GetProcessOutput(queryScript, "-c 'dmidecode | grep -i \"HVM dom\"'").ToLowerInvariant().Contains("hvm dom") ||
                GetProcessOutput(queryScript, "-c 'dmesg | grep \"Xen version:\"'").ToLowerInvariant().Contains("xen version:"))
            {
                return VirtualMachineType.XenServer;
            }

            return VirtualMachineType.None;
        }

        /// <summary>
        /// Starts the program directly without a shell, waits for it to exit, then reads only the
        /// first line of standard output; a null line becomes empty. Any exception, such as a
        /// missing executable, returns an empty string.
        /// </summary>
        private string GetProcessOutput(string process, string parameters)
        {
            var output = String.Empty;

            var processInfo = new ProcessStartInfo(process, parameters)
            {
                UseShellExecute = false,
                RedirectStandardInput = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };

            try
            {
                using (Process executedProcess = Process.Start(processInfo))
                {
                    _logger.Info("Process with name: '{0}' and id: '{1}' has been started", executedProcess.ProcessName, executedProcess.Id);

                    executedProcess.WaitForExit();

                    output = executedProcess.StandardOutput.ReadLine() ?? String.Empty;
                }
            }
            catch
            {
                return String.Empty;
            }

            return output;
        }

        /// <summary>
        /// The caption is the GetDescription text of the OperatingSystemFamily value that GetOSInfo
        /// detects.
        /// </summary>
        private string GetOSCaption()
        {
            return GetOSInfo().GetDescription();
        }

        private void GetPhysicalMemory(ICommonSummaryMetadata metadata)
        {
            //<-- round memory up to the nearest 64MB
            metadata.PhysicalMemory = MegabytesRoundedToNearest64(_win32.GetTotalPhysicalMemory());
        }

        /// <summary>
        /// Joins the IPGlobalProperties host and domain names as "host.domain" with invariant
        /// formatting; a null or empty domain name leaves just the host name.
        /// </summary>
        private static void GetFQDN(ICommonMetadata metaData)
        {
            IPGlobalProperties properties = IPGlobalProperties.GetIPGlobalProperties();
            string hostName = properties.HostName;
            ////FQDN is the combination of hostname & domainname
            //if either of them is empty, then assigning hostname to FQDN.
            if (String.IsNullOrEmpty(properties.DomainName))
            {
                metaData.FullyQualifiedDomainName = hostName;
            }
            else
            {
                metaData.FullyQualifiedDomainName = String.Format(CultureInfo.InvariantCulture, "{0}.{1}", properties.HostName, properties.DomainName);
            }
        }

        /// <summary>
        /// Copies the cached processor list into the metadata, so each call reuses the first read.
        /// </summary>
        private void GetProcessors(ICommonMetadata metaData)
        {
            metaData.Processors.AddRange(_processors.Value);
        }

        /// <summary>
        /// Not cached: each call asks _win32 for the adapters again.
        /// </summary>
        private void GetNICInformation(ICommonMetadata metaData)
        {
            metaData.NetworkAdapters.AddRange(_win32.GetNetworkAdapters());
        }

        /// <summary>
        /// Integer division first truncates to whole megabytes, then any remainder lifts the value
        /// to the next multiple of 64. Example: 8,000,000,000 bytes is 7629 MB; 7629 % 64 = 13, so
        /// 7629 + 64 − 13 = 7680 MB, returned as 8,053,063,680 bytes. An exact multiple such as
        /// 8192 MB stays unchanged.
        /// </summary>
        private static ulong MegabytesRoundedToNearest64(ulong value)
        {
            ulong mb = value / 1024 / 1024;
            if (mb % 64 != 0)
            {
                mb = mb + 64 - (mb % 64);
            }

            return mb * 1024 * 1024;
        }

        private bool GetDeduplicationSupport()
        {
            return false;
        }

        /// <summary>
        /// Sets IsStoragePoolEnabled to false.
        /// </summary>
        private void GetStoragePoolSupport(ICommonSummaryMetadata metadata)
        {
            metadata.IsStoragePoolEnabled = false;
        }

        private static void GetDevices(ICommonMetadata metadata)
        {
            
        }

        private static void GetDrivers(ICommonMetadata metadata)
        {
        }

        /// <summary>
        /// Returns an empty collection, so the cached snapshot holds no storage controllers.
        /// </summary>
        private IEnumerable<StorageController> GetStorageControllers()
        {
            return new StorageControllersCollection();
        }

        #region IP Addresses

        //add in this variable for support multiple ip of agent
        private static void GetIPAddresses(ICommonMetadata metaData)
        {
            foreach (var adapter in Win32.GetNetworkAdaptersStatic())
            {
                foreach (string ip in adapter.IPAddresses)
                {
                    bool isIPv6 = ip.Contains(":");

                    //  Strip off the scope ID suffix for IPv6 addresses
                    string address;

                    // Fix, if the IP address is specified in the format <ip_address>%<interface_id>
                    if (isIPv6 && ip.Contains("%"))
                    {
                        int sliceLength = ip.IndexOf('%');
                        address = ip.Substring(0, sliceLength);
                    }
                    else
                    {
                        address = ip;
                    }

                    metaData.IPAddresses.Add(new IPAddress
                    {
                        AddressFamily = isIPv6 ? AddressFamily.InterNetworkV6.ToString() : AddressFamily.InterNetwork.ToString(),
                        Address = address
                    });
                }
            }
        }

        #endregion

        #region Kernel Information

        /// <summary>
        /// Has two outcomes: a 64-bit operating system maps to amd64, anything else to i386.
        /// </summary>
        public static ProcessorArchitecture GetOSArchitecture()
        {
            if (Environment.Is64BitOperatingSystem)
            {
                return ProcessorArchitecture.amd64;
            }

            return ProcessorArchitecture.i386;
        }

        /// <summary>
        /// Detection order matters. /etc/debian_version selects the Debian branch; otherwise
        /// release files are tried through GetCentOsVersion, then /etc/SuSE-release, then the NAME
        /// and VERSION lines of /etc/os-release, and Unknown is returned when nothing matches.
        /// Files are reread on every call, and a GetCommonMetadata run can call this more than
        /// once.
        /// </summary>
        public static OperatingSystemFamily GetOSInfo()
        {
            OperatingSystemFamily operatingSystem;

            // Need to get information in /etc/debian_version or /etc/lsb-release or /etc/os-release
            if (File.Exists("/etc/debian_version"))
            {
                string osName, osVersion;
                // /etc/lsb-release is preferred over /etc/os-release when both exist.
                if (File.Exists("/etc/lsb-release"))
                {
                    //Ubuntu, all versions
                    string content = File.ReadAllText("/etc/lsb-release");
                    // No match leaves the capture collection empty, so version and name fall back
                    // to empty strings and reach the default cases below. Example: a DISTRIB_ID
                    // equal to "ubuntu" in any case, with DISTRIB_RELEASE=18.04, gives version
                    // "18" and returns LinuxUbuntu18.
                    CaptureCollection versionCollection = _lsbReleaseVersionRetriever.Match(content).Groups["version"].Captures;
                    osVersion = versionCollection.Count > 0 ? versionCollection[0].Value : String.Empty;
                    CaptureCollection nameCollection = _lsbReleaseNameRetriever.Match(content).Groups["name"].Captures;
                    osName = nameCollection.Count > 0 ? nameCollection[0].Value : String.Empty;
                }
                else if (File.Exists("/etc/os-release"))
                {
                    //Ubuntu, from Zesty onward
                    //Debian, from Debian 8 'Jessie' onward
                    string content = File.ReadAllText("/etc/os-release");
                    CaptureCollection versionCollection = _osReleaseVersionRetriever.Match(content).Groups["version"].Captures;
                    osVersion = versionCollection.Count > 0 ? versionCollection[0].Value : String.Empty;
                    CaptureCollection nameCollection = _osReleaseNameRetriever.Match(content).Groups["name"].Captures;
                    osName = nameCollection.Count > 0 ? nameCollection[0].Value : String.Empty;
                }
                else
                {
                    return OperatingSystemFamily.LinuxDebian;
                }

                if (String.Equals(osName, "ubuntu", StringComparison.OrdinalIgnoreCase))
                {
                    switch (osVersion)
                    {
                        case "12":
                            return OperatingSystemFamily.LinuxUbuntu12;
                        case "13":
                            return OperatingSystemFamily.LinuxUbuntu13;
                        case "14":
                            return OperatingSystemFamily.LinuxUbuntu14;
                        case "15":
                            return OperatingSystemFamily.LinuxUbuntu15;
                        case "16":
                            return OperatingSystemFamily.LinuxUbuntu16;
                        case "17":
                            return OperatingSystemFamily.LinuxUbuntu17;
                        case "18":
                            return OperatingSystemFamily.LinuxUbuntu18;
                        case "19":
                            return OperatingSystemFamily.LinuxUbuntu19;
                        case "20":
                            return OperatingSystemFamily.LinuxUbuntu20;
                        default:
                            // Versions outside the listed cases, including an empty version, give
                            // the generic family value.
                            return OperatingSystemFamily.LinuxUbuntu;
                    }
                }
                if (String.Equals(osName, "debian", StringComparison.OrdinalIgnoreCase))
                {
                    switch (osVersion)
                    {
                        case "7":
                            return OperatingSystemFamily.LinuxDebian7;
                        case "8":
                            return OperatingSystemFamily.LinuxDebian8;
                        case "9":
                            return OperatingSystemFamily.LinuxDebian9;
                        case "10":
                            return OperatingSystemFamily.LinuxDebian10;
                        default:
                            return OperatingSystemFamily.LinuxDebian;
                    }
                }

                // Reached when debian_version exists but the name matched neither comparison.
                return OperatingSystemFamily.LinuxDebian;
            }

            // Need to extract the  information from /etc/redhat-release and /etc/oracle-release
            foreach (string osName in new[] { "Oracle", "Centos", "Redhat" })
            {
                operatingSystem = GetCentOsVersion(osName);
                if (operatingSystem != OperatingSystemFamily.Unknown)
                {
                    return operatingSystem;
                }
            }

            // Need to extract the  information from /etc/SuSE-release
            if (File.Exists("/etc/SuSE-release"))
            {
                string content = File.ReadAllText("/etc/SuSE-release");
        
                // The file's opening text picks the server, desktop or other variant; the version
                // is found by a "VERSION = N" substring, and no match gives the generic value for
                // that variant.
                if (content.StartsWith("SUSE Linux Enterprise Server", StringComparison.InvariantCultureIgnoreCase))
                {
                    if (content.Contains("VERSION = 11"))
                    {
                        return OperatingSystemFamily.LinuxSles11;
                    }
                    else if (content.Contains("VERSION = 12"))
                    {
                        return OperatingSystemFamily.LinuxSles12;
                    }
                    else if (content.Contains("VERSION = 15"))
                    {
                        return OperatingSystemFamily.LinuxSles15;
                    }
                    else
                    {   // SLES, new version
                        return OperatingSystemFamily.LinuxSles;
                    }
                }
                else if (content.StartsWith("SUSE Linux Enterprise Desktop", StringComparison.InvariantCultureIgnoreCase))
                {
                    if (content.Contains("VERSION = 11"))
                    {
                        return OperatingSystemFamily.LinuxSled11;
                    }
                    else if (content.Contains("VERSION = 12"))
                    {
                        return OperatingSystemFamily.LinuxSled12;
                    }
                    else if (content.Contains("VERSION = 15"))
                    {
                        return OperatingSystemFamily.LinuxSled15;
                    }
                    else
                    {   // SLED, new version
                        return OperatingSystemFamily.LinuxSled;
                    }
                }
                else if (content.Contains("VERSION = 12"))
                {
                    return OperatingSystemFamily.LinuxOpensuse12;
                }
                else if (content.Contains("VERSION = 15"))
                {
                    return OperatingSystemFamily.LinuxOpensuse15;
                }
                else
                {   // Linux SUSE, new version
                    return OperatingSystemFamily.LinuxOpensuse;      
                }
            }

            // Last fallback, used when no earlier release file matched.
            if (File.Exists("/etc/os-release"))
            {
                // In a file /etc/os-release, the string record extends to the end of the line. 
                // (For example: VERSION="2 (Day One)" is a valid entry, VERSION=2 (Day One) is not.
                // First of all, this file is not a valid sh-compatible script. 
                string[] lines = File.ReadAllLines("/etc/os-release");
                if (lines.Length > 0)
                {
                    // Takes the first line starting with NAME and the first starting with VERSION;
                    // the VERSION prefix also matches VERSION_ID, whichever comes first in the
                    // file. Example: NAME="SLES" with VERSION="15-SP1" gives LinuxSles15. For the
                    // first variant below, VERSION="42.1" contains neither "12" nor "15" and gives
                    // LinuxOpensuse.
                    string osName = lines.FirstOrDefault(l => l.StartsWith("NAME", StringComparison.Ordinal));
                    string osVer = lines.FirstOrDefault(l => l.StartsWith("VERSION", StringComparison.Ordinal));

                    // A NAME that matches none of the three variants falls through to Unknown.
                    if (!String.IsNullOrEmpty(osName))
                    {
                        // openSUSE has different identifiers for different versions
                        if (osName.Contains("openSUSE"))
                        {                        
                            // For newer versions:
                            // NAME="openSUSE Leap"
                            // VERSION="42.1"
                            if (!String.IsNullOrEmpty(osVer) && osVer.Contains("12"))
                            {
                                return OperatingSystemFamily.LinuxOpensuse12;
                            }
                            if (!String.IsNullOrEmpty(osVer) && osVer.Contains("15"))
                            {
                                return OperatingSystemFamily.LinuxOpensuse15;
                            }
                            else
                            {
                                return OperatingSystemFamily.LinuxOpensuse;
                            }
                        }
                        else if (osName.Contains("SLES"))
                        {
                            if (!String.IsNullOrEmpty(osVer) && osVer.Contains("11"))
                            {
                                return OperatingSystemFamily.LinuxSles11;
                            }
                            else if (!String.IsNullOrEmpty(osVer) && osVer.Contains("12"))
                            {
                                return OperatingSystemFamily.LinuxSles12;
                            }
                            if (!String.IsNullOrEmpty(osVer) && osVer.Contains("15"))
                            {
                                return OperatingSystemFamily.LinuxSles15;
                            }
                            // New versions SLES
                            else
                            {
                                return OperatingSystemFamily.LinuxSles;
                            }
                        }
                        else if (osName.Contains("SLED"))
                        {
                            if (!String.IsNullOrEmpty(osVer) && osVer.Contains("11"))
                            {
                                return OperatingSystemFamily.LinuxSled11;
                            }
                            else if (!String.IsNullOrEmpty(osVer) && osVer.Contains("12"))
                            {
                                return OperatingSystemFamily.LinuxSled12;
                            }
                            if (!String.IsNullOrEmpty(osVer) && osVer.Contains("15"))
                            {
                                return OperatingSystemFamily.LinuxSled15;
                            }
                            else
                            {
                                return OperatingSystemFamily.LinuxSled;
                            }
                        }
                    }
                }
            }

            return OperatingSystemFamily.Unknown;
        }

        /// <summary>
        /// Returns the root of the file system.
        /// </summary>
        private string GetOSPath()
        {
            return "/";
        }

        /// <summary>
        /// Gathers driver file extents for Linux volumes. Non-Linux file systems other than LVM are
        /// skipped, Btrfs proceeds only under the conditions below, and non-LinuxVolume objects are
        /// skipped. Extents for the metadata file and the bitmap store file are requested by volume
        /// name and appended to the volume's existing collections.
        /// </summary>
        private void GetLinuxVolumeMetadata(Volume volume)
        {
            if (!volume.FileSystem.IsLinux() && volume.FileSystem != FileSystemType.LVM)
            {
                return;
            }

            if (volume.FileSystem == FileSystemType.Btrfs)
            {
                if (!volume.IsSimple || KernelVersion.Current.VanillaVersion < MinBtrfsKernelVersion) // btrfs volume is supported from Linux kernel 4.2. Hence we want to avoid querying disk-aggregator for extents too.
                {
                    return;
                }
            }

            var linuxVolumeMetadata = volume as LinuxVolume;
            if (linuxVolumeMetadata == null)
            {
                return;
            }

            foreach (var extent in _driverMetadataManager.GetMetadataFileExtents(linuxVolumeMetadata.Name).Extents)
            {
                linuxVolumeMetadata.VolumeMetadataFileExtents.Extents.Add(extent);
            }

            foreach (var extent in _driverMetadataManager.GetBitmapFileExtents(linuxVolumeMetadata.Name).Extents)
            {
                linuxVolumeMetadata.BlockSnapBitmapStoreFileExtents.Extents.Add(extent);
            }
        }

        /// <summary>
        /// Reads every line, keeps the last one that contains key and parses its first run of
        /// digits. Example: "SwapTotal:  2097148 kB" gives 2097148, in kilobytes as the file
        /// reports. Returns 0 when the key is absent; a matching line with no digits makes
        /// ulong.Parse throw.
        /// </summary>
        private ulong GetRecordFromMeminfo(string key)
        {
            ulong result = 0;
            using (StreamReader meminfoReader = new StreamReader(_meminfoPath))
            {
                while (!meminfoReader.EndOfStream)
                {
                    string line = meminfoReader.ReadLine();
                    if (line.Contains(key))
                    {
                        result = ulong.Parse(Regex.Match(line, @"\d+").ToString());
                    }
                }
            }

            return result;
        }

        private bool IsActiveSwapPresent()
        {
            return GetRecordFromMeminfo(_swapSizeSection) != 0;
        }

        /// <summary>
        /// True when LinuxPartition reports at least one active swap partition.
        /// </summary>
        private bool IsActiveSwapPartitionPresent()
        {
            return LinuxPartition.ActiveSwapPartitions.Count > 0;
        }

        /// <summary>
        /// Reads /etc/&lt;name&gt;-release with the name lower-cased, for example
        /// /etc/centos-release, and returns Unknown only when that file is missing. The first of "
        /// 5.", " 6.", " 7." and " 8." found sets the major version. The enum name is built as
        /// "Linux" + name + version, e.g. "LinuxCentos7", and parsed with Enum.TryParse. A missing
        /// version, or a name with no matching enum member, gives the generic Linux value.
        /// </summary>
        private static OperatingSystemFamily GetCentOsVersion(string osName)
        {
            var operatingSystem = OperatingSystemFamily.Unknown;

            if (File.Exists("/etc/" + osName.ToLowerInvariant() + "-release"))
            {
                string content = File.ReadAllText("/etc/" + osName.ToLowerInvariant() + "-release");
                // A file that mentions Scientific switches the name used to build the enum value,
                // so it yields a Linux + Scientific + version member when such a member exists.
                if (content.Contains("Scientific"))
                {
                    osName = "Scientific";
                }

                int osVersion = 0;
                if (content.Contains(" 5."))
                {
                    osVersion = 5;
                }
                else if (content.Contains(" 6."))
                {
                    osVersion = 6;
                }
                else if (content.Contains(" 7."))
                {
                    osVersion = 7;
                }
                else if (content.Contains(" 8."))
                {
                    osVersion = 8;
                }

                // For CentOS-Stream there is no version available!
                if (osVersion == 0 || !Enum.TryParse("Linux" + osName + osVersion, out operatingSystem))
                {
                    operatingSystem = OperatingSystemFamily.Linux;
                }
            }

            return operatingSystem;
        }
        #endregion
        /// <summary>
        /// Kernel thresholds read from configuration once, when the class's static fields are
        /// initialized, with the shown strings as defaults when the keys are missing;
        /// GetLinuxVolumeMetadata compares the running kernel against MinBtrfsKernelVersion.
        /// </summary>
        public readonly static VanillaKernelVersion MinExt2KernelVersion = VanillaKernelVersion.FromString(ConfigurationUtils.GetString("minExt2KernelVersion", "3.6.0"));
        public readonly static VanillaKernelVersion MinBtrfsKernelVersion = VanillaKernelVersion.FromString(ConfigurationUtils.GetString("minBtrfsKernelVersion", "4.2.0"));
    }
}
