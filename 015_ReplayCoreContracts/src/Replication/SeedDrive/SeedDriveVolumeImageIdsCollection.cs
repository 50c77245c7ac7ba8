/*
 * Ordered, serializable list of SeedDriveVolumeImageId wrappers, with each item written as a
 * "volumeImageId" element.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication.SeedDrive
{
    [Serializable]
    [CollectionDataContract(Name = "seedDriveVolumeImageIdsCollection", ItemName = "volumeImageId", Namespace = CoreServiceContractVersion.Namespace)]
    public class SeedDriveVolumeImageIdsCollection : Collection<SeedDriveVolumeImageId>
    {
    }
}
