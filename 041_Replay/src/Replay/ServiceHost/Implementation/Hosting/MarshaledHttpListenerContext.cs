/*
 * Wraps an IHttpListenerContext in a MarshalByRefObject so code in another application domain can
 * reach one HTTP exchange through a remoting proxy rather than a serialized copy. Each property
 * reads or writes straight through to the wrapped context's Request, Response or User, so changes
 * made through the proxy land on the live response. InitializeLifetimeService sets the lease that
 * decides how long the proxy stays usable.
 */
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Net;
using System.Runtime.Remoting.Lifetime;
using Replay.ServiceHost.Contracts.Hosting;

namespace Replay.ServiceHost.Implementation.Hosting
{
    public class MarshaledHttpListenerContext : MarshalByRefObject
    {
        /// <summary>
        /// The single source for every member; nothing is cached, so each read reflects the
        /// context's current state.
        /// </summary>
        private readonly IHttpListenerContext _listenerContext;

        public MarshaledHttpListenerContext(IHttpListenerContext listenerContext)
        {
            _listenerContext = listenerContext;
        }

        public Uri RequestUri
        {
            get { return _listenerContext.Request.Url; }
        }

        public string RawUrl
        {
            get { return _listenerContext.Request.RawUrl; }
        }

        public NameValueCollection RequestHeaders
        {
            get { return _listenerContext.Request.Headers; }
        }

        public WebHeaderCollection ResponseHeaders
        {
            get { return _listenerContext.Response.Headers; }
        }

        public string HttpMethod
        {
            get { return _listenerContext.Request.HttpMethod; }
        }

        public Version ProtocolVersion
        {
            get { return _listenerContext.Request.ProtocolVersion; }
        }

        public IPEndPoint LocalEndPoint
        {
            get { return _listenerContext.Request.LocalEndPoint; }
        }

        public IPEndPoint RemoteEndPoint
        {
            get { return _listenerContext.Request.RemoteEndPoint; }
        }

        public bool IsSecureConnection
        {
            get { return _listenerContext.Request.IsSecureConnection; }
        }

        public Stream InputStream
        {
            get { return _listenerContext.Request.InputStream; }
        }

        public Stream OutputStream
        {
            get { return _listenerContext.Response.OutputStream; }
        }

        public int ResponseStatusCode
        {
            get { return _listenerContext.Response.StatusCode; }
            set { _listenerContext.Response.StatusCode = value; }
        }

        public long ContentLength64
        {
            get { return _listenerContext.Response.ContentLength64; }
            set { _listenerContext.Response.ContentLength64 = value; }
        }

        public string ContentType
        {
            get { return _listenerContext.Response.ContentType; }
            set { _listenerContext.Response.ContentType = value; }
        }

        public string StatusDescription
        {
            get { return _listenerContext.Response.StatusDescription; }
            set { _listenerContext.Response.StatusDescription = value; }
        }

        public string UserName
        {
            get
            {
                // A disposed user object yields an empty name instead of an exception.
                try
                {
                    return _listenerContext.User.Identity.Name;
                }
                catch (ObjectDisposedException)
                {
                    return string.Empty;
                }
            }
        }

        public void SetResponseHeader(string name, string value)
        {
            // Content-Length is routed to ContentLength64 rather than the header collection, so
            // "1024" becomes 1024; a non-numeric value makes Convert.ToInt64 throw. Only this
            // exact spelling is intercepted.
            if (name == "Content-Length")
            {
                ContentLength64 = Convert.ToInt64(value, CultureInfo.InvariantCulture);
            }
            else
            {
                _listenerContext.Response.Headers[name] = value;
            }
        }

        public override object InitializeLifetimeService()
        {
            var lease = (ILease)base.InitializeLifetimeService();

            // Lease times can only be changed while the lease is still Initial; later changes
            // raise a remoting error.
            if (lease != null && lease.CurrentState == LeaseState.Initial)
            {
                // The proxy starts with ten minutes, each remote call tops the remaining time up
                // to at least three minutes, and sponsors get three minutes to answer a renewal
                // request.
                lease.InitialLeaseTime = TimeSpan.FromMinutes(10);
                lease.SponsorshipTimeout = TimeSpan.FromMinutes(3);
                lease.RenewOnCallTime = TimeSpan.FromMinutes(3);
            }

            return lease;
        }
    }
}
