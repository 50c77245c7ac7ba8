/*
 * Serializable list of O3ERepositoryStoredAgentInfo items; the collection data contract gives the
 * list and each element their own names in the wire format.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.O3E.Phantom
{
	[CollectionDataContract(
		Name = "o3ERepositoryStoredAgentInfoCollection",
		ItemName = "agentInfos",
		Namespace = "http://backupvendor.example/management/api/2010/05"
	)]
	public class O3ERepositoryStoredAgentInfoCollection : Collection<O3ERepositoryStoredAgentInfo>
	{
	}
}
