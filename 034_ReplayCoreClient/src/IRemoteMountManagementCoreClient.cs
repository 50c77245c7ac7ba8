/*
 * Defines the client contract for remote mounts. It adds one from a request, lists all mounts or
 * one agent's mounts, and disconnects a single mount, all mounts or an agent's mounts. Each call
 * has a Start-prefixed Task twin and no cached forms.
 */
using Replay.Common.Contracts;

using WCFClientBase;
using WCF = WCFClientBase;

using Replay.Core.Contracts;
using Replay.Core.Contracts.Mounts;

namespace Replay.Core.Client
{
    /// <summary>
    /// Remote mount management interface.
    /// </summary>
    public interface IRemoteMountManagementCoreClient
    {
        void ResetConnection();

        void AddRemoteMount(RemoteMountAddRequest remoteMountAddRequest);
        System.Threading.Tasks.Task StartAddRemoteMount(RemoteMountAddRequest remoteMountAddRequest);

        RemoteMountInfoCollection GetRemoteMounts();
        System.Threading.Tasks.Task<RemoteMountInfoCollection> StartGetRemoteMounts();

        RemoteMountInfoCollection GetAgentRemoteMounts(string agentId);
        System.Threading.Tasks.Task<RemoteMountInfoCollection> StartGetAgentRemoteMounts(string agentId);

        /// <summary>
        /// Needs both the item id and the mountType string, whereas DisconnectAll takes nothing and
        /// DisconnectAllForAgent takes only an agentId.
        /// </summary>
        void Disconnect(string remoteMountItemId, string mountType);
        System.Threading.Tasks.Task StartDisconnect(string remoteMountItemId, string mountType);

        void DisconnectAll();
        System.Threading.Tasks.Task StartDisconnectAll();

        void DisconnectAllForAgent(string agentId);
        System.Threading.Tasks.Task StartDisconnectAllForAgent(string agentId);
    }
}
