/*
 * Works out the name a type's settings are saved under in a backup, and wraps single reads, writes
 * and deletes of settings. A type's backup name comes from its BackupConfigurationNameAttribute,
 * or from its full type name when it has none. Each IConfigurationService helper opens one reader
 * or writer for a single operation and disposes it when done.
 */
using System;
using System.Linq;
using Replay.ServiceHost.Contracts.Configuration;

namespace Replay.ServiceHost.Implementation.Configuration
{
    public static class BackupConfigurationExtensions
    {
        /// <summary>
        /// Looks only at attributes declared on the type itself, because inherit is false.
        /// SingleOrDefault cannot find two, since AllowMultiple is false. A class marked
        /// [BackupConfigurationName("Net")] gives "Net"; an unmarked class gives its FullName.
        /// </summary>
        public static string GetBackupConfigName(this Type type)
        {
            var nameAttribute = type.GetCustomAttributes(typeof (BackupConfigurationNameAttribute), false).SingleOrDefault() as BackupConfigurationNameAttribute;
            if (nameAttribute != null)
            {
                return nameAttribute.ConfigurationName;
            }

            return type.FullName;
        }
    }

    /// <summary>
    /// Attribute marking a Type for overriding a configuration name
    /// when serializing a setting to backup. 
    /// 
    /// <seealso cref="IConfigurationManager"/>
    /// <seealso cref="IConfigurable.GetConfigurationSections()"/>
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class BackupConfigurationNameAttribute : Attribute
    {
        public BackupConfigurationNameAttribute(string configName)
        {
            ConfigurationName = configName;
        }

        /// <summary>
        /// Takes another type's FullName, so two types can share one backup name.
        /// </summary>
        public BackupConfigurationNameAttribute(Type configNameType)
        {
            ConfigurationName = configNameType.FullName;
        }

        public string ConfigurationName { get; private set; }
    }

    public static class ConfigurationExtensions
    {
        public static T ReadSingleSetting<T>(this IConfigurationService configurationService, string name)
        {
            using (var reader = configurationService.GetReader())
            {
                return reader.ReadSetting<T>(name);
            }
        }

        /// <summary>
        /// The initializer runs only when the setting is missing, and the value it returns is not
        /// saved.
        /// </summary>
        public static T ReadSingleSettingOrDefault<T>(this IConfigurationService configurationService, string name, Func<T> defaultValueInitializer)
        {
            using (var reader = configurationService.GetReader())
            {
                T value;
                if (!reader.TryReadSetting(name, out value))
                {
                    value = defaultValueInitializer();
                }
                return value;
            }
        }

        public static bool TryReadSingleSetting<T>(this IConfigurationService configurationService, string name, out T value)
        {
            using (var reader = configurationService.GetReader())
            {
                return reader.TryReadSetting(name, out value);
            }
        }

        public static void WriteSingleSetting<T>(this IConfigurationService configurationService, string name, T value)
        {
            using (var writer = configurationService.GetWriter())
            {
                writer.WriteSetting(name, value);
                // Commits before the using block disposes the writer, so the write is kept.
                writer.CommitChanges();
            }
        }

        public static void DeleteSingleSetting(this IConfigurationService configurationService, string name)
        {
            using (var writer = configurationService.GetWriter())
            {
                writer.DeleteSetting(name);
                writer.CommitChanges();
            }
        }

        /// <summary>
        /// Works on the caller's writer and does not dispose it. On a miss it writes the default,
        /// commits it and returns it, so a later read finds the stored value.
        /// </summary>
        public static T ReadSingleSettingOrPersistDefault<T>(this IConfigurationWriter configurationWriter, string name, T defaultValue)
        {
            T result;

            if (!configurationWriter.TryReadSetting(name, out result))
            {
                configurationWriter.WriteSetting(name, defaultValue);
                configurationWriter.CommitChanges();

                result = defaultValue;
            }

            return result;
        }
    }
}
