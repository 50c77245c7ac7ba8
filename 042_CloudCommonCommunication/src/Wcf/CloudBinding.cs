/*
 * Builds WCF endpoint descriptions for ICloudService contracts in code. URL paths come from the
 * contract's type name in lower-case hyphenated form, prefixed by the namespace of its
 * CloudServiceContractAttribute, with an extra cert-auth segment for client-certificate endpoints.
 * Web endpoints go through WebHttpEndpointDescriptionForInternal, which creates the
 * WebHttpBinding, resolves the address and installs a configured CloudWebHttpBehavior. TCP
 * endpoints get an unsecured NetTcpBinding and a CloudWcfTcpBehavior. Message size, transfer mode,
 * timeouts and the TCP connection limit come from the attribute, where zero means the default. All
 * members are static and share no mutable state.
 */
using System;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Text.RegularExpressions;
using Cloud.Common.Communication.Wcf.ErrorHandling;
using Cloud.Common.Communication.Wcf.ErrorHandling.Tcp;
using Cloud.Common.Contracts.Common;

namespace Cloud.Common.Communication.Wcf
{
    public static class CloudBinding
    {
        private const int    DefaultPort           = 443;
        /// <summary>
        /// 16 MiB, used as the received-message limit and the reader quotas when there is no
        /// attribute or it leaves its size at zero.
        /// </summary>
        private const int    DefaultMaxMessageSize = 16 * 1024 * 1024;
        private const string DefaultScheme         = "https";
        /// <summary>
        /// Wildcard IPv4 host, combined with the default scheme and port by the parameterless
        /// WebHttpEndpointDescriptionFor overload.
        /// </summary>
        private const string AnyAddressHost        = "0.0.0.0";

        private static readonly TimeSpan DefaultTimeout = TimeSpan.FromMinutes(5);

        public static string RelativePathFor<T>(AuthenticationMethods authenticationMethod = AuthenticationMethods.None) where T : ICloudService
        {
            return RelativePathFor(typeof(T), authenticationMethod);
        }

        public static string RelativePathFor(Type serviceType, AuthenticationMethods authenticationMethod = AuthenticationMethods.None)
        {
            // x & (x - 1) clears the lowest set bit, so the result is zero only when at most one
            // flag is set. For example, 4 & 3 is 0 and passes, while 6 & 5 is 4 and throws.
            if ((int) (authenticationMethod & (authenticationMethod - 1)) != 0)
            {
                throw new ArgumentException(String.Format(CultureInfo.InvariantCulture, Localization.AuthenticationMethodsMustContainOnlyOneEnumFlagHere));
            }

            var serviceName = GetServiceName(serviceType);
            var cloudServiceContractAttribute = GetCloudServiceContractAttribute(serviceType);
            // Without the attribute the bare service name is returned, and the cert-auth prefix is
            // not applied either. With namespace ns and the ClientCertificate method,
            // IRecoveryService becomes cert-auth/ns/recovery-service.
            if (cloudServiceContractAttribute != null)
            {
                serviceName = (authenticationMethod == AuthenticationMethods.ClientCertificate ? "cert-auth/" : String.Empty) +
                              cloudServiceContractAttribute.Namespace + "/" +
                              serviceName;
            }
            return serviceName;
        }

        public static string TcpRelativePathFor<T>()
        {
            return TcpRelativePathFor(typeof(T));
        }

        /// <summary>
        /// Follows the same naming as RelativePathFor, but without an authentication prefix and
        /// always under a leading tcp segment; for example, tcp/ns/recovery-service.
        /// </summary>
        public static string TcpRelativePathFor(Type serviceType)
        {
            var serviceName = GetServiceName(serviceType);
            var cloudServiceContractAttribute = GetCloudServiceContractAttribute(serviceType);
            if (cloudServiceContractAttribute != null)
            {
                serviceName = cloudServiceContractAttribute.Namespace + "/" + serviceName;
            }
            return "tcp/" + serviceName;
        }

