/*
 * Wraps a native API object behind IO3EApi and creates it with the directory of the executing
 * assembly. One of the two Init methods must run first, because every other member calls
 * AssureInitialized, which throws InvalidOperationException until the wrapped object exists.
 * Version results from the wrapped API are repacked into System.Version. Dispose releases the
 * wrapped object and returns the instance to the uninitialized state.
 */
using System;
using System.IO;
using System.Reflection;
using Replay.Common.O3E.Phantom.Contracts;
using Replay.Common.O3E.Phantom.Contracts.O3EFileSystem;
using Replay.Common.O3E.Phantom.Contracts.O3EFileSystem.Data;
using Replay.Common.O3E.Phantom.Native.FileSystem.WrapperClasses;
using Replay.Logging;

namespace Replay.Common.O3E.Phantom.Native.FileSystem
{
    public class O3EApi : IO3EApi
    {
        private readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        private IO3EMain _api;

        public ApiVersion Version
        {
            get
            {
                AssureInitialized();
                return _api.Version;
            }
        }

        public IntPtr UnsafeNativeHandle
        {
            get
            {
                AssureInitialized();
                return _api.UnsafeNativeHandle;
            }
        }

        /// <summary>
        /// Builds the wrapped object for a chosen API version without credentials, and the log line
        /// records this no-remote-server mode.
        /// </summary>
        public void InitForInternalUsage(ApiVersion apiVersion = ApiVersion.Version3)
        {
            _api = new O3EMain(apiVersion, GetDllPath());
            _logger.Info("PELDABEX API Initialized without remote server");
        }

        public void Init(O3ECredentials credentials)
        {
            // Unlike InitForInternalUsage, no API version is passed here, and the credentials go
            // to the wrapped object instead.
            _api = new O3EMain(GetDllPath(), credentials);
            _logger.Info("PELDABEX API Initialized for remote server");
        }

        public bool IsInitialized()
        {
            return _api != null;
        }

        public void AssureInitialized()
        {
            // Only the presence of the wrapped object is checked, so after Dispose every guarded
            // member throws again.
            if (!IsInitialized())
                throw new InvalidOperationException(O3ENativeFileSystemLocalization.ApiNotInitialized);
        }

        public void Configure(uint numberOfProcessors, ulong memorySize, O3EDedupeModes dedupeMode, bool captureStackTraces)
        {
            AssureInitialized();
            _api.Configure(numberOfProcessors, memorySize, dedupeMode, captureStackTraces);
        }

        public O3EServerVersionInfo GetVersionInfo(string serverName, int portNumber, string userName, string password)
        {
            AssureInitialized();
            var versionInfo = _api.GetVersionInfo(serverName, portNumber, userName, password);

            // Each version part is cast to int for System.Version, so parts 2, 1, 0 and 7 become
            // 2.1.0.7.
            return new O3EServerVersionInfo
            {
                ModelName = versionInfo.ServerModelName,
                Version = new Version(
                    (int) versionInfo.ServerVersion.MajorVersion,
                    (int) versionInfo.ServerVersion.MinorVersion,
                    (int) versionInfo.ServerVersion.MaintenanceVersion,
                    (int) versionInfo.ServerVersion.PatchVersion)
            };
        }

        public O3EPluginVersionInfo GetPluginVersionInfo()
        {
            AssureInitialized();
            var versionInfo = _api.GetPluginVersionInfo();

            return new O3EPluginVersionInfo
            {
                Label = versionInfo.PluginLabel,
                Version = new Version(
                    (int) versionInfo.PluginVersion.MajorVersion,
                    (int) versionInfo.PluginVersion.MinorVersion,
                    (int) versionInfo.PluginVersion.MaintenanceVersion,
                    (int) versionInfo.PluginVersion.PatchVersion)
            };
        }

        public ServerStatus GetServerStatus(string serverName, int portNumber, string userName, string password)
        {
            AssureInitialized();
            return _api.GetServerStatus(serverName, portNumber, userName, password);
        }

        public ISession InitSession(string server, int ostPort, int port, int ostReplicationPort, string user, string password)
        {
            AssureInitialized();
            return _api.InitSession(server, ostPort, port, ostReplicationPort, user, password);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Static and independent of any instance, so it can run while O3EApi objects still
        /// hold native handles.
        /// </summary>
        public static void TerminateLibrary()
        {
            NativeMethods.O3ETerminateLibrary();
        }

        protected virtual void Dispose(bool disposing)
        {
            // Only an explicit dispose releases the wrapped object, and a call with disposing
            // false does nothing. Setting the field to null makes a second Dispose a no-op and
            // makes the guarded members throw.
            if (disposing)
                if (_api != null)
                {
                    _api.Dispose();
                    _api = null;
                }
        }

        private static string GetDllPath()
        {
            // Returns the directory of this assembly's file, which both Init methods hand to the
            // wrapped object's constructor.
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }
    }
}
