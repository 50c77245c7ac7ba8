// Stand-in for the old Microsoft.Http REST client library (not served by any registry): the transport settings of a client.
using System;
using System.Net;
using System.Security.Cryptography.X509Certificates;

namespace Microsoft.Http
{
    /// <summary>
    /// Credentials, certificates and timeouts that an <see cref="HttpClient" /> applies to each request.
    /// </summary>
    public class HttpWebRequestTransportSettings
    {
        public HttpWebRequestTransportSettings()
        {
            ClientCertificates = new X509CertificateCollection();
        }

        public ICredentials Credentials { get; set; }

        public TimeSpan? ConnectionTimeout { get; set; }

        public TimeSpan? ReadWriteTimeout { get; set; }

        public X509CertificateCollection ClientCertificates { get; private set; }
    }
}
