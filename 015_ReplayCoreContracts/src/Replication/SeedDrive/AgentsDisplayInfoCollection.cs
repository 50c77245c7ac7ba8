/*
 * Ordered list of AgentDisplayInfo entries, with a collection data contract in the core service
 * namespace.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication.SeedDrive
{
    [CollectionDataContract(Name = "agentSeedDrivesInfo", ItemName = "agentSeedDriveInfo", Namespace = CoreServiceContractVersion.Namespace)]
    public class AgentsDisplayInfoCollection : Collection<AgentDisplayInfo>
    {
    }
}
