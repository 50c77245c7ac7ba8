using Replay.Common.O3E.Phantom.Contracts;
using Replay.ServiceHost.Contracts.Configuration;

namespace Replay.Core.Contracts.O3E.Phantom.ServerManagement
{
    /// <summary>
    /// Represents factory capable of creating O3E servers.
    /// </summary>
    public interface IO3EServerFactory
    {
        /// <summary>
        /// Creates new server.
        /// </summary>
        /// <param name="configurationService">The configuration service.</param>
        /// <param name="configuration">The server configuration.</param>
        /// <returns>
        /// O3E server, not null.
        /// </returns>
        IO3EServer Create(IConfigurationService configurationService, O3EServerConfiguration configuration);
    }
}
