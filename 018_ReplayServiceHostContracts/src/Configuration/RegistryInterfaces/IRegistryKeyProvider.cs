using System;
using Microsoft.Win32;

namespace Replay.ServiceHost.Contracts.Configuration.RegistryInterfaces
{
	/// <summary>
	/// Creates instances of <see cref="IRegistryKey"/>.
	/// </summary>
	public interface IRegistryKeyProvider
	{
		/// <summary>
		/// Opens one of predefined root registry keys.
		/// </summary>
		/// <param name="name">Name of root key being opened.</param>
		/// <returns>Opened root key.</returns>
		IRegistryKey GetRootKey( string name );
	}
}

namespace Replay.ServiceHost.Contracts.Configuration
{
	/// <summary>
	/// Serializing attribute allowing to specify custom location for property.<para />
	/// May be used if some external property should be exposed without bloating configuration class with custom serialization code.
	/// </summary>
	[AttributeUsage ( AttributeTargets.Property, AllowMultiple = false, Inherited = true )]
	public sealed class RegistrySerializerCustomLocationAttribute : Attribute
	{
		/// <summary>
		/// Gets the name of the base (root) registry key where the value or subkey resides.<para />
		/// Can be HKEY_LOCAL_MACHINE, HKEY_CURRENT_USER, HKEY_USERS, HKEY_PERFORMANCE_DATA, HKEY_CLASSES_ROOT.
		/// </summary>
		public string BaseRegistryKey
		{
			// Only the root key names listed above are meant to be accepted here.
			get; private set;
		}

		/// <summary>
		/// Gets the name of the subkey where the value or subkey resides.
		/// </summary>
		public string RegistryKey
		{
			get; private set;
		}

		/// <summary>
		/// Gets the name of the value to be serialized.
		/// </summary>
		public string RegistryValueName
		{
			get; private set;
		}

		/// <summary>
		/// Initializes attributes for registry save.
		/// </summary>
		/// <param name="baseRegistryKey">The name of the base (root) registry key where the value or subkey resides.<para /> Can be HKEY_LOCAL_MACHINE, HKEY_CURRENT_USER, HKEY_USERS, HKEY_PERFORMANCE_DATA, HKEY_CLASSES_ROOT.</param>
		/// <param name="registryKey">Name of the subkey where the value or subkey resides.</param>
		/// <param name="registryValueName">Name of the value to be serialized.</param>
		public RegistrySerializerCustomLocationAttribute ( string baseRegistryKey, string registryKey, string registryValueName )
		{
			BaseRegistryKey    = baseRegistryKey;
			RegistryKey        = registryKey;
			RegistryValueName  = registryValueName;
		}
	}
}
