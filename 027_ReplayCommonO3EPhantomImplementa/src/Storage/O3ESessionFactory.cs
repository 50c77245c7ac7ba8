/*
 * Creates sessions: validates credentials, starts and optionally tunes a library instance, opens a
 * native session on it, and wraps both in an O3ESession that then owns them. If library or session
 * start-up throws, the library is disposed. Access-denied and login-failure codes are turned into
 * an authentication exception that names the host; all other exceptions are rethrown unchanged.
 */
namespace Replay.Common.O3E.Phantom.Implementation.Storage
{
    using System;
    using System.Globalization;

    using Replay.Common.O3E.Phantom.Contracts;
    using Replay.Common.O3E.Phantom.Contracts.Diagnostic;
    using Replay.Common.O3E.Phantom.Contracts.Internal.LockingPolicy;
    using Replay.Common.O3E.Phantom.Contracts.O3EFileSystem.Data;
    using Replay.Common.O3E.Phantom.Contracts.Storage;

    public class O3ESessionFactory : IO3ESessionFactory
    {
        private readonly IO3EStorageGroupFactory _storageGroupFactory;
        private readonly ILockingPolicyFactory _lockingPolicyFactory;
        private readonly IO3EDiagnosticsMessageProcessor _diagnosticsMessageProcessor;

        public O3ESessionFactory(
            IO3EStorageGroupFactory storageGroupFactory,
            ILockingPolicyFactory lockingPolicyFactory,
            IO3EDiagnosticsMessageProcessor diagnosticsMessageProcessor)
        {
            _storageGroupFactory = storageGroupFactory;
            _lockingPolicyFactory = lockingPolicyFactory;
            _diagnosticsMessageProcessor = diagnosticsMessageProcessor;
        }

        /// <summary>
        /// Replication sessions start the library without credentials, but the credentials are
        /// still validated and are still used to open the session and to supply the host name.
        /// </summary>
        public IO3ESession Create(O3ECredentials credentials, O3ELibraryConfiguration libraryConfiguration = null, bool isReplicationSession = false)
        {
            if (!IsWellFormedCredentials(credentials))
            {
                throw new ArgumentException(O3EImplementationLocalization.MalformedCredentials, "credentials");
            }

            Contracts.O3EFileSystem.ISession nativeSession;
            // Declared before the try and left null until constructed, so the catch block disposes
            // the library only if it was actually created.
            IO3ELibrary library = null;
            try
            {
                using (_diagnosticsMessageProcessor.SendCustomMessage("Initializing O3E library"))
                {
                    library = new O3ELibrary();

                    if (isReplicationSession)
                    {
                        library.InitForReplication();
                    }
                    else
                    {
                        library.Init(credentials);
                    }

                    if (libraryConfiguration != null)
                    {
                        // Configuration is applied only when supplied, and the dedupe mode is
                        // always Extreme here, whatever else the configuration holds.
                        library.Configure(libraryConfiguration.ProcessorCount, libraryConfiguration.MemorySize, O3EDedupeModes.Extreme, libraryConfiguration.CaptureStackTraces);
                    }
                }

                using (_diagnosticsMessageProcessor.SendCustomMessage("Initializing session for host '{0}", credentials.Host))
                {
                    // Assigned only inside the try; using it after the catch compiles because
                    // every path through the catch block ends in a throw.
                    nativeSession = library.InitializeSession(credentials);
                }
            }
            catch (Exception e)
            {
                if (library != null)
                {
                    library.Dispose();
                }

                O3EException o3eException = e as O3EException;
                if (o3eException != null)
                {
                    // Only these two error codes are mapped to the authentication exception; any
                    // other O3EException, and any other exception type, is rethrown unchanged by
                    // the bare throw below.
                    if (o3eException.ErrorCode == ErrorCode.P_ACCESS_DENIED || o3eException.ErrorCode == ErrorCode.API_LOGIN_FAILED)
                    {
                        var message = string.Format(CultureInfo.InvariantCulture, O3EImplementationLocalization.InvalidCredentials, credentials.Host);
                        throw new O3EServerAuthenticationException(message);
                    }
                }

                throw;
            }

            // From here the session owns the library and disposes it along with the native
            // session.
            return new O3ESession(nativeSession, _storageGroupFactory, _lockingPolicyFactory, credentials.Host, library, _diagnosticsMessageProcessor);
        }

        /// <summary>
        /// Requires a non-null object with a non-empty host, user and password; whitespace-only
        /// values pass, because only null and empty strings are rejected.
        /// </summary>
        private static bool IsWellFormedCredentials(O3ECredentials credentials)
        {
            bool isWellFormed = false;

            if (credentials != null
                && string.IsNullOrEmpty(credentials.Host) == false
                && string.IsNullOrEmpty(credentials.User) == false
                && string.IsNullOrEmpty(credentials.Password) == false)
            {
                isWellFormed = true;
            }

            return isWellFormed;
        }
    }
}