        public static ServiceEndpoint WebHttpEndpointDescriptionFor<T>(Uri baseAddress,
                                                                       AuthenticationMethods authenticationMethod,
                                                                       Action<Exception> exceptionCallback = null) where T : ICloudService
        {
            return WebHttpEndpointDescriptionForInternal<T>(baseAddress, authenticationMethod, true, exceptionCallback);
        }

        /// <summary>
        /// The endpoint address is baseAddress exactly, with no service path appended. The behavior
        /// receives a null exception callback.
        /// </summary>
        public static ServiceEndpoint NetTcpEndpointDescriptionFor<T>(Uri baseAddress) where T : ICloudService
        {
            var serviceContractDescription = ContractDescription.GetContract(typeof(T));
            var serviceContractAttribute = GetCloudServiceContractAttribute<T>();
            var wcfBinding = CreateNetTcpBinding(serviceContractAttribute);
            var endpointAddress = new EndpointAddress(baseAddress);
            return new ServiceEndpoint(serviceContractDescription, wcfBinding, endpointAddress)
                                  {
                                      Behaviors = { new CloudWcfTcpBehavior(new TransparentWcfExceptionWrappingStrategy(), null) }
                                  };
        }

        /// <summary>
        /// Same as the web overload, but the endpoint address stays exactly baseAddress with no
        /// namespace or service path appended.
        /// </summary>
        public static ServiceEndpoint ReverseProxyWebHttpEndpointDescriptionFor<T>(Uri baseAddress,
                                                                                   AuthenticationMethods authenticationMethod,
                                                                                   Action<Exception> exceptionCallback = null) where T : ICloudService
        {
            return WebHttpEndpointDescriptionForInternal<T>(baseAddress, authenticationMethod, false, exceptionCallback);
        }

        public static ServiceEndpoint WebHttpEndpointDescriptionFor<T>(Action<Exception> exceptionCallback = null) where T : ICloudService
        {
            return WebHttpEndpointDescriptionFor<T>(new Uri("https://" + AnyAddressHost + ":" + DefaultPort + "/"), AuthenticationMethods.None, exceptionCallback);
        }

        public static ServiceEndpoint WebHttpEndpointDescriptionFor<T>(Uri baseAddress,
                                                                       Action<Exception> exceptionCallback = null) where T : ICloudService
        {
            return WebHttpEndpointDescriptionFor<T>(baseAddress, AuthenticationMethods.None, exceptionCallback);
        }

        public static Uri EndpointUriFor<T>(Uri baseAddress,
                                            AuthenticationMethods authenticationMethods) where T : ICloudService
        {
            // The leading slash makes the relative path replace any path already in baseAddress,
            // so a base ending in /api/ still yields /ns/recovery-service at the root of that
            // host.
            return new Uri(baseAddress, "/" + RelativePathFor<T>(authenticationMethods));
        }

        /// <summary>
        /// Turning off automatic format selection fixes the format to the contract's
        /// HttpMessageFormat, or Json when there is none, so it no longer follows request headers.
        /// The Wrapped body style wraps both requests and responses.
        /// </summary>
        public static void ConfigureWebHttpBehavior(WebHttpBehavior behavior, CloudServiceContractAttribute serviceContract)
        {
            behavior.AutomaticFormatSelectionEnabled = false;
            behavior.DefaultOutgoingRequestFormat    = serviceContract?.HttpMessageFormat ?? System.ServiceModel.Web.WebMessageFormat.Json;
            behavior.DefaultOutgoingResponseFormat   = serviceContract?.HttpMessageFormat ?? System.ServiceModel.Web.WebMessageFormat.Json;
            behavior.DefaultBodyStyle                = System.ServiceModel.Web.WebMessageBodyStyle.Wrapped;

            // Required for CloudRestService<T> exceptions communication 
            behavior.FaultExceptionEnabled = true;
        }

