/*
 * Declares the client contract for exchange settings kept per agent and for two check queues,
 * checksum and mountability, that act on recovery points. Every operation except ResetConnection
 * has a blocking method and a Task-returning twin with a Start prefix. Every read also has a pair
 * of Cached forms that take the caller's last known ETag and return CachedResponse<T> from
 * WCFClientBase. The checksum and mountability groups mirror each other: force a check on a
 * recovery point id, list the queue, read one entry by entryId, and read or write the queue's
 * service configuration.
 */
using System;
using System.Threading.Tasks;
using Replay.Core.Contracts.Exchange;
using Replay.Core.Contracts.Exchange.ChecksumChecks;
using WCFClientBase;
using Replay.Core.Contracts.Exchange.MountabilityChecks;
using Replay.Common.Contracts.Metadata;

namespace Replay.Core.Client
{
    public interface IExchangeManagementCoreClient
    {
        /// <summary>
        /// ResetConnection is the only member with no Start or Cached twin, so code that moves to
        /// the Task forms still calls it synchronously.
        /// </summary>
        void ResetConnection();
        AgentExchangeServerSettings GetAgentExchangeServerSettings(string agentId);
        Task<AgentExchangeServerSettings> StartGetAgentExchangeServerSettings(string agentId);
        /// <summary>
        /// The knownETag is the tag the caller holds from an earlier read. How a matching tag is
        /// reported inside CachedResponse is decided by WCFClientBase, not by this contract.
        /// </summary>
        CachedResponse<AgentExchangeServerSettings> CachedGetAgentExchangeServerSettings(string agentId, string knownETag);
        Task<CachedResponse<AgentExchangeServerSettings>> StartCachedGetAgentExchangeServerSettings(string agentId, string knownETag);
        void SetAgentExchangeServerSettings(string agentId, AgentExchangeServerSettings settings);
        Task StartSetAgentExchangeServerSettings(string agentId, AgentExchangeServerSettings settings);

        /// <summary>
        /// This takes the recovery point id as a string and returns a Guid, while the entry getters
        /// below take entryId as a string. If the two refer to the same entry, the caller must
        /// format the Guid before passing it on.
        /// </summary>
        Guid ForceChecksumCheck(string recoveryPointId);
        Task<Guid> StartForceChecksumCheck(string recoveryPointId);
        ChecksumCheckQueueEntryInfoCollection GetChecksumCheckQueueContents();
        Task<ChecksumCheckQueueEntryInfoCollection> StartGetChecksumCheckQueueContents();
        CachedResponse<ChecksumCheckQueueEntryInfoCollection> CachedGetChecksumCheckQueueContents(string knownETag);
        Task<CachedResponse<ChecksumCheckQueueEntryInfoCollection>> StartCachedGetChecksumCheckQueueContents(string knownETag);
        ChecksumCheckQueueEntryInfo GetChecksumCheckQueueEntry(string entryId);
        Task<ChecksumCheckQueueEntryInfo> StartGetChecksumCheckQueueEntry(string entryId);
        CachedResponse<ChecksumCheckQueueEntryInfo> CachedGetChecksumCheckQueueEntry(string entryId, string knownETag);
        Task<CachedResponse<ChecksumCheckQueueEntryInfo>> StartCachedGetChecksumCheckQueueEntry(string entryId, string knownETag);
        ChecksumCheckQueueServiceConfiguration GetChecksumCheckQueueConfiguration();
        Task<ChecksumCheckQueueServiceConfiguration> StartGetChecksumCheckQueueConfiguration();
        CachedResponse<ChecksumCheckQueueServiceConfiguration> CachedGetChecksumCheckQueueConfiguration(string knownETag);
        Task<CachedResponse<ChecksumCheckQueueServiceConfiguration>> StartCachedGetChecksumCheckQueueConfiguration(string knownETag);
        /// <summary>
        /// The setter is named SetChecksumCheckConfiguration while its getters say
        /// ChecksumCheckQueueConfiguration, so a search for one name misses the other. Both use
        /// ChecksumCheckQueueServiceConfiguration.
        /// </summary>
        void SetChecksumCheckConfiguration(ChecksumCheckQueueServiceConfiguration config);
        Task StartSetChecksumCheckConfiguration(ChecksumCheckQueueServiceConfiguration config);

        // Mountability Checks
        Guid ForceMountabilityCheck(string recoveryPointId);
        Task<Guid> StartForceMountabilityCheck(string recoveryPointId);
        MountabilityCheckQueueEntryInfoCollection GetMountabilityQueueContents();
        Task<MountabilityCheckQueueEntryInfoCollection> StartGetMountabilityQueueContents();
        CachedResponse<MountabilityCheckQueueEntryInfoCollection> CachedGetMountabilityQueueContents(string knownETag);
        Task<CachedResponse<MountabilityCheckQueueEntryInfoCollection>> StartCachedGetMountabilityQueueContents(string knownETag);
        MountabilityCheckQueueEntryInfo GetMountabilityQueueEntry(string entryId);
        Task<MountabilityCheckQueueEntryInfo> StartGetMountabilityQueueEntry(string entryId);
        CachedResponse<MountabilityCheckQueueEntryInfo> CachedGetMountabilityQueueEntry(string entryId, string knownETag);
        Task<CachedResponse<MountabilityCheckQueueEntryInfo>> StartCachedGetMountabilityQueueEntry(string entryId, string knownETag);
        MountabilityCheckQueueServiceConfiguration GetMountabilityQueueConfiguration();
        Task<MountabilityCheckQueueServiceConfiguration> StartGetMountabilityQueueConfiguration();
        CachedResponse<MountabilityCheckQueueServiceConfiguration> CachedGetMountabilityQueueConfiguration(string knownETag);
        Task<CachedResponse<MountabilityCheckQueueServiceConfiguration>> StartCachedGetMountabilityQueueConfiguration(string knownETag);
        /// <summary>
        /// The same naming split occurs here: GetMountabilityQueueConfiguration reads and
        /// SetMountabilityConfiguration writes, both with
        /// MountabilityCheckQueueServiceConfiguration.
        /// </summary>
        void SetMountabilityConfiguration(MountabilityCheckQueueServiceConfiguration config);
        Task StartSetMountabilityConfiguration(MountabilityCheckQueueServiceConfiguration config);
        /// <summary>
        /// VerifyCredentials sits after the mountability group but is keyed by agentId, like the
        /// settings methods at the top. It takes BaseCredentials from
        /// Replay.Common.Contracts.Metadata and returns nothing.
        /// </summary>
        void VerifyCredentials(string agentId, BaseCredentials credentials);
        Task StartVerifyCredentials(string agentId, BaseCredentials credentials);
    }
}
