using System.IO;
using Replay.Common.Contracts.Authentication;
using Replay.Common.Contracts.Diagnostics;
using Replay.Common.Management.Authentication;
using Replay.ServiceHost.Contracts.Hosting;
using Replay.ServiceHost.Implementation.Hosting;

namespace Replay.Common.Management.Diagnostics
{
    /// <summary>
    /// Implements the <see cref="IDiagnosticsManagement" /> interface,
    /// handling remote management requests for the service host.
    /// </summary>
    /// <remarks>
    /// Note that <see cref="IManagementService" />-derived types
    /// are considered "singletons" and are never loaded via IOC,
    /// so all dependencies for any <see cref="IManagementService" /> should
    /// be constructor-injected at this time.  Additionally, constructor injection
    /// dependencies must also be registered with IOC as singletons.
    /// </remarks>
    public class DiagnosticsManagement : NtlmOrCertificateAuthenticatedService, IDiagnosticsManagement, IManagementService
    {
        /// <summary>
        /// Held for the process lifetime, because this type is created once and never resolved
        /// through IOC.
        /// </summary>
        private readonly IDiagnosticsService _diagnosticsService;

        /// <summary />
        public DiagnosticsManagement(IClientCertificateAuthenticator clientCertificateAuthenticator, IDiagnosticsService diagnosticsService)
            : base(clientCertificateAuthenticator)
        {
            _diagnosticsService = diagnosticsService;
        }

        public void GetLog(Stream responseStream)
        {
            // The content type is set before the service writes any body, since headers cannot
            // change once the stream has started sending.
            ServiceHostContext.Current.Response.ContentType = "text/plain";
            _diagnosticsService.GetLog(responseStream);
        }

        /// <summary>
        /// Authentication is chosen by the base class per request, so this runs only after that
        /// check passes.
        /// </summary>
        public void RestartService()
        {
            _diagnosticsService.RestartService();
        }
    }
}
