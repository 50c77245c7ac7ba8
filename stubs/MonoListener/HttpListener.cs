// Stand-in for the MonoListener HTTP listener library (not served by any registry): hands on to System.Net.HttpListener.
using System;
using System.Net;

namespace MonoListener
{
    /// <summary>
    /// Listens through <see cref="System.Net.HttpListener"/>. Linux has no NTLM: where the selector
    /// chooses it, Basic credentials are asked for instead, for the host to check. A request from the
    /// local machine that brings Basic credentials must carry <see cref="BasicPassword"/> when one is
    /// set; otherwise it is answered with 401 and never handed out.
    /// </summary>
    public sealed class HttpListener : IDisposable
    {
        private readonly System.Net.HttpListener _listener = new System.Net.HttpListener();

        public HttpListenerPrefixCollection Prefixes => _listener.Prefixes;

        public AuthenticationSchemes AuthenticationSchemes
        {
            get { return _listener.AuthenticationSchemes; }
            set { _listener.AuthenticationSchemes = value; }
        }

        private AuthenticationSchemeSelector _authenticationSchemeSelector;

        public AuthenticationSchemeSelector AuthenticationSchemeSelectorDelegate
        {
            get { return _authenticationSchemeSelector; }
            set
            {
                _authenticationSchemeSelector = value;
                _listener.AuthenticationSchemeSelectorDelegate = value == null ? null : new AuthenticationSchemeSelector(SelectAuthenticationScheme);
            }
        }

        public bool IgnoreWriteExceptions
        {
            get { return _listener.IgnoreWriteExceptions; }
            set { _listener.IgnoreWriteExceptions = value; }
        }

        public bool UnsafeConnectionNtlmAuthentication
        {
            get { return _listener.UnsafeConnectionNtlmAuthentication; }
            set { _listener.UnsafeConnectionNtlmAuthentication = value; }
        }

        public string BasicPassword { get; set; }

        /// <summary>
        /// Server certificate (DER) and private key (PVK) for https prefixes.
        /// </summary>
        public string CertificatePath { get; set; }

        public string PrivateKeyPath { get; set; }

        public void Start()
        {
            foreach (var prefix in _listener.Prefixes)
            {
                if (prefix.StartsWith(Uri.UriSchemeHttps, StringComparison.OrdinalIgnoreCase))
                {
                    CertificateMaker.InstallListenerCertificate(prefix, CertificatePath, PrivateKeyPath);
                }
            }

            _listener.Start();
        }

        public void Stop()
        {
            _listener.Stop();
        }

        public IAsyncResult BeginGetContext(AsyncCallback callback, object state)
        {
            return _listener.BeginGetContext(callback, state);
        }

        public HttpListenerContext EndGetContext(IAsyncResult asyncResult)
        {
            System.Net.HttpListenerContext context;
            try
            {
                context = _listener.EndGetContext(asyncResult);
            }
            catch (ObjectDisposedException)
            {
                // A stopped listener ends the pending wait with the operation-aborted error.
                throw new HttpListenerException(995, "The listener was stopped.");
            }

            while (!IsBasicPasswordAccepted(context))
            {
                context.Response.StatusCode = (int)HttpStatusCode.Unauthorized;
                context.Response.Close();
                context = _listener.GetContext();
            }

            return new HttpListenerContext(context);
        }

        public void Dispose()
        {
            _listener.Close();
        }

        /// <summary>
        /// A selector that throws (e.g. for a path that no service serves) gives the listener's own
        /// schemes, so the request still reaches its handler, which answers it with the error.
        /// </summary>
        private AuthenticationSchemes SelectAuthenticationScheme(System.Net.HttpListenerRequest request)
        {
            try
            {
                HttpListenerRequest.KeepClientCertificate(request);
                var schemes = _authenticationSchemeSelector(request);
                return schemes == AuthenticationSchemes.Ntlm ? AuthenticationSchemes.Basic : schemes;
            }
            catch (Exception)
            {
                return _listener.AuthenticationSchemes;
            }
        }

        private bool IsBasicPasswordAccepted(System.Net.HttpListenerContext context)
        {
            var identity = context.User?.Identity as HttpListenerBasicIdentity;
            if (string.IsNullOrEmpty(BasicPassword) || identity == null || !IPAddress.IsLoopback(context.Request.RemoteEndPoint.Address))
            {
                return true;
            }

            return identity.Password == BasicPassword;
        }
    }
}
