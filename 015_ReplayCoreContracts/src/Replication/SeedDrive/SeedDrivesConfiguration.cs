/*
 * Holds two lists of seed drive summaries, outstanding and consumed, which share one collection
 * type. The constructor creates both empty, so callers can add entries directly.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication.SeedDrive
{
    [Serializable]
    [DataContract(Name = "seedDrivesConfiguration", Namespace = CoreServiceContractVersion.Namespace)]
    public class SeedDrivesConfiguration
    {
        public SeedDrivesConfiguration()
        {
            this.OutstandingSeedDrives = new SeedDrivesSummaryCollection();
            this.ConsumedSeedDrives = new SeedDrivesSummaryCollection();
        }

        [DataMember(Name = "outstandingSeedDrives")]
        public SeedDrivesSummaryCollection OutstandingSeedDrives{ get; set; }
        [DataMember(Name = "consumedSeedDrives")]
        public SeedDrivesSummaryCollection ConsumedSeedDrives { get; set; }
    }
}
