/*
 * Keeps backup repositories in a Guid-keyed dictionary and offers the service-side create, delete,
 * mount, unmount, agent listing and location checks. Unlike the HTTP contract, it adds
 * SetConfiguration for a single repository and takes ids as Guid.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;

using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.Backup.Locations;
using Replay.ServiceHost.Contracts.Services;

namespace Replay.Core.Contracts.BackupStorage
{
    public interface IBackupRepositoryService : IConfigurableService<BackupRepositoryServiceConfiguration>
    {
        IDictionary<Guid, IBackupRepository> Repositories { get; }

        AgentInfoSummaryCollection GetBackupAgents(Guid repositoryId);

        void SetConfiguration(Guid id, BackupRepositoryConfiguration configuration);

        void Create(BackupRepositoryConfiguration configuration);

        void VerifyLocations(BackupLocationCollection locations);

        void Delete(Guid id);

        void Mount(Guid id);

        void Unmount(Guid id);
    }
}
