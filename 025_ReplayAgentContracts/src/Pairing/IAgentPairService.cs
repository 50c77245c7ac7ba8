/*
 * Pairs, reads pairing settings and unpairs, like IAgentPairManagement without its connection
 * checks.
 */
namespace Replay.Agent.Contracts.Pairing
{
    using Replay.Common.Contracts.Pairing;

    public interface IAgentPairService
	{
		AgentPairingResult Pair(AgentPairingSettings agentPairingSettings);

		AgentPairingSettings GetPairingSettings();

		void RemovePairing();
	}
}
