using System;
using System.Collections.Generic;
using Replay.ServiceHost.Contracts.Configuration;

namespace Replay.ServiceHost.Implementation.Configuration
{
    /// <summary>
    /// Reads from FakeConfigurationService.Settings. It can release the service's read lock when
    /// disposed.
    /// </summary>
    public class FakeConfigurationReader : IConfigurationReader
    {
        #region Fields

        FakeConfigurationService _service;
        bool _releaseReadLock;
        private bool _disposed;

        #endregion

        #region Constructors

        /// <summary>
        /// If releaseReadLock is false, the lock is not released here; the caller owns it.
        /// </summary>
        internal FakeConfigurationReader(FakeConfigurationService service, bool releaseReadLock)
        {
            _service = service;
            _releaseReadLock = releaseReadLock;
        }

        #endregion

        #region IConfigurationReader members

        /// <summary>
        /// Returns the configuration element with the specified type and name. If no such element is found a new instance of given type is returned, or its default value when it has no public parameterless constructor.
        /// </summary>
        /// <typeparam name="T">The type of setting to be returned.</typeparam>
        /// <param name="name">The name of the configuration element being read.</param>
        /// <returns>The value of the configuration element with given type and name.</returns>
        public T ReadSetting<T>(string name)
        {
            T result;

            // A missing setting gives a new T from its public parameterless constructor, not
            // default(T). A T without one, such as string, gives default(T).
            return TryReadSetting(name, out result) ? result : (typeof(T).IsValueType || typeof(T).GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance<T>() : default(T));
        }

        /// <summary>
        /// Returns the configuration element with the specified type and name. Returns a default value if no such configuration element is found.
        /// </summary>
        /// <typeparam name="T">The type of setting element return type</typeparam>
        /// <param name="name">The name of the configuration element being read.</param>
        /// <param name="value">The value of the configuration as given type.</param>
        /// <returns>Returns true is value of the configuration element with specified name was fonund.</returns>
        public bool TryReadSetting<T>(string name, out T value)
        {
            return _service.Settings.TryGetValue(name, out value);
        }

        public IDictionary<string, T> ReadAllSettings<T>()
        {
            return _service.Settings.GetAllValues<T>();
        }


        #endregion

        #region IDisposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // _disposed makes sure the read lock is released at most once, even if Dispose is
            // called again.
            if (disposing && !_disposed)
            {
                if (_releaseReadLock)
                {
                    _service.ReleaseReadLock();
                }

                _disposed = true;
            }
        }
        #endregion
    }
}
