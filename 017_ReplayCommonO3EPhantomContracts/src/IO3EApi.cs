/*
 * Entry point to the storage API: initialize with credentials or for internal use, configure it,
 * query server and plugin details, and open sessions with explicit ports and credentials.
 */
namespace Replay.Common.O3E.Phantom.Contracts
{
    using System;
    using O3EFileSystem;
    using O3EFileSystem.Data;

    public interface IO3EApi : IDisposable
    {
        ApiVersion Version { get; }

        IntPtr UnsafeNativeHandle { get; }

        /// <summary>
        /// The default, Version3, is the same value as ApiVersion.Last.
        /// </summary>
        void InitForInternalUsage(ApiVersion apiVersion = ApiVersion.Version3);

        void Init(O3ECredentials credentials);

        bool IsInitialized();

        void AssureInitialized();

        void Configure(uint numberOfProcessors, ulong memorySize, O3EDedupeModes dedupeMode, bool captureStackTraces);

        O3EServerVersionInfo GetVersionInfo(string serverName, int portNumber, string userName, string password);

        O3EPluginVersionInfo GetPluginVersionInfo();

        ServerStatus GetServerStatus(string serverName, int portNumber, string userName, string password);

        /// <summary>
        /// Takes three separate port numbers alongside the server and the user.
        /// </summary>
        ISession InitSession(string server, int ostPort, int port, int ostReplicationPort, string user, string password);
    }
}
