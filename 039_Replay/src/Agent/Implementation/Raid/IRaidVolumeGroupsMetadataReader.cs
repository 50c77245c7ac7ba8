using Replay.Common.Contracts.Raid;
using System.Collections.Generic;

namespace Replay.Agent.Implementation.Raid
{
    /// <summary>
    /// Raid volume group metadata reader interface for reading RAID volume metadata.
    /// </summary>
    public interface IRaidVolumeGroupsMetadataReader
    {
        /// <summary>
        /// Gets raid volume groups.
        /// </summary>
        /// <returns>Raid volume groups.</returns>
        IList<RaidVolumeGroup> GetRaidVolumeGroups();
    }
}
