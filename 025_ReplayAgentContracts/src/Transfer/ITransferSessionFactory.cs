/*
 * Starts a session from the snapshot request, agent host name and core IP, plus a cancellation
 * token and transfer settings.
 */
using System.Net;
using System.Threading;
using Replay.Common.Contracts.Transfer;

namespace Replay.Agent.Contracts.Transfer
{
    public interface ITransferSessionFactory
    {
        ITransferSessionBase StartTransferSession(string agentHostName, IPAddress coreIPAddress, TakeSnapshotRequest request, CancellationToken cancellationToken, AgentTransferSettings transferSettings);
    }
}
