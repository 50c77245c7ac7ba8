using System;
using System.Collections.Generic;
using System.Net;
using WCFClientBase;

namespace Replay.ServiceHost.Contracts.Hosting
{
	/// <summary>
	/// Processes requests using HTtpListener.
	/// </summary>
	public interface IListenerService
	{
		/// <summary>
		/// Occurs when accepting new client requests failed.
		/// </summary>
		event AcceptRequestsFailedEventHandler AcceptRequestsFailed;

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
			// Time elapsed since LastAccessTime, usable to find an idle host.
			get;
		}

		/// <summary>
		/// Gets whether the <see cref="IListenerService"/> is active.
		/// </summary>
		bool Listening
		{
			get;
		}

		/// <summary>
		/// Basic password which is checked when Basic schema is selected during localhost requests.
		/// </summary>
		string BasicPassword
		{
			// Used only for the Basic scheme on requests from localhost.
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the authentication schemes used to authenticate clients.
		/// </summary>
		AuthenticationSchemes AuthenticationSchemes
		{
			get;
			set;
		}

		/// <summary>
		/// Delegate responsible for selecting proper <see cref="AuthenticationSchemes"/> for each request.
		/// </summary>
		AuthenticationSchemeSelector AuthenticationSchemeSelector
		{
			// When set, it chooses the scheme per request, in place of the fixed
			// AuthenticationSchemes value.
			get;
			set;
		}

		/// <summary>
		/// Starts intercepting client requests on the specified listener prefix.
		/// </summary>
		void StartListening( Action<HttpRequestEventArgs> requestHandler, Func<Exception, ServerError> errorHandler, Action<IHttpOneWayRequestEventArgs> oneWayRequestHandler = null, IEnumerable<Uri> additionalUris = null );

		/// <summary>
		/// Immediately closes the listener.
		/// </summary>
		void StopListening();
	}
}
