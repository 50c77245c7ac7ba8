/*
 * Ordered, serializable list of AgentSeedDriveInfo entries, written as "agentSeedDrivesInfo" with
 * one "agentSeedDriveInfo" element per item.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication.SeedDrive
{
    [Serializable]
    [CollectionDataContract(Name = "agentSeedDrivesInfo", ItemName = "agentSeedDriveInfo", Namespace = CoreServiceContractVersion.Namespace)]
    public class AgentSeedDrivesInfoCollection : Collection<AgentSeedDriveInfo>
    {
    }
}
