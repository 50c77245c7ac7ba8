/*
 * Exposes driver change-log control for a volume as a management service. Each call turns the
 * caller's volume name string into a VolumeName and hands it to the injected change-log service,
 * which does the work. Enabling, disabling, listing and deleting share no state here, and the
 * listing is wrapped in a ChangeLogsCollection before it is returned.
 */
namespace Replay.Agent.Management.DriverChangeLogs
{
    using System.ServiceModel;

    using Replay.Agent.Contracts.DriverChangeLogs;
    using Replay.Common.Management.Authentication;
    using Replay.Common.Contracts.Authentication;
    using Replay.Common.Contracts.Metadata.Storage;
    using Replay.Agent.Implementation.DriverChangeLogs;
    using Replay.ServiceHost.Contracts.Hosting;

    /// <summary>
    /// WCF keeps one instance for all callers and, with single concurrency, runs its calls one at a
    /// time, so calls on this object do not overlap.
    /// </summary>
    [ServiceBehavior(ConcurrencyMode = ConcurrencyMode.Single, InstanceContextMode = InstanceContextMode.Single)]
    public class DriverChangeLogsManagement : NtlmOrCertificateAuthenticatedService, IDriverChangeLogsManagement, IManagementService
    {
        private readonly IDriverChangeLogsService _driverChangeLogsService;

        public DriverChangeLogsManagement(
            IClientCertificateAuthenticator clientCertificateAuthenticator,
            IDriverChangeLogsService driverChangeLogsService) : base(clientCertificateAuthenticator)
        {
            _driverChangeLogsService = driverChangeLogsService;
        }

        public void EnableVolumeLogging(string volumeName)
        {
            _driverChangeLogsService.EnableVolumeLogging(new VolumeName(volumeName));
        }

        public void DisableVolumeLogging(string volumeName)
        {
            _driverChangeLogsService.DisableVolumeLogging(new VolumeName(volumeName));
        }

        public ChangeLogsCollection EnumerateDriverChangeLogs(string volumeName)
        {
            // The service's result is not returned directly; it is wrapped so the caller receives
            // a ChangeLogsCollection.
            return new ChangeLogsCollection(_driverChangeLogsService.EnumerateDriverChangeLogs(new VolumeName(volumeName)));
        }

        public void DeleteDriverChangeLogFile(string volumeName, string changeLogFile)
        {
            _driverChangeLogsService.DeleteDriverChangeLogFile(new VolumeName(volumeName), changeLogFile);
        }
    }
}
