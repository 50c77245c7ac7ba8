using System;
using System.ComponentModel.Design;
using Replay.Common.Ioc;
using Replay.ServiceHost.Contracts.Certificates;
using Replay.ServiceHost.Contracts.Hosting;
using Replay.Logging;

namespace Replay.ServiceHost.Implementation.Hosting
{
    /// <summary>
    /// Service for constructing <see cref="ListenerService"/> instances.
    /// </summary>
    public class ListenerServiceFactory : IListenerServiceFactory
    {
        private readonly ICertificateService _certificateService;
        private readonly IHttpCryptoConfigurationService _httpCryptoService;

        /// <summary>
        /// Instantiate the listener service factory with its dependencies.
        /// </summary>
        /// <param name="certificateService">service to look up certificates.</param>
        /// <param name="httpCryptoService">service for managing binding https certificates to sockets.</param>
        public ListenerServiceFactory(
            ICertificateService certificateService,
            IHttpCryptoConfigurationService httpCryptoService)
        {
            // The same dependencies are handed to every created service. They are not checked here
            // and are only used for https prefixes.
            _certificateService = certificateService;
            _httpCryptoService = httpCryptoService;
        }

        /// <summary>
        /// Reading always gives an empty string, and assigning always throws NotSupportedException.
        /// </summary>
        public string BasicPassword { get { return string.Empty; } set { throw new NotSupportedException(); } }

        /// <summary>
        /// Create a ListenerService for listening on the given listener prefix.
        /// Note that this configures the <see cref="System.Net.HttpListener"/> with the NTLM authentication scheme.
        /// </summary>
        /// <param name="listenerPrefix">http prefix to listen on.</param>
        /// <param name="requestProcessorConfiguration">configuration for request processing</param>
        /// <returns>listener service instance.</returns>
        public IListenerService CreateListenerService(Uri listenerPrefix, RequestProcessorConfiguration requestProcessorConfiguration)
        {
            ListenerService service = null;
            try
            {
                // The service is returned without listening; the caller starts it and owns its
                // disposal. A null prefix or configuration makes the constructor throw
                // ArgumentNullException, which is rethrown.
                service = new ListenerService(_certificateService, _httpCryptoService, listenerPrefix, requestProcessorConfiguration);
                return service;
            }
            catch (Exception)
            {
                if (service != null)
                {
                    service.Dispose();
                }

                throw;
            }
        }
    }
}
