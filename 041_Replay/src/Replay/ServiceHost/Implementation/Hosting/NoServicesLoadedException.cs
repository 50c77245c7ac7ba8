using System;
using Replay.ServiceHost.Implementation.Resources;

namespace Replay.ServiceHost.Implementation.Hosting
{
    /// <summary>
    /// None of the services have been loaded
    /// </summary>
    [Serializable()]
    public class NoServicesLoadedException : Exception
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public NoServicesLoadedException() : base(ServiceHostImplementationLocalization.NoManagementServicesHaveBeenLoadedExceptionString)
        {
        }
    }
}
