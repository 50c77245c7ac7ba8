/*
 * Base contract shared by remote master and slave cores. It gives identity, version and display
 * name, an event for configuration changes, WriteConfiguration, and disposal.
 */
namespace Replay.Core.Contracts.Replication
{
    using System;

    public interface IRemoteCore : IDisposable
    {
        event EventHandler ConfigurationChanged;

        Guid Id { get; }

        Version Version { get; }

        string DisplayName { get; }

        void WriteConfiguration();
    }
}
