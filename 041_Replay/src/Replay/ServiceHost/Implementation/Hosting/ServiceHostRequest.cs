/*
 * Holds request data captured by ServiceHostContext as read-only properties. Headers, endpoints
 * and user are stored exactly as given. The client certificate is loaded through the callback only
 * on the first read of ClientCertificate, and then cached.
 */
using System;
using System.Collections.Specialized;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;

namespace Replay.ServiceHost.Implementation.Hosting
{
  public class ServiceHostRequest
  {
    private readonly IIdentity _user;
    private readonly Lazy<X509Certificate2> _clientCertificate;
    private readonly NameValueCollection _headers;
    private readonly IPEndPoint _hostEndPoint;
    private readonly IPEndPoint _remoteEndPoint;

    internal ServiceHostRequest(Func<X509Certificate2> certificateLoadCallback, NameValueCollection headers, IPEndPoint hostEndPoint, IPEndPoint remoteEndPoint, IIdentity user)
    {
      // Lazy with a factory uses thread-safe execution, so the callback runs at most once. If it
      // throws, that exception is cached and rethrown on every later read.
      _clientCertificate = new Lazy<X509Certificate2>(certificateLoadCallback);
      _headers           = headers;
      _hostEndPoint      = hostEndPoint;
      _remoteEndPoint    = remoteEndPoint;
      _user              = user;
    }

    public X509Certificate2 ClientCertificate { get { return _clientCertificate.Value; } }

    public NameValueCollection Headers { get { return _headers; } }

    public IPEndPoint HostEndPoint { get { return _hostEndPoint; } }

    public IPEndPoint RemoteEndPoint { get { return _remoteEndPoint; } }

    /// <summary>
    /// User is null when the listener context had no principal.
    /// </summary>
    public IIdentity User { get { return _user; } }
  }
}
