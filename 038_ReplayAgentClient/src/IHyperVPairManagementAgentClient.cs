/*
 * Declares the client contract for Hyper-V agent pairing. Pair sends AgentPairingSettings and
 * returns an AgentPairingResult, and GetPairingSettings reads back the Hyper-V specific settings.
 * RemovePairing takes a GuidCollection of agent ids, so several pairings can be dropped in one
 * call. Each call has a Task-returning twin prefixed with Start.
 */
namespace Replay.Agent.Client
{
    using System.Threading.Tasks;
    using WCFClientBase;

    public interface IHyperVPairManagementAgentClient
    {
        void ResetConnection();

        Replay.Agent.Contracts.Pairing.AgentPairingResult Pair(
            Replay.Common.Contracts.Pairing.AgentPairingSettings agentPairingSettings);

        Task<Replay.Agent.Contracts.Pairing.AgentPairingResult> StartPair(
            Replay.Common.Contracts.Pairing.AgentPairingSettings agentPairingSettings);

        Replay.Agent.Contracts.HyperV.Pairing.HyperVAgentPairingSettings GetPairingSettings();

        Task<Replay.Agent.Contracts.HyperV.Pairing.HyperVAgentPairingSettings> StartGetPairingSettings();

        void RemovePairing(
            Replay.Common.Contracts.CollectionDataContracts.GuidCollection agentIds);

        Task StartRemovePairing(
            Replay.Common.Contracts.CollectionDataContracts.GuidCollection agentIds);
    }
}
