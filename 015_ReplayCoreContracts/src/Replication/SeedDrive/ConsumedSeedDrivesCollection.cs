using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication.SeedDrive
{
    /// <summary>
    /// Service Layer compatible collection of consumed seed drive ids
    /// </summary>
    [Serializable]
    [CollectionDataContract(Name = "consumedSeedDrives", ItemName = "consumedSeedDriveId", Namespace = CoreServiceContractVersion.Namespace)]
    public class ConsumedSeedDrivesCollection : Collection<string>
    {
        /// <summary>
        /// Explicit empty constructor. Each element is a plain string id written under the name
        /// "consumedSeedDriveId".
        /// </summary>
        public ConsumedSeedDrivesCollection()
        {
        }
    }
}
