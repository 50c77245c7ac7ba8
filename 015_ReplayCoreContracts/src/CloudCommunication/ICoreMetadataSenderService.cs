namespace Replay.Core.Contracts.CloudCommunication
{
    using System;
    using Replay.Core.Contracts.Agents;
    using Replay.ServiceHost.Contracts.Services;

    /// <summary>
    /// Interface of the service which send core metadata to portal.
    /// </summary>
    public interface ICoreMetadataSenderService : IService, IDisposable
    {
        /// <summary>
        /// Sends core metadata to portal.
        /// </summary>
        /// <param name="agentIdsToSend">Agent IDs which would be send.</param>
        void SendCoreMetadataToPortal(AgentIdsCollection agentIdsToSend);
    }
}
