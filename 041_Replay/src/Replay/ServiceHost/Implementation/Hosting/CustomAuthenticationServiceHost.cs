/*
 * Hosts management services that check credentials themselves. The base host receives the static
 * Authenticate as its authenticator, which casts each service to
 * ISelfAuthenticatingManagementService and hands the username/password check to it. Registration
 * through this class rejects any other service type, so that cast holds for everything registered
 * here. Configuration is read from and written to the configuration service under
 * customAuthServiceHost, and a default is stored the first time none exists.
 */
using System;
using Replay.ServiceHost.Contracts.Hosting;
using Replay.ServiceHost.Contracts.Configuration;
using System.Configuration;
using System.Net;
using Replay.ServiceHost.Implementation.Configuration;
using System.Globalization;
using Replay.Logging;

namespace Replay.ServiceHost.Implementation.Hosting
{
    public class CustomAuthenticationServiceHost : ServiceHost, ICustomAuthenticationServiceHost
    {
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();
        public const string ConfigurationName = "customAuthServiceHost";

        private readonly IConfigurationService _config;

        public CustomAuthenticationServiceHost(
            IConfigurationService config,
            IListenerServiceFactory listenerServiceFactory,
            Uri urlPrefix)
            : base(config, listenerServiceFactory, urlPrefix, null, DefaultConnectionLimit)
        {
            _config = config;
            // This assignment runs after the base constructor has finished, so it overrides
            // whatever authenticator state the base set up.
            Authenticator = Authenticate;
        }

        public override ServiceHostConfiguration Configuration
        {
            get
            {
                ServiceHostConfiguration configuration = null;
                // The writer is disposed at the end of this block whether the stored setting was
                // read or a default was written.
                using (var writer = _config.GetWriter())
                {
                    // When no stored setting exists, a default with Basic authentication under
                    // "ralridor/customauth/api/" is built, saved and committed.
                    if (!writer.TryReadSetting<ServiceHostConfiguration>(ConfigurationName, out configuration))
                    {
                        // The failed read leaves no configuration; the default base URI is used.
                        var baseUri = new ServiceHostConfiguration().BaseUri;
                        configuration = new ServiceHostConfiguration
                        {
                            ServiceBaseAddress = new Uri(baseUri,
                                new Uri(string.Format(CultureInfo.InvariantCulture, "{0}/customauth/api/", "ralridor"),
                                    UriKind.Relative)),
                            AuthenticationSchemes = AuthenticationSchemes.Basic
                        };
                        writer.WriteSetting(ConfigurationName, configuration);
                        // Without the commit, the default would not persist, and every get would
                        // rebuild it.
                        writer.CommitChanges();
                    }
                }

                return configuration;
            }
            // Nothing is cached on the host; the next get reads the stored setting again.
            set { _config.WriteSingleSetting(ConfigurationName, value); }
        }

        protected override ILogger Logger { get { return _logger; } }

        /// <summary>
        /// The call goes to base explicitly. An unqualified RegisterService(svc) here would bind to
        /// this same overload, because it is the more specific match, and recurse.
        /// </summary>
        public void RegisterService(ISelfAuthenticatingManagementService svc)
        {
            base.RegisterService(svc);
        }

        public override void RegisterService(IManagementService svc)
        {
            // Any service of another type, and a null svc, fails the as-cast and is rejected with
            // an ArgumentException naming svc.
            var selfAuthenticatingService = svc as ISelfAuthenticatingManagementService;
            if (selfAuthenticatingService == null)
            {
                throw new ArgumentException(Resources.ServiceHostImplementationLocalization.ThisServiceHostOnlySupportsIselfauthenticationmanagementserviceImplementationsExceptionString, "svc");
            }
            else
            {
                // The argument's static type is now ISelfAuthenticatingManagementService, so
                // overload resolution picks the method above instead of re-entering this override.
                RegisterService(selfAuthenticatingService);
            }
        }

        /// <summary>
        /// If it is ever given a service of another type, the cast throws InvalidCastException
        /// instead of returning false.
        /// </summary>
        private static bool Authenticate(IManagementService svc, string username, string password)
        {
            return ((ISelfAuthenticatingManagementService)svc).Authenticate(username, password);
        }
    }
}
