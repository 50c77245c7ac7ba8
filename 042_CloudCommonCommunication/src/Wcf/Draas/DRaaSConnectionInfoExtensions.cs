/*
 * Makes sure the client certificate named in a connection info is in the local machine's personal
 * store, with a private key and a chain that builds without errors, and installs it from the
 * info's certificate data when it is not. ValidateOrInstallClientCertificate checks once without
 * waiting, installs the certificate and its chain into the personal, intermediate and root stores,
 * then checks again with retries. Private keys go through MonoCertificateStorage: installing keeps
 * a copy, and lookup prefers that copy over what the store returns.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using Cloud.Common.Contracts.DRaaSPlugin;
using Replay.ServiceHost.Implementation.Cryptography;

namespace Cloud.Common.Communication.Wcf.Draas
{
    public static class DRaaSConnectionInfoExtensions
    {
        /// <summary>
        /// Only a chain whose top element has this thumbprint, and is not already in the root
        /// store, gets that element added to the trusted root store.
        /// </summary>
        private const string TrustedRootCertificateThumbprint = "51F3107F9503B8F348CE84C2076289C910C3165A";
        /// <summary>
        /// These bound the second check to about 30 seconds in all, with 2 seconds between
        /// attempts.
        /// </summary>
        private static readonly TimeSpan _certificateValidationTimeout = TimeSpan.FromSeconds(30);
        private static readonly TimeSpan _certificateValidationWaitPeriod = TimeSpan.FromSeconds(2);

        public static void ValidateOrInstallClientCertificate(this DRaaSConnectionInfo info)
        {
            // The first check does not wait, so any failure leads straight to installation.
            if (VerifyCertificate(info, false))
            {
                return;
            }

            InstallCertificate(info);

            // The second check waits, giving the chain time to build cleanly with the new
            // certificates; a failure after that is fatal.
            if (!VerifyCertificate(info, true))
            {
                throw new InvalidOperationException(Localization.DRaaSClientCertificateAbsent);
            }
        }

        private static void InstallCertificate(DRaaSConnectionInfo info)
        {
            // Empty or null data cannot be imported, so this fails with the same message as an
            // absent certificate.
            if (info.ClientCertificateData == null || info.ClientCertificateData.Length == 0)
            {
                throw new InvalidOperationException(Localization.DRaaSClientCertificateAbsent);
            }
            X509Store personal = null;
            X509Store intermediate = null;
            X509Store root = null;
            
            try
            {
                personal = new X509Store(StoreName.My, StoreLocation.LocalMachine);
                // Adding certificates needs each store open for writing.
                personal.Open(OpenFlags.ReadWrite);
                intermediate = new X509Store(StoreName.CertificateAuthority, StoreLocation.LocalMachine);
                intermediate.Open(OpenFlags.ReadWrite);
                root = new X509Store(StoreName.Root, StoreLocation.LocalMachine);
                root.Open(OpenFlags.ReadWrite);

                X509Chain chain = new X509Chain()
                {
                    ChainPolicy = new X509ChainPolicy()
                };
                // The imported data goes into the chain's extra store so that Build can find
                // issuers that are not yet installed.
                chain.ChainPolicy.ExtraStore.Import(info.ClientCertificateData);

                // The build result is ignored; only the elements are used, ordered from the client
                // certificate at index 0 up to the top of the chain.
                chain.Build(info.ClientCertificateValue);
                for (Int32 i = 0; i < chain.ChainElements.Count; i++)
                {
                    if (i == 0)
                    {
                        // add own certificate, and keep its private key, which Mono's stores do not keep
                        personal.Add(info.ClientCertificateValue);
                        new MonoCertificateStorage().Keep(info.ClientCertificateValue);
                    }
                    else if ((i == chain.ChainElements.Count - 1)
                             && string.Equals(
                                 chain.ChainElements[i].Certificate.Thumbprint,
                                 TrustedRootCertificateThumbprint, StringComparison.OrdinalIgnoreCase) &&
                             !root.Certificates.Find(X509FindType.FindByThumbprint, chain.ChainElements[i].Certificate.Thumbprint, false)
                                 .Cast<X509Certificate2>().Any())
                    {
                        // add first certificate with self signature into a root
                        root.Add(chain.ChainElements[i].Certificate);
                    }
                    else
                    {
                        // This takes every other element, including a top certificate that does
                        // not match the thumbprint or is already in the root store.
                        intermediate.Add(chain.ChainElements[i].Certificate);
                    }
                }
            }
            finally
            {
                // All three stores are closed even if opening one or adding a certificate throws;
                // CloseStore skips any that are still null.
                CloseStore(personal);
                CloseStore(intermediate);
                CloseStore(root);
            }
        }

        private static bool VerifyCertificate(DRaaSConnectionInfo info, bool waitForCertificateService)
        {
            DateTime startTime = DateTime.Now;
            do
            {
                X509Store store = null;
                try
                {
                    store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
                    store.Open(OpenFlags.ReadWrite);

                    // The store's copy is replaced by the kept copy when one loads, because the
                    // store's copy may lack its private key.
                    var cert =
                        store.Certificates.Find(X509FindType.FindByThumbprint, info.ClientCertificateHash, false)
                            .Cast<X509Certificate2>().Select(WithKeptPrivateKey).FirstOrDefault();
                    // A missing certificate, or one without a private key, returns false at once
                    // even when waiting; only chain errors are retried.
                    if (cert != null && cert.HasPrivateKey)
                    {
                        var chain = new X509Chain(true)
                        {
                            ChainPolicy = new X509ChainPolicy()
                            {
                                RevocationMode = X509RevocationMode.NoCheck
                            }
                        };
                        chain.Build(cert);

                        // All is true over an empty status list, so a chain that reports no status
                        // counts as valid.
                        if (chain.ChainStatus.All(x => x.Status == X509ChainStatusFlags.NoError))
                        {
                            return true;
                        }

                        if (!waitForCertificateService)
                        {
                            return false;
                        }

                        Thread.Sleep(_certificateValidationWaitPeriod);
                    }
                    else
                    {
                        return false;
                    }
                }
                finally
                {
                    CloseStore(store);
                }
            } while (DateTime.Now - startTime < _certificateValidationTimeout);
            return false;
        }

        /// <summary>
        /// The kept copy of a certificate, with its private key, which Mono's stores give back
        /// without; the certificate itself when no copy is kept.
        /// </summary>
        private static X509Certificate2 WithKeptPrivateKey(X509Certificate2 certificate)
        {
            try
            {
                return new MonoCertificateStorage().Load(certificate.Thumbprint);
            }
            catch (Exception)
            {
                return certificate;
            }
        }

        private static void CloseStore(X509Store store)
        {
            if (store != null)
            {
                // The cast through object lets this compile and work whether or not X509Store
                // implements IDisposable; Close is used when it does not.
                var disposable = (object)store as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
                else
                {
                    store.Close();
                }
            }
        }

    }
}
