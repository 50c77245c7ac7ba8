using System;
using System.Linq;
using Microsoft.Win32;
using JetBrains.Annotations;
using Replay.ServiceHost.Implementation.Resources;

namespace Replay.ServiceHost.Implementation.Configuration.Serializing
{
	/// <summary>
	/// Actions with registry key (get, write access for example).
	/// </summary>
    public static class RegistryKeyActions
    {
        /// <summary>
        /// Gets the base registry key with specified name.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentException"></exception>
        internal static RegistryKey GetBaseRegistryKey([NotNull] string path)
        {
            // The path must match a Registry field name exactly, with case, such as
            // "LocalMachine". It is not a full hive path.
            switch (path)
            {
                case nameof(Registry.ClassesRoot):
                    return Registry.ClassesRoot;
                case nameof(Registry.CurrentConfig):
                    return Registry.CurrentConfig;
                case nameof(Registry.CurrentUser):
                    return Registry.CurrentUser;
                case nameof(Registry.LocalMachine):
                    return Registry.LocalMachine;
                case nameof(Registry.PerformanceData):
                    return Registry.PerformanceData;
                case nameof (Registry.Users):
                    return Registry.Users;
                default:
                    throw new ArgumentException(
                        string.Format(ServiceHostImplementationLocalization.Culture,
                            ServiceHostImplementationLocalization.CanFindBaseRegistryKeyForPathExceptionString, path));
            }
        }

		/// <summary>
		/// Opens the sub key.
		/// </summary>
		/// <param name="regKey">The reg key.</param>
		/// <param name="keyName">Name of the key.</param>
		/// <param name="allowWrite">if set to <c>true</c> [allow write].</param>
		/// <returns></returns>
		internal static RegistryKey OpenSubKey([NotNull] RegistryKey regKey, [NotNull] string keyName, bool allowWrite)
		{
			return regKey.OpenSubKey(keyName, allowWrite);
		}

		/// <summary>
		/// Creates the sub key with write access if not created.
		/// </summary>
		/// <param name="regKey">The reg key.</param>
		/// <param name="keyName">Name of the key.</param>
		/// <returns></returns>
		internal static RegistryKey CreateSubKey([NotNull] RegistryKey regKey, [NotNull] string keyName)
		{
			// ReadWriteSubTree lets the subkeys opened below this key inherit write access. An
			// existing key is opened instead of being recreated.
			return regKey.CreateSubKey(keyName, RegistryKeyPermissionCheck.ReadWriteSubTree, RegistryOptions.None);
		}

		/// <summary>
		/// Deletes the item along with subtree.
		/// </summary>
		/// <param name="regKey">The reg key.</param>
		/// <param name="name">The name.</param>
		internal static void DeleteItem([NotNull] RegistryKey regKey, [NotNull] string name)
		{
			// Removes both a subkey and a value of that name, because an item can be stored as
			// either one. A missing item is not an error.
			regKey.DeleteSubKeyTree(name, false);
			regKey.DeleteValue(name, false);
		}

		/// <summary>
		/// Removes all the items from the key. Saves key with specified name.
		/// </summary>
		/// <param name="regKey">The reg key.</param>
		/// <param name="savedMemberNames">Names of the members to saved.</param>
		internal static void ResetKey([NotNull] RegistryKey regKey, [NotNull]params string[] savedMemberNames)
		{
			// Kept names are matched exactly through Except.
			foreach (var subKeyName in regKey.GetSubKeyNames().Except(savedMemberNames))
			{
				regKey.DeleteSubKeyTree(subKeyName, false);
			}

			foreach (var valueName in regKey.GetValueNames().Except(savedMemberNames))
			{
				// This overload throws if a value disappears between enumeration and deletion.
				regKey.DeleteValue(valueName);
			}
		}
	}
}
