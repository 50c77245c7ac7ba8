namespace Replay.Common.O3E.Phantom.Implementation.Diagnostics
{
    using System;
    using System.Collections.Concurrent;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using System.Threading;

    using Replay.Common.O3E.Phantom.Contracts;
    using Replay.Common.O3E.Phantom.Contracts.Diagnostic;
    using Replay.Common.O3E.Phantom.Contracts.Operations;
    using Replay.Common.O3E.Phantom.Contracts.Operations.O3E;

    /// <summary>
    /// IO3E diagnostics message processor.
    /// </summary>
    public class O3EDiagnosticsMessageProcessor : IO3EDiagnosticsMessageProcessor, IDisposable
    {
        /// <summary>
        /// An operation still running 7 s after its start is listed at the next timer tick; one
        /// started 3 s earlier is not.
        /// </summary>
        private const int TooLongForOneOperationSeconds = 5;
        /// <summary>
        /// The timer ticks every 20 s. An operation lasting, say, 12 s can finish between ticks and
        /// is then never reported.
        /// </summary>
        private const int LogOutstandingOperationsIntervalSeconds = 20;

        /// <summary>
        /// Static, so every instance writes its warnings to the same logger.
        /// </summary>
        private static readonly Logging.ILogger LoggerForPerformance = Logging.LoggerFactory.Instance.GetLogger("R3Phantom");

        /// <summary>
        /// Keyed by a fresh Guid per call, so identical operations are tracked separately. It is
        /// concurrent because the timer callback reads it on a thread-pool thread while callers add
        /// and remove entries.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, OverallOperation> _outstandingOperations;

        private BlockingCollection<OverallOperation> _messages;
        private Logging.IPerformanceLogger _performanceLogger;
        private Timer _logOutstandingOperationsTimer;
        private bool _disposed;

        /// <summary>
        /// Initializes a new instance of the O3EDiagnosticsMessageProcessor class.
        /// </summary>
        public O3EDiagnosticsMessageProcessor()
        {
            _messages = new BlockingCollection<OverallOperation>();
            _outstandingOperations = new ConcurrentDictionary<Guid, OverallOperation>();
            _performanceLogger = LoggerForPerformance.CreatePerformanceLogger("OperationsLogger");
            // Timer starts here, so the first check runs 20 s after construction, whether or not
            // anything was sent.
            _logOutstandingOperationsTimer = new Timer(LogOutstandingOperations, null, TimeSpan.FromSeconds(LogOutstandingOperationsIntervalSeconds), TimeSpan.FromSeconds(LogOutstandingOperationsIntervalSeconds));
        }

        #region Destructor

        /// <summary>
        /// Class destructor.
        /// </summary>
        ~O3EDiagnosticsMessageProcessor()
        {
            // Dispose(false) releases nothing, since all of its work sits in the disposing branch.
            Dispose(false);
        }

        #endregion Destructor

        /// <summary>
        /// Sends a message.
        /// </summary>
        /// <param name="operationType">Type of the operation.</param>
        /// <param name="deviceName">Device name.</param>
        /// <param name="dataSize">Data size.</param>
        /// <typeparam name="T">Type of the parameter.</typeparam>
        public IDisposable SendMessage<T>(OperationTypes operationType, string deviceName, ulong dataSize) where T : DataOperation
        {
            var overallOperation = new OverallOperation
            {
                OperationType = typeof(T),
                DeviceName = deviceName,
                DataSize = dataSize,
                StartTime = DateTime.Now,
            };
            // Invariant culture keeps numbers formatted the same on every locale. This text
            // becomes the performance logger's operation name.
            string message = string.Format(CultureInfo.InvariantCulture, "'{0}' on device '{1}' data size '{2}'", operationType, deviceName, dataSize);
            // The caller must dispose the returned handle. Until then the entry stays in the map
            // and is warned about on every tick once it is older than 5 s.
            return LogOperation(message, overallOperation);
        }

        /// <summary>
        /// Sends a message.
        /// </summary>
        /// <param name="operationType">Type of the operation.</param>
        /// <param name="deviceName">Device name.</param>
        /// <param name="fileName">File system object name.</param>
        /// <typeparam name="T">Type of the parameter.</typeparam>
        public IDisposable SendMessage<T>(OperationTypes operationType, string deviceName, string fileName) where T : BaseOperation
        {
            var overallOperation = new OverallOperation
            {
                OperationType = typeof(T),
                DeviceName = deviceName,
                FileSystemObjectName = fileName,
                StartTime = DateTime.Now,
            };
            string message = string.Format(CultureInfo.InvariantCulture, "'{0}' on device '{1}' file system object '{2}'", operationType, deviceName, fileName);
            return LogOperation(message, overallOperation);
        }

        /// <summary>
        /// Sends IO operation.
        /// </summary>
        /// <param name="operationType">Type of the operation.</param>
        /// <param name="deviceName">Device name.</param>
        /// <param name="fileName">File system object name.</param>
        /// <param name="offset">Offset.</param>
        /// <param name="length">Length.</param>
        /// <typeparam name="T">Type of the parameter.</typeparam>
        public IDisposable SendMessage<T>(OperationTypes operationType, string deviceName, string fileName, ulong offset, ulong length) where T : InputOutputOperation
        {
            var overallOperation = new OverallOperation
            {
                OperationType = typeof(T),
                DeviceName = deviceName,
                FileSystemObjectName = fileName,
                StartTime = DateTime.Now,
                Offset = offset,
                Length = length,
            };
            string message = string.Format(CultureInfo.InvariantCulture, "'{0}' on device '{1}' file '{2}' offset '{3}' length '{4}'", operationType, deviceName, fileName, offset, length);
            return LogOperation(message, overallOperation);
        }

        /// <summary>
        /// Sends cross-file IO operation.
        /// </summary>
        /// <param name="operationType">Type of the operation.</param>
        /// <param name="deviceName">Device name.</param>
        /// <param name="sourceFile">Source file name.</param>
        /// <param name="targetFile">Target file name.</param>
        /// <param name="offset">Offset.</param>
        /// <param name="length">Length.</param>
        /// <typeparam name="T">Type of the parameter.</typeparam>
        public IDisposable SendMessage<T>(OperationTypes operationType, string deviceName, string sourceFile, string targetFile, ulong offset, ulong length) where T : CrossFileOperation
        {
            var overallOperation = new OverallOperation
            {
                OperationType = typeof(T),
                DeviceName = deviceName,
                FileSystemObjectName = sourceFile,
                TargetFile = targetFile,
                Offset = offset,
                Length = length,
                StartTime = DateTime.Now,
            };
            string message = string.Format(CultureInfo.InvariantCulture, "'{0}' on device '{1}' source file '{2}' target file '{3}' offset '{4}' length '{5}'", operationType, deviceName, sourceFile, targetFile, offset, length);
            return LogOperation(message, overallOperation);
        }

        /// <summary>
        /// Sends a message.
        /// </summary>
        /// <param name="operationType">Type of the operation.</param>
        /// <param name="deviceName">Device name.</param>
        /// <param name="sourceFile">Source file name.</param>
        /// <param name="targetFile">Target file name.</param>
        /// <typeparam name="T">Type of the parameter.</typeparam>
        public IDisposable SendMessage<T>(OperationTypes operationType, string deviceName, string sourceFile, string targetFile) where T : ChangesetOperation
        {
            var overallOperation = new OverallOperation
            {
                OperationType = typeof(T),
                DeviceName = deviceName,
                FileSystemObjectName = sourceFile,
                TargetFile = targetFile,
                StartTime = DateTime.Now,
            };
            string message = string.Format(CultureInfo.InvariantCulture, "'{0}' on device '{1}' source file '{2}' target file '{3}'", operationType, deviceName, sourceFile, targetFile);
            return LogOperation(message, overallOperation);
        }

        /// <summary>
        /// Sends resize message.
        /// </summary>
        /// <param name="operationType">Type of the operation.</param>
        /// <param name="deviceName">Device name.</param>
        /// <param name="fileName">File name.</param>
        /// <param name="oldSize">Old size.</param>
        /// <param name="newSize">New size.</param>
        /// <typeparam name="T">Type of the parameter.</typeparam>
        public IDisposable SendMessageResize<T>(OperationTypes operationType, string deviceName, string fileName, ulong oldSize, ulong newSize) where T : ResizeOperation
        {
            var overallOperation = new OverallOperation
            {
                OperationType = typeof(T),
                DeviceName = deviceName,
                FileSystemObjectName = fileName,
                OldSize = oldSize,
                NewSize = newSize,
                StartTime = DateTime.Now,
            };
            string message = string.Format(CultureInfo.InvariantCulture, "'{0}' on device '{1}' file '{2}' old size '{3}' new size '{4}'", operationType, deviceName, fileName, oldSize, newSize);

            return LogOperation(message, overallOperation);
        }

        /// <summary>
        /// Sends a message.
        /// </summary>
        /// <typeparam name="T">Type of the parameter.</typeparam>
        public IDisposable SendMessage<T>(string deviceName, ulong scid, OperationTypes operationType) where T : BaseOperation
        {
            var overallOperation = new OverallOperation
            {
                OperationType = typeof(T),
                DeviceName = deviceName,
                StartTime = DateTime.Now,
                Scid = scid,
            };
            // The scid is printed where other overloads print the file name.
            string message = string.Format(CultureInfo.InvariantCulture, "'{0}' on device '{1}' file '{2}'", operationType, deviceName, scid);
            return LogOperation(message, overallOperation);
        }

        /// <summary>
        /// Sends IO operation.
        /// </summary>
        /// <param name="operationType">Type of the operation.</param>
        /// <param name="deviceName">Device name.</param>
        /// <param name="scid">Scid.</param>
        /// <param name="offset">Offset.</param>
        /// <param name="length">Length.</param>
        /// <typeparam name="T">Type of the parameter.</typeparam>
        public IDisposable SendMessage<T>(string deviceName, ulong scid, OperationTypes operationType, ulong offset, ulong length) where T : InputOutputOperation
        {
            var overallOperation = new OverallOperation
            {
                OperationType = typeof(T),
                DeviceName = deviceName,
                StartTime = DateTime.Now,
                Scid = scid,
                Offset = offset,
                Length = length,
            };
            string message = string.Format(CultureInfo.InvariantCulture, "'{0}' on device '{1}' file '{2}' offset '{3}' length '{4}'", operationType, deviceName, scid, offset, length);
            return LogOperation(message, overallOperation);
        }

        /// <summary>
        /// Sends cross-file IO operation.
        /// </summary>
        /// <param name="operationType">Type of the operation.</param>
        /// <param name="deviceName">Device name.</param>
        /// <param name="sourceScid">Source scid.</param>
        /// <param name="targetScid">Target scid.</param>
        /// <param name="offset">Offset.</param>
        /// <param name="length">Length.</param>
        /// <typeparam name="T">Type of the parameter.</typeparam>
        public IDisposable SendMessage<T>(string deviceName, ulong sourceScid, ulong targetScid, OperationTypes operationType, ulong offset, ulong length) where T : CrossFileOperation
        {
            var overallOperation = new OverallOperation
            {
                OperationType = typeof(T),
                DeviceName = deviceName,
                StartTime = DateTime.Now,
                Scid = sourceScid,
                TargetScid = targetScid,
                Offset = offset,
                Length = length,
            };
            string message = string.Format(CultureInfo.InvariantCulture, "'{0}' on device '{1}' source file '{2}' target file '{3}' offset '{4}' length '{5}'", operationType, deviceName, sourceScid, targetScid, offset, length);
            return LogOperation(message, overallOperation);
        }

        /// <summary>
        /// Sends a message.
        /// </summary>
        /// <param name="operationType">Type of the operation.</param>
        /// <param name="deviceName">Device name.</param>
        /// <param name="sourceScid">Source scid.</param>
        /// <param name="targetScid">Target scid.</param>
        /// <typeparam name="T">Type of the parameter.</typeparam>
        public IDisposable SendMessage<T>(string deviceName, ulong sourceScid, ulong targetScid, OperationTypes operationType) where T : ChangesetOperation
        {
            var overallOperation = new OverallOperation
            {
                OperationType = typeof(T),
                DeviceName = deviceName,
                StartTime = DateTime.Now,
                Scid = sourceScid,
                TargetScid = targetScid,
            };
            string message = string.Format(CultureInfo.InvariantCulture, "'{0}' on device '{1}' source file '{2}' target file '{3}'", operationType, deviceName, sourceScid, targetScid);
            return LogOperation(message, overallOperation);
        }

        /// <summary>
        /// Sends resize message.
        /// </summary>
        /// <param name="operationType">Type of the operation.</param>
        /// <param name="deviceName">Device name.</param>
        /// <param name="scid">Scid.</param>
        /// <param name="oldSize">Old size.</param>
        /// <param name="newSize">New size.</param>
        /// <typeparam name="T">Type of the parameter.</typeparam>
        public IDisposable SendMessage<T>(string deviceName, OperationTypes operationType, ulong scid, ulong oldSize, ulong newSize) where T : ResizeOperation
        {
            var overallOperation = new OverallOperation
            {
                OperationType = typeof(T),
                DeviceName = deviceName,
                OldSize = oldSize,
                NewSize = newSize,
                StartTime = DateTime.Now,
                Scid = scid,
            };
            string message = string.Format(CultureInfo.InvariantCulture, "'{0}' on device '{1}' file '{2}' old size '{3}' new size '{4}'", operationType, deviceName, scid, oldSize, newSize);

            return LogOperation(message, overallOperation);
        }

        /// <summary>
        /// Sends custom message.
        /// </summary>
        /// <param name="messageFormat">Message in format.</param>
        /// <param name="parameters">Format parameters.</param>
        public IDisposable SendCustomMessage(string messageFormat, params object[] parameters)
        {
            // Placeholders in messageFormat must match parameters, or string.Format throws before
            // anything is tracked. Literal braces have to be doubled.
            var message = string.Format(CultureInfo.InvariantCulture, messageFormat, parameters);
            var action = new OverallOperation
            {
                OperationType = typeof(CustomOperation),
                Message = message,
                StartTime = DateTime.Now,
            };
            return LogOperation(message, action);
        }

        #region Disposable interface methods

        /// <summary>
        /// Releases unmanaged and managed resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);

            // If dispose called, then no need for finalizer to Dispose unmanaged resources.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">True to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            // The _disposed check sits only in the disposing path, so a second Dispose call
            // returns early.
            if (disposing)
            {
                if (_disposed)
                {
                    return;
                }

                // Set to null after disposal. LogOperation uses it without a check, so SendMessage
                // must not be called after Dispose.
                if (_performanceLogger != null)
                {
                    _performanceLogger.Dispose();
                    _performanceLogger = null;
                }

                if (_logOutstandingOperationsTimer != null)
                {
                    // Disposing the timer does not wait for a tick already running. Such a tick
                    // reads only the map and the static logger, which stay usable.
                    _logOutstandingOperationsTimer.Dispose();
                    _logOutstandingOperationsTimer = null;
                }

                if (_messages != null)
                {
                    _messages.Dispose();
                    _messages = null;
                }

                _disposed = true;
            }
        }

        #endregion Disposable interface methods

        #region Performance

        private IDisposable LogOperation(string message, OverallOperation overallOperation)
        {
            // The logger operation starts before the entry is added. The cleanup below ends it
            // first and removes the entry in finally, so removal happens even if ending the logger
            // operation throws.
            var loggerOperation = _performanceLogger.StartOperation(message);
            var operationId = Guid.NewGuid();
            // A newly generated Guid is the key, so this add does not collide with an existing
            // entry.
            _outstandingOperations.TryAdd(operationId, overallOperation);

            return new DisposableAction(() =>
            {
                try
                {
                    loggerOperation.Dispose();
                }
                finally
                {
                    OverallOperation removedOperation;
                    // TryRemove on a key that is already gone returns false without throwing.
                    _outstandingOperations.TryRemove(operationId, out removedOperation);
                }
            });
        }

        private void LogOutstandingOperations(object state)
        {
            var now = DateTime.Now;
            var tooLong = TimeSpan.FromSeconds(TooLongForOneOperationSeconds);
            // ToList snapshots the values while other threads change the map. The query is lazy
            // and enumerated twice, by Any and foreach. Both passes see the same list and the same
            // now, so they agree. Shortest-running entries come first.
            var startedForTooLong = _outstandingOperations.Values.ToList().Where(x => (now - x.StartTime) > tooLong).OrderBy(x => now - x.StartTime);
            if (startedForTooLong.Any())
            {
                var sb = new StringBuilder();
                sb.AppendLine("The following O3E operations are being executed now:");
                foreach (var actionInfo in startedForTooLong)
                {
                    // {0} uses the entry's ToString. The elapsed time is measured against the same
                    // now used for filtering.
                    sb.AppendFormat(CultureInfo.InvariantCulture, "'{0}' started at '{1}' running '{2}'\n", actionInfo, actionInfo.StartTime, now - actionInfo.StartTime);
                }

                // One warning per tick lists every overdue operation. Nothing is logged when none
                // are overdue.
                LoggerForPerformance.Warn(sb.ToString());
            }
        }

        #endregion Performance
    }
}
