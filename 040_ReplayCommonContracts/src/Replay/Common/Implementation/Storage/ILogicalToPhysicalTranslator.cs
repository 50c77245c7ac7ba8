/*
 * Contracts for mapping a cluster range on a volume to physical disk ranges; the factory builds a
 * translator from the volume, its disks, known mappings and allocation unit size.
 */
using System.Collections.Generic;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Storage;

namespace Replay.Common.Implementation.Storage
{
    public interface ILogicalToPhysicalTranslatorFactory
    {
        ILogicalToPhysicalTranslator Create(Volume volume, IEnumerable<IDiskMetadata> disks, IEnumerable<LogicalToPhysicalMapping> volumeMappings, uint volumeAllocationUnitSize);
    }

    public interface ILogicalToPhysicalTranslator
    {
        ICollection<LogicalToPhysicalMapping> TranslateLogicalRangeToPhysical(ulong clusterOffset, ulong clusterLength);
    }
}
