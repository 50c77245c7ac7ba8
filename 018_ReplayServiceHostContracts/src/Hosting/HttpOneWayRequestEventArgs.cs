using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;

namespace Replay.ServiceHost.Contracts.Hosting
{
	/// <summary>
	/// Provides HTTP oneway (void) result for processed http request.
	/// </summary>
	public class HttpOneWayRequestEventArgs : EventArgs, IHttpOneWayRequestEventArgs
	{
		/// <summary>
		/// Returns a Uri object that identifies this request.
		/// </summary>
		public Uri Uri
		{
			get;
			private set;
		}

		/// <summary>
		/// Returns string representation of Http method of this request.
		/// </summary>
		public string HttpMethod
		{
			get;
			private set;
		}

		/// <summary>
		/// Returns content of this Http request.
		/// </summary>
		public MemoryStream Payload
		{
			get;
			private set;
		}

		/// <summary>
		/// Returns principal object associated with this Http request.
		/// </summary>
		public IPrincipal User
		{
			get;
			private set;
		}

		/// <summary>
		/// Returns client certificate sent with this Http request.
		/// </summary>
		public X509Certificate2 Certificate
		{
			get;
			private set;
		}

		/// <summary>
		/// Creates on instance, using http listener context describing client call.
		/// </summary>
		public HttpOneWayRequestEventArgs( IHttpListenerContext requestWrapper )
		{
			// Only the URI and method are read here; the stream, identity and certificate are
			// taken in the steps below.
			Uri        = requestWrapper.Request.Url;
			HttpMethod = requestWrapper.Request.HttpMethod;
			// Without an authenticated user the User property stays null, so handlers must accept
			// a missing principal.
			if( requestWrapper.User != null )
			{
				// A WindowsIdentity is rebuilt from its token, so the principal does not depend on
				// the listener context object; other identity types keep the principal as given.
				WindowsIdentity sourceIdentity = requestWrapper.User.Identity as WindowsIdentity;
				if( sourceIdentity != null )
				{
					WindowsIdentity windowsIdentity = new WindowsIdentity( sourceIdentity.Token );
					User = new WindowsPrincipal( windowsIdentity );
				}
				else
				{
					User = requestWrapper.User;
				}
			}

			// The certificate delegate is invoked here, while the request is still open; it may
			// return null when the client sent no certificate.
			Certificate = requestWrapper.Request.GetClientCertificate.Invoke();
			if( requestWrapper.Request.InputStream != null )
			{
				// Copy the memory to the MemoryStream.
				Payload = new MemoryStream();
				requestWrapper.Request.InputStream.CopyTo( Payload );
				// Rewind so readers start at the first byte instead of at the end left by CopyTo.
				Payload.Seek( 0, SeekOrigin.Begin );
			}
		}
	}
}
