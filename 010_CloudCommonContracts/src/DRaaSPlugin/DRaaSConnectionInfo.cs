using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Cryptography.X509Certificates;

namespace Cloud.Common.Contracts.DRaaSPlugin
{
    /// <summary>
    /// A data structure that contains the configuration for connection to cloud.
    /// </summary>
    [DataContract]
    public class DRaaSConnectionInfo
    {
        /// <summary>
        /// Gets or sets the DRaaS identifier.
        /// </summary>
        [DataMember]
        public Guid DRaaSId { get; set; }

        /// <summary>
        /// Gets or sets the connection address.
        /// </summary>
        [DataMember]
        public string Address { get; set; }

        /// <summary>
        /// Gets or sets the display name.
        /// </summary>
        [DataMember]
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets the reverse proxy address.
        /// </summary>
        [DataMember]
        public string ReverseProxyAddress { get; set; }

        /// <summary>
        /// Gets or sets the client certificate hash.
        /// </summary>
        [DataMember]
        public string ClientCertificateHash { get; set; }

        /// <summary>
        /// Gets or sets the client certificate data.
        /// </summary>
        [DataMember]
        public byte[] ClientCertificateData { get; set; }

        /// <summary>
        /// Gets or sets the server certificate hash.
        /// </summary>
        [DataMember]
        public string ServerCertificateHash { get; set; }

        /// <summary>
        /// Gets or sets the server certificate data.
        /// </summary>
        [DataMember]
        public byte[] ServerCertificateData { get; set; }

        /// <summary>
        /// Gets the client certificate.
        /// </summary>
        public X509Certificate2 ClientCertificateValue => ClientCertificateChain.Find(X509FindType.FindByThumbprint, ClientCertificateHash, validOnly: false)
                .Cast<X509Certificate2>().FirstOrDefault();

        /// <summary>
        /// Gets the client certificate chain.
        /// </summary>
        public X509Certificate2Collection ClientCertificateChain
        {
            // Each read imports the data again and returns new certificate objects.
            // ClientCertificateData must hold certificate data, and it is imported with an empty
            // password.
            get
            {
                var certificateChain = new X509Certificate2Collection();
                certificateChain.Import(ClientCertificateData, string.Empty, X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.Exportable);

                return certificateChain;
            }
        }

        /// <summary>
        /// Gets the server certificate.
        /// </summary>
        public X509Certificate2 ServerCertificateValue => ServerCertificateChain.Find(X509FindType.FindByThumbprint, ServerCertificateHash, validOnly: false)
                .Cast<X509Certificate2>().FirstOrDefault();

        /// <summary>
        /// Gets the server certificate chain.
        /// </summary>
        public X509Certificate2Collection ServerCertificateChain
        {
            get
            {
                var certificateChain = new X509Certificate2Collection();
                // Unlike the client chain, PersistKeySet is used here, so the imported private
                // keys stay in the machine key store.
                certificateChain.Import(ServerCertificateData, string.Empty, X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet);

                return certificateChain;
            }
        }
    }
}
