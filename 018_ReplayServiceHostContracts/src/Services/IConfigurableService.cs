using System;

namespace Replay.ServiceHost.Contracts.Services
{
	/// <summary> Indicates that the object represents a service that can be
	/// configured at run-time. </summary>
	public interface IConfigurableService : IService, IDisposable, IBackupableService
	{
		/// <summary> A name that is used to distinguish the configuration
		/// instead of the service name.
		///
		/// Normally, a service is identified via its name.
		/// The ConfigurationName is used to store and identify the configuration
		/// instead of the regular service name.
		///
		/// Normally, the Service Host stores the configuration of a service
		/// based on its name, and it is therefore impossible to separate the
		/// configuration of the service that runs alongside the server from the
		/// configuration of the service that runs alongside the client, even if
		/// these are the same services (they just behave differently depending
		/// on whether they run on the server or client).
		///
		/// In our case, whether the service is running one the server or client
		/// is still a matter of IPC-framework's configuration file.</summary>
		string ConfigurationName { get; }

		/// <summary> Returns an instance of the configuration object
		/// (e.g. database connection, file system access path). </summary>
		Object ReadConfiguration();

		/// <summary> Writes both the running and the persistent
		/// configuration object (as passed by the user). </summary>
		void WriteConfiguration(Object configuration);

		/// <summary>
		/// Runtime type of the object returned by ReadConfiguration and expected by
		/// WriteConfiguration, so callers can deserialize an untyped configuration before writing
		/// it.
		/// </summary>
		Type ConfigurationType { get; }
	} // End of the IConfigurableService interface.
}
