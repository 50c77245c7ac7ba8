/*
 * Ordered, serializable list of SeedDriveSummary entries, with each item written as a
 * "seedDriveSummary" element.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication.SeedDrive
{
    [Serializable]
    [CollectionDataContract(Name = "seedDrivesSummary", ItemName = "seedDriveSummary", Namespace = CoreServiceContractVersion.Namespace)]
    public class SeedDrivesSummaryCollection : Collection<SeedDriveSummary>
    {
    }
}
