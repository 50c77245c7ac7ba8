/*
 * Holds one service's part of a configuration backup: its configuration object, copies of whole
 * files and named byte blobs, all kept in a ServiceConfigurationStorage that the parent container
 * owns in its dictionary. Writes stay in memory; nothing reaches disk until the parent's Commit or
 * WriteTo serializes the whole parent storage. Commit on the child only marks it kept, and
 * disposing an uncommitted child removes its service's entry from the parent, so Commit must come
 * before Dispose.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using Replay.ServiceHost.Contracts.Configuration;
using Replay.Logging;
using Replay.ServiceHost.Implementation.Resources;

namespace Replay.ServiceHost.Implementation.Configuration
{
    /// <summary>
    /// This is specific implementation for single service configuration.
    /// Nested containers are not supported by design - only one level is possible.
    /// </summary>
    public class ServicesConfigurationBackupChildContainer : IServicesConfigurationBackupContainer
    {
        public ServicesConfigurationBackupChildContainer(ServiceConfigurationStorage serviceConfigurationStorage, ServicesConfigurationBackupContainer parentContainer, Type serviceType)
        {
            _serviceConfigurationStorage = serviceConfigurationStorage;
            _parentContainer = parentContainer;
            _serviceType = serviceType;
        }

        /// <summary>
        /// Version and timestamp belong to the whole backup, so both accessors throw on get as well
        /// as set; use the parent's properties instead.
        /// </summary>
        public Version BackupVersion { get { throw new NotSupportedException("Changing backup version in child container is not supported"); } set { throw new NotSupportedException("Changing backup version in child container is not supported"); } }
        public DateTime BackupTimestamp { get { throw new NotSupportedException("Changing backup timestamp in child container is not supported"); } set { throw new NotSupportedException("Changing backup timestamp in child container is not supported"); } }

        public IServicesConfigurationBackupContainer GetContainerForService(Type serviceType)
        {
            throw new NotSupportedException("Getting child container from child container is not supported");
        }

        public void WriteConfiguration<T>(T configuration)
        {
            // A null configuration leaves any earlier entry unchanged rather than clearing it.
            if (configuration == null) return;

            using (var stream = new MemoryStream())
            {
                var serializer = new DataContractSerializer(typeof(T));
                serializer.WriteObject(stream, configuration);

                // Each write replaces the single entry. The stored name is the runtime type's,
                // while the bytes use the contract of T, so ReadConfiguration<T> later succeeds
                // only when T's full name equals that runtime name.
                _serviceConfigurationStorage.SerializedServiceConfiguration = new ServiceConfigurationStorage.ServiceConfigurationEntry()
                {
                    ConfigurationTypeFullName = configuration.GetType().FullName,
                    SerializedServiceConfiguration = stream.ToArray()
                };
            }
        }

        public T ReadConfiguration<T>()
        {
            var serviceConfigurationEntry = _serviceConfigurationStorage.SerializedServiceConfiguration;
            if (serviceConfigurationEntry != null)
            {
                // The exact full-name comparison means a base type or interface used as T fails;
                // the mismatch is logged and then thrown as InvalidOperationException.
                if (serviceConfigurationEntry.ConfigurationTypeFullName != typeof(T).FullName)
                {
                    _logger.Warn(
                        "Cannot restore configuration for service {0}. Configuration type name '{1}' does not correspond the type full name '{2}'",
                        _serviceType.FullName,
                        serviceConfigurationEntry.ConfigurationTypeFullName,
                        typeof (T).FullName);

                    throw new InvalidOperationException(
                        string.Format(CultureInfo.InvariantCulture,
                            "Configuration for service '{0}' does not corresponds to this service configuration type",
                            _serviceType.FullName));
                }

                using (var stream = new MemoryStream(serviceConfigurationEntry.SerializedServiceConfiguration))
                {
                    var serializer = new DataContractSerializer(typeof(T));
                    return (T)serializer.ReadObject(stream);
                }
            }

            // A missing entry is not an error: it is logged and default(T), null for reference
            // types, is returned.
            _logger.Warn("Configuration for service '{0}' does not exist", _serviceType.FullName);
            return default(T);
        }

        public void WriteFile(string filePath)
        {
            using (var stream = File.OpenRead(filePath))
            {
                using (var streamCopy = new MemoryStream())
                {
                    stream.CopyTo(streamCopy);
                    // The path is the dictionary key, so writing the same path twice throws
                    // ArgumentException from Dictionary.Add.
                    _serviceConfigurationStorage.SerializedFiles.Add(filePath, streamCopy.ToArray());
                }
            }
        }

        public void RestoreFile(string filePath)
        {
            // File.Create truncates an existing file. The lookup happens before the file is opened,
            // so a path missing from the backup throws KeyNotFoundException and leaves the
            // file untouched.
            var fileData = _serviceConfigurationStorage.SerializedFiles[filePath];
            using (var stream = File.Create(filePath))
            {
                using (var streamCopy = new MemoryStream(fileData))
                {
                    streamCopy.CopyTo(stream);
                }
            }
        }

        public void WriteData(byte[] data, string name)
        {
            // A repeated name throws ArgumentException and keeps the first bytes. The array
            // reference is stored as given, so later changes by the caller show up in the backup.
            _serviceConfigurationStorage.SerializedData.Add(name, data);
        }

        public IEnumerable<string> GetDataEntries()
        {
            // This is a live view of the dictionary, so adding data while enumerating it throws
            // InvalidOperationException.
            return _serviceConfigurationStorage.SerializedData.Keys;
        }

        public byte[] ReadData(string name)
        {
            // An unknown name throws KeyNotFoundException.
            return _serviceConfigurationStorage.SerializedData[name];
        }

        public void WriteObject<T>(T obj, string name)
        {
            using (var stream = new MemoryStream())
            {
                var serializer = new DataContractSerializer(typeof(T));
                serializer.WriteObject(stream, obj);
                // Goes through WriteData, so object names and data names share one namespace in
                // SerializedData.
                WriteData(stream.ToArray(), name);
            }
        }

        public T ReadObject<T>(string name)
        {
            using (var stream = new MemoryStream(ReadData(name)))
            {
                // T must match the data contract used by WriteObject for this name, or ReadObject
                // throws SerializationException.
                var serializer = new DataContractSerializer(typeof(T));
                return (T)serializer.ReadObject(stream);
            }
        }

        public void Commit()
        {
            _committed = true;
        }

        public void WriteTo(ConfigurationBackupLocation location)
        {
            // Writes the entire parent storage, including every other service's entries.
            _parentContainer.WriteTo(location);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        
        protected virtual void Dispose(bool disposing)
        {
            // Removing the parent's entry drops everything any child for this service type wrote,
            // since all children for one type share the same storage object.
            if (disposing && !_committed)
            {
                _parentContainer.ClearServiceConfiguration(_serviceType);
            }
        }
        
        private readonly Type _serviceType;
        private readonly ServiceConfigurationStorage _serviceConfigurationStorage;
        private readonly ServicesConfigurationBackupContainer _parentContainer;
        private bool _committed;
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();
    }
}
