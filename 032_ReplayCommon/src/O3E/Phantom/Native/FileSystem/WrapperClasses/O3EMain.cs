/*
 * Wraps the native file-system library handle and is the root from which native sessions are
 * created. Both constructors wrap a managed callback that forwards native log messages to the
 * class logger, pin it and register it, initialize the native API into `_nativeApi`, and then
 * create the instances watchdog. Every other member passes `_nativeApi` to a native function and
 * runs the returned code through `VerifyCallResult`, which turns nonzero codes into exceptions.
 * Sessions receive the shared watchdog, and `Configure` sets its stack-trace flag. Disposal warns
 * about instances still alive, terminates the native API, unregisters the callback and frees the
 * pin.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using Replay.Common.O3E.Phantom.Contracts;
using Replay.Common.O3E.Phantom.Contracts.O3EFileSystem;
using Replay.Common.O3E.Phantom.Contracts.O3EFileSystem.Data;
using Replay.Common.O3E.Phantom.Native.FileSystem.Watchdog;
using Replay.Logging;

namespace Replay.Common.O3E.Phantom.Native.FileSystem.WrapperClasses
{
    public class O3EMain 
        : IO3EMain
    {
        /// <summary>
        /// A single static logger serves every instance, and the native log callback writes to it.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();
        /// <summary>
        /// Shared with every Session created here, so Dispose can see how many dependent instances
        /// are still alive.
        /// </summary>
        private readonly IO3EInstancesWatchdog _io3EInstancesWatchdog;
        /// <summary>
        /// Kept in a field so the delegate stays reachable while native code holds it; cleared only
        /// after the pin is freed.
        /// </summary>
        private NativeMethods.LoggerCallback _loggerCallback;
        /// <summary>
        /// A normal GCHandle that keeps the delegate alive until Dispose frees it, even if the
        /// finalizer is the only path that runs.
        /// </summary>
        private GCHandle _loggerCallbackPin;
        /// <summary>
        /// Filled by the native init call and passed as the last argument to each native call;
        /// IntPtr.Zero after termination.
        /// </summary>
        private IntPtr _nativeApi;

        /// <param name="dllPath">The dynamic library of the native binaries</param>
        /// <param name="credentials">OST catamaran credentials</param>
        public O3EMain(string dllPath, O3ECredentials credentials)
        {
            // Maps each native message type to a logger level, and any type not listed here is
            // logged at Info.
            _loggerCallback =(msg, type) =>
            {
                switch (type)
                {
                    case NativeMethods.MessageType.Debug:
                        _logger.Debug(msg);
                        break;
                    case NativeMethods.MessageType.Info:
                        _logger.Info(msg);
                        break;
                    case NativeMethods.MessageType.Error:
                        _logger.Error(msg);
                        break;
                    case NativeMethods.MessageType.Warn:
                        _logger.Warn(msg);
                        break;
                    case NativeMethods.MessageType.Fatal:
                        _logger.Warn(msg);
                        break;
                    case NativeMethods.MessageType.Trace:
                        _logger.Trace(msg);
                        break;
                    default:
                        _logger.Info(msg);
                        break;
                }
            };
            // The pin is taken before registration, so the native side never receives a delegate
            // that is not held.
            _loggerCallbackPin = GCHandle.Alloc(_loggerCallback);
            // The callback is registered before init, so messages the native side emits during
            // initialization can reach the logger.
            NativeMethods.RegisterLoggerCallback(_loggerCallback);
            // A nonzero code throws out of the constructor before the watchdog is created, so
            // Dispose must tolerate a null watchdog.
            VerifyCallResult(
                NativeMethods.O3EInit(dllPath, out _nativeApi, credentials.Host, (int)credentials.OstPort, credentials.User, credentials.Password), "O3EMain.Init");
            _io3EInstancesWatchdog = new O3EInstancesWatchdog();
        }

        /// <summary>
        /// Selects the native API by version and library path and supplies no credentials; the
        /// logger setup and the watchdog match the public constructor.
        /// </summary>
        internal O3EMain(
            ApiVersion apiVersion,
            string dllPath)
        {
            _loggerCallback = (msg, type) =>
            {
                switch (type)
                {
                    case NativeMethods.MessageType.Debug:
                        _logger.Debug(msg);
                        break;
                    case NativeMethods.MessageType.Info:
                        _logger.Info(msg);
                        break;
                    case NativeMethods.MessageType.Error:
                        _logger.Error(msg);
                        break;
                    case NativeMethods.MessageType.Warn:
                        _logger.Warn(msg);
                        break;
                    case NativeMethods.MessageType.Fatal:
                        _logger.Warn(msg);
                        break;
                    case NativeMethods.MessageType.Trace:
                        _logger.Trace(msg);
                        break;
                    default:
                        _logger.Info(msg);
                        break;
                }
            };
            _loggerCallbackPin = GCHandle.Alloc(_loggerCallback);
            NativeMethods.RegisterLoggerCallback(_loggerCallback);
            // `_nativeApi` goes in by ref while it is still IntPtr.Zero, and the native call
            // writes the new handle back into it.
            VerifyCallResult(
                NativeMethods.O3EInitLibrary(
                    (int)apiVersion,
                    dllPath,
                    ref _nativeApi),
                "O3EMain.Init");
            _io3EInstancesWatchdog = new O3EInstancesWatchdog();
        }
        /// <inheritdoc />
        ~O3EMain()
        {
            // Finalizer called => No other references => Instance is unused and ready for collection
            // => There is no need for RAW synchronization here
            Dispose(false);
        }

        /// <inheritdoc />
        public ApiVersion Version
        {
            get
            {
                ApiVersion apiVer;
                // Asks the native side on every read; nothing is cached.
                VerifyCallResult(NativeMethods.O3EGetVersion(out apiVer, _nativeApi), "O3EMain.Version");
                return apiVer;
            }
        }

        /// <inheritdoc />
        public IntPtr UnsafeNativeHandle
        {
            // Exposes the raw handle without a guard, so callers get IntPtr.Zero after Dispose.
            get { return _nativeApi; }
        }

        /// <inheritdoc />
        public void Configure(uint processorCount, ulong memorySize, O3EDedupeModes dedupeMode, bool captureStackTraces)
        {
            // The native configuration runs first, so if it throws, the watchdog's stack-trace
            // setting stays unchanged.
            VerifyCallResult(
                NativeMethods.O3EConfigure(processorCount, memorySize, dedupeMode, _nativeApi),
                "O3EMain.Configure");
            // This applies to all Sessions created by this instance, because they share this
            // watchdog.
            _io3EInstancesWatchdog.CaptureStackTraces = captureStackTraces;
        }

        /// <inheritdoc />
        public ISession InitSession(string server, int ostPort, int peldabexRemotePort, int ostReplicationPort, string user, string password)
        {
            IntPtr session;
            VerifyCallResult(
                NativeMethods.O3EInitSession(server, ostPort, peldabexRemotePort, ostReplicationPort, user, password, out session, _nativeApi),
                "O3EMain.InitSession");
            // The Session registers itself with the shared watchdog, which is what Dispose later
            // counts.
            return new Session(session, _io3EInstancesWatchdog);
        }

        /// <inheritdoc />
        public VersionInfo GetVersionInfo(string server, int port, string user, string password)
        {
            VersionInfo versionInfo;
            // This queries the given server directly through the API handle and needs no open
            // session.
            VerifyCallResult(
                NativeMethods.O3EGetVersionInfo(server, port, user, password, out versionInfo, _nativeApi),
                "O3EMain.GetVersionInfo");
            return versionInfo;
        }

        /// <inheritdoc />
        public VersionInfo GetPluginVersionInfo()
        {
            VersionInfo versionInfo;
            VerifyCallResult(
                NativeMethods.O3EGetPluginVersionInfo(out versionInfo, _nativeApi),
                "O3EMain.GetPluginVersionInfo");
            return versionInfo;
        }

        /// <inheritdoc />
        public ServerStatus GetServerStatus(string server, int port, string user, string password)
        {
            ServerStatus serverStatus;
            VerifyCallResult(
                NativeMethods.O3EGetServerStatus(server, port, user, password, out serverStatus, _nativeApi),
                "O3EMain.O3EGetServiceStatus");
            return serverStatus;
        }

        /// <inheritdoc />
        public IFileReplicatorFactory GetFileReplicatorFactory()
        {
            // Returns a new factory on each call, and no native handle or check is involved.
            return new FileReplicatorFactory();
        }

        /// <summary>
        /// Zero means success and returns silently; a positive code throws O3EException, and a
        /// negative code is cast to ErrorType and mapped to a .NET exception whose message names
        /// `methodName`.
        /// </summary>
        public static void VerifyCallResult(int result, string methodName)
        {
            if (result > 0)
            {
                // Positive codes are cast straight to ErrorCode and carried by O3EException.
                throw new O3EException((ErrorCode)result, methodName);
            }
            // Only negative codes reach the ErrorType mapping below.
            if (result < 0)
            {
                var errorCode = (ErrorType)result;
                switch (errorCode)
                {
                    case ErrorType.ENotSupported:
                        // Unlike the other cases, this message is a fixed English text rather than
                        // a localized resource.
                        throw new NotSupportedException(String.Format(CultureInfo.InvariantCulture,
                            "The following action is not supported because of limitations in current version of PELDABEX engine: '{0}'", methodName));
                    case ErrorType.EInvalidOperation:
                        throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, O3ENativeFileSystemLocalization.Error_InvalidOperation, methodName));
                    case ErrorType.EInvalidParameters:
                        throw new ArgumentException(String.Format(
                            CultureInfo.InvariantCulture, O3ENativeFileSystemLocalization.Error_Argument, methodName));
                    case ErrorType.EDllNotFound:
                        throw new DllNotFoundException(String.Format(CultureInfo.InvariantCulture, O3ENativeFileSystemLocalization.Error_DllNotFound, methodName));
                    case ErrorType.ESystemError:
                        throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, O3ENativeFileSystemLocalization.Error_Unknown, methodName));
                    // Timeouts, runtime errors and any negative code not listed share this
                    // exception, and it is the only message that also receives the raw numeric
                    // result.
                    case ErrorType.ETimeout:
                    case ErrorType.ERuntimeError:
                    default:
                        throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, O3ENativeFileSystemLocalization.Error_RDSError, methodName, result));
                }
            }
        }

        /// <inheritdoc />
        public void Dispose()
        {
            // If a failed terminate throws here, SuppressFinalize is skipped and the pin is still
            // allocated, so the finalizer later frees it; the cleared handle stops a second
            // terminate.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// The watchdog report and native teardown also run on the finalizer path; a failed
        /// terminate is reported only when disposing, so the finalizer never throws.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // The watchdog is null when a constructor threw before creating it, as in a failed
            // native init.
            if (_io3EInstancesWatchdog != null)
            {
                // Do NOT remove constant assignment here for this ToArray execution!
                // Null reference exception on InstancesStackTrace might be thrown concurrently, so
                // better use assigned variable copy from this smartpoingig property
                var instanceStacktrace = _io3EInstancesWatchdog.InstancesStackTrace.ToArray();
                // Instances still registered at teardown are only logged as warnings and never
                // stop the native terminate below.
                if (instanceStacktrace.Any())
                {
                    _logger.Warn("Dependent instance count was '{0}'. Zero count is expected upon terminate!",
                        instanceStacktrace.Length);
                    _logger.Warn("Device Stack traces: {0}",
                        instanceStacktrace.Any()
                            ? string.Join(Environment.NewLine, instanceStacktrace)
                            : "Unknown");
                }
            }
            // IntPtr.Zero means init never produced a handle or teardown already ran, so terminate
            // is attempted at most once per handle.
            if (_nativeApi != IntPtr.Zero)
            {
                // If terminate fails, the callback is still unregistered and the handle cleared
                // before this throws, so neither a second Dispose nor the finalizer terminates again.
                var result = NativeMethods.O3ETerminate(_nativeApi);
                // The callback is unregistered only after terminate, so messages logged during
                // terminate are still delivered.
                NativeMethods.RegisterLoggerCallback(null);
                _nativeApi = IntPtr.Zero;
                if (disposing)
                {
                    VerifyCallResult(result, "O3EMain.Terminate");
                }
            }
            // Free is called on the field itself, which clears it, so a later Dispose or the
            // finalizer skips this block.
            if (_loggerCallbackPin.IsAllocated)
            {
                _loggerCallbackPin.Free();
                _loggerCallback = null;
            }
        }

    }
}
