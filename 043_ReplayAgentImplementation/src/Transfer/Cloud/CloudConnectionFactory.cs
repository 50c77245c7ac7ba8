/*
 * Creates cloud connections that all share one client id, built from the agent id in the current
 * agent metadata.
 */
using System;
using Replay.Agent.Contracts.Metadata;
using Replay.Agent.Contracts.Transfer;
using Cloud.DRaaS.Common.Contracts.ClientIdentification;
using Replay.Common.Containers.Contracts.Memory;
using Replay.Common.Contracts.Metadata;

namespace Replay.Agent.Implementation.Transfer.Cloud
{
    public class CloudConnectionFactory : ICloudConnectionFactory
    {
        private readonly IMemoryAllocator _memoryAllocator;
        private readonly IAgentMetadataService _agentMetadataService;
        private readonly Lazy<ClientId> _clientIdLazy;

        public CloudConnectionFactory(IAgentMetadataService agentMetadataService, IMemoryAllocator memoryAllocator)
        {
            _memoryAllocator = memoryAllocator;
            _agentMetadataService = agentMetadataService;
            // The id is built on the first Create, not at construction. Lazy in its default
            // thread-safe mode runs MakeClientId once and caches its result, or its exception, for
            // later calls.
            _clientIdLazy = new Lazy<ClientId>(MakeClientId);
        }

        public ICloudConnection Create(CloudConnectionParameters connectionParameters)
        {
            return new CloudConnection(connectionParameters, _clientIdLazy.Value, _memoryAllocator);
        }

        private ClientId MakeClientId()
        {
            // Only AgentId is taken from the metadata, as a string.
            var agentMetadata = _agentMetadataService.GetCurrent(null);

            return new ClientId { Id = agentMetadata.AgentId.ToString() };
        }
    }
}
