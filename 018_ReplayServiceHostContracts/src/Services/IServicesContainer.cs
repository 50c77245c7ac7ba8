using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using WCFClientBase;

namespace Replay.ServiceHost.Contracts.Services
{
	public interface IServicesContainer : IDisposable
	{
		event EventHandler ShuttingDown;

		/// <summary>
		/// Forwards task exceptions that no caller observed.
		/// </summary>
		event EventHandler<UnobservedTaskExceptionEventArgs> UnobservedTaskException;

		event UnhandledExceptionEventHandler UnhandledExceptionInAppDomain;

		/// <summary> That starts all services. </summary>
		void Start();

		/// <summary> Attempts to restart services that failed to start. </summary>
		void RetryToStartFailedServices();

		/// <summary> Stops all services. </summary>
		void Stop();

		/// <summary> Get a list of services that failed to initialize (i.e. start). </summary>
		IDictionary<String, Exception> ServicesFailedToInitialize { get; }

		/// <summary>
		/// Signalled when the container shuts down, so long-running work can stop.
		/// </summary>
		CancellationToken ShutdownCancellationToken { get; }

		/// <summary>
		/// Registers a function that converts an exception into the ServerError returned to
		/// clients.
		/// </summary>
		void RegisterServiceHostErrorHook(Func<Exception, ServerError> errorHook);
	} // End of the IServicesContainer interface
} // End of namespace Replay.ServiceHost.Contracts.Services
