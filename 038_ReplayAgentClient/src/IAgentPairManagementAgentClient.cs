/*
 * Declares the client contract for agent pairing: creating a pairing from AgentPairingSettings,
 * reading the current settings, checking the connection, which returns a Guid, and removing the
 * pairing. Every operation other than ResetConnection comes in two forms, a blocking call and a
 * Task-returning Start form. The settings read and both connection checks also have Cached forms
 * that take a knownETag string and return their result wrapped in CachedResponse. Pair and
 * RemovePairing have no Cached form.
 */
using System;
using System.Threading.Tasks;
using Replay.Common.Contracts.Pairing;
using Replay.Agent.Contracts.Pairing;
using WCFClientBase;

namespace Replay.Agent.Client
{
    public interface IAgentPairManagementAgentClient
    {
        void ResetConnection();
        AgentPairingResult Pair(AgentPairingSettings agentPairingSettings);
        Task<AgentPairingResult> StartPair(AgentPairingSettings agentPairingSettings);
        AgentPairingSettings GetPairingSettings();
        Task<AgentPairingSettings> StartGetPairingSettings();
        CachedResponse<AgentPairingSettings> CachedGetPairingSettings(string knownETag);
        Task<CachedResponse<AgentPairingSettings>> StartCachedGetPairingSettings(string knownETag);
        Guid VerifyConnect();
        Task<Guid> StartVerifyConnect();
        CachedResponse<Guid> CachedVerifyConnect(string knownETag);
        Task<CachedResponse<Guid>> StartCachedVerifyConnect(string knownETag);
        /// <summary>
        /// useNtlmOnly is a string, not a bool, so callers pass its value as text; the Cached form
        /// puts it before knownETag.
        /// </summary>
        Guid VerifyConnectWithOptionalAuthentication(string useNtlmOnly);
        Task<Guid> StartVerifyConnectWithOptionalAuthentication(string useNtlmOnly);
        CachedResponse<Guid> CachedVerifyConnectWithOptionalAuthentication(string useNtlmOnly, string knownETag);
        Task<CachedResponse<Guid>> StartCachedVerifyConnectWithOptionalAuthentication(string useNtlmOnly, string knownETag);
        void RemovePairing();
        Task StartRemovePairing();
    }
}
