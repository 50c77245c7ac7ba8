namespace Replay.ServiceHost.Contracts.Configuration
{
	/// <summary>
	/// Class for reading and writing backup files to file system.
	/// </summary>
	public interface IServicesConfigurationBackupReaderWriter
	{
		/// <summary>
		/// Gets name of the backup files.
		/// </summary>
		string BackupFileName { get; }

		/// <summary>
		/// Writes dataContract object to db container.
		/// </summary>
		/// <typeparam name="T">DataContract type.</typeparam>
		void WriteDataContract<T>( T dataContract, ConfigurationBackupLocation configurationBackupLocation );

		/// <summary>
		/// Reads config backup.
		/// </summary>
		/// <typeparam name="T">Config type</typeparam>
		/// <returns>Config instance</returns>
		T ReadDataContract<T>( ConfigurationBackupLocation configurationBackupLocation );
	}
}
