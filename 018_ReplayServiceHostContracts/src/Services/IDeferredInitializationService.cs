using System;
using System.IO;

namespace Replay.ServiceHost.Contracts.Services
{
	/// <summary> Represents a service that can initialize at any time later
	/// if it fails to initialize during the process start. </summary>
	public interface IDeferredInitializationService : IService, IDisposable
	{
		/// <summary>
		/// Raised when a deferred initialization attempt completes successfully.
		/// </summary>
		event EventHandler ServiceInitializationSucceeded;

		/// <summary>
		/// Raised when an initialization attempt fails; the arguments carry the exception.
		/// </summary>
		event ErrorEventHandler ServiceInitializationFailed;

		/// <summary> Returns true if the service is allowed to retry
		/// initialization on some core event (such as connection establishement). </summary>
		Boolean InitializeOnCoreStarting();
	} // End of the IDeferredInitializationService interface.
}
