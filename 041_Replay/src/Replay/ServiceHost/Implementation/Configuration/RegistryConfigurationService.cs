namespace Replay.ServiceHost.Implementation.Configuration
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;

    using Microsoft.Win32;

    using Replay.Logging;
    using Replay.ServiceHost.Contracts.Configuration;
    using Replay.ServiceHost.Implementation.Configuration.Serializing;
    using Replay.ServiceHost.Implementation.Resources;

    /// <summary>
    /// The registry based configuration service.
    /// </summary>
    public sealed class RegistryConfigurationService : IConfigurationService
    {
        /// <summary>
        /// Example: parameter "Foo" keeps its usage bits in the value "FooUsageFlag".
        /// </summary>
        private const string RegistryFlagNameTemplate = "{0}UsageFlag";

        /// <summary>
        /// Installer parameters live in an InstallerParameters subkey of this service's key.
        /// </summary>
        private const string RegistryKeyTemplate = @"{0}\InstallerParameters";

        private static readonly ILogger Logger = LoggerFactory.Instance.GetCurrentClassLogger();

        private readonly List<Action<ConfigurationChange>> _globalChangeCallbacks = new List<Action<ConfigurationChange>>();

        private readonly Dictionary<Type, List<Delegate>> _typeSpecificChangeCallbacks = new Dictionary<Type, List<Delegate>>();

        private readonly object _callbacksLock = new object();

        private readonly IRegistrySerializer _registrySerializer;

        private readonly string _registryKey;

        private readonly string _registryBaseKeyName;

        private readonly RegistryKey _registryBaseKey;
        /// <summary>
        /// The lock access for the registry configuration.
        /// </summary>
        private ReaderWriterLockSlim _lock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

        /// <summary>
        /// A value indicating whether this instance was successfully disposed.
        /// </summary>
        private bool _disposed;

        public RegistryConfigurationService(string registryKey, IRegistrySerializer registrySerializer, string registryBaseKey = "LocalMachine")
        {
            this._registryKey = registryKey;
            this._registryBaseKeyName = registryBaseKey;
            this._registrySerializer = registrySerializer;
            this._registryBaseKey = RegistryKeyActions.GetBaseRegistryKey(registryBaseKey);
        }

        public string FullName
        {
            get
            {
                return this._registryKey;
            }
        }

        public string RegistryBaseKeyName
        {
            get
            {
                return this._registryBaseKeyName;
            }
        }

        private string CurrentNamespace
        {
            get
            {
                return this._registryBaseKeyName + @"\" + this._registryKey;
            }
        }

        /// <summary>
        /// Registers a callback to be invoked whenever any setting in this service is changed.
        /// </summary>
        /// <param name="changedCallback">The change callback.</param>
        public void RegisterCallback(Action<ConfigurationChange> changedCallback)
        {
            lock (this._callbacksLock)
            {
                this._globalChangeCallbacks.Add(changedCallback);
            }
        }

        /// <summary>
        /// Registers a callback for a specific type.
        /// </summary>
        /// <param name="changedCallback">The callback to call.</param>
        /// <typeparam name="T">The type of configuration setting to callback on change for.</typeparam>
        public void RegisterCallback<T>(Action<ConfigurationChange<T>> changedCallback)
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
        /// Unregisters a callback from the global callbacks, least the call back be retained and prevent the object it is bound to from being GC'd.
        /// </summary>
        /// <param name="changedCallback">The callback to unregister.</param>
        /// <remarks>
        /// Stale callbacks are not removed by the configuration service automatically. If a service is to be used by many subscribers then it's important for
        /// references to the callbacks to be removed from the configuration service after they are no longer required.
        /// </remarks>
        public void UnregisterCallback(Action<ConfigurationChange> changedCallback)
        {
            lock (this._callbacksLock)
            {
                this._globalChangeCallbacks.Remove(changedCallback);
            }
        }

        /// <summary>
        /// Unregisters a callback from the registry.
        /// </summary>
        /// <param name="changedCallback">The callback to unregister.</param>
        /// <remarks>
        /// Stale callbacks are not removed by the configuration service automatically. If a service is to be used by many subscribers then it's important for
        /// references to the callbacks to be removed from the configuration service after they are no longer required.
        /// </remarks>
        public void UnregisterCallback<T>(Action<ConfigurationChange<T>> changedCallback)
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
        /// Opens a new configuration reader for this registry namespace.
        /// </summary>
        /// <returns>A new configuration reader for this namespace.</returns>
        public IConfigurationReader GetReader()
        {
            // The lock stays held after return; the reader releases it on dispose, and it is
            // released here only if construction throws.
            this._lock.EnterReadLock();

            try
            {
                return new RegistryConfigurationReader(this, true);
            }
            catch
            {
                this.ReleaseReadLock();
                throw;
            }
        }

        /// <summary>
        /// Opens a new configuration writer for this registry namespace.
        /// </summary>
        /// <returns>A new configuration writer for this namespace.</returns>
        public IConfigurationWriter GetWriter()
        {
            // Held until the writer is disposed; an undisposed writer blocks all other readers and
            // writers of this instance.
            this._lock.EnterWriteLock();

            try
            {
                return new RegistryConfigurationWriter(this);
            }
            catch
            {
                this.ReleaseWriteLock();
                throw;
            }
        }

        /// <summary>
        /// Opens a child registry namespace for configuration.
        /// </summary>
        /// <param name="name">The name of the child namespace to open.</param>
        /// <returns>The configuration service for the requested child namespace.</returns>
        public IConfigurationService OpenChildNamespace(string name)
        {
            // Empty or whitespace names are rejected since they would resolve to this service's
            // own key.
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new ArgumentException(ServiceHostImplementationLocalization.ChildNamespaceNameMustNotBeEmptyExceptionString, "name");
            }

            RegistryConfigurationService childService = null;
            try
            {
                // Each child gets its own lock, so locking a parent does not lock its children.
                childService = new RegistryConfigurationService(this._registryKey + @"\" + name, this._registrySerializer, this._registryBaseKeyName);

                return childService;
            }
            catch
            {
                if (childService != null)
                {
                    childService.Dispose();
                }

                throw;
            }
        }
 
        public bool IsExistingInstallerParameter(string registryParameterName)
        {
            var configurationRegistryKey = string.Format(CultureInfo.InvariantCulture, RegistryKeyTemplate, this._registryKey);
            return this.IsExistingParameter(configurationRegistryKey, registryParameterName);
        }

        /// <summary>
        /// Returns a value indicating whether the given usage bit for a registry parameter is unused. If the usage bit is unused, then the call site 
        /// should return back the parameter for further cunsuming. Otherwise, if the bit is used, then the parameter should not be returned back.
        /// </summary>
        /// <param name="registryParameterName">The parameter from the registry.</param>
        /// <param name="usageBit">The usage bit to test and set as used.</param>
        /// <returns>True if the give usage bit wasn't used and the parameter can be consumed at the call site.</returns>
        public bool IsUnusedInstallerParameter(string registryParameterName, int usageBit)
        {
            var registryFlagName = string.Format(CultureInfo.InvariantCulture, RegistryFlagNameTemplate, registryParameterName);
            var configurationRegistryKey = string.Format(CultureInfo.InvariantCulture, RegistryKeyTemplate, this._registryKey);
            // Opened writable even though this method only reads.
            using (var configurationKey = RegistryKeyActions.OpenSubKey(this._registryBaseKey, configurationRegistryKey, true))
            {
                if (configurationKey != null)
                {
                    // A missing parameter counts as used, so callers will not try to consume it.
                    if (configurationKey.GetValue(registryParameterName, null) == null)
                    {
                        return false;
                    }

                    // The parameter exists but no bit has been set yet.
                    if (configurationKey.GetValue(registryFlagName) == null)
                    {
                        return true;
                    }

                    // Example: stored flag 3 and usageBit 4 give 3 & 4 = 0, unused; usageBit 2
                    // gives 2, used.
                    return (GetRegistryFlagValue(configurationKey, registryFlagName) & usageBit) == 0;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns a value indicating whether the installer parameter exists in the registry. It does not
        /// change the usage flag in the registry like GetInstallerParameter is doing.
        /// </summary>
        /// <param name="registryKey">The key to test in.</param>
        /// <param name="parameterName">Name of the parameter to query for.</param>
        /// <returns>True if the parameter exists in the registry, false otherwise.</returns>
        public bool IsExistingParameter(string registryKey, string parameterName)
        {
            using (var configurationKey = RegistryKeyActions.OpenSubKey(this._registryBaseKey, registryKey, false))
            {
                if (configurationKey != null)
                {
                    return configurationKey.GetValue(parameterName) != null;
                }
            }
            return false;
        }

        public bool IsKeyExisting()
        {
            using (var configurationKey = RegistryKeyActions.OpenSubKey(this._registryBaseKey, this._registryKey, false))
            {
                return configurationKey != null;
            }
        }

        public IEnumerable<IConfigurationService> OpenChildNamespaces()
        {
            // The subkey list is read before the key is disposed; the Select over that array runs
            // lazily and opens no registry handle.
            using (var registryKey = this._registryBaseKey.OpenSubKey(this._registryKey))
            {
                if (registryKey == null)
                {
                    return Enumerable.Empty<IConfigurationService>();
                }

                // Children are created on enumeration, so each pass yields new service instances.
                return registryKey.GetSubKeyNames().Select(this.OpenChildNamespace);
            }
        }

        public ICollection<string> GetSubkeyNames()
        {
            using (RegistryKey registryKey = this._registryBaseKey.OpenSubKey(this._registryKey))
            {
                if (registryKey == null)
                {
                    return new Collection<string>();
                }

                return registryKey.GetSubKeyNames();
            }
        }

        /// <summary>
        /// This funciton will return the parameter value from the registry
        /// (if found, converted to type T) and will also mark the entry in the registry
        /// with the given flag to signal the specifyed usage bit has been used 
        /// (if not already used).
        /// This should be used for parameters that require removal from the registry after
        /// usage because they exist signle-use installation intructions.
        /// </summary>
        /// <param name="registryParameterName">Name of the registry parameter.</param>
        /// <param name="usageBit">The usage bit.</param>
        /// <returns>The value of the parameter or default value of T if the parameter does not exist.</returns>
        public T GetInstallerParameter<T>(string registryParameterName, int usageBit)
        {
            var returnValue = default(T);

            var registryFlagName = string.Format(CultureInfo.InvariantCulture, RegistryFlagNameTemplate, registryParameterName);
            var configurationRegistryKey = string.Format(CultureInfo.InvariantCulture, RegistryKeyTemplate, this._registryKey);
            using (var configurationKey = RegistryKeyActions.OpenSubKey(this._registryBaseKey, configurationRegistryKey, true))
            {
                if (configurationKey == null)
                {
                    return returnValue;
                }

                // A missing or non-integer flag reads as 0, so the first use starts from no bits.
                var registryFlagValue = GetRegistryFlagValue(configurationKey, registryFlagName);
                var registryParameterValue = configurationKey.GetValue(registryParameterName);
                if (registryParameterValue != null)
                {
                    // Convert.ChangeType needs T to be IConvertible-compatible with the stored
                    // value and throws otherwise, leaving the flag unchanged.
                    returnValue = (T)Convert.ChangeType(registryParameterValue, typeof(T), CultureInfo.InvariantCulture);

                    // Sets the bit only after a value is found and converted; repeated reads
                    // return the value again, and only IsUnusedInstallerParameter reports the bit.
                    configurationKey.SetValue(registryFlagName, registryFlagValue | usageBit);
                }
            }

            return returnValue;
        }

        public void Dispose()
        {
            if (!this._disposed)
            {
                if (this._lock != null)
                {
                    this._lock.Dispose();
                    // Set to null, so any reader or writer released after disposal throws
                    // NullReferenceException in ReleaseReadLock or ReleaseWriteLock.
                    this._lock = null;
                }
                this._disposed = true;
            }
        }

        internal bool TryReadSingleEntry<T>(string name, out T value)
        {
            try
            {
                // Any exception, including a failed cast on a non-null value, is logged and turned
                // into false with default(T).
                var returnValue = this.ReadSingleEntry(name, typeof(T));

                if (returnValue != null)
                {
                    value = (T)returnValue;
                    return true;
                }
            }
            catch (Exception exception)
            {
                this.LogReadingException(exception, name, typeof(T));
            }

            value = default(T);
            return false;
        }

        internal T ReadSingleEntry<T>(string name)
        {
            var returnValue = this.ReadSingleEntry(name, typeof(T));

            if (returnValue == null)
            {
                // An absent key or entry yields a new instance, or default(T) when T has no public
                // parameterless constructor, as string has none.
                return typeof(T).IsValueType || typeof(T).GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance<T>() : default(T);
            }

            return (T)returnValue;
        }

        internal object ReadSingleEntry(string name, Type type)
        {
            using (var configurationKey = RegistryKeyActions.OpenSubKey(this._registryBaseKey, this._registryKey, false))
            {
                if (configurationKey == null)
                {
                    return null;
                }

                try
                {
                    return this._registrySerializer.Deserialize(type, configurationKey, name);
                }
                catch (InvalidOperationException exception)
                {
                    // Only InvalidOperationException is mapped to null here; other serializer
                    // exceptions propagate to the caller.
                    RegistryConfigurationService.Logger.WarnException(exception, "Failed to read configuration entry '{0}'", name);
                    return null;
                }
            }
        }

        internal IDictionary<string, T> ReadAllEntries<T>()
        {
            using (var configurationKey = RegistryKeyActions.OpenSubKey(this._registryBaseKey, this._registryKey, false))
            {
                var type = typeof(T);
                var dictionary = new Dictionary<string, T>();
                if (configurationKey != null)
                {
                    // Entries are enumerated as subkeys, so entries the serializer stores as plain
                    // values are not listed.
                    foreach (var subKeyName in configurationKey.GetSubKeyNames())
                    {
                        try
                        {
                            var value = this._registrySerializer.Deserialize(type, configurationKey, subKeyName);
                            if (value != null)
                            {
                                dictionary.Add(subKeyName, (T)value);
                            }
                        }
                        catch (TypesMismatchException exception)
                        {
                            // Only type mismatches are skipped; any other exception aborts the
                            // whole read.
                            LogReadingException(exception, subKeyName, typeof(T));
                        }
                    }
                }

                return dictionary;
            }
        }


        internal void CommitChanges(ICollection<RegistryConfigurationChange> pendingChanges)
        {
            // Creates the key if absent so the first commit to a new namespace succeeds.
            using (var configurationKey = RegistryKeyActions.CreateSubKey(this._registryBaseKey, this._registryKey))
            {
                foreach (var change in pendingChanges)
                {
                    var entryName = change.EntryName;
                    var newValue = change.NewValue;

                    // A null value is handed to the serializer as is; it raises no callback below.
                    this._registrySerializer.Serialize(newValue, configurationKey, entryName);

                    // Callbacks fire per entry as it is written, so one failing later in the loop
                    // leaves earlier entries written and already notified.
                    if (newValue != null)
                    {
                        this.OnSettingChanged(
                            entryName,
                            newValue,
                            change.OriginalValue);
                    }
                }
            }


        }

        internal void Rollback(ICollection<RegistryConfigurationChange> attemptedChanges)
        {
            using (var configurationKey = RegistryKeyActions.CreateSubKey(this._registryBaseKey, this._registryKey))
            {
                if (configurationKey != null)
                {
                    foreach (var change in attemptedChanges)
                    {
                        var entryName = change.EntryName;
                        var originalValue = change.OriginalValue;

                        // Writes back each original value; an entry that did not exist has
                        // OriginalValue null, passed to the serializer like a delete.
                        this._registrySerializer.Serialize(originalValue, configurationKey, entryName);
                    }
                }
            }
        }

        internal void ReleaseReadLock()
        {
            this._lock.ExitReadLock();
        }

        internal void ReleaseWriteLock()
        {
            this._lock.ExitWriteLock();
        }

        private void LogReadingException(Exception exception, string name, Type type)
        {
            var message = FormatExceptionMessage("Reading of configuration entry from registry has failed", name, type);
            RegistryConfigurationService.Logger.ErrorException(exception, message);
        }

        private string FormatExceptionMessage(string exceptionCase, string name, Type type)
        {
            return new StringBuilder()
                             .AppendLine(exceptionCase)
                             .Append("Entry name: ")
                             .AppendLine(name)
                             .Append("Entry type")
                             .AppendLine(type.FullName)
                             .Append("Registry key")
                             .AppendLine(this.CurrentNamespace)
                             .ToString();
        }
        private void OnSettingChanged(string name, object newValue, object oldValue)
        {
            lock (this._callbacksLock)
            {
                foreach (var globalCallback in this._globalChangeCallbacks)
                {
                    CallChangeCallback(name, newValue, oldValue, globalCallback);
                }

                List<Delegate> typeSpecificCallbacks;
                // Matched on exact runtime type, so callbacks registered for a base type or
                // interface are not called.
                var newValueType = newValue.GetType();
                if (this._typeSpecificChangeCallbacks.TryGetValue(newValueType, out typeSpecificCallbacks))
                {
                    foreach (var typeSpecificCallback in typeSpecificCallbacks)
                    {
                        CallChangeCallback(name, newValue, oldValue, typeSpecificCallback);
                    }
                }
            }
        }

        private static void CallChangeCallback(string name, object newValue, object oldValue, Delegate callback)
        {
            // Fire-and-forget; faults are only logged by the continuation and never reach the
            // committing caller.
            Task.Factory.StartNew(
                () =>
                    {
                        // Builds ConfigurationChange<T> for the runtime type; constructor
                        // arguments are (name, old, new), and a null old value fails for a
                        // value-type T.
                        var configurationChange = typeof(ConfigurationChange<>).MakeGenericType(
                            newValue.GetType()).GetConstructor(
                            new[] { typeof(string), newValue.GetType(), newValue.GetType() }).Invoke(
                            new[] { (object)name, oldValue, newValue });
                        callback.DynamicInvoke(new[] { configurationChange });
                    }).ContinueWith(
                        x =>
                        {
                            Logger.ErrorException(x.Exception, "Error invoking Registry Configuration Service callback.");
                        },
                        TaskContinuationOptions.OnlyOnFaulted);
        }

        private static void CallChangeCallback(string name, object newValue, object oldValue, Action<ConfigurationChange> callback)
        {
            Task.Factory.StartNew(
                () =>
                {
                    // Passes the old value before the new, matching the generic callback and
                    // the fake service's order.
                    callback.Invoke(new ConfigurationChange(name, oldValue, newValue));
                }).ContinueWith(
                    x =>
                    {
                        RegistryConfigurationService.Logger.ErrorException(x.Exception, "Error invoking Registry Configuration Service callback.");
                    },
                    TaskContinuationOptions.OnlyOnFaulted);
        }

        private static int GetRegistryFlagValue(RegistryKey registryKey, string registryFlagName)
        {
            var registryFlagValue = registryKey.GetValue(registryFlagName);

            // Any stored value that is not a DWORD, missing included, counts as no bits used.
            if (!(registryFlagValue is int))
            {
                return 0;
            }

            return (int)registryFlagValue;
        }
    }
}
