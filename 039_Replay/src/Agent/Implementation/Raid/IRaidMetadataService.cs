using Replay.Common.Contracts.Raid;
using System;

namespace Replay.Agent.Implementation.Raid
{
    /// <summary>
    /// Raid metadata service interface for getting stored and cashed RAID metadata.
    /// </summary>
    public interface IRaidMetadataService
    {
        /// <summary>
        /// Gets stored RAID metadata.
        /// </summary>
        /// <returns>Object representing collection of raid volume groups.</returns>
        RaidMetadata GetMetadata();

        /// <summary>
        /// Gets cached RAID metadata.
        /// </summary>
        /// <returns>Object representing collection of raid volume groups.</returns>
        RaidMetadata GetCachedMetadata();
    }
}
