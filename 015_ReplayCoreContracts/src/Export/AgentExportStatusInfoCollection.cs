/*
 * An empty data-contract collection of agent export status entries, with no members of its own.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Export
{
    [CollectionDataContract(Name = "agentsExportStatusInfo", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class AgentExportStatusInfoCollection : Collection<AgentExportStatusInfo>
    {
    }
}
