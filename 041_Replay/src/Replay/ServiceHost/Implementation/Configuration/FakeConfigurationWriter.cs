/*
 * Stages writes and deletes for a FakeConfigurationService in memory until CommitChanges, keyed by
 * setting name so the last staged change for a name wins. Reads through the writer check staged
 * changes first and fall back to the service's committed settings. CommitChanges hands all staged
 * changes to the service and clears them; Dispose discards whatever is still staged and exits the
 * write lock that GetWriter took, so changes not committed before disposal are lost.
 */
namespace Replay.ServiceHost.Implementation.Configuration
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;

    using Replay.ServiceHost.Contracts.Configuration;

    /// <summary>
    /// Used as a fake configuration writer.
    /// </summary>
    public class FakeConfigurationWriter : IConfigurationWriter
    {
        private readonly FakeConfigurationService _service;

        private bool _disposed;

        /// <summary>
        /// A delete is stored as a change with NewValue null; a later write to the same name
        /// replaces it, and the reverse.
        /// </summary>
        private readonly ConcurrentDictionary<string, RegistryConfigurationChange> _pendingChanges = new ConcurrentDictionary<string, RegistryConfigurationChange>();

        internal FakeConfigurationWriter(FakeConfigurationService service)
        {
            this._service = service;
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        public T ReadSetting<T>(string name)
        {
            T value;
            if (!this.TryReadSetting(name, out value))
            {
                // A missing setting yields a new instance, or default(T) when T has no public
                // parameterless constructor, as string has none.
                return typeof(T).IsValueType || typeof(T).GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance<T>() : default(T);
            }

            return value;
        }

        public bool TryReadSetting<T>(string name, out T value)
        {
            RegistryConfigurationChange pendingChange;
            if (this._pendingChanges.TryGetValue(name, out pendingChange))
            {
                // A pending delete has NewValue null and reports the setting as missing.
                if (pendingChange.NewValue == null)
                {
                    value = default(T);
                    return false;
                }

                value = pendingChange.NewValue.DeepCopyAs<T>();
                return true;
            }
         
            // With nothing staged for this name, the committed value in the service's settings
            // decides the result.
            return this._service.Settings.TryGetValue(name, out value);
        }

        public IDictionary<string, T> ReadAllSettings<T>()
        {
            var settings = this._service.Settings.GetAllValues<T>();

            // Pending values overlay committed ones, and pending deletes are removed from the
            // result.
            foreach (var change in this._pendingChanges.Where(change => change.Value.NewValue == null))
            {
                settings.Remove(change.Key);
            }

            // Only staged values whose runtime type is T are added; a staged value of another type
            // leaves any committed entry of the same name in the result.
            foreach (var change in this._pendingChanges.Where(change => change.Value.NewValue is T))
            {
                settings[change.Key] = change.Value.NewValue.DeepCopyAs<T>();
            }

            return settings;
        }

        public void WriteSetting<T>(string name, T value)
        {
            this.StageAddOrUpdate(name, value);
        }

        public void WriteAllSettings<T>(IDictionary<string, T> settings)
        {
            foreach (var keyValuePair in settings)
            {
                this.WriteSetting(keyValuePair.Key, keyValuePair.Value);
            }
        }

        public void DeleteSetting(string name)
        {
            this.StageDelete(name);
        }

        /// <summary>
        /// The writer keeps the write lock after committing and can stage and commit again until
        /// disposed.
        /// </summary>
        public void CommitChanges()
        {
            this._service.CommitChanges(this._pendingChanges.Values);
            this._pendingChanges.Clear();
        }

        public void RevertChanges()
        {
            this._pendingChanges.Clear();
        }

        /// <summary>
        /// _disposed makes a second Dispose a no-op, so the write lock is exited only once; exiting
        /// it again would throw SynchronizationLockException. It must run on the thread that called
        /// GetWriter.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this._disposed)
            {
                this.RevertChanges();
                this._service.ReleaseWriteLock();
                this._disposed = true;
            }
        }

        /// <summary>
        /// OriginalValue is read from the committed settings at staging time, null when absent, and
        /// later reaches callbacks as the old value; NewValue goes through DeepCopy.
        /// </summary>
        private void StageAddOrUpdate<T>(string name, T newValue)
        {
            var change = new RegistryConfigurationChange
                             {
                                 EntryName = name,
                                 NewValue = newValue.DeepCopy()
                             };

            T value;
            if (this._service.Settings.TryGetValue(name, out value))
            {
                change.OriginalValue = value;
            }
            else
            {
                change.OriginalValue = null;
            }

            this._pendingChanges[name] = change;
        }

        private void StageDelete(string name)
        {
            // No OriginalValue is recorded; the service's CommitChanges removes the entry and
            // raises no callback for it.
            this._pendingChanges[name] = new RegistryConfigurationChange { EntryName = name, NewValue = null };
        }
    }
}
