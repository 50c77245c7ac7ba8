using System;
using System.Collections.Generic;
using System.Linq;
using Replay.Common.Contracts.Storage;

namespace Replay.Common.Implementation.Storage
{
    /// <summary>
    /// Translates a run of volume clusters into disk sectors through the volume's mappings; a run
    /// that crosses mappings comes back as one mapping per piece, in cluster order.
    /// </summary>
    public class LogicalToPhysicalTranslatorSimple : ILogicalToPhysicalTranslator
    {
        private readonly IList<IDiskMetadata> _disks;
        private readonly IList<LogicalToPhysicalMapping> _volumeMappings;
        private readonly uint _volumeAllocationUnitSize;

        public LogicalToPhysicalTranslatorSimple(IEnumerable<IDiskMetadata> disks, IEnumerable<LogicalToPhysicalMapping> volumeMappings, uint volumeAllocationUnitSize)
        {
            _disks = disks.ToList();
            _volumeMappings = volumeMappings.OrderBy(m => m.LogicalClusterOffset).ToList();
            _volumeAllocationUnitSize = volumeAllocationUnitSize;
        }

        public ICollection<LogicalToPhysicalMapping> TranslateLogicalRangeToPhysical(ulong clusterOffset, ulong clusterLength)
        {
            var result = new List<LogicalToPhysicalMapping>();
            ulong end = clusterOffset + clusterLength;
            foreach (var mapping in _volumeMappings)
            {
                ulong start = Math.Max(clusterOffset, mapping.LogicalClusterOffset);
                ulong stop = Math.Min(end, mapping.LogicalClusterOffset + mapping.LogicalClusterLength);
                if (start >= stop)
                {
                    continue;
                }

                ulong bytesPerSector = _disks.Single(d => d.Number == mapping.DiskNumber).BytesPerSector;
                result.Add(new LogicalToPhysicalMapping
                {
                    DiskNumber = mapping.DiskNumber,
                    LogicalClusterOffset = start,
                    LogicalClusterLength = stop - start,
                    PhysicalSectorOffset = mapping.PhysicalSectorOffset + (start - mapping.LogicalClusterOffset) * _volumeAllocationUnitSize / bytesPerSector
                });
            }

            return result;
        }
    }
}
