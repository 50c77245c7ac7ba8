/*
 * Declares a client's authentication and connection settings: a choice of default, specific or no
 * credentials, a per-URI alternate credential function, server certificate validation, client
 * certificates and timeouts.
 */
using System;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace WCFClientBase
{
    public interface IClientAuthentication
    {
        ICredentials InternalCredentials { get; }
        Func<Uri, NetworkCredential> GetAlternateCredentials { get; set; }
        RemoteCertificateValidationCallback CertificateValidationCallback { get; set; }
        X509Certificate2Collection ClientCertificates { get; }
        void UseDefaultCredentials();
        void UseSpecificCredentials(ICredentials credential);
        void UseNoCredentials();
        ClientTimeoutSettings TimeoutSettings { get; set; }
    }
}
