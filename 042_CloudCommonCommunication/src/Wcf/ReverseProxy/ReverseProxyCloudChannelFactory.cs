/*
 * Builds WCF web HTTP client channels for a service contract, reached through a base address, for
 * singleton, named or Int64-range partitions. Each constructor fixes the partition kind and key,
 * and may take a client certificate thumbprint; the certificate is looked up in the local
 * machine's personal store only when a default-certificate channel first needs it. Every channel
 * factory gets a ReverseProxyWebHttpBehavior, which adds the partition to each operation's URI and
 * installs Cloud fault handling. Its endpoint description is given a callback that throws a
 * CommunicationException wrapping what it receives. TCP channels and header authentication are not
 * supported.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Net.Http.Headers;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Cloud.Common.Contracts.Common;

namespace Cloud.Common.Communication.Wcf.ReverseProxy
{
    public class ReverseProxyCloudChannelFactory<T> : ICloudChannelFactory<T> where T : class, ICloudService
    {
        /// <summary>
        /// This names the personal store, the same one StoreName.My opens.
        /// </summary>
        private const string ClientCertificateStoreName = "My";
        private readonly string _baseAddress;
        private readonly string _partitionKey;
        private readonly PartitionKind _partitionKind;
        // this is a cache that initializes itself on first access
        private readonly Lazy<X509Certificate2>  _certificate;
        public ReverseProxyCloudChannelFactory(string baseAddress, string clientCertificateHash = null)
        {
            _baseAddress = baseAddress;
            _certificate = clientCertificateHash == null ? null : new Lazy<X509Certificate2>(() => GetClientCertificate(clientCertificateHash));
            // Singleton leaves the key null, and the behavior then leaves URI templates unchanged.
            _partitionKind = PartitionKind.Singleton;
        }

        public ReverseProxyCloudChannelFactory(string baseAddress, string partitionName, string clientCertificateHash = null)
        {
            _baseAddress = baseAddress;
            _partitionKey = partitionName;
            _certificate = clientCertificateHash == null ? null : new Lazy<X509Certificate2>(() => GetClientCertificate(clientCertificateHash));
            _partitionKind = PartitionKind.Named;
        }

        public ReverseProxyCloudChannelFactory(string baseAddress, long partitionKey, string clientCertificateHash = null)
        {
            _baseAddress = baseAddress;
            _certificate = clientCertificateHash == null ? null : new Lazy<X509Certificate2>(() => GetClientCertificate(clientCertificateHash));
            // Invariant culture keeps the text fixed, e.g. -5 always becomes "-5".
            _partitionKey = partitionKey.ToString(CultureInfo.InvariantCulture);
            _partitionKind = PartitionKind.Int64Range;
        }

        public string BaseAddress
        {
            get { return _baseAddress; }
        }

        /// <summary>
        /// Returns a channel with no client certificate defined.
        /// Client certificate can be defined later before or during communication.
        /// </summary>
        /// <returns>
        /// The <see cref="T"/>.
        /// </returns>
        public T CreateChannel()
        {
            var channelFactory = new ChannelFactory<T>(CloudBinding.ReverseProxyWebHttpEndpointDescriptionFor<T>(new Uri(_baseAddress), AuthenticationMethods.None, ExceptionCallback));
            var behavior = new ReverseProxyWebHttpBehavior(_partitionKind, _partitionKey);
            // A new factory and behavior are built on every call, so channels share no factory
            // state.
            CloudBinding.ConfigureWebHttpBehavior<T>(behavior);
            channelFactory.Endpoint.Behaviors.Add(behavior);
            return channelFactory.CreateChannel();
        }

        public T CreateTcpChannel()
        {
            throw new NotSupportedException();
        }

        public T CreateChannel(X509Certificate2 clientCertificate)
        {
            var channelFactory = new ChannelFactory<T>(CloudBinding.ReverseProxyWebHttpEndpointDescriptionFor<T>(new Uri(_baseAddress), AuthenticationMethods.X509Certificate, ExceptionCallback));
            var behavior = new ReverseProxyWebHttpBehavior(_partitionKind, _partitionKey);
            CloudBinding.ConfigureWebHttpBehavior<T>(behavior);
            channelFactory.Endpoint.Behaviors.Add(behavior);
            // This is set before CreateChannel, since a factory's credentials cannot change once
            // it has opened.
            channelFactory.Credentials.ClientCertificate.Certificate = clientCertificate;
            return channelFactory.CreateChannel();
        }

        public T CreateChannel(AuthenticationHeaderValue authenticationHeader)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Creates channel with client certificate defined for the current process.
        /// If client certificate thumbprint was not defined in <see cref="ReverseProxyCloudChannelFactory{T}"/>' 
        /// constructor the channel has no client certificate; if the certificate is not found
        /// an <see cref="ArgumentException"/> exception is thrown.
        /// Client certificate can be defined later before or during communication.
        /// </summary>
        /// <returns></returns>
        public T CreateChannelWithDefaultCertificate()
        {
            var channelFactory = new ChannelFactory<T>(CloudBinding.ReverseProxyWebHttpEndpointDescriptionFor<T>(new Uri(_baseAddress), AuthenticationMethods.X509Certificate, ExceptionCallback))
            {
                Credentials =
                {
                    ClientCertificate =
                    {
                        Certificate = _certificate == null ? null : _certificate.Value
                    }
                }
            };
            var behavior = new ReverseProxyWebHttpBehavior(_partitionKind, _partitionKey);
            CloudBinding.ConfigureWebHttpBehavior<T>(behavior);
            channelFactory.Endpoint.Behaviors.Add(behavior);
            return channelFactory.CreateChannel();
        }

        private static X509Certificate2 GetClientCertificate(string certificateThumbprint, StoreLocation storeLocation = StoreLocation.LocalMachine)
        {
            X509Certificate2 certificate;
            var store = new X509Store(ClientCertificateStoreName, storeLocation);
            try
            {
                store.Open(OpenFlags.ReadOnly);

                // False means expired or untrusted certificates are still found; the first match
                // is taken.
                certificate =
                    store.Certificates.Find(X509FindType.FindByThumbprint,
                        certificateThumbprint, false).Cast<X509Certificate2>().FirstOrDefault();

                if (certificate == null)
                {
                    throw new ArgumentException(Localization.CertificateWasNotFound);
                }
            }
            finally
            {
                store.Close();
            }

            return certificate;
        }

        private static void ExceptionCallback(Exception exception)
        {
            // This always throws, so the exception passed in reaches the caller as the inner
            // exception of a CommunicationException.
            throw new CommunicationException(
                String.Format(CultureInfo.InvariantCulture, Localization.ReverseProxyCloudChannelFactoryCaughtException),
                exception);
        }
    }
}
