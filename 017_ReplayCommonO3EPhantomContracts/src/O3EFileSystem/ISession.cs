/*
 * A disposable server session that lists, creates and opens storage groups and exposes server
 * stats, session status and user management.
 */
namespace Replay.Common.O3E.Phantom.Contracts.O3EFileSystem
{
    using System;
    using System.Collections.Generic;
    using Data;

    public interface ISession : IDisposable
    {
        IEnumerable<string> StorageGroups { get; }
        
        ServerStats ServerStats { get; }
        
        SessionStatus SessionStatus { get; }
        
        IUserManagement UserManagement { get; }

        IStorageGroup CreateStorageGroup(string name, StorageGroupConfiguration configuration);

        IStorageGroup OpenStorageGroup(string name);
    }
}
