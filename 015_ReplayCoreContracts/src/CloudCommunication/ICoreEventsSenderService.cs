namespace Replay.Core.Contracts.CloudCommunication
{
    using System;
    using Replay.ServiceHost.Contracts.Services;

    /// <summary>
    /// Interface of the service which send core events to portal.
    /// </summary>
    public interface ICoreEventsSenderService : IService, IDisposable
    {
        /// <summary>
        /// Sends core events to portal.
        /// </summary>
        void SendNewCoreEventsToPortal();
    }
}
