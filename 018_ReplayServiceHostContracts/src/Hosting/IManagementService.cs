using System;
using System.Collections.Generic;
using WCFClientBase;

namespace Replay.ServiceHost.Contracts.Hosting
{
	/// <summary>
	/// Marks a class whose service contracts are served by a service host.
	/// </summary>
	public interface IManagementService
	{
	}

	/// <summary>
	/// Handler for http errors, detected during client request processing.
	/// </summary>
	/// <param name="ex">Error.</param>
	public delegate void AcceptRequestsFailedEventHandler( Exception ex );

	/// <summary>
	/// Represents a service that is supported by a service host.
	/// </summary>
	public interface IServiceHost : IDisposable
	{
		/// <summary>
		/// Gets or sets configuration of the service host.
		/// </summary>
		ServiceHostConfiguration Configuration
		{
			get;
			set;
		}

		/// <summary>
		/// Tells the service where to listen for requests
		/// </summary>
		Uri ServiceBaseUri
		{
			get;
		}

		/// <summary>
		/// Gets date and time of last request.
		/// </summary>
		DateTime LastAccessTime
		{
			get;
		}

		/// <summary>
		/// Gets how long the service has been without any request activity.
		/// </summary>
		TimeSpan ActivityInterval
		{
			get;
		}

		/// <summary>
		/// Gets registered management services.
		/// </summary>
		IEnumerable<IManagementService> RegisteredServices
		{
			get;
		}

		/// <summary>
		/// Registers management service.
		/// </summary>
		/// <param name="svc">Service to register.</param>
		void RegisterService( IManagementService svc );

		/// <summary>
		/// Registers hook that will be triggered when in case of errors.
		/// </summary>
		void RegisterErrorHook( Func<Exception, ServerError> errorHook );

		/// <summary>
		/// Gets all URIs for given service.
		/// </summary>
		/// <param name="svc">Service whose URIs to get.</param>
		/// <returns>Array of supported URIs.</returns>
		Uri[] GetServiceUris( IManagementService svc );

		/// <summary>
		/// Starts listening for requests
		/// </summary>
		void StartListening();

		/// <summary>
		/// Stops listening for requests
		/// </summary>
		void StopListening();

		/// <summary>
		/// Moves the host to a different port; base addresses are derived from the port the host is
		/// bound to.
		/// </summary>
		void BindToPort( int port );
	}

	/// <summary>
	/// Supplies a credential check for a management service.
	/// </summary>
	public interface IServiceHostAuthenticator
	{
		/// <summary>
		/// Arguments are the service, then two strings checked as user name and password; a true
		/// result accepts the request.
		/// </summary>
		Func<IManagementService, string, string, bool> Authenticator
		{
			get;
		}
	}
}
