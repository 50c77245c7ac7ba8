/*
 * Serves management calls against a shared IServiceHost: it reads and replaces the host
 * configuration, reports an API version, and chooses an authentication scheme per call. The
 * ServiceBehavior makes one instance handle all calls concurrently, so every caller shares the
 * same host and configuration. The version is derived from the assemblies of the registered
 * services and of their management contracts.
 */
using Replay.ServiceHost.Contracts.Hosting;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Web;

namespace Replay.ServiceHost.Implementation.Hosting
{
    [ServiceBehavior(Namespace = "http://management.example/management/api/2010/05", InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple, IncludeExceptionDetailInFaults = true)]
    public class ServiceHostManagement : IServiceHostManagement, IAuthenticationSchemeSelector, IManagementService
    {
        private readonly IServiceHost _serviceHost;

        public ServiceHostManagement(IServiceHost serviceHost)
        {
            _serviceHost = serviceHost;
        }

        public ServiceHostConfiguration GetConfiguration()
        {
            return _serviceHost.Configuration;
        }

        public void SetConfiguration(ServiceHostConfiguration config)
        {
            _serviceHost.Configuration = config;
        }

        public void VerifyConnection()
        {

        }

        public void Restart()
        {

        }

        /// <summary>
        /// Collects each registered service's own assembly, plus the assembly of every interface it
        /// implements that is assignable to IManagementService. The HashSet drops duplicates.
        /// </summary>
        public ApiVersionInfo GetApiVersionInfo()
        {
            var versions = new HashSet<Assembly>();

            foreach (var service in _serviceHost.RegisteredServices)
            {
                var assembly = service.GetType().Assembly;
                var contracts = service.GetType().GetInterfaces().Where(i => typeof(IManagementService).IsAssignableFrom(i));

                versions.Add(assembly);

                foreach (var contract in contracts)
                {
                    versions.Add(contract.Assembly);
                }
            }

            Version oldestVersion = null;

            // Keeps the lowest version other than DefaultVersion. For example, versions 1.2, 1.0
            // and DefaultVersion give 1.0. With no services, or only DefaultVersion, the result
            // falls back to DefaultVersion.
            foreach (var version in versions.Select(a => a.GetName().Version))
            {
                if (version != ApiVersionInfo.DefaultVersion)
                {
                    if (oldestVersion == null || oldestVersion > version)
                    {
                        oldestVersion = version;
                    }
                }
            }

            if (oldestVersion == null)
            {
                oldestVersion = ApiVersionInfo.DefaultVersion;
            }

            // Current and oldest are both reported as the same minimum version.
            return new ApiVersionInfo { CurrentApiVersion = oldestVersion, OldestApiVersion = oldestVersion };
        }

        public AuthenticationSchemes SelectAuthenticationScheme(IAuthenticationSchemeArgs requestArgs, Type serviceContract, MethodInfo methodInfo, params object[] methodParameters)
        {
            // The match is by method name only, so any method named Restart is allowed
            // anonymously, whatever contract declares it.
            if (methodInfo.Name == nameof(Restart))
            {
                return AuthenticationSchemes.Anonymous;
            }

            // Every other method uses whatever schemes the host configuration holds at the moment
            // of the call.
            return _serviceHost.Configuration.AuthenticationSchemes;
        }
    }
}
