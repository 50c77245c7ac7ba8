/*
 * Wraps a native file-system session together with the library that produced it, and opens,
 * creates or lists storage groups through it. Each call to the native session runs inside a
 * diagnostic message scope naming the host. Storage groups are built by the injected factory with
 * this session as their parent. Disposal releases the native session, then the library, then the
 * optional semaphore, and only once.
 */
namespace Replay.Common.O3E.Phantom.Implementation.Storage
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;

    using Replay.Common.O3E.Phantom.Contracts;
    using Replay.Common.O3E.Phantom.Contracts.Diagnostic;
    using Replay.Common.O3E.Phantom.Contracts.Internal.LockingPolicy;
    using Replay.Common.O3E.Phantom.Contracts.O3EFileSystem;
    using Replay.Common.O3E.Phantom.Contracts.O3EFileSystem.Data;
    using Replay.Common.O3E.Phantom.Contracts.Storage;

    internal class O3ESession : IO3ESession, ILockable, IDisposable
    {
        private readonly IO3EStorageGroupFactory _storageGroupFactory;
        private readonly IO3ELibrary _library;
        private readonly IO3EDiagnosticsMessageProcessor _diagnosticsMessageProcessor;
        private readonly ISession _underlyingSession;

        private bool _disposed;

        public O3ESession(
            ISession underlyingSession,
            IO3EStorageGroupFactory storageGroupFactory,
            ILockingPolicyFactory lockingPolicyFactory,
            string sessionHostName,
            IO3ELibrary library,
            IO3EDiagnosticsMessageProcessor diagnosticsMessageProcessor)
        {
            _underlyingSession = underlyingSession;
            _storageGroupFactory = storageGroupFactory;
            _library = library;
            _diagnosticsMessageProcessor = diagnosticsMessageProcessor;

            SessionHostName = sessionHostName;
            // The locking policy is built once per session, with this session passed in as the
            // ILockable it governs.
            LockingPolicy = lockingPolicyFactory.Create(64, this);
        }

        public IO3ELibrary Library
        {
            get { return _library; }
        }

        public ILockingPolicy LockingPolicy { get; private set; }

        /// <summary>
        /// Settable from outside and may stay null; Dispose releases it only when it has been set.
        /// </summary>
        public SemaphoreSlim Lock { get; set; }

        public string SessionHostName { get; private set; }

        public IUserManagement UserManagement
        { 
            get { return _underlyingSession.UserManagement; }
        }

        public ServerStats ServerStats
        {
            get
            {
                using (_diagnosticsMessageProcessor.SendCustomMessage("Getting server statistics for host '{0}'", this.SessionHostName))
                {
                    return _underlyingSession.ServerStats;
                }
            }
        }

        public SessionStatus SessionStatus 
        {
            get
            {
                using (_diagnosticsMessageProcessor.SendCustomMessage("Getting session status for host '{0}'", this.SessionHostName))
                {
                    return _underlyingSession.SessionStatus;
                }
            }
        }

        public IEnumerable<string> GetStorageGroups()
        {
            using (_diagnosticsMessageProcessor.SendCustomMessage("Listing storage groups for host '{0}'", this.SessionHostName))
            {
                return _underlyingSession.StorageGroups;
            }
        }

        /// <summary>
        /// Opens the existing native group by name and wraps it; the diagnostic scope covers both
        /// the native open and the wrapping.
        /// </summary>
        public IO3EStorageGroup OpenStorageGroup(string name)
        {
            using (_diagnosticsMessageProcessor.SendCustomMessage("Opening storage group '{0}' for host '{1}'", name, this.SessionHostName))
            {
                return _storageGroupFactory.Create(this, _underlyingSession.OpenStorageGroup(name));
            }
        }

        /// <summary>
        /// Building the native configuration and creating the native group both happen in the
        /// storage group factory, which is handed the native session for that.
        /// </summary>
        public IO3EStorageGroup CreateStorageGroup(O3EStorageGroupConfiguration configuration)
        {
            using (_diagnosticsMessageProcessor.SendCustomMessage("Creating storage group '{0}' for host '{1}'", configuration.Name, this.SessionHostName))
            {
                return _storageGroupFactory.Create(this, this._underlyingSession, configuration);
            }
        }

        /// <summary>
        /// Checks the name against the native group list. A missing group is created from the
        /// configuration; an existing one is opened and has the configuration pushed onto it, so
        /// either way the group ends up configured as requested.
        /// </summary>
        public IO3EStorageGroup GetOrCreateStorageGroup(O3EStorageGroupConfiguration configuration)
        {
            if (!_underlyingSession.StorageGroups.Contains(configuration.Name))
            {
                return this.CreateStorageGroup(configuration);
            }

            // The cast relies on the factory returning a type that implements
            // IO3EStorageGroupInternal, as O3EStorageGroup does; SetConfiguration is reached
            // through that interface.
            IO3EStorageGroupInternal storageGroup = (IO3EStorageGroupInternal)this.OpenStorageGroup(configuration.Name);
            storageGroup.SetConfiguration(configuration);
            return storageGroup;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The flag turns repeated Dispose calls into no-ops. The native session is disposed before
        /// the library it came from, and Lock is set to null so the null check skips it on any
        /// later pass.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing && !_disposed)
            {
                _underlyingSession.Dispose();
                _library.Dispose();

                if (Lock != null)
                {
                    Lock.Dispose();
                    Lock = null;
                }

                _disposed = true;
            }
        }
    }
}
