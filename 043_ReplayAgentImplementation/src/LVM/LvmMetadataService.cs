/*
 * Collects LVM metadata by combining the parsed configuration with the volume groups read from
 * metadata backup files. Both readers are created fresh from their factories on each call. LVM
 * device IDs are fetched at construction and again on every GetMetadata call, and
 * GetInternalLvmDeviceIds returns whichever set was fetched last. GetCachedMetadata wraps
 * GetMetadata in the process-wide memory cache with a sliding expiry, and a static lock makes
 * callers take turns. A missing LVM yields metadata without groups and is logged once per
 * instance, while any other failure is logged and gives null.
 */
namespace Replay.Agent.Implementation.LVM
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Caching;
    using Replay.Common.Contracts;
    using Replay.Common.Contracts.Lvm;
    using Replay.Common.Implementation.Utilities;
    using Replay.Common.Implementation.Win32Api;

    /// <summary>
    ///     Gets LVM metadata i.e physical volume(PV) groups, logical volumes (LV) and various information for them
    /// </summary>
    public class LvmMetadataService : ILvmMetadataService
    {
        #region Constructor

        public LvmMetadataService(
            ILvmConfigurationReaderFactory configReaderFactory,
            IPhysicalVolumeGroupsMetadataReaderFactory volumeGroupsReaderFactory)
        {
            _configReaderFactory = configReaderFactory;
            _volumeGroupsReaderFactory = volumeGroupsReaderFactory;
            // Filled here so GetInternalLvmDeviceIds has data before the first GetMetadata call.
            _lvmDeviceIds = LinuxUtilities.GetLvmDeviceIds();
        }

        #endregion

        #region ILvmMetadataService implementation

        /// <inheritdoc />
        public LvmMetadata GetMetadata()
        {
            var lvmMetadata = new LvmMetadata();

            try
            {
                ILvmConfigurationReader configReader = _configReaderFactory.Create();
                IPhysicalVolumeGroupsMetadataReader volumeGroupsReader = _volumeGroupsReaderFactory.Create();

                lvmMetadata.Configuration = configReader.ReadConfiguration();

                // Refreshed before the groups are read, so the groups and GetInternalLvmDeviceIds
                // match the current devices.
                _lvmDeviceIds = LinuxUtilities.GetLvmDeviceIds();

                IDictionary<string, string> lvmPvs = LinuxUtilities.GetLvmPvs();
                foreach (PhysicalVolumeGroup group in volumeGroupsReader.GetPhysicalVolumeGroups(_lvmDeviceIds, lvmPvs))
                {
                    lvmMetadata.VolumeGroups.Add(group);
                }
            }
            catch (LvmNotInstalledException ex)
            {
                // The groups reader also throws this exception when metadata backup is off or its
                // directory is missing. In those cases the method returns what it has gathered so
                // far, such as Configuration, with no groups.
                if (!_lvmAbsenceReported)
                {
                    _logger.DebugException(ex, "No LVM installed, not a big deal.");
                    _lvmAbsenceReported = true;
                }
            }
            catch (Exception ex)
            {
                _logger.ErrorException(ex, "Failed to get LVM metadata. Not fatal but VM export and other feature will not work");
                // Null marks a real failure; GetCachedMetadata does not cache null, so the next
                // call tries again.
                lvmMetadata = null;
            }

            return lvmMetadata;
        }

        public LvmMetadata GetCachedMetadata()
        {
            lock (_cacheLock)
            {
                // On a hit, the found object is passed to Add again; MemoryCache.Add leaves an
                // existing entry in place, so only a miss stores a new item.
                var lvmMetadata = MemoryCache.Default.Get(_cacheKey) as LvmMetadata ?? GetMetadata();
                if (lvmMetadata != null)
                {
                    MemoryCache.Default.Add(
                        _cacheKey,
                        lvmMetadata,
                        new CacheItemPolicy {SlidingExpiration = TimeSpan.FromMilliseconds(_lvmMetadataCacheLifeTime)});
                }

                return lvmMetadata;
            }
        }

        public IDictionary<string, LinuxDeviceId> GetInternalLvmDeviceIds()
        {
            return _lvmDeviceIds;
        }

        #endregion

        #region Data

        private static readonly Logging.ILogger _logger = Logging.LoggerFactory.Instance.GetCurrentClassLogger();

        private readonly ILvmConfigurationReaderFactory _configReaderFactory;
        private readonly IPhysicalVolumeGroupsMetadataReaderFactory _volumeGroupsReaderFactory;

        /// <summary>
        /// Per-instance flag, so the not-installed message is logged at debug level only once.
        /// </summary>
        private bool _lvmAbsenceReported;

        /// <summary>
        /// Relates LVM logical volume(LV) name(which is used by /dev/mapper) to Linux device ID
        /// </summary>
        private IDictionary<string, LinuxDeviceId> _lvmDeviceIds;

        private static readonly string _cacheKey = "lvmMetadataCache";
        private static readonly object _cacheLock = new object();
        /// <summary>
        /// Cache lifetime in milliseconds, taken from the lvmMetadataCacheLifeTime setting with a
        /// default of 2000. Because the expiry slides, an entry read at least every two seconds
        /// stays cached.
        /// </summary>
        private static readonly int _lvmMetadataCacheLifeTime =
                ConfigurationUtils.GetInt("lvmMetadataCacheLifeTime", 2000);

        #endregion
    }
}
