/*
 * Wraps a listener context in a MarshaledHttpListenerContext inside a MarshalByRefObject, so other
 * AppDomains reach it by reference through .NET Remoting. Connected reports whether the output
 * stream can still be written, and Close closes that stream. LocalIP and RemoteIP return endpoint
 * addresses, falling back to loopback. The remoting lease is lengthened so the proxy stays usable
 * across a longer request.
 */
using Replay.ServiceHost.Contracts.Hosting;
using System;
using System.Net;
using System.Runtime.Remoting.Lifetime;

namespace Replay.ServiceHost.Implementation.Hosting
{
    public class WebConnection : MarshalByRefObject
    {
        private readonly MarshaledHttpListenerContext _marshaledRequestContext;

        public WebConnection(IHttpListenerContext requestContext)
        {
            _marshaledRequestContext = new MarshaledHttpListenerContext(requestContext);
        }

        public MarshaledHttpListenerContext ListenerContext { get { return _marshaledRequestContext; } }

        /// <summary>
        /// After Close, CanWrite on the closed stream is false, so Connected turns false.
        /// </summary>
        internal bool Connected { get { return ListenerContext.OutputStream.CanWrite; } }

        internal string LocalIP
        {
            get
            {
                var localendpoint = this.ListenerContext.LocalEndPoint;
                if (localendpoint != null && localendpoint.Address != null)
                {
                    return localendpoint.Address.ToString();
                }

                // A missing endpoint or address is reported as the loopback address, which looks
                // the same as a genuine local connection.
                return IPAddress.Loopback.ToString();
            }
        }

        internal string RemoteIP
        {
            get
            {
                var remoteendpoint = this.ListenerContext.RemoteEndPoint;
                if (remoteendpoint != null && remoteendpoint.Address != null)
                {
                    return remoteendpoint.Address.ToString();
                }

                // Same loopback fallback as LocalIP when the remote endpoint or its address is
                // missing.
                return IPAddress.Loopback.ToString();
            }
        }

        public void Close()
        {
            ListenerContext.OutputStream.Close();
        }

        public override object InitializeLifetimeService()
        {
            ILease lease = (ILease)base.InitializeLifetimeService();
            // Lease settings can only be changed while the lease is in the Initial state; changing
            // them after activation throws.
            if (lease != null && lease.CurrentState == LeaseState.Initial)
            {
                // The object lives 10 minutes at first, and each call extends its life to at least
                // 3 minutes. Sponsors get 3 minutes to answer a renewal request.
                lease.InitialLeaseTime = TimeSpan.FromMinutes(10.0);
                lease.SponsorshipTimeout = TimeSpan.FromMinutes(3.0);
                lease.RenewOnCallTime = TimeSpan.FromMinutes(3.0);
            }

            return lease;
        }
    }
}
