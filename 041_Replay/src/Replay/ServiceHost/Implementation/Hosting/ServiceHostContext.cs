/*
 * Keeps one request/response context per thread for the duration of a service call. SetCurrent
 * builds the context either from a listener context or from raw parts, Current reads it, and
 * ClearCurrent drops it. Callers must run SetCurrent before Current on the same thread. They must
 * also run ClearCurrent afterwards, or later work on that thread still sees the old context.
 * Header values are percent-unescaped into a new collection before being stored, so the caller's
 * collection is left unchanged.
 */
using Replay.ServiceHost.Contracts.Hosting;
using Replay.ServiceHost.Implementation;
using Replay.ServiceHost.Implementation.Resources;
using System;
using System.Collections.Specialized;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;

namespace Replay.ServiceHost.Implementation.Hosting
{
    public class ServiceHostContext
    {
        private readonly ServiceHostRequest _hostRequest;
        private readonly ServiceHostResponse _hostResponse;
        /// <summary>
        /// Because this field is ThreadStatic, a context set on one thread is invisible to any
        /// other thread, including a continuation that resumes elsewhere.
        /// </summary>
        [ThreadStatic]
        private static ServiceHostContext _current;

        private ServiceHostContext(Func<X509Certificate2> certificateLoadCallback, NameValueCollection headers, IPEndPoint hostEndPoint, IPEndPoint remoteEndPoint, IIdentity user, IHttpListenerResponse response)
        {
            _hostRequest = new ServiceHostRequest(certificateLoadCallback, headers, hostEndPoint, remoteEndPoint, user);
            _hostResponse = new ServiceHostResponse(response);
        }

        public static ServiceHostContext Current
        {
            get
            {
                // Null means SetCurrent has not run on this thread, or ClearCurrent has run since.
                // Current throws here rather than returning null.
                if (_current == null)
                {
                    throw new NotSupportedException(ServiceHostImplementationLocalization.CannotAccessServicehostcontextOutsideTheContextOfServicehostCallExceptionString);
                }

                return _current;
            }
        }

        public ServiceHostRequest Request { get { return _hostRequest; } }

        public ServiceHostResponse Response { get { return _hostResponse; } }

        public static void SetCurrent(IHttpListenerContext listenerContext)
        {
            IIdentity user = null;

            // With no authenticated principal, user stays null and ServiceHostRequest.User returns
            // null.
            if (listenerContext.User != null)
            {
                user = listenerContext.User.Identity;
            }

            // The certificate is passed as a lambda, so GetClientCertificate runs only if
            // ClientCertificate is read.
            SetCurrent(
                () => listenerContext.Request.GetClientCertificate(),
                listenerContext.Request.Headers,
                listenerContext.Request.LocalEndPoint,
                listenerContext.Request.RemoteEndPoint,
                user,
                listenerContext.Response);
        }

        public static void SetCurrent(Func<X509Certificate2> certificateLoadCallback, NameValueCollection headers, IPEndPoint hostEndPoint, IPEndPoint remoteEndPoint, IIdentity user, IHttpListenerResponse response)
        {
            NameValueCollection unescapedHeaders = new NameValueCollection();
            // Enumerating a NameValueCollection yields its keys, and Get joins repeated values
            // with commas. Each key therefore gets one unescaped string; for example "a%20b"
            // becomes "a b".
            foreach (string header in headers)
            {
                unescapedHeaders.Add(header, Uri.UnescapeDataString(headers.Get(header)));
            }

            _current = new ServiceHostContext(certificateLoadCallback, unescapedHeaders, hostEndPoint, remoteEndPoint, user, response);
        }

        public static void ClearCurrent()
        {
            _current = null;
        }
    } 
}
