/*
 * Settable record of a volume's identifier, its current, previous and restored epoch numbers, and
 * its enabled, clean and snapshot-in-progress flags; it holds no logic.
 */
using System;

namespace Replay.Common.Contracts.Drivers
{
    public class DriverVolumeMetadata
    {
        public Guid Id { get; set; }

        public UInt32 EpochNumber { get; set; }

        public UInt32 PreviousEpochNumber { get; set; }

        public UInt32 RestoredEpochNumber { get; set; }

        public Boolean IsEnabled { get; set; }

        public Boolean IsClean { get; set; }

        public Boolean IsSnapshotInProgress { get; set; }
    }
}
