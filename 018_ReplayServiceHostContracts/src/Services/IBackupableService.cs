/*
 * Contract for services whose configuration can be saved to, and restored from, a backup container
 * that the caller passes in.
 */
using Replay.ServiceHost.Contracts.Configuration;

namespace Replay.ServiceHost.Contracts.Services
{
	public interface IBackupableService
	{
		void SaveConfiguration(IServicesConfigurationBackupContainer servicesConfigurationBackupContainer);

		void RestoreConfiguration(IServicesConfigurationBackupContainer servicesConfigurationBackupContainer);
	}
} // End of namespace Replay.ServiceHost.Contracts.Services
