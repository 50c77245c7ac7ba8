/*
 * Native-level entry point: version, handle, configuration, sessions, server and plugin version or
 * status, and the factory for file replicators.
 */
namespace Replay.Common.O3E.Phantom.Contracts.O3EFileSystem
{
    using Data;
    using System;

    public interface IO3EMain : IDisposable
    {
        ApiVersion Version { get; }

        IntPtr UnsafeNativeHandle { get; }

        void Configure(uint processorCount, ulong memorySize, O3EDedupeModes dedupeMode, bool captureStackTraces);

        /// <summary>
        /// Three port numbers, ostPort, o3eRemotePort and ostReplicationPort, in the same order as
        /// IO3EApi.InitSession.
        /// </summary>
        ISession InitSession(string server, int ostPort, int o3eRemotePort, int ostReplicationPort, string user, string password);

        VersionInfo GetVersionInfo(string server, int port, string user, string password);

        VersionInfo GetPluginVersionInfo();

        ServerStatus GetServerStatus(string server, int port, string user, string password);

        IFileReplicatorFactory GetFileReplicatorFactory();
    }
}
