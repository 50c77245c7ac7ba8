/*
 * Serializable, data-contract collection of per-slave-core replication settings for one agent,
 * used by AgentReplicationSettings.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication
{
    [Serializable]
    [CollectionDataContract(Name = "agentRemoteSlaveCoreSettingsCollection",
                            Namespace = Constants.ManagementNamespace)]
    public class AgentRemoteSlaveCoreSettingsCollection : Collection<AgentRemoteSlaveCoreSetting>
    {
    }
}
