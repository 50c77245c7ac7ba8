/*
 * Builds backup containers bound to one location and a shared reader-writer. Create gives an empty
 * container for a new backup; Open also reads the existing backup at once, so read errors such as
 * a missing directory or file surface from Open rather than later.
 */
using System.Runtime.Serialization.Json;
using Replay.ServiceHost.Contracts.Configuration;

namespace Replay.ServiceHost.Implementation.Configuration
{
    public class ServicesConfigurationBackupContainerFactory : IServicesConfigurationBackupContainerFactory
    {
        public ServicesConfigurationBackupContainerFactory(IServicesConfigurationBackupReaderWriter servicesConfigurationBackupReaderWriter)
        {
            _servicesConfigurationBackupReaderWriter = servicesConfigurationBackupReaderWriter;
        }

        public IServicesConfigurationBackupContainer Create(ConfigurationBackupLocation configurationBackupLocation)
        {
            return new ServicesConfigurationBackupContainer(_servicesConfigurationBackupReaderWriter, configurationBackupLocation);
        }

        public IServicesConfigurationBackupContainer Open(ConfigurationBackupLocation configurationBackupLocation)
        {
            var configContainer = new ServicesConfigurationBackupContainer(_servicesConfigurationBackupReaderWriter, configurationBackupLocation);
            // Reading before returning means any children the caller gets work on the loaded
            // storage.
            configContainer.Read();

            return configContainer;
        }

        private readonly IServicesConfigurationBackupReaderWriter _servicesConfigurationBackupReaderWriter;
    }
}
