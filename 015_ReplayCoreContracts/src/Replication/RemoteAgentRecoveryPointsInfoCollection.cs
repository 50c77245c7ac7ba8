/*
 * Data-contract collection carrying recovery point counts and timestamps for several remote
 * agents.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication
{
    [CollectionDataContract(Name = "remoteAgentRecoveryPointsInfoColl",
                            Namespace = Constants.ManagementNamespace)]
    public class RemoteAgentRecoveryPointsInfoCollection : Collection<RemoteAgentRecoveryPointsInfo>
    {
    }
}
