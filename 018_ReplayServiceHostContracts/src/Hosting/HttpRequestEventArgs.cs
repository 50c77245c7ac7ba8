using System;
using System.IO;

namespace Replay.ServiceHost.Contracts.Hosting
{
	/// <summary>
	/// Representing data connected to Http request listener requests processing.
	/// </summary>
	public class HttpRequestEventArgs : EventArgs, IHttpRequestEventArgs
	{
		/// <summary>
		/// Http context of this message processing.
		/// </summary>
		public IHttpListenerContext RequestContext
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the information about request initiator.
		/// </summary>
		public IHttpListenerRequest Request
		{
			// Derived from the context on every call rather than stored, so it always matches
			// RequestContext.
			get { return RequestContext.Request; }
		}

		/// <summary>
		/// Gets the stream used for respond.
		/// </summary>
		public IHttpListenerResponse Response
		{
			get { return RequestContext.Response; }
		}

		/// <summary>
		/// Gets the data stream used to transfer data from the client to a service/business layer;
		/// </summary>
		public Stream RequestStream
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the stream used to transfer data from a service/business layer to the client.
		/// </summary>
		public Stream ResponseStream
		{
			get;
			private set;
		}

		/// <summary>
		/// Initializes class instance for given HttpContext.
		/// </summary>
		public HttpRequestEventArgs( IHttpListenerContext requestContext )
		{
			RequestContext = requestContext;
			// The streams are captured once and not copied; reading RequestStream consumes the
			// live request body.
			RequestStream  = requestContext.Request.InputStream;
			ResponseStream = requestContext.Response.OutputStream;
		}
	}
}
