using System;
using System.Collections.Generic;

namespace Replay.ServiceHost.Contracts.Configuration
{
	/// <summary>
	/// Provides a set of primitive operations for backup service configurations reading.
	/// </summary>
	public interface IConfigurationReader : IDisposable
	{
		/// <summary>
		/// Gets configuration parameter value by its name.
		/// </summary>
		/// <typeparam name="T">Type of parameter being read.</typeparam>
		/// <param name="name">Name of configuration parameter.</param>
		/// <returns>Parameter value, or default value for parameter type.</returns>
		T ReadSetting<T>( string name );

		/// <summary>
		/// Gets configuration parameter value by its name.
		/// </summary>
		/// <typeparam name="T">Type of parameter being read.</typeparam>
		/// <param name="name">Name of configuration parameter.</param>
		/// <param name="value">Parameter value, or default value for parameter type.</param>
		/// <returns>If false is returned, setting could not be read as given type.</returns>
		bool TryReadSetting<T>( string name, out T value );

		/// <summary>
		/// Gets configuration parameters values, that have enough custom attributes (name and internal configuration type) to be read from configuration.
		/// </summary>
		/// <typeparam name="T">Type of parameters to read.</typeparam>
		/// <returns>Parameters and their values, read from configuration.</returns>
		IDictionary<string, T> ReadAllSettings<T>();
	}
}
