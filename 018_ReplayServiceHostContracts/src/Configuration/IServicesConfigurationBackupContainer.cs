using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Replay.ServiceHost.Contracts.Configuration
{
	/// <summary>
	/// Represents container that stores configurations of several services.
	/// Contains all services configurations, backup version and content checksum.
	/// </summary>
	public interface IServicesConfigurationBackupContainer : IDisposable
	{
		/// <summary>
		/// Gets or sets current backup version.
		/// </summary>
		Version BackupVersion
		{
			get;
			set;
		}

		/// <summary>
		/// Returns timestamp for this backup. This date and time is set when <see cref="IServicesConfigurationBackupContainer.Commit"/> is called.
		/// </summary>
		DateTime BackupTimestamp
		{
			// Settable, although Commit also assigns it; a value set before Commit is overwritten.
			get; set;
		}

		/// <summary>
		/// Gets backup container for this or any of child services.
		/// </summary>
		/// <param name="serviceType">Service to get backup container for.</param>
		/// <returns>Existing backup container, if one exists; otherwise a new one.</returns>
		IServicesConfigurationBackupContainer GetContainerForService( Type serviceType );

		/// <summary>
		/// Writes configuration for some service.
		/// </summary>
		/// <typeparam name="T">Configuration type.</typeparam>
		/// <param name="configuration">Configuration to write.</param>
		void WriteConfiguration<T>( T configuration );

		/// <summary>
		/// Reads configuration from this backup container.
		/// </summary>
		/// <typeparam name="T">Configuration type.</typeparam>
		/// <returns>Saved file contens, or null if no such file exists.</returns>
		T ReadConfiguration<T>();

		/// <summary>
		/// Writes physical file content to this backup container.
		/// </summary>
		/// <param name="filePath">Physical path of file to write in this backup.</param>
		void WriteFile( string filePath );

		/// <summary>
		/// Reads physical file from this backup container and restores it.
		/// </summary>
		/// <param name="filePath">Physical path of file to write in this backup.</param>
		void RestoreFile( string filePath );

		/// <summary>
		/// Saves arbitary data into this backup container.
		/// </summary>
		/// <param name="data">Data to write.</param>
		/// <param name="name">Unique name, identifying data being saved.</param>
		void WriteData( byte[] data, string name );

		/// <summary>
		/// Gets data records saved in text format.
		/// </summary>
		IEnumerable<string> GetDataEntries();

		/// <summary>
		/// Reads binary data, saved in this backup container.
		/// </summary>
		/// <param name="name">Unique name, identifying data being read.</param>
		/// <returns>Saved data, or null if no such record exists.</returns>
		byte[] ReadData( string name );

		/// <summary>
		/// Serialize given object into backup file.
		/// </summary>
		/// <typeparam name="T">Type of serialized object</typeparam>
		void WriteObject<T>( T obj, string name );

		/// <summary>
		/// De-serialize object from backup file.
		/// </summary>
		/// <typeparam name="T">Type of de-serialized object</typeparam>
		/// <returns>Deserialized object</returns>
		/// <exception cref="SerializationException">When no object in backup or backup is corrupted.</exception>
		T ReadObject<T>( string name );

		/// <summary>
		/// Commits changes: calculates checksum for child containers and writes it to this container.
		/// </summary>
		void Commit();

		/// <summary>
		/// Write data to backup location
		/// </summary>
		/// <param name="location"><see cref="ConfigurationBackupLocation"/> with which <see cref="IServicesConfigurationBackupContainer"/> instance was created.</param>
		void WriteTo(ConfigurationBackupLocation location);
	}

	/// <summary>
	/// Creates container for service configuration backups stored at the given backup location.
	/// </summary>
	public interface IServicesConfigurationBackupContainerFactory
	{
		/// <summary>
		/// Creates new configuration backup container at given location.
		/// </summary>
		/// <param name="configurationBackupLocation">Location to create backup.</param>
		/// <returns>Configuration backup container.</returns>
		IServicesConfigurationBackupContainer Create( ConfigurationBackupLocation configurationBackupLocation );

		/// <summary>
		/// Opens existing container for service configuration backup at given location.
		/// </summary>
		/// <returns>Existing backup container if one exists, otherwise creates new one.</returns>
		/// <param name="configurationBackupLocation">Location to create or open backup.</param>
		IServicesConfigurationBackupContainer Open(ConfigurationBackupLocation configurationBackupLocation);
	}
}
