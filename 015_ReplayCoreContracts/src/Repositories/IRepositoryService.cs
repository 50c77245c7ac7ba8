/*
 * Contract for restoring repository service state from a services configuration backup container
 * together with a set of repository configurations.
 */
using System.Dynamic;
using Replay.ServiceHost.Contracts.Configuration;

namespace Replay.Core.Contracts.Repositories
{
    public interface IRepositoryService
    {
        void RestoreConfiguration(IServicesConfigurationBackupContainer servicesConfigurationBackupContainer,
                              RepositoryConfigurations repositoryConfigurations);
    }
}
