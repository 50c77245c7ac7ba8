/*
 * Base for storage service clients that run each operation through a retry loop: connect, run, and
 * on failure decide whether to try again. A failure is retried only when its exception chain holds
 * a CommunicationException, StopRequestedException or ServiceStoppedException; anything else is
 * logged and wrapped in InvalidOperationException. Between attempts RestoreConnection, under a
 * lock, waits the retry interval and forces a reconnect unless the subclass reports the connection
 * alive. A requested stop ends retrying at the next failure. Subclasses supply IsConnectionAlive
 * and EstablishConnection.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.Threading;
using Cloud.DRaaS.Common.Contracts.Common;
using Cloud.DRaaS.Common.Contracts.ClientIdentification;
using Cloud.DRaaS.Common.Contracts.ServiceBehavior;
using Replay.Common.Containers.Contracts.Memory;
using Replay.Logging;

namespace Cloud.DRaaS.Common.StorageService.Client
{
    public abstract class StorageServiceClientBase
    {
        /// <summary>
        /// Defaults used when the constructor receives zero retries or a default TimeSpan.
        /// </summary>
        private const uint EstablishConnectionMaxRetrying = 10;
        private const uint EstablishConnectionRetryingIntervalSeconds = 10;

        private readonly object _restoreActionLock;
        private TimeSpan _establishConnectionRetryingInterval;
        private uint _establishConnectionMaxRetrying;
        /// <summary>
        /// Counter behind GenerateOperationId, changed only through Interlocked.
        /// </summary>
        private long _operationId;
        private StoppingToken _stoppingToken;

        protected abstract bool IsConnectionAlive();

        protected abstract void EstablishConnection(bool forceReconnect = false);

        protected StorageServiceClientBase(IMemoryAllocator memoryAllocator,
            IStorageServiceCommunicationClient communicationClient, ClientId clientId,
            TimeSpan establishConnectionRetryingInterval = default, uint establishConnectionMaxRetrying = 0)
        {
            _operationId = 0;
            MemoryAllocator = memoryAllocator;

            _restoreActionLock = new object();
            _stoppingToken = StoppingToken.None;

            // Zero means "use the default" here, so the constructor cannot set a zero interval or
            // zero retries; the setters below store any value as given.
            _establishConnectionRetryingInterval = establishConnectionRetryingInterval == default(TimeSpan)
                ? TimeSpan.FromSeconds(EstablishConnectionRetryingIntervalSeconds)
                : establishConnectionRetryingInterval;

            _establishConnectionMaxRetrying = establishConnectionMaxRetrying == 0
                ? EstablishConnectionMaxRetrying
                : establishConnectionMaxRetrying;

            ClientId = clientId;

            StorageServiceCommunicationClient = communicationClient;
        }

        protected ClientId ClientId { get; private set; }

        protected IStorageServiceCommunicationClient StorageServiceCommunicationClient { get; private set; }

        protected IMemoryAllocator MemoryAllocator { get; private set; }

        public void SetEstablishConnectionRetryingInterval(TimeSpan interval)
        {
            _establishConnectionRetryingInterval = interval;
        }

        /// <summary>
        /// Even 0 still allows one retry, because the count check is strictly greater-than.
        /// </summary>
        public void SetEstablishConnectionMaxRetrying(uint maxRetryCounter)
        {
            _establishConnectionMaxRetrying = maxRetryCounter;
        }

        public void UnregisterClient()
        {
            StorageServiceCommunicationClient.UnregisterClient();
        }

        /// <summary>
        /// The token is checked in every catch block, so once stopping is requested the next
        /// failure throws StopRequestedException instead of retrying.
        /// </summary>
        public void SetEstablishConnectionStoppingToken(StoppingToken stoppingToken)
        {
            _stoppingToken = stoppingToken;
        }

        /// <summary>
        /// Maps a block-aligned read back to the caller's range, assuming alignedOffset &lt;=
        /// offset. For example, offset 4100 and length 100 read as alignedOffset 4096 passes start
        /// 4 and count 100 to TransformBuffer. An unchanged range passes the whole buffer, and null
        /// data returns null.
        /// </summary>
        protected ITypedBuffer<byte> ComposeUnalignedResultIfNeeded(ulong offset, uint length, ulong alignedOffset, uint alignedLength,
            ITypedBuffer<byte> data)
        {
            if (data == null) return null;

            ITypedBuffer<byte> result;
            if (alignedOffset != offset || alignedLength != length)
            {
                result = MemoryAllocator.TransformBuffer<byte>(data, (uint) (offset - alignedOffset), length);
            }
            else
            {
                result = MemoryAllocator.TransformBuffer<byte>(data, 0, data.ElementCount);
            }

            return result;
        }

        /// <summary>
        /// Ids are unique across threads and start at 1.
        /// </summary>
        protected ulong GenerateOperationId()
        {
            return (ulong) Interlocked.Increment(ref _operationId);
        }

        /// <summary>
        /// The bool handed to the action is false on the first attempt and true on every retry.
        /// CallerMemberName supplies the name used in log messages.
        /// </summary>
        protected void WithRetry(Action<bool> action, [CallerMemberName] string methodName = "")
        {
            WithRetryInternal(action, methodName);
        }

        /// <summary>
        /// Same as above, with the action name given explicitly instead of taken from the caller.
        /// </summary>
        protected void WithRetry(string methodName, Action<bool> action)
        {
            WithRetryInternal(action, methodName);
        }

        protected TResult WithRetry<TResult>(Func<bool, TResult> func, [CallerMemberName] string methodName = "")
        {
            return WithRetryInternal(func, methodName);
        }

        protected TResult WithRetry<TResult>(string methodName, Func<bool, TResult> func)
        {
            return WithRetryInternal(func, methodName);
        }

        /// <summary>
        /// These overloads give the operation no retry flag.
        /// </summary>
        protected void WithRetry(Action action, [CallerMemberName] string methodName = "")
        {
            WithRetryInternal(action, methodName);
        }

        protected TResult WithRetry<TResult>(Func<TResult> func, [CallerMemberName] string methodName = "")
        {
            return WithRetryInternal(func, methodName);
        }

        /// <summary>
        /// Either returns the retryable exception found in the chain, or logs and throws; it never
        /// returns null.
        /// </summary>
        private static Exception GetRetryableException(Exception exception)
        {
            if (TryGetRetryableException(exception, out var foundException))
            {
                return foundException;
            }

            var message = string.Format(CultureInfo.InvariantCulture, "Failed to handle communication exception. Another exception detected.",
                Array.Empty<object>());

            Logger.ErrorException(exception, message);
            throw new InvalidOperationException(message, exception);
        }

        /// <summary>
        /// Walks the exception and its InnerException chain and returns the first match. A wrapper
        /// around an EndpointNotFoundException yields that inner exception, since it derives from
        /// CommunicationException. A TimeoutException alone matches nothing.
        /// </summary>
        private static bool TryGetRetryableException(Exception exception, out Exception foundException)
        {
            var currentException = exception;

            while (currentException != null)
            {
                if (currentException is CommunicationException communicationException)
                {
                    foundException = communicationException;
                    return true;
                }
                if (currentException is StopRequestedException stopRequestedException)
                {
                    foundException = stopRequestedException;
                    return true;
                }
                if (currentException is ServiceStoppedException serviceStoppedException)
                {
                    foundException = serviceStoppedException;
                    return true;
                }

                currentException = currentException.InnerException;
            }

            foundException = null;
            return false;
        }

        private void VerifyExecutionRetryCount(int retryCount, string actionName, Exception exception)
        {
            // With the default of 10, failures at counts 0 through 10 are retried and the failure
            // at count 11 is thrown: 12 attempts in all. What is thrown is the retryable exception
            // found in the chain, not the exception the operation raised.
            if (retryCount > _establishConnectionMaxRetrying)
            {
                var message = string.Format(CultureInfo.InvariantCulture,
                    "Failed to run action: '{0}', Max retry counter was exceeded.", actionName);
                Logger.ErrorException(exception, message);
                throw exception;
            }

            var infoMessage =
                string.Format(CultureInfo.InvariantCulture,
                    "Failed to run action: '{0}', Communication type: '{1}'. Current retry: '{2}', trying to restore. Error message: '{3}'", actionName,
                    StorageServiceCommunicationClient.CommunicationType, retryCount, exception.Message);
            Logger.Warn(infoMessage);
        }

        /// <summary>
        /// EstablishConnection runs inside the try before every attempt, so a failed connect is
        /// handled like a failed operation. Each retry recurses with isRetry true and the count one
        /// higher, adding one stack frame per attempt.
        /// </summary>
        private TResult WithRetryInternal<TResult>(Func<bool, TResult> func, string actionName, bool isRetry = false, int retryCount = 0)
        {
            try
            {
                EstablishConnection();
                return func(isRetry);
            }
            catch (Exception exception)
            {
                // The stop check comes before classification, so even a non-retryable failure
                // becomes StopRequestedException while stopping.
                if (_stoppingToken.IsStoppingRequested)
                {
                    throw new StopRequestedException("Service action stop requested", exception);
                }

                var foundException = GetRetryableException(exception);
                VerifyExecutionRetryCount(retryCount, actionName, foundException);

                // Reached only after the count check passed, so there is no wait after the final
                // failure.
                RestoreConnection();
                return WithRetryInternal(func, actionName, true, ++retryCount);
            }
        }

        /// <summary>
        /// Same sequence as the Func&lt;bool, TResult&gt; version, without a result.
        /// </summary>
        private void WithRetryInternal(Action<bool> action, string actionName, bool isRetry = false, int retryCount = 0)
        {
            try
            {
                EstablishConnection();
                action(isRetry);
            }
            catch (Exception exception)
            {
                if (_stoppingToken.IsStoppingRequested)
                {
                    throw new StopRequestedException("Service action stop requested", exception);
                }

                var foundException = GetRetryableException(exception);
                VerifyExecutionRetryCount(retryCount, actionName, foundException);

                RestoreConnection();
                WithRetryInternal(action, actionName, true, ++retryCount);
            }
        }

        /// <summary>
        /// Same loop for operations that take no retry flag.
        /// </summary>
        private void WithRetryInternal(Action action, string actionName, int retryCount = 0)
        {
            try
            {
                EstablishConnection();
                action();
            }
            catch (Exception exception)
            {
                if (_stoppingToken.IsStoppingRequested)
                {
                    throw new StopRequestedException("Service action stop requested", exception);
                }

                var foundException = GetRetryableException(exception);
                VerifyExecutionRetryCount(retryCount, actionName, foundException);

                RestoreConnection();
                WithRetryInternal(action, actionName, ++retryCount);
            }
        }

        /// <summary>
        /// Result-returning form of the no-flag loop.
        /// </summary>
        private TResult WithRetryInternal<TResult>(Func<TResult> func, string actionName, int retryCount = 0)
        {
            try
            {
                EstablishConnection();
                return func();
            }
            catch (Exception exception)
            {
                if (_stoppingToken.IsStoppingRequested)
                {
                    throw new StopRequestedException("Service action stop requested", exception);
                }

                var foundException = GetRetryableException(exception);
                VerifyExecutionRetryCount(retryCount, actionName, foundException);

                RestoreConnection();
                return WithRetryInternal(func, actionName, ++retryCount);
            }
        }

        /// <summary>
        /// The lock makes concurrent failing operations reconnect one at a time. A thread that gets
        /// the lock after another has reconnected sees IsConnectionAlive true and skips the wait.
        /// </summary>
        private void RestoreConnection()
        {
            lock (_restoreActionLock)
            {
                if (IsConnectionAlive()) return;

                Thread.Sleep(_establishConnectionRetryingInterval);
                // Passes forceReconnect true, unlike the plain call made before each attempt.
                EstablishConnection(true);
            }
        }

        private static readonly ILogger Logger = LoggerFactory.Instance.GetCurrentClassLogger();
    }
}
