/*
 * Queues incoming HTTP requests and runs them through a LimitedConcurrencyTaskFactory capped at
 * ConcurrentRequests. Start supplies the handlers and the cancellation token, and it launches a
 * long-running loop that drains the queue. Cancelling the token completes the queue, which ends
 * both the loop and any further enqueuing. Requests with a OneWay header get their response closed
 * as soon as they are enqueued, and their handler runs later without a response. A timer
 * periodically logs queued, in-flight and recently finished requests. The two tracking lists are
 * shared across threads and are guarded by locking on each list itself.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Replay.Logging;
using Replay.ServiceHost.Contracts.Hosting;
using Replay.ServiceHost.Implementation.Utilities;

namespace Replay.ServiceHost.Implementation.Hosting
{
    public class ListenerServiceRequestProcessor : IListenerServiceRequestProcessor
    {
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        #region Fields

        private readonly ILogger _performanceLogger;
        /// <summary>
        /// Created without a capacity, so Add never waits for space. It is filled by EnqueueRequest
        /// and consumed by ProcessRequestsTask.
        /// </summary>
        private readonly BlockingCollection<HttpRequestEventArgsWrapperBase> _requests;
        /// <summary>
        /// Holds requests between the start of their handler and its end. It is always accessed
        /// under a lock on the list itself.
        /// </summary>
        private readonly IList<HttpRequestEventArgsWrapperBase> _requestsBeingProcessed;
        /// <summary>
        /// MonitorTask clears this list on each tick, so it holds only requests finished since the
        /// previous tick.
        /// </summary>
        private readonly IList<HttpRequestEventArgsWrapperBase> _recentlyProcessedRequests;
        private readonly RequestProcessorConfiguration _requestProcessorConfiguration;
        private LimitedConcurrencyTaskFactory _taskFactory;
        private Action<HttpRequestEventArgs> _requestHandler;
        private Action<IHttpListenerResponse, Exception> _requestErrorHandler;
        private Action<IHttpOneWayRequestEventArgs> _oneWayRequestHandler;

        private Timer _monitorTimer;

        private CancellationToken _cancellationToken;
        private CancellationTokenRegistration _cancellationTokenRegistration;
        private bool _disposed;

        #endregion

        public ListenerServiceRequestProcessor(RequestProcessorConfiguration requestProcessorConfiguration)
        {
            _requestProcessorConfiguration = requestProcessorConfiguration;
            _requests = new BlockingCollection<HttpRequestEventArgsWrapperBase>();
            _requestsBeingProcessed = new List<HttpRequestEventArgsWrapperBase>();
            _recentlyProcessedRequests = new List<HttpRequestEventArgsWrapperBase>();
            _performanceLogger = LoggerFactory.Instance.GetLogger(requestProcessorConfiguration.LoggerName);
            _taskFactory = new LimitedConcurrencyTaskFactory((int)_requestProcessorConfiguration.ConcurrentRequests);
        }

        public void Start(CancellationToken cancellationToken, Action<HttpRequestEventArgs> requestHandler, Action<IHttpListenerResponse, Exception> requestErrorHandler, Action<IHttpOneWayRequestEventArgs> oneWayRequestHandler = null)
        {
            _cancellationToken = cancellationToken;
            _requestHandler = requestHandler;
            _requestErrorHandler = requestErrorHandler;
            _oneWayRequestHandler = oneWayRequestHandler;

            // Once the token is cancelled, CompleteAdding stops further Adds and ends the
            // consuming loop after the items still queued.
            _cancellationTokenRegistration = _cancellationToken.Register(() => _requests.CompleteAdding());
            // The first tick fires immediately, and later ticks follow every
            // MonitorIntervalSeconds; for example, 30 gives a period of 30000 ms.
            _monitorTimer = new Timer(MonitorTask, null, 0, _requestProcessorConfiguration.MonitorIntervalSeconds * 1000);

            // If the token is already cancelled, this task never starts and queued requests are
            // never dispatched.
            Task.Factory.StartNew(() => ProcessRequestsTask(_requests), _cancellationToken, TaskCreationOptions.LongRunning, TaskScheduler.Current);
        }

        public void EnqueueRequest(HttpListenerContextWrapper listenerContext)
        {
            _logger.Trace("Request '{0}' is going to be put in queue", listenerContext.Request.Url);

            try
            {
                _performanceLogger.Trace("Requests queue current size is '{0}'", _requests.Count);

                // The one-way handler is checked at enqueue time, so a missing handler fails the
                // caller instead of the worker.
                if (IsOneWayRequest(listenerContext))
                {
                    if (_oneWayRequestHandler == null)
                    {
                        throw new InvalidOperationException("Cannot work with one way requests since corresponding request handler has not been set");
                    }

                    var requestWrapper = new HttpOneWayRequestEventArgsWrapper(listenerContext);

                    // The client gets a completed, empty response before the work is queued. If
                    // Add then fails, the response is already closed.
                    CloseRequest(listenerContext);

                    _requests.Add(requestWrapper, _cancellationToken);
                }
                else
                {
                    _requests.Add(new HttpRequestEventArgsWrapper(listenerContext), _cancellationToken);
                }
            }
            catch (InvalidOperationException ex)
            {
                _logger.TraceException(ex, "Requests queue has been marked as completed");
                throw;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Runs only once. The timer is disposed with a wait handle, and the wait lasts until any
        /// running MonitorTask callback finishes, so the monitor never enumerates the queue after
        /// it has been disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing || _disposed)
            {
                return;
            }

            if (_monitorTimer != null)
            {
                using (var waitHandle = new ManualResetEvent(false))
                {
                    _monitorTimer.Dispose(waitHandle);
                    _monitorTimer = null;
                    waitHandle.WaitOne();
                }
            }

            if (_taskFactory != null)
            {
                _taskFactory.Dispose();
                _taskFactory = null;
            }

            _requests.Dispose();
            _cancellationTokenRegistration.Dispose();
            _disposed = true;

            _logger.Info("Listener Service Request Processor has stopped and disposed");
        }

        #region Private methods

        /// <summary>
        /// The request is tracked as in flight before dispatch, and the finally block always moves
        /// it to the recently processed list. An exception from a two-way handler is passed, with
        /// the response, to the error handler. A one-way request only logs it, because its response
        /// is already closed. An error from the error handler itself is logged and not rethrown.
        /// </summary>
        private void ProcessRequest(HttpRequestEventArgsWrapperBase httpRequestEventArgs)
        {
            lock (_requestsBeingProcessed)
            {
                _requestsBeingProcessed.Add(httpRequestEventArgs);
            }

            var oneWayRequestWrapper = httpRequestEventArgs as HttpOneWayRequestEventArgsWrapper;
            var requestEventArgsWrapper = httpRequestEventArgs as HttpRequestEventArgsWrapper;
            if (oneWayRequestWrapper == null && requestEventArgsWrapper == null)
            {
                throw new InvalidOperationException("Invalid type of request");
            }
            try
            {
                _logger.Trace("Handling incoming request {0} {1}", httpRequestEventArgs.HttpMethod, httpRequestEventArgs.Uri);
                // This is stamped when the handler starts on a worker, so TimeTookForProcessing
                // excludes any wait for a concurrency slot.
                httpRequestEventArgs.DequeuedDate = DateTime.UtcNow;
                if (oneWayRequestWrapper != null)
                {
                    _oneWayRequestHandler(oneWayRequestWrapper.HttpOneWayRequestEventArg);
                }
                else
                {
                    _requestHandler(requestEventArgsWrapper.HttpRequestEventArgs);
                }
            }
            catch (Exception ex)
            {
                try
                {
                    if (oneWayRequestWrapper == null)
                    {
                        _logger.TraceException(ex, "Request handler for request {0} {1} threw exception; writing error response", httpRequestEventArgs.HttpMethod, httpRequestEventArgs.Uri);
                        _requestErrorHandler(requestEventArgsWrapper.HttpRequestEventArgs.Response, ex);
                    }
                    else
                    {
                        _logger.ErrorException(ex, "Request handler for request {0} {1} threw exception; writing request response", httpRequestEventArgs.HttpMethod, httpRequestEventArgs.Uri);
                    }
                }
                catch (Exception requestErrorHandlerException)
                {
                    _logger.ErrorException(requestErrorHandlerException, "Request error handler threw an exception");
                }
            }
            finally
            {
                httpRequestEventArgs.TimeTookForProcessing = DateTime.UtcNow - httpRequestEventArgs.DequeuedDate;
                lock (_requestsBeingProcessed)
                {
                    _requestsBeingProcessed.Remove(httpRequestEventArgs);
                }
                lock (_recentlyProcessedRequests)
                {
                    _recentlyProcessedRequests.Add(httpRequestEventArgs);
                }
            }

            _logger.Trace("Handled incoming request {0} {1}", httpRequestEventArgs.HttpMethod, httpRequestEventArgs.Uri);
        }

        /// <summary>
        /// Output and input streams are closed only when present, and the response is closed last.
        /// </summary>
        private static void CloseRequest(HttpListenerContextWrapper listenerContext)
        {
            // close the request stream as we don't need to write any response
            if (listenerContext.Response.OutputStream != null)
            {
                listenerContext.Response.OutputStream.Close();
            }

            if (listenerContext.Request.InputStream != null)
            {
                listenerContext.Request.InputStream.Close();
            }

            listenerContext.Response.Close();
        }

        private void ProcessRequestsTask(BlockingCollection<HttpRequestEventArgsWrapperBase> requestQueue)
        {
            _logger.Info("Process request task has started");

            try
            {
                // This blocks until an item arrives or the queue completes. Cancellation throws
                // OperationCanceledException, which the catch below logs at debug level, and the
                // loop ends.
                foreach (var httpRequestEventArgs in requestQueue.GetConsumingEnumerable(_cancellationToken))
                {
                    _taskFactory.StartNew(() => ProcessRequest(httpRequestEventArgs))
                                .ContinueWith(t => _logger.ErrorException(t.Exception, "Failed to process request"), TaskContinuationOptions.NotOnRanToCompletion | TaskContinuationOptions.NotOnCanceled | TaskContinuationOptions.ExecuteSynchronously);
                }
            }
            catch (Exception ex)
            {
                _logger.DebugException(ex, "Processing request failed");
            }

            _logger.Info("Process request task has finished");
        }

        /// <summary>
        /// Works only on snapshots. Enumerating the queue does not remove items, and each tracking
        /// list is copied under its lock.
        /// </summary>
        private void MonitorTask(object state)
        {
            _performanceLogger.Trace("Executing monitor task");

            var now = DateTime.UtcNow;

            var numberOfRequests = _requests.Count;
            if (numberOfRequests > 0)
            {
                var requestUrls = string.Join("\n", _requests.Select(e => string.Format(CultureInfo.InvariantCulture, "{0}:{1} - '{2}'", e.HttpMethod, e.Uri, now - e.EnqueuedDate)));
                _performanceLogger.Trace("Number of requests: '{0}'. The following requests are in queue:\n{1}", numberOfRequests, requestUrls);

                if (numberOfRequests == _requests.BoundedCapacity)
                {
                    _performanceLogger.Warn("Cheap requests queue is full");
                }
            }

            IList<HttpRequestEventArgsWrapperBase> requestsBeingProcessedCopy;
            lock (_requestsBeingProcessed)
            {
                // Sorted by ascending age since enqueue, so the newest request is listed first.
                requestsBeingProcessedCopy = _requestsBeingProcessed.OrderBy(e => (now - e.EnqueuedDate)).ToArray();
            }

            if (requestsBeingProcessedCopy.Any())
            {
                var requestUrls = string.Join("\n", requestsBeingProcessedCopy.Select(e => string.Format(CultureInfo.InvariantCulture, "{0}:{1} - '{2}'", e.HttpMethod, e.Uri, now - e.EnqueuedDate)));
                _performanceLogger.Debug("The following requests are being processed right now:\n{0}", requestUrls);
            }

            IList<HttpRequestEventArgsWrapperBase> recentlyProcessedRequestsCopy;
            lock (_recentlyProcessedRequests)
            {
                // Ordering by now minus duration puts the longest durations first; for example, a
                // request that took 5 s comes before one that took 2 s. The list is then cleared
                // for the next interval.
                recentlyProcessedRequestsCopy = _recentlyProcessedRequests.OrderBy(e => now - e.TimeTookForProcessing).ToArray();
                _recentlyProcessedRequests.Clear();
            }

            if (recentlyProcessedRequestsCopy.Any())
            {
                var requestUrls = string.Join("\n", recentlyProcessedRequestsCopy.Select(e => string.Format(CultureInfo.InvariantCulture, "{0}:{1} - '{2}'", e.HttpMethod, e.Uri, e.TimeTookForProcessing)));
                _performanceLogger.Debug("The following requests have been processed since last monitor iteration:\n{0}", requestUrls);
            }
        }

        private static bool IsOneWayRequest(HttpListenerContextWrapper listenerContext)
        {
            // Matches a header named exactly OneWay, whatever its value. The comparison is ordinal
            // and case-sensitive.
            return listenerContext.Request.Headers.AllKeys.Any(key => key == "OneWay");
        }

        #endregion

        #region Nested classes

        /// <summary>
        /// Records the timing for the monitor. EnqueuedDate is stamped at construction, which
        /// EnqueueRequest does immediately before Add.
        /// </summary>
        private abstract class HttpRequestEventArgsWrapperBase
        {
            protected HttpRequestEventArgsWrapperBase()
            {
                EnqueuedDate = DateTime.UtcNow;
            }

            public Uri Uri { get; protected set; }

            public string HttpMethod { get; protected set; }

            public DateTime EnqueuedDate { get; private set; }

            public DateTime DequeuedDate { get; set; }

            public TimeSpan TimeTookForProcessing { get; set; }
        }

        private class HttpRequestEventArgsWrapper : HttpRequestEventArgsWrapperBase
        {
            public HttpRequestEventArgsWrapper(IHttpListenerContext listenerContext)
            {
                HttpRequestEventArgs = new HttpRequestEventArgs(listenerContext);

                // URL and method are captured up front so the monitor can report them without
                // going back to the request.
                Uri = HttpRequestEventArgs.Request.Url;
                HttpMethod = HttpRequestEventArgs.Request.HttpMethod;
            }

            public HttpRequestEventArgs HttpRequestEventArgs { get; private set; }
        }

        private class HttpOneWayRequestEventArgsWrapper : HttpRequestEventArgsWrapperBase
        {
            public HttpOneWayRequestEventArgsWrapper(IHttpListenerContext listenerContext)
            {
                HttpOneWayRequestEventArg = new HttpOneWayRequestEventArgs(listenerContext);

                Uri = listenerContext.Request.Url;
                HttpMethod = listenerContext.Request.HttpMethod;
            }

            public HttpOneWayRequestEventArgs HttpOneWayRequestEventArg { get; private set; }
        }

        #endregion
    }
}
