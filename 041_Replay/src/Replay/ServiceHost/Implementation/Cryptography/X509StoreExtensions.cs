using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;

namespace Replay.ServiceHost.Implementation.Cryptography
{
    /// <summary>
    /// Store actions that open and close the store themselves. Certificates with a private key are
    /// also kept by <see cref="MonoCertificateStorage"/>, so they can be loaded with that key.
    /// </summary>
    public static class X509StoreExtensions
    {
        private static readonly MonoCertificateStorage Storage = new MonoCertificateStorage();

        public static IList<X509Certificate2> GetCertificates(this X509Store store)
        {
            return Use(store, OpenFlags.ReadOnly, () => store.Certificates.Cast<X509Certificate2>().ToList());
        }

        public static X509Certificate2 FindCertificate(this X509Store store, string thumbprint)
        {
            if (string.IsNullOrEmpty(thumbprint))
            {
                return null;
            }

            return Use(store, OpenFlags.ReadOnly, () => store.Certificates.Find(X509FindType.FindByThumbprint, thumbprint, false).Cast<X509Certificate2>().FirstOrDefault());
        }

        /// <summary>
        /// The newest certificate whose subject holds the name, e.g. a core id within its CN.
        /// </summary>
        public static X509Certificate2 FindCertificateByCertificateName(this X509Store store, string certificateName)
        {
            return Use(store, OpenFlags.ReadOnly, () => store.Certificates.Find(X509FindType.FindBySubjectName, certificateName, false).Cast<X509Certificate2>().OrderByDescending(c => c.NotBefore).FirstOrDefault());
        }

        public static void AddCertificate(this X509Store store, X509Certificate2 certificate)
        {
            AddCertificates(store, new[] { certificate });
        }

        public static void AddCertificates(this X509Store store, IEnumerable<X509Certificate2> certificates)
        {
            Use(store, OpenFlags.ReadWrite, () =>
            {
                foreach (var certificate in certificates)
                {
                    store.Add(certificate);
                    Storage.Keep(certificate);
                }

                return true;
            });
        }

        public static void RemoveCertificate(this X509Store store, X509Certificate2 certificate)
        {
            RemoveCertificateByThumbprint(store, certificate.Thumbprint);
        }

        public static void RemoveCertificateByThumbprint(this X509Store store, string thumbprint)
        {
            Use(store, OpenFlags.ReadWrite, () =>
            {
                foreach (var certificate in store.Certificates.Find(X509FindType.FindByThumbprint, thumbprint, false))
                {
                    store.Remove(certificate);
                }

                Storage.Forget(thumbprint);
                return true;
            });
        }

        public static void RemoveAllCertificates(this X509Store store)
        {
            foreach (var certificate in store.GetCertificates())
            {
                store.RemoveCertificate(certificate);
            }
        }

        private static T Use<T>(X509Store store, OpenFlags flags, Func<T> action)
        {
            store.Open(flags);
            try
            {
                return action();
            }
            finally
            {
                store.Close();
            }
        }
    }
}
