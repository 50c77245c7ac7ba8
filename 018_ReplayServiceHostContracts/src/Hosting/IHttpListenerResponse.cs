/*
 * Writable view of an HTTP response: status, headers, content settings and body stream, plus
 * Redirect, and Close or Abort to end it.
 */
using System.IO;
using System.Net;
using System.Text;

namespace Replay.ServiceHost.Contracts.Hosting
{
	/// <summary>
	/// Interface for HttpListenerResponse class.
	/// </summary>
	public interface IHttpListenerResponse
	{
		int StatusCode
		{
			get;
			set;
		}

		long ContentLength64
		{
			get;
			set;
		}

		string ContentType
		{
			get;
			set;
		}

		WebHeaderCollection Headers
		{
			get;
		}

		/// <summary>
		/// HttpRequestEventArgs stores this stream once, at construction, as its ResponseStream.
		/// </summary>
		Stream OutputStream
		{
			get;
		}

		string StatusDescription
		{
			get;
			set;
		}

		Encoding ContentEncoding
		{
			get;
			set;
		}

		bool SendChunked
		{
			get;
			set;
		}

		void Redirect( string url );

		void Close();

		void Abort();
	}
}
