/*
 * Keeps a set of configuration entries keyed by Guid in two places: an in-memory concurrent
 * dictionary and a child configuration namespace where each entry is stored under its Id string.
 * Initialize loads every stored setting into the dictionary and calls OnEntryConfigurationSet for
 * each one. AddOrUpdateEntry and DeleteEntry take the stored old value, pack it with the new value
 * into a ConfigurationChange, and pass it to ApplyConfigurationChange. That method updates both
 * stores, runs the set or deleted hook and then a Notify hook, and rolls back if any of these
 * fails. Backup saves all entries as a list, and restore replaces the current entries with the
 * saved ones.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Reactive.Disposables;
using System.Threading;

using Replay.ServiceHost.Contracts.Configuration;
using Replay.ServiceHost.Contracts.Services;
using Replay.ServiceHost.Implementation.Configuration;

namespace Replay.ServiceHost.Implementation.Services
{


    public abstract class MultielementConfigurableService<TEntryConfiguration> : BaseService, IMultielementConfigurableService<TEntryConfiguration>
        where TEntryConfiguration : class, IRecognizableObject
    {
        private readonly IConfigurationService _configurationService;

        protected abstract void OnEntryConfigurationSet(TEntryConfiguration configuration);

        protected abstract void OnEntryConfigurationDeleted(TEntryConfiguration configuration);

        /// <summary>
        /// Recursion is allowed so a subclass hook that runs while a write lock is held can still
        /// take ReadLock or WriteLock on the same thread.
        /// </summary>
        private readonly ReaderWriterLockSlim _configurationLockSlim = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
        private readonly ConcurrentDictionary<Guid, TEntryConfiguration> _configuration = new ConcurrentDictionary<Guid, TEntryConfiguration>();

        protected MultielementConfigurableService(IConfigurationService configurationService, string configurationName)
        {
            // All settings this service reads and writes live under the child namespace named by
            // configurationName, so entry keys are plain Guid strings.
            _configurationService = configurationService.OpenChildNamespace(configurationName);
        }


        public override void Initialize()
        {
            try
            {
                // The write lock is held for the whole load, so readers never see a half-filled
                // dictionary.
                _configurationLockSlim.EnterWriteLock();

                IDictionary<string, TEntryConfiguration> serviceConfigurations = null;
                using (var reader = _configurationService.GetReader())
                {
                    serviceConfigurations = reader.ReadAllSettings<TEntryConfiguration>();
                }


                // Initialize adds or overwrites entries but never removes dictionary entries that
                // have no stored setting.
                foreach (var pair in serviceConfigurations)
                {
                    // A key that is not a Guid makes Guid.Parse throw, which stops the load;
                    // entries read before it stay in the dictionary and have already been passed
                    // to OnEntryConfigurationSet.
                    var id = Guid.Parse(pair.Key);
                    var entry = pair.Value;

                    _configuration[id] = entry;
                    OnEntryConfigurationSet(entry);
                }
            }
            finally
            {
                _configurationLockSlim.ExitWriteLock();
            }
        }

        public IEnumerable<TEntryConfiguration> GetAllEntryConfigurations()
        {
            try
            {
                _configurationLockSlim.EnterReadLock();

                return _configuration.Select(pair => pair.Value.DeepCopy());
            }
            finally
            {
                _configurationLockSlim.ExitReadLock();
            }
        }

        public bool ContainsEntry(Guid id)
        {
            try
            {
                _configurationLockSlim.EnterReadLock();

                TEntryConfiguration result;
                return _configuration.TryGetValue(id, out result);
            }
            finally
            {
                _configurationLockSlim.ExitReadLock();
            }
        }

        public TEntryConfiguration GetEntryConfiguration(Guid id)
        {
            try
            {
                _configurationLockSlim.EnterReadLock();
                // An unknown id makes the indexer throw KeyNotFoundException, so callers unsure of
                // the id should check ContainsEntry first.
                return _configuration[id].DeepCopy();
            }
            finally
            {
                _configurationLockSlim.ExitReadLock();
            }
        }


        public void AddOrUpdateEntry(TEntryConfiguration entry)
        {
            try
            {
                _configurationLockSlim.EnterWriteLock();

                CheckEntryConfiguration(entry);

                // OldValue is read from the configuration store, not from the dictionary. When no
                // setting exists for the Id it is null, and the change is treated as an add.
                var change = new ConfigurationChange<TEntryConfiguration>
                {
                    NewValue = entry.DeepCopy(),
                    OldValue = GetStoredValue(entry.Id)
                };

                ApplyConfigurationChange(change);
            }
            finally
            {
                _configurationLockSlim.ExitWriteLock();
            }
        }

        public void DeleteEntry(Guid id)
        {
            try
            {
                _configurationLockSlim.EnterWriteLock();

                var change = new ConfigurationChange<TEntryConfiguration>
                {
                    NewValue = null,
                    OldValue = GetStoredValue(id)
                };

                // Deleting an Id that has no stored setting throws before any store is touched.
                if (change.OldValue == null)
                {
                    throw new InvalidOperationException("Trying to delete missing record");
                }

                ApplyConfigurationChange(change);
            }
            finally
            {
                _configurationLockSlim.ExitWriteLock();
            }
        }

        public virtual void SaveConfiguration(IServicesConfigurationBackupContainer servicesConfigurationBackupContainer)
        {
            var entryConfigurations = GetAllEntryConfigurations().ToList<TEntryConfiguration>();
            servicesConfigurationBackupContainer.WriteConfiguration(entryConfigurations);
        }

        public virtual void RestoreConfiguration(IServicesConfigurationBackupContainer servicesConfigurationBackupContainer)
        {
            //Remove registration for all devices
            foreach (var item in GetAllEntryConfigurations())
            {
                DeleteEntry(item.Id);
            }

            var entryConfigurations = servicesConfigurationBackupContainer.ReadConfiguration<List<TEntryConfiguration>>();
            if (entryConfigurations != null)
            {
                foreach (var item in entryConfigurations)
                {
                    AddOrUpdateEntry(item);
                }
            }

            // Initialize reloads every setting from the store, so OnEntryConfigurationSet runs a
            // second time for each restored entry, after the call AddOrUpdateEntry already made.
            Initialize();
        }

        protected virtual void CheckEntryConfiguration(TEntryConfiguration configuration)
        {
            if (configuration == null)
            {
                throw new ArgumentNullException(nameof(configuration));
            }
        }

        /// <summary>
        /// The Notify hooks run after both stores and the set or deleted hook have been updated,
        /// while the write lock is still held. An exception from one of them triggers the rollback
        /// in ApplyConfigurationChange.
        /// </summary>
        protected virtual void NotifyEntryAdded(TEntryConfiguration newValue)
        {
        }

        protected virtual void NotifyEntryChanged(ConfigurationChange<TEntryConfiguration> change)
        {
        }

        protected virtual void NotifyEntryDeleted(TEntryConfiguration oldValue)
        {
        }


        /// <summary>
        /// Gives subclasses a using-scope: the lock is entered here and released when the returned
        /// object is disposed.
        /// </summary>
        protected IDisposable ReadLock()
        {
            _configurationLockSlim.EnterReadLock();
            return Disposable.Create(_configurationLockSlim.ExitReadLock);
        }

        protected IDisposable WriteLock()
        {
            _configurationLockSlim.EnterWriteLock();
            return Disposable.Create(_configurationLockSlim.ExitWriteLock);
        }

        private void ApplyConfigurationChange(ConfigurationChange<TEntryConfiguration> change)
        {
            try
            {
                if (change.NewValue != null)
                {
                    AddOrUpdate(change.NewValue);

                    if (change.OldValue == null)
                    {
                        NotifyEntryAdded(change.NewValue);
                    }
                    else
                    {
                        NotifyEntryChanged(change);
                    }
                }
                else
                {
                    Delete(change.OldValue);

                    NotifyEntryDeleted(change.OldValue);
                }
            }
            catch (Exception)
            {
                // Rollback example: adding a new id X whose NotifyEntryAdded throws has a null
                // OldValue. Delete(NewValue) then removes X from both stores and calls
                // OnEntryConfigurationDeleted, and the exception is rethrown. For an update or
                // delete, the old value is written back instead.
                if (change.OldValue != null)
                {
                    AddOrUpdate(change.OldValue);
                }
                else
                {
                    Delete(change.NewValue);
                }

                throw;
            }
        }

        private TEntryConfiguration GetStoredValue(Guid id)
        {
            TEntryConfiguration result;
            if (!_configurationService.TryReadSingleSetting(id.ToString(), out result))
            {
                return null;
            }

            return result;
        }

        private void AddOrUpdate(TEntryConfiguration entry)
        {
            // The dictionary is updated before the store write, so if the write throws, the catch
            // in ApplyConfigurationChange puts the prior state back.
            _configuration[entry.Id] = entry;
            _configurationService.WriteSingleSetting(entry.Id.ToString(), entry);

            OnEntryConfigurationSet(entry);
        }

        private void Delete(TEntryConfiguration entry)
        {
            TEntryConfiguration notNeeded;
            // TryRemove does nothing for a missing key, so Delete also works as the rollback for
            // an add that failed before reaching the dictionary.
            _configuration.TryRemove(entry.Id, out notNeeded);
            _configurationService.DeleteSingleSetting(entry.Id.ToString());

            OnEntryConfigurationDeleted(entry);
        }
    }
}
