using System;
using System.Collections.Generic;

namespace Replay.ServiceHost.Contracts.Configuration
{
	/// <summary>
	/// Provides operations for reading and writing of backup service configuration.
	/// </summary>
	public interface IConfigurationService : IDisposable
	{
		/// <summary>
		/// Gets unique name of current configuration namespace.
		/// </summary>
		string FullName
		{
			// Unique across nested namespaces, for example a child opened from its parent.
			get;
		}

		/// <summary>
		/// Gets name of registry base key that is used for configuration reading/writing.
		/// </summary>
		string RegistryBaseKeyName
		{
			get;
		}

		/// <summary>
		/// Registers callback that is called when configuration is changed.
		/// </summary>
		/// <param name="changedCallback">Callback to be called.</param>
		void RegisterCallback( Action<ConfigurationChange> changedCallback );

		/// <summary>
		/// Registers callback that is called when configuration is changed.
		/// </summary>
		/// <param name="changedCallback">Callback to be called.</param>
		void RegisterCallback<T>( Action<ConfigurationChange<T>> changedCallback );

		/// <summary>
		/// Unregisters callback that was called when configuration was changed.
		/// </summary>
		/// <param name="changedCallback">Callback to be unregistered.</param>
		void UnregisterCallback( Action<ConfigurationChange> changedCallback );

		/// <summary>
		/// Unregisters callback that was called when configuration was changed.
		/// </summary>
		/// <param name="changedCallback">Callback to be unregistered.</param>
		void UnregisterCallback<T>( Action<ConfigurationChange<T>> changedCallback );

		/// <summary>
		/// Opens read-only reader over current configuration namespace.
		/// </summary>
		IConfigurationReader GetReader();

		/// <summary>
		/// Opens write-enabled reader over current configuration namespace.
		/// </summary>
		IConfigurationWriter GetWriter();

		/// <summary>
		/// Opens child configuration namespace.
		/// </summary>
		/// <param name="name">Name of child namespace to open.</param>
		IConfigurationService OpenChildNamespace( string name );

		/// <summary>
		/// Gets the value associated with the name from the currently associated registry key.
		/// Is used for retrieving installer's parameters.
		/// </summary>
		/// <typeparam name="T">Type of parameter being read.</typeparam>
		/// <param name="registryParameterName">Name of the installer's parameter being retrieved.</param>
		/// <param name="usageBit">Bit number for parameter, if it is integer. Can be -1.</param>
		/// <returns>If parameter is INT and is marked as unused, value == "999999" is returned; null otherwise.</returns>
		T GetInstallerParameter<T>( string registryParameterName, int usageBit );

		/// <summary>
		/// Determines whether parameter value is unused (DWORD with value "999".
		/// </summary>
		/// <param name="registryParameterName">Name of the parameter to check.</param>
		/// <param name="usageBit">Bit number for parameter. Can be -1.</param>
		bool IsUnusedInstallerParameter( string registryParameterName, int usageBit );

		/// <summary>
		/// Determines whether parameter with given name is existing in current configuration.<para/>
		/// Returns 'false' for parameters, that were set to "999" value.
		/// </summary>
		/// <param name="registryParameterName">Name of the parameter to check.</param>
		bool IsExistingInstallerParameter( string registryParameterName );

		/// <summary>
		/// Determines whether parameter with given name is existing in current configuration.<para/>
		/// Returns 'false' for parameters, that were set to "999" value.
		/// </summary>
		/// <param name="registryKey">Registry key where parameter shoud be lockated.</param>
		/// <param name="parameterName">Name of the parameter to check.</param>
		bool IsExistingParameter( string registryKey, string parameterName );

		/// <summary>
		/// True when the registry key behind this namespace exists.
		/// </summary>
		bool IsKeyExisting();

		/// <summary>
		/// Gets all child namespaces for current configuration namespace.
		/// </summary>
		IEnumerable<IConfigurationService> OpenChildNamespaces();

		/// <summary>
		/// Gets names of all subkeynames for current configuration namespace.
		/// </summary>
		ICollection<string> GetSubkeyNames();
	}
}