        /// <summary>
        /// Looks up the attribute from T and then applies the same settings as the overload that
        /// takes the attribute directly.
        /// </summary>
        public static void ConfigureWebHttpBehavior<T>(WebHttpBehavior behavior) where T : ICloudService
        {
            var serviceContract = GetCloudServiceContractAttribute<T>();
            // Json is used when the contract has no CloudServiceContractAttribute, as in the
            // overload above.
            var messageFormat = serviceContract?.HttpMessageFormat ?? System.ServiceModel.Web.WebMessageFormat.Json;

            behavior.AutomaticFormatSelectionEnabled = false;
            behavior.DefaultOutgoingRequestFormat    = messageFormat;
            behavior.DefaultOutgoingResponseFormat   = messageFormat;
            behavior.DefaultBodyStyle                = System.ServiceModel.Web.WebMessageBodyStyle.Wrapped;

            // Required for CloudRestService<T> exceptions communication 
            behavior.FaultExceptionEnabled = true;
        }

        private static string GetServiceName(Type serviceType)
        {
            var serviceName = serviceType.Name.StartsWith("I", StringComparison.Ordinal) ?
                                  serviceType.Name.Substring(1) :
                                  serviceType.Name;
            return Regex.Replace(serviceName, "([a-z])([A-Z])", "$1-$2").ToLowerInvariant();
        }

        private static ServiceEndpoint WebHttpEndpointDescriptionForInternal<T>(Uri baseAddress,
                                                                                AuthenticationMethods authenticationMethod,
                                                                                bool addNamespaceToUri,
                                                                                Action<Exception> exceptionCallback = null)
            where T : ICloudService
        {
            var serviceContractDescription = ContractDescription.GetContract(typeof(T));
            // Only ClientCertificate makes the transport require a certificate; Token and None
            // both leave the binding with no client credential type.
            var clientCredentialType = HttpClientCredentialType.None;
            var cloudServiceContractAttribute = GetCloudServiceContractAttribute<T>();
            if (authenticationMethod == AuthenticationMethods.ClientCertificate)
            {
                clientCredentialType = HttpClientCredentialType.Certificate;
            }
            var wcfBinding = CreateSecureWebHttpBinding(baseAddress, clientCredentialType, cloudServiceContractAttribute);
            // addNamespaceToUri is true for the direct web endpoints and false for the
            // reverse-proxy variant, which keeps the base address as given.
            var endpointAddress = new EndpointAddress(addNamespaceToUri ? EndpointUriFor<T>(baseAddress, authenticationMethod) : baseAddress);
            var serviceEndpoint = new ServiceEndpoint(serviceContractDescription, wcfBinding, endpointAddress);
            ConfigureWebHttpBehavior(serviceEndpoint, cloudServiceContractAttribute, exceptionCallback);
            return serviceEndpoint;
        }

        private static CloudServiceContractAttribute GetCloudServiceContractAttribute<T>()
            where T : ICloudService
        {
            return GetCloudServiceContractAttribute(typeof(T));
        }

        private static CloudServiceContractAttribute GetCloudServiceContractAttribute(Type serviceType)
        {
            // SingleOrDefault gives null when the attribute is absent; with inherit set to false,
            // only an attribute declared on this type itself counts.
            return (CloudServiceContractAttribute) serviceType.GetCustomAttributes(typeof(CloudServiceContractAttribute), false).SingleOrDefault();
        }

