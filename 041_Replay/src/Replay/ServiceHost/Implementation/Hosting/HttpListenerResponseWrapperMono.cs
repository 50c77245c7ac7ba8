/*
 * Adapts the MonoListener response to the IHttpListenerResponse contract in the same way as the
 * System.Net wrapper, forwarding each property and method and keeping no state. Any behavioral
 * difference between the two listener implementations reaches callers unchanged.
 */
using System.IO;
using System.Net;
using System.Text;
using Replay.ServiceHost.Contracts.Hosting;
using MonoListener;

namespace Replay.ServiceHost.Implementation.Hosting
{
	/// <summary>
	/// Wraps the <see cref="HttpListenerResponse"/> from the underlying Http hosting mechanism.
	/// </summary>
	public class HttpListenerResponseWrapperMono : IHttpListenerResponse
	{
		/// <summary>
		/// Assigned once in the constructor. A null value is kept and fails on first use.
		/// </summary>
		private readonly MonoListener.HttpListenerResponse _listenerResponse;

		public HttpListenerResponseWrapperMono(MonoListener.HttpListenerResponse listenerResponse)
		{
			_listenerResponse = listenerResponse;
		}

		public int StatusCode
		{
			get { return _listenerResponse.StatusCode; }
			set { _listenerResponse.StatusCode = value; }
		}

		public long ContentLength64
		{
			get { return _listenerResponse.ContentLength64; }
			set { _listenerResponse.ContentLength64 = value; }
		}

		public string ContentType
		{
			get { return _listenerResponse.ContentType; }
			set { _listenerResponse.ContentType = value; }
		}

		public WebHeaderCollection Headers
		{
			get { return _listenerResponse.Headers; }
		}

		public Stream OutputStream
		{
			get { return _listenerResponse.OutputStream; }
		}

		public string StatusDescription
		{
			get { return _listenerResponse.StatusDescription; }
			set { _listenerResponse.StatusDescription = value; }
		}

		public bool SendChunked
		{
			get { return _listenerResponse.SendChunked; }
			set { _listenerResponse.SendChunked = value; }
		}

		public Encoding ContentEncoding
		{
			get { return _listenerResponse.ContentEncoding; }
			set { _listenerResponse.ContentEncoding = value; }
		}

		/// <summary>
		/// Redirect, Close and Abort are forwarded one to one. What each does to headers and to the
		/// connection is decided by the Mono listener.
		/// </summary>
		public void Redirect(string url)
		{
			_listenerResponse.Redirect(url);
		}

		public void Close()  
		{
			_listenerResponse.Close();
		}

		public void Abort() 
		{
			_listenerResponse.Abort();
		}
	}
}
