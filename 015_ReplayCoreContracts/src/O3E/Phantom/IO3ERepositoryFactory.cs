/*
 * Builds an IO3ERepository from its repository configuration, together with the configuration
 * service, the metadata caching service factory and the IO3EServer it depends on.
 */
using Replay.Common.O3E.Phantom.Contracts;
using Replay.Core.Contracts.O3E.Phantom.MetadataCaching;
using Replay.Core.Contracts.O3E.Phantom.ServerManagement;
using Replay.Core.Contracts.Repositories.O3E.Phantom;
using Replay.ServiceHost.Contracts.Configuration;
using Replay.ServiceHost.Contracts.Services;

namespace Replay.Core.Contracts.O3E.Phantom
{
	public interface IO3ERepositoryFactory
	{
		IO3ERepository Create(O3ERepositoryConfiguration configuration, IConfigurationService configurationService, IO3EMetadataCachingServiceFactory metadataCachingServiceFactory, IO3EServer server);
	}
}
