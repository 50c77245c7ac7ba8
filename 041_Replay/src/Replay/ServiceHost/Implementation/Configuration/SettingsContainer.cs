using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Replay.Logging;
using Replay.ServiceHost.Contracts.Configuration;

namespace Replay.ServiceHost.Implementation.Configuration
{
    /// <summary>
    /// Settings container.
    /// </summary>
    internal class SettingsContainer
    {
        private readonly ConcurrentDictionary<string, object> _settings = new ConcurrentDictionary<string, object>(); 
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();
        /// <summary>
        /// This is the open generic DeepCopy. SetValue(string, object) closes it over the runtime
        /// type.
        /// </summary>
        private static readonly MethodInfo DeepCopyGenericMethod = typeof(DeepCopyExtension).GetMethod(nameof(DeepCopyExtension.DeepCopy));

        /// <summary>
        /// Tries to get the setting value.
        /// </summary>
        /// <typeparam name="T">Type of setting value</typeparam>
        /// <param name="name">Setting name</param>
        /// <param name="value">Setting value</param>
        /// <returns>True if setting was found. False otherwise</returns>
        public bool TryGetValue<T>(string name, out T value)
        {
            object val;

            if (_settings.TryGetValue(name, out val))
            {
                try
                {
                    // A value stored under a different type makes DeepCopyAs throw. The failure is
                    // logged and reported as not found instead of being thrown.
                    value = val.DeepCopyAs<T>();

                    return true;
                }
                catch (Exception ex)
                {
                    _logger.ErrorException(ex, "Cannot get setting '{0}' value from cache.\nTried to read a value of type {1} using type {2}", name, val.GetType(), typeof(T));
                }
            }

            value = default(T);
            return false;
        }

        /// <summary>
        /// Gets the all values.
        /// </summary>
        /// <typeparam name="T">Type of setting value</typeparam>
        /// <returns>Settings dictionary</returns>
        public IDictionary<string, T> GetAllValues<T>()
        {
            // Entries whose runtime type is not T are skipped silently. Every returned value is an
            // independent copy.
            return _settings
                .Where(setting => setting.Value is T)
                .ToDictionary(setting => setting.Key, setting => setting.Value.DeepCopyAs<T>());
        }

        /// <summary>
        /// Sets the value.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public void SetValue(string name, object value)
        {
            // Copies by the runtime type of value, not object, so DeepCopy sees the real type. A
            // null value throws NullReferenceException here.
            _settings[name] = DeepCopyGenericMethod.MakeGenericMethod(value.GetType()).Invoke(null, new[] { value });
        }

        /// <summary>
        /// Sets the value.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public void SetValue<T>(string name, T value)
        {
            // Both the stored and the returned values are copies, so the cache never shares
            // instances with callers.
            _settings[name] = value.DeepCopy();
        }

        /// <summary>
        /// Sets multiple values.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="settings">The settings.</param>
        public void SetMultipleValues<T>(IDictionary<string, T> settings)
        {
            foreach (var pair in settings)
            {
                SetValue<T>(pair.Key, pair.Value);
            }
        }

        /// <summary>
        /// Removes the value.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        public bool RemoveValue(string name)
        {
            object val;
            return _settings.TryRemove(name, out val);
        }
    }
}
