/*
 * Describes the running replay engine as a service configured through ReplayEngineConfiguration.
 * It exposes its listening port and address, the mount timeout for agents, generation of ephemeral
 * accounts per agent id, and a listing of current connections.
 */
using System;
using System.Collections.Generic;
using Replay.ServiceHost.Contracts.Services;

namespace Replay.Core.Contracts.ReplayEngine
{

    public interface IReplayEngineService : IConfigurableService<ReplayEngineConfiguration>
    {
        uint PortNumber { get; }

        /// <summary>
        /// Preferred port number based on older versions.
        /// </summary>
        uint PreferablePort { get; }

        uint IpAddress { get; }

        string CurrentConfigurationIpAddress { get; }

        TimeSpan AgentMountNetworkTimeout { get; }

        IReplayEngineEphemeralAccount GenerateEphemeralAccount(Guid agentId);

        IEnumerable<IReplayEngineConnection> GetCurrentConnections();
    }
}
