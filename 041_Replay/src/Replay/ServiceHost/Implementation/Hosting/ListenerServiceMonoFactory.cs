using System;
using Replay.ServiceHost.Contracts.Hosting;

namespace Replay.ServiceHost.Implementation.Hosting
{
    public class ListenerServiceMonoFactory : IListenerServiceFactory
    {
        #region Constructors

        /// <summary>
        /// Without a password argument, the factory passes an empty string.
        /// </summary>
        public ListenerServiceMonoFactory()
            : this(string.Empty)
        {
            
        }

        public ListenerServiceMonoFactory(string basicPassword)
        {
            BasicPassword = basicPassword;
        }

        #endregion

        #region Properties

        public  string BasicPassword { get; set; }

        #endregion

        #region Methods

        public  IListenerService CreateListenerService(Uri listenerPrefix, RequestProcessorConfiguration requestProcessorConfiguration)
        {
            ListenerServiceMono listenerService = null;
            try
            {
                listenerPrefix = new UriBuilder(listenerPrefix)
                                 {
                                     Scheme = _uriScheme
                                 }.Uri;
                listenerService = new ListenerServiceMono(listenerPrefix);
                listenerService.AutoGenerateServerCertificate = true;
                listenerService.AuthenticationSchemes = System.Net.AuthenticationSchemes.Basic;
                listenerService.BasicPassword = BasicPassword;
                return listenerService;
            }
            catch (Exception)
            {
                // A partly configured service is disposed before the exception is rethrown.
                if (listenerService != null)
                {
                    listenerService.Dispose();
                }

                throw;
            }
        }

        #endregion
        private readonly string _uriScheme = Uri.UriSchemeHttps;
    }
}
