/*
 * Keeps configuration in memory behind the same interface as the registry service: settings live
 * in a SettingsContainer, installer parameters in a concurrent dictionary, and child namespaces in
 * a plain dictionary of other services. Reads and writes go through GetReader and GetWriter, which
 * enter a shared ReaderWriterLockSlim and hand this service to the reader or writer.
 * FakeConfigurationWriter stages changes and calls CommitChanges, which updates the settings and
 * then raises change callbacks. Each callback runs on its own Task, and every such task is added
 * to CallbacksTasks so a caller can wait for them before checking results.
 */
namespace Replay.ServiceHost.Implementation.Configuration
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    using Replay.ServiceHost.Contracts.Configuration;

    /// <summary>
    /// Used as an in-memory fake or mock to substitute for the RegistryconfigurationService in unit tests and non-VMWare environment.
    /// </summary>
    public class FakeConfigurationService : IConfigurationService
    {
        /// <summary>
        /// Guards both callback collections; OnSettingChanged holds it while starting tasks, so a
        /// callback registered or removed concurrently does not alter a list being walked.
        /// </summary>
        private readonly object _callbacksLock = new object();

        private readonly SettingsContainer _settings = new SettingsContainer();

        /// <summary>
        /// Installer parameters are looked up by exact name; usage flags live here too, under the
        /// parameter name followed by UsageFlag.
        /// </summary>
        private readonly ConcurrentDictionary<string, object> _installerParameters = new ConcurrentDictionary<string, object>();

        private readonly List<Action<ConfigurationChange>> _globalChangeCallbacks = new List<Action<ConfigurationChange>>();

        /// <summary>
        /// Keyed by the T given at registration; each list holds
        /// Action&lt;ConfigurationChange&lt;T&gt;&gt; instances stored as Delegate.
        /// </summary>
        private readonly Dictionary<Type, List<Delegate>> _typeSpecificChangeCallbacks = new Dictionary<Type, List<Delegate>>();

        /// <summary>
        /// Only ever added to in this class, so it holds every callback task started over this
        /// instance's lifetime.
        /// </summary>
        private readonly List<Task> _callbacksTasks = new List<Task>();

        private readonly Dictionary<string, IConfigurationService> _childNamespaces = new Dictionary<string, IConfigurationService>();
        /// <summary>
        /// The lock access for the registry configuration.
        /// </summary>
        private ReaderWriterLockSlim _lock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

        public FakeConfigurationService()
        {
        }

        /// <summary>
        /// Settings whose value is null are skipped; child namespaces go in with Dictionary.Add, so
        /// two entries with the same name throw ArgumentException.
        /// </summary>
        public FakeConfigurationService(
            IEnumerable<KeyValuePair<string, object>> initialSettings, 
            IEnumerable<KeyValuePair<string, object>> installerParameters = null, 
            IEnumerable<KeyValuePair<string, IConfigurationService>> childNamespaces = null)
        {
            if (initialSettings != null)
            {
                foreach (var setting in initialSettings.Where(x => x.Value != null))
                {
                    this._settings.SetValue(setting.Key, setting.Value);
                }
            }

            if (installerParameters != null)
            {
                foreach (var installerParameter in installerParameters)
                {
                    this._installerParameters.AddOrUpdate(installerParameter.Key, installerParameter.Value, (key, value) => value);
                }
            }

            if (childNamespaces != null)
            {
                foreach (var childNamespace in childNamespaces)
                {
                    this._childNamespaces.Add(childNamespace.Key, childNamespace.Value);
                }
            }
        }

        /// <summary>
        /// Seeds exactly one setting; unlike the other constructor, a null value is passed to
        /// SetValue rather than skipped.
        /// </summary>
        public FakeConfigurationService(string name, object setting)
        {
            this._settings.SetValue(name, setting);
        }

        public string FullName
        {
            get
            {
                return string.Empty;
            }
        }

        public string RegistryBaseKeyName
        {
            get{
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns the live list, not a snapshot, so a callback task added while a caller
        /// enumerates it makes that enumeration throw InvalidOperationException.
        /// </summary>
        public IEnumerable<Task> CallbacksTasks
        {
            get
            {
                return this._callbacksTasks;
            }
        }

        public ConcurrentDictionary<string, object> InstallerParameters
        {
            get
            {
                return this._installerParameters;
            }
        }

        internal SettingsContainer Settings
        {
            get
            {
                return this._settings;
            }
        }

        public virtual void RegisterCallback(Action<ConfigurationChange> changedCallback)
        {
            lock (this._callbacksLock)
            {
                this._globalChangeCallbacks.Add(changedCallback);
            }
        }

        /// <summary>
        /// The key is typeof(T) as written by the caller, while OnSettingChanged looks up the
        /// runtime type of the new value, so a callback registered for object or an interface never
        /// fires for a string or a concrete class.
        /// </summary>
        public virtual void RegisterCallback<T>(Action<ConfigurationChange<T>> changedCallback)
        {
            lock (this._callbacksLock)
            {
                List<Delegate> callbacks;
                if (!this._typeSpecificChangeCallbacks.TryGetValue(typeof(T), out callbacks))
                {
                    callbacks = new List<Delegate>();
                    this._typeSpecificChangeCallbacks.Add(typeof(T), callbacks);
                }

                callbacks.Add(changedCallback);
            }
        }

        /// <summary>
        /// List.Remove drops only the first matching delegate, so a callback registered twice needs
        /// two calls to be fully removed.
        /// </summary>
        public virtual void UnregisterCallback(Action<ConfigurationChange> changedCallback)
        {
            lock (this._callbacksLock)
            {
                this._globalChangeCallbacks.Remove(changedCallback);
            }
        }

        public virtual void UnregisterCallback<T>(Action<ConfigurationChange<T>> changedCallback)
        {
            lock (this._callbacksLock)
            {
                List<Delegate> callbacks;
                if (this._typeSpecificChangeCallbacks.TryGetValue(typeof(T), out callbacks))
                {
                    callbacks.Remove(changedCallback);
                }
            }
        }

        /// <summary>
        /// The read lock entered here stays held after this returns and is exited through
        /// ReleaseReadLock, on the same thread as ReaderWriterLockSlim requires. Recursion is
        /// allowed, so one thread may hold several readers, but a thread holding a read lock that
        /// calls GetWriter gets a LockRecursionException, since read-to-write upgrade is refused
        /// even with recursion.
        /// </summary>
        public virtual IConfigurationReader GetReader()
        {
            this._lock.EnterReadLock();

            try
            {
                return new FakeConfigurationReader(this, true);
            }
            catch
            {
                // Exits the lock only when building the reader fails, so a failed call leaves no
                // lock held.
                this._lock.ExitReadLock();
                throw;
            }
        }

        /// <summary>
        /// The write lock blocks every other reader and writer until the returned writer is
        /// disposed, which calls ReleaseWriteLock.
        /// </summary>
        public virtual IConfigurationWriter GetWriter()
        {
            this._lock.EnterWriteLock();

            try
            {
                return new FakeConfigurationWriter(this);
            }
            catch
            {
                this._lock.ExitWriteLock();
                throw;
            }
        }

        /// <summary>
        /// An unknown name gets a new empty fake that is stored, so later calls with that name
        /// return the same instance; GetChildNamespace, by contrast, returns null and stores
        /// nothing.
        /// </summary>
        public virtual IConfigurationService OpenChildNamespace(string name)
        {
            if (!this._childNamespaces.ContainsKey(name))
            {
                this._childNamespaces.Add(name, new FakeConfigurationService());
            }

            return this._childNamespaces[name];
        }

        public virtual bool IsUnusedInstallerParameter(string registryParameterName, int usageBit)
        {
            var registryFlagName = string.Format(CultureInfo.InvariantCulture, "{0}UsageFlag", registryParameterName);
            object flagValue;
            if (!this._installerParameters.TryGetValue(registryFlagName, out flagValue))
            {
                return true;
            }

            // Example: stored flag 5 with usageBit 2 gives 5 & 2 = 0, so true; with usageBit 4 it
            // gives 4, so false. The stored value must be a boxed int or the cast throws.
            return (usageBit & (int)flagValue) == 0;
        }

        public virtual bool IsExistingInstallerParameter(string registryParameterName)
        {
            object value;
            return this._installerParameters.TryGetValue(registryParameterName, out value);
        }

        /// <summary>
        /// Reports true for any key and name, whatever the contents; IsKeyExisting below likewise.
        /// </summary>
        public virtual bool IsExistingParameter(string registryKey, string parameterName)
        {
            return true;
        }

        public bool IsKeyExisting()
        {
            return true;
        }

        public IEnumerable<IConfigurationService> OpenChildNamespaces()
        {
            return this._childNamespaces.Values;
        }

        public ICollection<string> GetSubkeyNames()
        {
            // Returns the dictionary's live key collection, so namespaces added later, for example
            // by OpenChildNamespace, appear in it.
            return this._childNamespaces.Keys;
        }

        /// <summary>
        /// usageBit is ignored and no usage flag is written; a missing name gives default(T), and a
        /// found value goes through DeepCopyAs&lt;T&gt;.
        /// </summary>
        public virtual T GetInstallerParameter<T>(string registryParameterName, int usageBit)
        {
            var returnValue = default(T);
            object registryParameterValue;
            if (this._installerParameters.TryGetValue(registryParameterName, out registryParameterValue))
            {
                returnValue = registryParameterValue.DeepCopyAs<T>();
            }

            return returnValue;
        }

        public virtual IConfigurationService GetChildNamespace(string name)
        {
            IConfigurationService service;
            if (this._childNamespaces.TryGetValue(name, out service))
            {
                return service;
            }

            return null;
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void SetChildNamespace(string name, IConfigurationService configurationService)
        {
            this._childNamespaces[name] = configurationService;
        }

        internal void ReleaseReadLock()
        {
            this._lock.ExitReadLock();
        }

        internal void ReleaseWriteLock()
        {
            this._lock.ExitWriteLock();
        }

        /// <summary>
        /// Applies changes in the order the collection yields them. A null NewValue removes the
        /// entry without any callback; any other value is stored before its callbacks are started.
        /// </summary>
        internal void CommitChanges(ICollection<RegistryConfigurationChange> pendingChanges)
        {
            foreach (var change in pendingChanges)
            {
                if (change.NewValue != null)
                {
                    this._settings.SetValue(change.EntryName, change.NewValue);
                    this.OnSettingChanged(change.EntryName, change.NewValue, change.OriginalValue);
                }
                else
                {
                    this._settings.RemoveValue(change.EntryName);
                }
            }
        }

        private void OnSettingChanged(string name, object newValue, object oldValue)
        {
            lock (this._callbacksLock)
            {
                foreach (var globalCallback in this._globalChangeCallbacks)
                {
                    this.CallChangeCallback(name, newValue, oldValue, globalCallback);
                }

                List<Delegate> typeSpecificCallbacks;
                // Lookup uses the exact runtime type: a string value reaches only callbacks
                // registered with RegisterCallback<string>.
                var newValueType = newValue.GetType();
                if (this._typeSpecificChangeCallbacks.TryGetValue(newValueType, out typeSpecificCallbacks))
                {
                    foreach (var typeSpecificCallback in typeSpecificCallbacks)
                    {
                        this.CallChangeCallback(name, newValue, oldValue, typeSpecificCallback);
                    }
                }
            }
        }

        /// <summary>
        /// Chosen for type-specific callbacks because they are typed Delegate. It builds
        /// ConfigurationChange&lt;T&gt; for the runtime type of newValue through its (string, T, T)
        /// constructor, passing oldValue before newValue. Exceptions stay inside the task and
        /// surface only when a caller waits on CallbacksTasks.
        /// </summary>
        private void CallChangeCallback(string name, object newValue, object oldValue, Delegate callback)
        {
            var task = Task.Factory.StartNew(
                () =>
                    {
                        var configurationChange = typeof(ConfigurationChange<>).MakeGenericType(
                            newValue.GetType()).GetConstructor(
                            new[] { typeof(string), newValue.GetType(), newValue.GetType() }).Invoke(
                            new[] { (object)name, oldValue, newValue });
                        callback.DynamicInvoke(new[] { configurationChange });
                    });

            this._callbacksTasks.Add(task);
        }


        /// <summary>
        /// Overload resolution picks this one for global callbacks, whose static type is
        /// Action&lt;ConfigurationChange&gt;.
        /// </summary>
        private void CallChangeCallback(string name, object newValue, object oldValue, Action<ConfigurationChange> callback)
        {
            var task = Task.Factory.StartNew(
                () =>
                    {
                        callback.DynamicInvoke(new[] { new ConfigurationChange(name, oldValue, newValue) });
                    });
            this._callbacksTasks.Add(task);
        }

        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this._lock != null)
                {
                    this._lock.Dispose();
                }
            }
            this._lock = new ReaderWriterLockSlim();
        }
    }
}
