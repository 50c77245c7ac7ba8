using System;
using Replay.Common.Contracts.ApplicationId;
using Replay.ServiceHost.Contracts.Hosting;

namespace Replay.Common.Management.ApplicationId
{
    /// <summary />
    /// <remarks>
    /// Note that <see cref="IManagementService" />-derived types
    /// are considered "singletons" and are never loaded via IOC,
    /// so all dependencies for any <see cref="IManagementService" /> should
    /// be constructor-injected at this time.  Additionally, constructor injection
    /// dependencies must also be registered with IOC as singletons.
    /// </remarks>
    public class ApplicationIdManagement : IApplicationIdManagement, IManagementService
    {
        /// <summary>
        /// Created once for the process, so this dependency must itself be registered as a
        /// singleton.
        /// </summary>
        private readonly IApplicationIdService _appIdService;

        /// <summary />
        public ApplicationIdManagement(IApplicationIdService appIdService)
        {
            _appIdService = appIdService;
        }
        
        /// <summary>
        /// Returns the service's identifier as is; this class adds no caching or checks of its own.
        /// </summary>
        public Guid GetId()
        {
            return _appIdService.CoreId;
        }
    }
}
