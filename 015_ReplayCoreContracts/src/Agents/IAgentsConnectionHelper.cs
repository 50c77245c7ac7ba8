/*
 * Connection helper for agents. It reads pairing settings from a host URI and credentials, checks
 * an agent's pairing, verifies a connection with optional NTLM and returns a Guid, and tests
 * whether a descriptor is a cluster address.
 */
using System;
using System.Threading;
using Replay.Common.Contracts.Pairing;

namespace Replay.Core.Contracts.Agents
{
	public interface IAgentsConnectionHelper
	{
		AgentPairingSettings GetAgentPairingSettings(Uri hostUri, AgentCredentials credentials);

		AgentPairingCheckResult CheckAgentPairing(AgentDescriptor agentDescriptor, CancellationToken cancellationToken);

		Guid VerifyConnect(AgentDescriptor agentDescriptor, bool useNtlm, CancellationToken cancellationToken);

		bool IsClusterAddressAgent(AgentDescriptor agentDescriptor);
	}
}
