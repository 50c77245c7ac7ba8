/*
 * Builds RaidMetadata from a freshly created volume-groups reader and keeps the result in the
 * process-wide MemoryCache.Default. The key and lock are static, so every instance shares one
 * cache entry. The entry has a sliding expiration taken from the raidMetadataCacheLifeTime
 * setting, 2000 ms by default. A missing RAID install gives empty metadata. Any other failure
 * gives null, which is never cached, so the next call tries again.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Caching;
using Replay.Common.Contracts.Raid;
using Replay.Logging;
using Replay.Common.Implementation.Utilities;

namespace Replay.Agent.Implementation.Raid
{
    public class RaidMetadataService : IRaidMetadataService
    {
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();
        private static readonly string _cacheKey = "raidMetadataCache";
        private static readonly object _cacheLock = new object();
        private static readonly int _raidMetadataCacheLifeTime = ConfigurationUtils.GetInt("raidMetadataCacheLifeTime", 2000);

        private readonly IRaidVolumeGroupsMetadataReaderFactory _volumeGroupsReaderFactory;

        /// <summary>
        /// Per-instance flag so the "no RAID" debug message is logged once per service rather than
        /// on every poll.
        /// </summary>
        private bool _raidAbsenceReported;

        public RaidMetadataService(IRaidVolumeGroupsMetadataReaderFactory volumeGroupsReaderFactory)
        {
            _volumeGroupsReaderFactory = volumeGroupsReaderFactory;
        }

        /// <summary>
        /// Creates a new reader on each call and copies its groups into a new RaidMetadata.
        /// RaidNotInstalledException is not an error here and still returns the empty metadata. Any
        /// other exception returns null.
        /// </summary>
        public RaidMetadata GetMetadata()
        {
            RaidMetadata metadata = new RaidMetadata();
            try
            {
                IList<RaidVolumeGroup> raidVolumeGroups = _volumeGroupsReaderFactory.Create().GetRaidVolumeGroups();

                foreach (RaidVolumeGroup volumeGroup in raidVolumeGroups)
                {
                    metadata.VolumeGroups.Add(volumeGroup);
                }
            }
            catch (RaidNotInstalledException rnie)
            {
                if (!_raidAbsenceReported)
                {
                    _logger.DebugException(rnie, "No RAID installed, not a big deal.");
                    _raidAbsenceReported = true;
                }
            }
            catch (Exception ex)
            {
                _logger.ErrorException(ex, "Failed to get raid metadata. Not fatal but VM export and other feature will not work.");
                metadata = null;
            }
            return metadata;
        }

        public RaidMetadata GetCachedMetadata()
        {
            // The lock makes concurrent callers on a cold cache wait for one GetMetadata run
            // instead of each scanning the hardware.
            lock (_cacheLock)
            {
                RaidMetadata metadata = MemoryCache.Default.Get(_cacheKey) as RaidMetadata ?? GetMetadata();
                // Null is skipped because a failed read must not be cached and MemoryCache rejects
                // null values. On a cache hit, Add finds the key already present and leaves the
                // existing entry as it is.
                if (metadata != null)
                    MemoryCache.Default.Add(_cacheKey, metadata, new CacheItemPolicy { SlidingExpiration = TimeSpan.FromMilliseconds(_raidMetadataCacheLifeTime) });
                return metadata;
            }
        }
    }
}
