/*
 * Gives read-only access to a RegistryConfigurationService by forwarding each read to its internal
 * entry methods. Dispose exits the service's read lock only when constructed with releaseReadLock
 * true, as GetReader does, and _disposed keeps that exit to a single time.
 */
namespace Replay.ServiceHost.Implementation.Configuration
{
    using System.Collections.Generic;

    using Replay.ServiceHost.Contracts.Configuration;

    public sealed class RegistryConfigurationReader : IConfigurationReader
    {
        private readonly RegistryConfigurationService _service;

        /// <summary>
        /// When false, Dispose leaves the service's read lock untouched.
        /// </summary>
        private readonly bool _releaseReadLock;

        private bool _disposed;

        public RegistryConfigurationReader(RegistryConfigurationService service, bool releaseReadLock)
        {
            this._service = service;
            this._releaseReadLock = releaseReadLock;
        }

        /// <summary>
        /// An absent entry yields a new instance of T or default(T) rather than a failure; use
        /// TryReadSetting to detect absence.
        /// </summary>
        public T ReadSetting<T>(string name)
        {
            return this._service.ReadSingleEntry<T>(name);
        }

        public bool TryReadSetting<T>(string name, out T value)
        {
            return this._service.TryReadSingleEntry(name, out value);
        }

        public IDictionary<string, T> ReadAllSettings<T>()
        {
            return this._service.ReadAllEntries<T>();
        }

        public void Dispose()
        {
            if (!this._disposed)
            {
                if (this._releaseReadLock)
                {
                    this._service.ReleaseReadLock();
                }

                this._disposed = true;
            }
        }
    }
}
