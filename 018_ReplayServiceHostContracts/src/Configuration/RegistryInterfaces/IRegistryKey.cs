using System.Collections.Generic;
using Microsoft.Win32;

namespace Replay.ServiceHost.Contracts.Configuration.RegistryInterfaces
{
	/// <summary>
	/// Represents key in system registry.
	/// </summary>
	public interface IRegistryKey
	{
		/// <summary>
		/// Gets a string array containing the names of all subkeys beneath this Microsoft.Win32.RegistryKey.
		/// </summary>
		IEnumerable<string> GetSubKeyNames();

		/// <summary>
		/// Retrieves a subkey as read-only.
		/// </summary>
		/// <param name="name">Name or path of subkey to open.</param>
		/// <returns>Subkey as read-only, or null if the operation failed.</returns>
		IRegistryKey OpenSubKey( string name );

		/// <summary>
		/// Retrieves a specified subkey, and specifies whether write access is to be applied to the key.
		/// </summary>
		/// <param name="name">Name or path of subkey to open.</param>
		/// <param name="allowWrite">Set to true if you need write access to the key; otherwise, false.</param>
		/// <returns>Subkey, or null if the operation failed.</returns>
		IRegistryKey OpenSubKey( string name, bool allowWrite );

		/// <summary>
		/// Creates a new subkey or opens an existing subkey for write access.
		/// </summary>
		/// <param name="name">Name or path of subkey to create or open.</param>
		/// <returns>Newly created or opened subkey for write access, or null if the operation failed.</returns>
		IRegistryKey CreateSubKey( string name );

		/// <summary>
		/// Retrieves the value associated with the specified name in the current key.
		/// </summary>
		/// <param name="name">Name of the value to retrieve.</param>
		/// <returns>null if the name/value pair does not exist in the registry.</returns>
		object GetValue( string name );

		/// <summary>
		/// Sets the specified name/value pair on the specified registry key. If the specified key is not open a new key is opened.
		/// </summary>
		/// <param name="name">Name of the value to store.</param>
		/// <param name="value">Data to store.</param>
		/// <param name="valueKind">Registry data type to use when storing the data.</param>
		void SetValue( string name, object value, RegistryValueKind valueKind );

		/// <summary>
		/// Removes the specified value from this key.
		/// </summary>
		/// <param name="name">Name of the value to remov. Can be null.</param>
		void DeleteValue( string name );

		/// <summary>
		/// Deletes the specified subkey and any child subkeys recursively.<para />
		/// Makes all values be removed even if <paramref name="name"/> is null.
		/// </summary>
		/// <param name="name">Name of the current subkey is used if null.</param>
		void DeleteSubKeyTree( string name );

		/// <summary>
		/// Removes all of the current subkeys, and values from the registry key.
		/// </summary>
		void DeleteAllEntries();
	}
}
