/*
 * Stores a settings object of type T under one registry subkey, as one value per public property
 * that carries a DataMemberAttribute, named by that attribute's Name. Read fills a new T from the
 * registry and, when any value is missing, writes the whole object back, so missing entries are
 * created with T's defaults. Read swallows every exception. Booleans are stored as integers 0 or
 * 1, and other values are stored as they are.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Microsoft.Win32;

namespace Replay.Logging.Settings
{
  public class RegistrySettingsService<T> : IRegistrySettingsService<T>
      where T : class, new()

  {
    private readonly RegistryKey _registryKey;

    private readonly string _subkey;

    public RegistrySettingsService(RegistryKey registryKey, string subkey)
    {
      _registryKey = registryKey;
      _subkey = subkey;
    }

    /// <summary>
    /// The hive name is parsed case-insensitively, so "currentuser" selects CurrentUser; any other
    /// text throws ArgumentException.
    /// </summary>
    public RegistrySettingsService(string registryKey, string subkey)
    {
      RegistryHive hive;

      if (!Enum.TryParse(registryKey, true, out hive))
      {
        throw new ArgumentException("Cannot parse registry key value", "registryKey");
      }

      _registryKey = RegistryKey.OpenBaseKey(hive, RegistryView.Default);
      _subkey = subkey;
    }

    public T Read()
    {
      T storedSettings = null;

      try
      {
        // The object written back holds the values already read, so existing entries keep their
        // values and only the missing ones take T's defaults.
        if (!TryReadOrDefault(out storedSettings))
        {
          WriteRegistry(storedSettings);
        }
      }
      catch
      {
        // ignored
      }

      // The out parameter is assigned before the registry is opened, so an exception part-way
      // through returns the partly filled object; a new T is returned only when none was created.
      return storedSettings ?? Activator.CreateInstance<T>();
    }

    public void Write(T settings)
    {
      WriteRegistry(settings);
    }

    private bool TryReadOrDefault(out T settings)
    {
      bool success = true;
      settings = Activator.CreateInstance<T>();

      // CreateSubKey opens the subkey or creates it, so reading an absent subkey reports every
      // value as missing.
      using (var key = _registryKey.CreateSubKey(_subkey))
      {
        foreach (var propertyInfo in settings.GetType().GetProperties())
        {
          var attribute =
            (System.Runtime.Serialization.DataMemberAttribute)propertyInfo
              .GetCustomAttributes(typeof(System.Runtime.Serialization.DataMemberAttribute), false)
              .SingleOrDefault();
          if (attribute != null)
          {
            var registryValue = key.GetValue(attribute.Name);
            if (registryValue == null)
            {
              success = false;
            }
            else
            {
              if (propertyInfo.PropertyType == typeof(bool))
              {
                // A stored boolean must come back as an integer: 1 gives true, 0 gives false.
                propertyInfo.SetValue(settings, Convert.ToBoolean((int)registryValue, CultureInfo.InvariantCulture), null);
              }
              else
              {
                propertyInfo.SetValue(settings, registryValue, null);
              }
            }
          }
        }
      }

      return success;
    }

    private void WriteRegistry(T settings)
    {
      using (var key = _registryKey.CreateSubKey(_subkey))
      {
        foreach (var propertyInfo in settings.GetType().GetProperties())
        {
          var attribute =
            (System.Runtime.Serialization.DataMemberAttribute)propertyInfo
              .GetCustomAttributes(typeof(System.Runtime.Serialization.DataMemberAttribute), false)
              .SingleOrDefault();

          if (attribute != null)
          {
            if (propertyInfo.PropertyType == typeof(bool))
            {
              // true is stored as 1 and false as 0.
              var registryValue = Convert.ToInt32(propertyInfo.GetValue(settings, null), CultureInfo.InvariantCulture);
              key.SetValue(attribute.Name, registryValue);
            }
            else if (propertyInfo.PropertyType == typeof(string))
            {
              var settingValue = propertyInfo.GetValue(settings, null);
              // A null string is stored as an empty string, because RegistryKey.SetValue rejects
              // null.
              key.SetValue(attribute.Name, settingValue ?? string.Empty);
            }
            else
            {
              var settingValue = propertyInfo.GetValue(settings, null);
              // Other types go to SetValue unchanged, and it picks the registry kind from the
              // value's type.
              key.SetValue(attribute.Name, settingValue);
            }
          }
        }
      }
    }

  }
}
