using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;

namespace Replay.ServiceHost.Implementation.Cryptography
{
    /// <summary>
    /// Certificates by thumbprint.
    /// </summary>
    public class CertificateCacheCollection : ConcurrentDictionary<string, X509Certificate2>
    {
        public X509Certificate2 TryGet(string thumbprint)
        {
            X509Certificate2 certificate;
            return thumbprint != null && TryGetValue(thumbprint, out certificate) ? certificate : null;
        }

        public void Add(X509Certificate2 certificate)
        {
            if (certificate?.Thumbprint != null)
            {
                this[certificate.Thumbprint] = certificate;
            }
        }

        public bool TryRemove(string thumbprint)
        {
            X509Certificate2 certificate;
            return thumbprint != null && TryRemove(thumbprint, out certificate);
        }

        /// <summary>
        /// Adds the certificates that the product made.
        /// </summary>
        public void AddAppRecoveryCertificates(IEnumerable<X509Certificate2> certificates)
        {
            foreach (var certificate in certificates)
            {
                if (certificate.IsAppRecovery())
                {
                    Add(certificate);
                }
            }
        }

        /// <summary>
        /// Replaces the content with the certificates that the product made.
        /// </summary>
        public void ReloadAppRecoveryCertificates(IEnumerable<X509Certificate2> certificates)
        {
            Clear();
            AddAppRecoveryCertificates(certificates);
        }
    }
}
