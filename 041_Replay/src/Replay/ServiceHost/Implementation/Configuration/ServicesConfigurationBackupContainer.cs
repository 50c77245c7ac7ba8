/*
 * Roots a configuration backup: one ParentServicesConfigurationStorage holding the backup version,
 * timestamp and a dictionary of per-service storages. Callers get a child container per service
 * type, fill it, commit the child, then commit this container, which hands the whole storage to
 * the reader-writer for the configured location. Every per-service operation throws here, so all
 * content goes through children. Disposing without a successful Commit empties the in-memory
 * service dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization.Json;
using Replay.ServiceHost.Contracts.Configuration;
using Replay.ServiceHost.Implementation.Resources;

namespace Replay.ServiceHost.Implementation.Configuration
{
    public class ServicesConfigurationBackupContainer : IServicesConfigurationBackupContainer
    {
        public ServicesConfigurationBackupContainer(IServicesConfigurationBackupReaderWriter servicesConfigurationBackupReaderWriter, ConfigurationBackupLocation configurationBackupLocation)
        {
            _servicesConfigurationBackupReaderWriter = servicesConfigurationBackupReaderWriter;
            _configurationBackupLocation = configurationBackupLocation;

            _configurationStorage = new ParentServicesConfigurationStorage();
        }

        public Version BackupVersion
        {
            get { return _configurationStorage.Version; }
            set { _configurationStorage.Version = value; }
        }

        public DateTime BackupTimestamp
        {
            get { return _configurationStorage.BackupTimestamp; }
            set { _configurationStorage.BackupTimestamp = value; }
        }

        public IServicesConfigurationBackupContainer GetContainerForService(Type serviceType)
        {
            ServiceConfigurationStorage servicesStorage;
            // Children for the same service type share one storage object, so a second child sees
            // and adds to what the first wrote; a new type gets an empty storage added under its
            // key.
            var key = serviceType.GetBackupConfigName();
            if (_configurationStorage.ServicesConfigurations.ContainsKey(key))
            {
                servicesStorage = _configurationStorage.ServicesConfigurations[key];
            }
            else
            {
                servicesStorage = new ServiceConfigurationStorage();
                _configurationStorage.ServicesConfigurations.Add(key, servicesStorage);
            }

            return new ServicesConfigurationBackupChildContainer(servicesStorage, this, serviceType);
        }

        public void WriteConfiguration<T>(T configuration)
        {
            throw new NotSupportedException("Writing a configuration to a parent container is not supported");
        }

        public T ReadConfiguration<T>()
        {
            throw new NotSupportedException("Reading a configuration from a parent container is not supported");
        }

        public void WriteFile(string filePath)
        {
            throw new NotSupportedException("Writing a file to a parent container is not supported");
        }

        public void RestoreFile(string filePath)
        {
            throw new NotSupportedException("Reading a file from a parent container is not supported");
        }

        public void WriteData(byte[] data, string name)
        {
            throw new NotSupportedException("Writing data to a parent container is not supported");
        }

        public IEnumerable<string> GetDataEntries()
        {
            throw new NotSupportedException("Getting data entries from a parent container is not supported");
        }

        public byte[] ReadData(string name)
        {
            throw new NotSupportedException("Reading data from a parent container is not supported");
        }

        public void WriteObject<T>(T obj, string name)
        {
            throw new NotSupportedException("Writing an object to a parent container is not supported");
        }

        public T ReadObject<T>(string name)
        {
            throw new NotSupportedException("Reading an object from a parent container is not supported");
        }

        public void Commit()
        {
            // The flag is set only after the write returns; if the write throws, Dispose still
            // clears the in-memory services.
            WriteTo(_configurationBackupLocation);
            _committed = true;
        }

        public void WriteTo(ConfigurationBackupLocation location)
        {
            // Unlike Commit, this neither sets the committed flag nor uses the stored location, so
            // it can copy the backup elsewhere.
            _servicesConfigurationBackupReaderWriter.WriteDataContract(_configurationStorage, location);
        }

        public void Read()
        {
            // Replaces the storage object outright; children obtained earlier keep references into
            // the old object and their writes no longer reach this container, so Read must precede
            // GetContainerForService.
            _configurationStorage = _servicesConfigurationBackupReaderWriter.ReadDataContract<ParentServicesConfigurationStorage>(_configurationBackupLocation);
        }

        public void ClearServiceConfiguration(Type serviceType)
        {
            var key = serviceType.GetBackupConfigName();
            // Dictionary.Remove on an absent key returns false without throwing, so clearing a
            // type that was never added does nothing.
            _configurationStorage.ServicesConfigurations.Remove(key);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        
        protected virtual void Dispose(bool disposing)
        {
            if (disposing && !_committed)
            {
                // Only the service dictionary is cleared; version and timestamp stay, and nothing
                // on disk changes.
                _configurationStorage.ServicesConfigurations.Clear();
            }
        }

        private readonly IServicesConfigurationBackupReaderWriter _servicesConfigurationBackupReaderWriter;
        private readonly ConfigurationBackupLocation _configurationBackupLocation;
        private bool _committed;
        private ParentServicesConfigurationStorage _configurationStorage;
    }
}
