using System;
using System.Security.Cryptography.X509Certificates;

namespace Replay.ServiceHost.Implementation.Cryptography
{
    /// <summary>
    /// Checks on certificates.
    /// </summary>
    public static class CertificateExtensions
    {
        public static bool IsNotExpired(this X509Certificate2 certificate)
        {
            var now = DateTime.Now;
            return certificate != null && certificate.NotBefore <= now && now <= certificate.NotAfter;
        }

        /// <summary>
        /// A certificate is valid when it can serve as this machine's own (it holds its private
        /// key) or when its chain is trusted.
        /// </summary>
        public static bool IsValid(this X509Certificate2 certificate)
        {
            return certificate != null && (certificate.HasPrivateKey || certificate.Verify());
        }

        /// <summary>
        /// Whether the product made the certificate: self-signed, with the certificate name (ending
        /// in "Certificate") as its organizational unit, as <see cref="MonoCertificateStorage"/> makes them.
        /// </summary>
        public static bool IsAppRecovery(this X509Certificate2 certificate)
        {
            if (certificate == null || certificate.Subject != certificate.Issuer)
            {
                return false;
            }

            var organizationalUnit = GetNamePart(certificate, "OU");
            return organizationalUnit != null && organizationalUnit.EndsWith("Certificate", StringComparison.Ordinal);
        }

        public static bool TryGetCN(this X509Certificate2 certificate, out string commonName)
        {
            commonName = certificate == null ? null : GetNamePart(certificate, "CN");
            return commonName != null;
        }

        private static string GetNamePart(X509Certificate2 certificate, string key)
        {
            foreach (var part in certificate.SubjectName.Decode(X500DistinguishedNameFlags.UseNewLines).Split('\n'))
            {
                var trimmed = part.Trim();
                if (trimmed.StartsWith(key + "=", StringComparison.OrdinalIgnoreCase))
                {
                    return trimmed.Substring(key.Length + 1);
                }
            }

            return null;
        }
    }
}
