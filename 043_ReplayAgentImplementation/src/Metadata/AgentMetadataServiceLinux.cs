/*
 * Builds the agent's metadata on Linux by letting a common metadata service fill a Linux-specific
 * object and then adding per-volume driver state, cached LVM metadata and cached RAID metadata.
 * Full metadata requests are coalesced: concurrent callers share one background task, whose
 * completion clears the shared field so the next request starts a fresh build. Full and summary
 * builds both run under one lock, so they never fill metadata at the same time. Cluster,
 * credential, deduplication, disk-partition and feature queries return fixed or empty values, and
 * the Oracle members throw.
 */
using Replay.Agent.Contracts.Drivers;
using Replay.Agent.Contracts.Metadata;
using Replay.Agent.Contracts.Pairing;
using Replay.Agent.Implementation.LVM;
using Replay.Agent.Implementation.Raid;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Common.Contracts.Drivers;
using Replay.Common.Contracts.Lvm;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Metadata.Oracle;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Metadata.Storage.Deduplication;
using Replay.Common.Contracts.Raid;
using Replay.Common.Contracts.Storage;
using Replay.Common.Implementation.Utilities;
using Replay.Common.WhiteLabeling.Contracts;
using Replay.Logging;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Replay.Agent.Implementation.Metadata
{
    public class AgentMetadataServiceLinux : IAgentMetadataService
    {
        #region Constants / Statics

        /// <summary>
        /// A fixed feature set returned by GetAgentFeatures and stamped onto every full metadata
        /// object.
        /// </summary>
        private static readonly AgentFeatures _agentFeatures = (AgentFeatures)2969;

        private readonly static ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        #endregion

        #region Members

        /// <summary>
        /// Serializes the full build in GetCurrent() and the summary build in GetCurrentSummary.
        /// </summary>
        private readonly object _lock = new object();

        /// <summary>
        /// Guards only the shared task field, separately from _lock, so callers can join a running
        /// build without waiting for it to finish.
        /// </summary>
        private readonly object _gettingMetadataTaskLock = new object();

        private readonly ICommonMetadataService _commonMetadataService;

        private readonly IDriversService _driversService;

        private readonly ILvmMetadataService _lvmMetadataService;

        private readonly IRaidMetadataService _raidMetadataService;
        
        private readonly IStorageMetadata _storageMetadata;

        private readonly IWhiteLabelingService _whiteLabelingService;

        /// <summary>
        /// The in-flight full build; null when none is running. Set and cleared only while holding
        /// _gettingMetadataTaskLock.
        /// </summary>
        private Task<AgentMetadata> _gettingMetadataTask;
        #endregion

        public AgentMetadataServiceLinux(ICommonMetadataService commonMetadataService, IDriversService driversService, ILvmMetadataService lvmMetadataService,  IRaidMetadataService raidMetadataService, IStorageMetadata storageMetadata, IWhiteLabelingService whiteLabelingService)
        {
            _commonMetadataService = commonMetadataService;
            _driversService = driversService;
            _lvmMetadataService = lvmMetadataService;
            _raidMetadataService = raidMetadataService;
            _storageMetadata = storageMetadata;
            _whiteLabelingService = whiteLabelingService;
        }

        /// <summary>
        /// Throws when running as a recovery console and default credentials are supplied;
        /// otherwise waits on the shared build task.
        /// </summary>
        public AgentMetadata GetCurrent(MetadataCredentials metadataCredentials)
        {
            if (ConfigurationUtils.IsRecoveryConsole && metadataCredentials != null && metadataCredentials.DefaultCredentials != null)
            {
                throw new InvalidOperationException(
                    string.Format(AgentPairingLocalization.Culture, AgentPairingLocalization.BootedFromLiveDVD,
                        _whiteLabelingService.WhiteLabelingInfo.ProductName));
            }

            Task<AgentMetadata> gettingTask = null;
            lock (_gettingMetadataTaskLock)
            {
                // The first caller starts the build; later callers that arrive while it runs reuse
                // the same task and receive the same result.
                if (_gettingMetadataTask == null)
                {
                    _gettingMetadataTask = Task.Factory.StartNew(() => GetCurrent());
                    // Clears the field once the task finishes, successfully or not, so a later
                    // call builds fresh metadata instead of returning a stale or failed result.
                    _gettingMetadataTask.ContinueWith(task =>
                    {
                        lock (_gettingMetadataTaskLock)
                        {
                            _gettingMetadataTask = null;
                        }
                    }, TaskContinuationOptions.ExecuteSynchronously);
                }
                gettingTask = _gettingMetadataTask;
            }

            try
            {
                return gettingTask.Result;
            }
            catch (AggregateException ex)
            {
                _logger.ErrorException(ex, "An error occurs during getting full metadata");
                // Rethrows the first inner exception, so callers see the real build failure rather
                // than the AggregateException wrapper that Task.Result raises.
                throw ex.InnerException;
            }
        }

        /// <summary>
        /// Builds a fresh summary on each call, with no coalescing; common summary data is
        /// requested with false as the second argument, then driver, LVM and RAID details are
        /// added.
        /// </summary>
        public AgentSummaryMetadata GetCurrentSummary(MetadataCredentials metadataCredentials)
        {
            lock (_lock)
            {
                AgentSummaryMetadataLinux agentSummaryMetadataLinux = new AgentSummaryMetadataLinux();
                _commonMetadataService.GetCommonSummaryMetadata(agentSummaryMetadataLinux, false);

                FillVolumesDriverInfo(agentSummaryMetadataLinux);
                FillLvmMetadata(agentSummaryMetadataLinux);
                FillRaidMetadata(agentSummaryMetadataLinux);
                

                return agentSummaryMetadataLinux;
            }
        }

        /// <summary>
        /// Returns an empty metadata object whatever credentials are given; the three methods after
        /// this one also return empty objects.
        /// </summary>
        public AgentMetadata VerifyCredentials(MetadataCredentials metadataCredentials)
        {
            return new AgentMetadata();
        }

        public AgentMetadata GetCurrentCluster(MetadataCredentials metadataCredentials)
        {
            return new AgentMetadata();
        }

        public AgentSummaryMetadata GetCurrentClusterSummary(MetadataCredentials metadataCredentials)
        {
            return new AgentSummaryMetadata();
        }

        public DeduplicationJobInfoCollection GetCurrentDeduplicationJobs()
        {
            return new DeduplicationJobInfoCollection();
        }

        public AgentFeatures GetAgentFeatures()
        {
            return _agentFeatures;
        }

        #region Win32 disk partition methods

        public Win32DiskPartitionCollection GetWin32DiskPartitions()
        {
            return new Win32DiskPartitionCollection();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Runs on the background task started by the public GetCurrent; the recovery-console flag
        /// is read once and both stored and passed to the common service.
        /// </summary>
        private AgentMetadata GetCurrent()
        {
            AgentMetadataLinux agentMetadataLinux = new AgentMetadataLinux();

            lock (_lock)
            {
                agentMetadataLinux.IsRecoveryConsoleInstance = ConfigurationUtils.IsRecoveryConsole;

                _commonMetadataService.GetCommonMetadata(agentMetadataLinux, agentMetadataLinux.IsRecoveryConsoleInstance);
                _commonMetadataService.ResolveCloudType(agentMetadataLinux);

                FillVolumesDriverInfo(agentMetadataLinux);
                FillLvmMetadata(agentMetadataLinux);
                FillRaidMetadata(agentMetadataLinux);
                agentMetadataLinux.AgentFeatures = _agentFeatures;
            }

            return agentMetadataLinux;


        }

        /// <summary>
        /// Returns a default Version (0.0) when reading the library version throws, logging the
        /// error instead of propagating it.
        /// </summary>
        private Version GetO3EClientVersion()
        {
            Version version = new Version();
            try
            {
                version = Replay.Common.O3E.Phantom.Implementation.O3ELibrary.LibraryVersionInfo.Version;
            }
            catch (Exception ex)
            {
                _logger.ErrorException(ex, "Failed to get O3E server version info");
            }

            return version;
        }

        /// <summary>
        /// Skips read-only volumes; for each other volume, any failure opening the driver volume or
        /// reading its properties is logged at trace level and that volume keeps whatever values it
        /// had.
        /// </summary>
        private void FillVolumesDriverInfo(ICommonSummaryMetadata commonMetadata)
        {
            if (commonMetadata.Volumes != null && commonMetadata.Volumes.Any())
            {
                foreach (Volume volume in commonMetadata.Volumes)
                {
                    if (!volume.IsReadOnly)
                    {
                        try
                        {
                            // The driver volume is disposed right after its three values are
                            // copied.
                            using (IDriverVolume driverVolume = _driversService.OpenVolume(volume.Name, _storageMetadata))
                            {
                                volume.DriverId = driverVolume.Id;
                                volume.IsClean = driverVolume.IsClean;
                                volume.PreviousEpochNumber = driverVolume.PreviousEpochNumber;
                            }

                            if (Guid.Empty == volume.DriverId)
                            {
                                // Falls back to the GUID inside the volume's GUID path: the prefix
                                // of 11 characters is dropped and the next 36 characters, the
                                // length of a hyphenated GUID, are parsed. For example, a name of
                                // the form \\?\Volume{GUID}\ yields that GUID; a malformed name
                                // makes Guid.Parse throw, which the catch below logs.
                                volume.DriverId = Guid.Parse(volume.Name.GuidName.Remove(0, @"\\?\Volume{".Length).Substring(0, Guid.Empty.ToString().Length));
                            }
                        }
                        catch (Exception ex)
                        {
                            _logger.TraceException(
                                ex, "Could not get driver volume info for volume '{0}', possibly not protected",
                                volume.Name.GuidName);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The cached LVM metadata is fetched first, then stored on whichever of the two Linux
        /// metadata types the object is; any other type gets nothing.
        /// </summary>
        private void FillLvmMetadata(ICommonSummaryMetadata metaData)
        {
            LvmMetadata lvmMetadata = _lvmMetadataService.GetCachedMetadata();
            
            AgentMetadataLinux amd = metaData as AgentMetadataLinux;
            if (amd != null)
            {
                amd.LvmMetadata = lvmMetadata;
                return;
            }

            AgentSummaryMetadataLinux asmd = metaData as AgentSummaryMetadataLinux;
            if (asmd != null)
            {
                asmd.LvmMetadata = lvmMetadata;
            }
        }

        /// <summary>
        /// Same pattern as FillLvmMetadata, using the cached RAID metadata.
        /// </summary>
        private void FillRaidMetadata(ICommonSummaryMetadata metaData)
        {
            RaidMetadata raidMetadata = _raidMetadataService.GetCachedMetadata();
            
            AgentMetadataLinux amd = metaData as AgentMetadataLinux;
            if (amd != null)
            {
                amd.RaidMetadata = raidMetadata;
                return;
            }

            AgentSummaryMetadataLinux asmd = metaData as AgentSummaryMetadataLinux;
            if (asmd != null)
            {
                asmd.RaidMetadata = raidMetadata;
            }
        }

        #endregion

        public StringCollection GetOracleTnsNames(string oracleHomeName)
        {
            throw new NotImplementedException();
        }

        public bool VerifyOracleInstanceCredentials(InstanceCredentials credentials)
        {
            throw new NotImplementedException();
        }

        public OracleMetadata GetOracleMetadata(MetadataCredentials metadataCredentials)
        {
            throw new NotImplementedException();
        }
    }
}
