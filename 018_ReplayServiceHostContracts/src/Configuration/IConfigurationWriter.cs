using System;
using System.Collections.Generic;

namespace Replay.ServiceHost.Contracts.Configuration
{
	/// <summary>
	/// Provides with methods for mutation of configuration data. All changes are applied immediately.
	/// </summary>
	public interface IConfigurationWriter : IConfigurationReader, IDisposable
	{
		/// <summary>
		/// Writes single configuration setting.
		/// </summary>
		/// <typeparam name="T">Type of setting to write to configuration namespace.</typeparam>
		/// <param name="name">Name of the setting to write.</param>
		/// <param name="value">New setting value.</param>
		void WriteSetting<T>( string name, T value );

		/// <summary>
		/// Writes provided settings into current configuration namespace.
		/// </summary>
		/// <typeparam name="T">Type of settings to write to configuration namespace.</typeparam>
		/// <param name="settings">Settings to write in format: [parameter name -> parameter value].</param>
		void WriteAllSettings<T>( IDictionary<string, T> settings );

		/// <summary>
		/// Deletes single setting from configuration.
		/// </summary>
		/// <param name="name">Name of the setting to delete.</param>
		void DeleteSetting( string name );

		/// <summary>
		/// Writes all previously uncommited changes to configuration storage.
		/// </summary>
		void CommitChanges();

		/// <summary>
		/// Aborts all previously uncommited changes to configuration storage.
		/// </summary>
		void RevertChanges();
	}
}
