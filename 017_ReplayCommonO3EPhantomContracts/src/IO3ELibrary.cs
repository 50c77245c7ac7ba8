/*
 * Wraps an IO3EApi; its status, version and session calls take one credentials object instead of
 * separate server, port and user arguments.
 */
namespace Replay.Common.O3E.Phantom.Contracts
{
    using System;
    using O3EFileSystem;
    using O3EFileSystem.Data;

    public interface IO3ELibrary : IDisposable
    {
        IO3EApi Api { get; }

        void Init(O3ECredentials credentials);

        void Terminate();

        /// <summary>
        /// Initialization for replication, separate from Init with credentials.
        /// </summary>
        void InitForReplication();

        ServerStatus GetServerStatus(O3ECredentials credentials);

        O3EServerVersionInfo GetServerVersionInfo(O3ECredentials credentials);

        void Configure(uint processorCount, ulong memorySize, O3EDedupeModes dedupeMode, bool captureStackTraces);

        ISession InitializeSession(O3ECredentials credentials);
    }
}
