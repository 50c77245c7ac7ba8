using System.Collections.Generic;
using Replay.Common.Contracts.Storage;

namespace Replay.Common.Implementation.Storage
{
    /// <summary>
    /// Translates the clusters of an LVM or RAID volume through the per-extent mappings that the
    /// volume manager reports.
    /// </summary>
    public class LogicalToPhysicalTranslatorLvm : LogicalToPhysicalTranslatorSimple
    {
        public LogicalToPhysicalTranslatorLvm(IEnumerable<IDiskMetadata> disks, IEnumerable<LogicalToPhysicalMapping> volumeMappings, uint volumeAllocationUnitSize)
            : base(disks, volumeMappings, volumeAllocationUnitSize)
        {
        }
    }
}