        private static WebHttpBinding CreateSecureWebHttpBinding(Uri baseAddress,
                                                                 HttpClientCredentialType clientCredentialType,
                                                                 CloudServiceContractAttribute serviceContract)
        {
            var secureTransportBinding = new WebHttpBinding();

            var sendTimeout    = DefaultTimeout;
            var receiveTimeout = DefaultTimeout;
            var transferMode   = TransferMode.Buffered;
            var messageSize    = (long) DefaultMaxMessageSize;
            // Any attribute sets the transfer mode outright, but it overrides size and timeouts
            // only when they are non-zero. For example, MaxReceivedMessageSize 0 with
            // SendTimeoutMinutes 10 keeps 16 MiB and gives a ten-minute send timeout.
            if (serviceContract != null)
            {
                transferMode   = serviceContract.TransferMode;
                messageSize    = serviceContract.MaxReceivedMessageSize == 0 ? messageSize : serviceContract.MaxReceivedMessageSize;
                sendTimeout    = serviceContract.SendTimeoutMinutes == 0 ? sendTimeout : TimeSpan.FromMinutes(serviceContract.SendTimeoutMinutes);
                receiveTimeout = serviceContract.ReceiveTimeoutMinutes == 0 ? receiveTimeout : TimeSpan.FromMinutes(serviceContract.ReceiveTimeoutMinutes);
            }

            // Transport security is enabled only for the https scheme, compared
            // case-insensitively. Other schemes keep the binding's default security mode, but the
            // client credential type is still assigned below.
            if (string.Equals(baseAddress.Scheme, DefaultScheme, StringComparison.OrdinalIgnoreCase))
            {
                secureTransportBinding.Security.Mode = WebHttpSecurityMode.Transport;
            }

            secureTransportBinding.Security.Transport.ClientCredentialType = clientCredentialType;
            secureTransportBinding.SendTimeout                             = sendTimeout;
            secureTransportBinding.ReceiveTimeout                          = receiveTimeout;
            // The string and array reader quotas take the same limit as the received-message size,
            // cast to int.
            secureTransportBinding.ReaderQuotas.MaxStringContentLength     = (int) messageSize;
            secureTransportBinding.ReaderQuotas.MaxArrayLength             = (int) messageSize;
            secureTransportBinding.MaxReceivedMessageSize                  = messageSize;
            secureTransportBinding.TransferMode = transferMode;

            return secureTransportBinding;
        }

        private static NetTcpBinding CreateNetTcpBinding(CloudServiceContractAttribute serviceContract)
        {
            // The TCP binding has no security, and only size, transfer mode and connection limit
            // follow the attribute; its send and receive timeouts always stay at the five-minute
            // default.
            var tcpBinding = new NetTcpBinding(SecurityMode.None);

            var sendTimeout    = DefaultTimeout;
            var receiveTimeout = DefaultTimeout;
            var transferMode   = TransferMode.Buffered;
            var messageSize    = (long) DefaultMaxMessageSize;
            // Ten connections apply when the attribute is absent or sets MaxTcpConnections to
            // zero.
            var maxConnections = 10u;
            if (serviceContract != null)
            {
                transferMode   = serviceContract.TransferMode;
                messageSize    = serviceContract.MaxReceivedMessageSize == 0 ? messageSize : serviceContract.MaxReceivedMessageSize;
                maxConnections = serviceContract.MaxTcpConnections == 0 ? maxConnections : serviceContract.MaxTcpConnections;
            }

            tcpBinding.SendTimeout                                     = sendTimeout;
            tcpBinding.ReceiveTimeout                                  = receiveTimeout;
            tcpBinding.ReaderQuotas.MaxStringContentLength             = (int) messageSize;
            tcpBinding.ReaderQuotas.MaxArrayLength                     = (int) messageSize;
            tcpBinding.MaxConnections                                  = (int) maxConnections;
            tcpBinding.MaxReceivedMessageSize                          = messageSize;
            // MaxBufferSize is kept equal to MaxReceivedMessageSize, which WCF requires when the
            // transfer mode is buffered.
            tcpBinding.MaxBufferSize                                   = (int) messageSize;
            tcpBinding.MaxBufferPoolSize                               = messageSize;
            tcpBinding.TransferMode                                    = transferMode;

            return tcpBinding;
        }

        private static void ConfigureWebHttpBehavior(ServiceEndpoint serviceEndpoint, CloudServiceContractAttribute serviceContract, Action<Exception> exceptionCallback)
        {
            // An existing plain WebHttpBehavior is removed first, so the cloud behavior added
            // below is the endpoint's web HTTP behavior.
            if (serviceEndpoint.Behaviors.Contains(typeof(WebHttpBehavior)))
            {
                serviceEndpoint.Behaviors.Remove(typeof(WebHttpBehavior));
            }

            // The behavior receives the exception callback, which may be null, and is configured
            // with the contract settings before it is added.
            var wcfWebHttpBehavior = new CloudWebHttpBehavior(new TransparentWcfExceptionWrappingStrategy(), exceptionCallback);
            ConfigureWebHttpBehavior(wcfWebHttpBehavior, serviceContract);
            serviceEndpoint.Behaviors.Add(wcfWebHttpBehavior);
        }
    }
}
