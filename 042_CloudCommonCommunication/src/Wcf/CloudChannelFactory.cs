/*
 * Creates WCF client channels for a cloud service contract T: plain, token-header,
 * client-certificate or TCP. Each kind builds on the endpoint descriptions from CloudBinding. The
 * base address is held as a delegate and evaluated on every Create call. The default certificate
 * is also held as a delegate and evaluated on every default-certificate call, so a resolver can
 * return a different address or thumbprint each time. Each call builds a new ChannelFactory and
 * returns one channel from it. The default certificate is found by thumbprint in the LocalMachine
 * personal store.
 */
using System;
using System.Linq;
using System.Net.Http.Headers;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Description;
using Cloud.Common.Communication.Wcf.Authentication;
using Cloud.Common.Contracts.Common;

namespace Cloud.Common.Communication.Wcf
{
    public class CloudChannelFactory<T> : ICloudChannelFactory<T> where T : class, ICloudService
    {
        private const string ClientCertificateStoreName = "My";

        private readonly Func<string>                _getBaseAddressFunc;
        /// <summary>
        /// This is set only by the two constructors that take a thumbprint, so
        /// CreateChannelWithDefaultCertificate relies on one of them having been used.
        /// </summary>
        private readonly Func<X509Certificate2>      _getCertificateFunc;

        public CloudChannelFactory(string baseAddress)
        {
            this._getBaseAddressFunc = () => baseAddress;
        }

        public CloudChannelFactory(string baseAddress, string certificateThumbprint)
        {
            this._getBaseAddressFunc = () => baseAddress;
            // The store lookup is deferred, so an unknown thumbprint fails on the first
            // CreateChannelWithDefaultCertificate call and not here.
            this._getCertificateFunc = () => GetClientCertificate(certificateThumbprint);
        }

        public CloudChannelFactory(Func<string> resolveBaseAddress, Func<string> resolveCertificateThumbprint)
        {
            this._getBaseAddressFunc = resolveBaseAddress;
            // Both resolvers run lazily: the address on each channel creation, and the thumbprint
            // each time a default-certificate channel is created.
            this._getCertificateFunc = () => GetClientCertificate(resolveCertificateThumbprint());
        }

        /// <summary>
        /// Re-evaluates the delegate on every read instead of caching the address.
        /// </summary>
        public string BaseAddress => this._getBaseAddressFunc();

        public T CreateChannel()
        {
            // No authentication is used, so the path has no cert-auth prefix and the binding
            // requests no client credentials.
            var endpointDescription      = CloudBinding.WebHttpEndpointDescriptionFor<T>(new Uri(this.BaseAddress));
            var cloudServiceChannelFactory = new ChannelFactory<T>(endpointDescription);
            return cloudServiceChannelFactory.CreateChannel();
        }

        public T CreateTcpChannel()
        {
            // The TCP endpoint uses the base address as given, with no service path appended.
            var endpointDescription = CloudBinding.NetTcpEndpointDescriptionFor<T>(new Uri(this.BaseAddress));
            var cloudServiceChannelFactory = new ChannelFactory<T>(endpointDescription);
            return cloudServiceChannelFactory.CreateChannel();
        }

        public T CreateChannel(AuthenticationHeaderValue authenticationHeader)
        {
            // Token mode keeps the same path and binding as unauthenticated calls. The header goes
            // to ClientAuthenticationBehavior, which registers a message inspector on this
            // factory's client runtime.
            var endpointDescription      = CloudBinding.WebHttpEndpointDescriptionFor<T>(new Uri(this.BaseAddress), AuthenticationMethods.Token);
            var cloudServiceChannelFactory = new ChannelFactory<T>(endpointDescription)
                                                   {
                                                       Endpoint =
                                                       {
                                                           Behaviors =
                                                           {
                                                               new ClientAuthenticationBehavior(authenticationHeader)
                                                           }
                                                       }
                                                   };
            return cloudServiceChannelFactory.CreateChannel();
        }

        public T CreateChannel(X509Certificate2 clientCertificate)
        {
            // Client-certificate mode adds the cert-auth prefix to the path and sets the transport
            // credential type to Certificate. The supplied certificate is then presented through
            // the factory credentials.
            var endpointDescription      = CloudBinding.WebHttpEndpointDescriptionFor<T>(new Uri(this.BaseAddress), AuthenticationMethods.ClientCertificate);
            var cloudServiceChannelFactory = new ChannelFactory<T>(endpointDescription)
                                                   {
                                                       Credentials =
                                                       {
                                                           ClientCertificate =
                                                           {
                                                               Certificate = clientCertificate
                                                           }
                                                       }
                                                   };
            return cloudServiceChannelFactory.CreateChannel();
        }

        public T CreateChannelWithDefaultCertificate()
        {
            // Same as the overload above, except the certificate comes from the configured
            // thumbprint and is read from the store on every call.
            var endpointDescription      = CloudBinding.WebHttpEndpointDescriptionFor<T>(new Uri(this.BaseAddress), AuthenticationMethods.ClientCertificate);
            var cloudServiceChannelFactory = new ChannelFactory<T>(endpointDescription)
                                                   {
                                                       Credentials =
                                                       {
                                                           ClientCertificate =
                                                           {
                                                               Certificate = _getCertificateFunc()
                                                           }
                                                       }
                                                   };
            return cloudServiceChannelFactory.CreateChannel();
        }

        /// <summary>
        /// Opens the personal store at the given location, LocalMachine by default, read-only, and
        /// closes it even when the lookup throws.
        /// </summary>
        private static X509Certificate2 GetClientCertificate(string certificateThumbprint, StoreLocation storeLocation = StoreLocation.LocalMachine)
        {
            X509Certificate2 cert;
            var              certStore = new X509Store(ClientCertificateStoreName, storeLocation);
            {
                try
                {
                    certStore.Open(OpenFlags.ReadOnly);
                    // With validOnly set to false, the certificate is returned regardless of its
                    // own validity; FirstOrDefault gives null when nothing matches, and the check
                    // below turns that into an ArgumentException.
                    cert = certStore.Certificates.Find(X509FindType.FindByThumbprint, certificateThumbprint, false).Cast<X509Certificate2>().FirstOrDefault();
                    if (cert == null)
                    {
                        throw new ArgumentException(Localization.CertificateWasNotFound);
                    }
                }
                finally
                {
                    certStore.Close();
                }
            }
            return cert;
        }
    }
}
