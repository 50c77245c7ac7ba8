namespace Replay.Core.Contracts.CloudCommunication
{
    using System;
    using Replay.ServiceHost.Contracts.Services;

    /// <summary>
    /// Interface of the service which send core background jobs to portal.
    /// </summary>
    public interface ICoreBackgroundJobsSenderService : IService, IDisposable
    {
        /// <summary>
        /// Sends core background jobs to portal.
        /// </summary>
        void SendNewCoreBackgroundJobsToPortal();
    }
}
