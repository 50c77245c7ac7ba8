/*
 * Service exposing the core Guid, configured through ApplicationIdConfiguration and backupable
 * through IBackupableService.
 */
using System;
using Replay.ServiceHost.Contracts.Services;

namespace Replay.Common.Contracts.ApplicationId
{
    public interface IApplicationIdService : IConfigurableService<ApplicationIdConfiguration>, IBackupableService
    {
        Guid CoreId { get; }

        String ServiceConfigurationName { get; }

        void ChangeId(Guid newId);
    }
}
