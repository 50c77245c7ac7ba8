/*
 * Validates X.509 client certificates against a fixed set of trusted certificates. The set holds
 * the certificates named by comma-separated thumbprints in the LocalMachine personal store, plus
 * any certificates decoded from an optional base64 setting. It is built lazily on the first
 * validation and then shared by every call. A certificate passes if its raw bytes equal a trusted
 * one. It also passes if a chain built with the trusted set as extra store shows only tolerated
 * status flags and contains a trusted certificate at some level. Otherwise an
 * UnauthorizedAccessException is thrown.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IdentityModel.Selectors;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Cloud.Common.Contracts.Common;

namespace Cloud.Common.Communication.Wcf.Authentication
{
    public class ClientCertificateValidator : X509CertificateValidator
    {
        private const string CertificateStoreName = "My";

        private const string ClientCertificateThumbprintName = "ClientCertificateThumbprint";
        private const string DRaaSCertificationAuthorityName = "DRaaSCertificationAuthority";

        // The issuing authority may be supplied only through the extra store and may not publish revocation data.
        private const X509ChainStatusFlags AcceptedChainStatus = X509ChainStatusFlags.UntrustedRoot |
                                                                 X509ChainStatusFlags.RevocationStatusUnknown |
                                                                 X509ChainStatusFlags.OfflineRevocation;

        public ClientCertificateValidator(ISettingsCollection settings)
        {
            // Split neither trims nor drops empty entries, so a trailing comma yields an empty
            // thumbprint. The store lookup runs inside the Lazy factory, so that empty entry, or a
            // thumbprint not in the store, only surfaces on the first Validate call and not in
            // this constructor.
            var clientCertificateThumbprints = settings[ClientCertificateThumbprintName].Split(',').ToList();
            // A missing authority setting leaves the value null, which GetTrustedCertificates
            // treats as having no extra certificates.
            settings.TryGetValue(DRaaSCertificationAuthorityName, out var draasCertificationAuthority);
            TrustedCertificates = new Lazy<ConcurrentBag<X509Certificate2>>(() => GetTrustedCertificates(clientCertificateThumbprints, draasCertificationAuthority));
        }

        /// <summary>
        /// Lets a caller supply or share an already prepared lazy trusted set, skipping settings
        /// and store access entirely.
        /// </summary>
        public ClientCertificateValidator(Lazy<ConcurrentBag<X509Certificate2>> trustedCertificates)
        {
            TrustedCertificates = trustedCertificates;
        }

        protected Lazy<ConcurrentBag<X509Certificate2>> TrustedCertificates { get; }

        public override void Validate(X509Certificate2 certificate)
        {
            certificate.ValidateDates();

            // Fast Path validation
            if (TrustedCertificates.Value.Any(cert => cert.RawData.SequenceEqual(certificate.RawData)))
            {
                return;
            }

            // This path is reached when the certificate is not itself in the trusted set, for
            // example a leaf issued by the imported authority. Putting the trusted set in
            // ExtraStore lets Build find that issuer even though it is absent from the machine
            // stores.
            var chainPolicy = new X509ChainPolicy();
            chainPolicy.ExtraStore.AddRange(TrustedCertificates.Value.ToArray());

            var chain = new X509Chain {ChainPolicy = chainPolicy};

            try
            {
                // The Boolean result of Build is ignored; acceptance is decided from the status
                // flags and element matching below, which tolerate flags that would make Build
                // report failure.
                chain.Build(certificate);

                // Both conditions are required: a chain with only tolerated flags is still
                // rejected unless one of its certificates, the leaf or any issuer, is
                // byte-for-byte equal to a trusted certificate.
                if (IsChainStatusAccepted(chain) &&
                    chain.ChainElements.Cast<X509ChainElement>().Any(x => TrustedCertificates.Value.Any(y => x.Certificate.RawData.SequenceEqual(y.RawData))))
                {
                    return;
                }
            }
            finally
            {
                // Reset releases the chain's resources whether validation returns or throws.
                chain.Reset();
            }

            throw new UnauthorizedAccessException(Localization.NoMatchingClientCertificateWasFound);
        }

        /// <summary>
        /// Opens the LocalMachine personal store read-only and adds one certificate per thumbprint.
        /// Duplicate thumbprints give duplicate entries. The store is closed even when a lookup
        /// throws.
        /// </summary>
        protected static ConcurrentBag<X509Certificate2> GetCertificatesByThumbprint(IEnumerable<string> certificateThumbprints)
        {
            var result    = new ConcurrentBag<X509Certificate2>();
            var certStore = new X509Store(CertificateStoreName, StoreLocation.LocalMachine);
            {
                try
                {
                    certStore.Open(OpenFlags.ReadOnly);
                    foreach (var thumbprint in certificateThumbprints)
                    {
                        result.Add(FindCertificateByThumbprint(certStore, thumbprint));
                    }
                }
                finally
                {
                    certStore.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// Clears the tolerated bits from every chain-level and per-element status and requires
        /// nothing to remain. For example, UntrustedRoot plus RevocationStatusUnknown masks to
        /// NoError and passes, while NotTimeValid alongside them survives the mask and fails.
        /// </summary>
        private static bool IsChainStatusAccepted(X509Chain chain)
        {
            return chain.ChainStatus.All(status => (status.Status & ~AcceptedChainStatus) == X509ChainStatusFlags.NoError) &&
                   chain.ChainElements.Cast<X509ChainElement>()
                        .All(element => element.ChainElementStatus.All(status => (status.Status & ~AcceptedChainStatus) == X509ChainStatusFlags.NoError));
        }

        private static X509Certificate2 FindCertificateByThumbprint(X509Store store, string thumbprint)
        {
            if (string.IsNullOrEmpty(thumbprint))
            {
                throw new ArgumentException(Localization.CertificateThumbprintCannotBeEmpty, nameof(thumbprint));
            }

            // With validOnly set to false, the store returns the certificate regardless of its own
            // validity; First throws InvalidOperationException when no certificate has that
            // thumbprint.
            return store.Certificates.Find(X509FindType.FindByThumbprint, thumbprint, false).Cast<X509Certificate2>().First();
        }

        private static ConcurrentBag<X509Certificate2> GetTrustedCertificates(IEnumerable<string>  certificateThumbprints, string draasCertificationAuthority)
        {
            var result = GetCertificatesByThumbprint(certificateThumbprints);

            if (!string.IsNullOrEmpty(draasCertificationAuthority))
            {
                var certs = new X509Certificate2Collection();
                // The setting holds base64-encoded certificate data. Every certificate that Import
                // finds is added to the trusted set, not only the first.
                certs.Import(Convert.FromBase64String(draasCertificationAuthority));
                foreach (var cert in certs)
                {
                    result.Add(cert);
                }
            }

            return result;
        }
    }
}
