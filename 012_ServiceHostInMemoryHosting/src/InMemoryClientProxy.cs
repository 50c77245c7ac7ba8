/*
 * Runs service methods through a CrossDomainCall object created in the default AppDomain and used
 * as a marshal-by-reference proxy. Each of the three invoke methods builds a fresh CrossDomainCall
 * and gives it the shared allocator, the names, the parameters and whether a return value is
 * wanted. It then registers the call in the static outstanding-call table and runs it. Every 10
 * seconds a timer walks that table and disconnects any call older than its timeout; a disconnected
 * call's RemotingException with the matching message is rethrown as TimeoutException. All state is
 * static, so every proxy instance shares one allocator, one table and one timer.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Threading;
using Replay.Common.Ioc;
using Replay.Logging;
using ServiceHost.InMemoryHosting.AsyncCachedExecution;
using ServiceHost.InMemoryHosting.Resources;

namespace ServiceHost.InMemoryHosting
{
    public class InMemoryClientProxy
    {
        private const string LoggerName = "InMemoryHosting.InMemoryClientProxy";

        /// <summary>
        /// Shared by all proxy instances; records each call's elapsed time at debug level.
        /// </summary>
        private static readonly ILogger _performanceLogger = LoggerFactory.Instance.GetLogger(LoggerName);

        /// <summary>
        /// Resolved once, on the first call, and reused by every later call.
        /// </summary>
        private static readonly Lazy<AppDomain> _defaultDomain = new Lazy<AppDomain>(GetDefaultAppDomain);

        /// <summary>
        /// A single allocator shared by every call; each CrossDomainCall and its parameters get
        /// this same instance.
        /// </summary>
        private static readonly IGlobalMemoryAllocator _memoryAllocator = new GlobalMemoryAllocator();

        /// <summary>
        /// Calls in flight, keyed by a fresh Guid. An entry is added before the call runs and
        /// removed in finally, or by the monitor once the call is disconnected.
        /// </summary>
        private static readonly ConcurrentDictionary<Guid, OutstandingCallDescription> _outstandingCalls = new ConcurrentDictionary<Guid, OutstandingCallDescription>();

        /// <summary>
        /// Ticks immediately and then every 10 s, so a call is cut off between 0 and 10 s after its
        /// timeout passes. Example: a call with a 5 s timeout started at t=1 s is seen by the tick
        /// at t=10 s with 9 s elapsed and is disconnected.
        /// </summary>
        private static readonly Timer _monitorTimer = new Timer(MonitorTimerCallback, state: null, dueTime: TimeSpan.Zero, period: TimeSpan.FromSeconds(10));

        /// <summary>
        /// Set while a tick runs, so a tick that starts before the previous one finishes returns at
        /// once.
        /// </summary>
        private static bool _monitoring;

        /// <summary>
        /// Returns the whole MethodCallResult, including the cache flags and status set on the
        /// service side.
        /// </summary>
        public MethodCallResult<T> InvokeMethodWrapped<T>(string managementService, string method, IEnumerable<object> parameters, TimeSpan executionTimeout)
        {
            // Using a high-res timer from main AppDomain to avoid remote calls just for measuring performance
            var measuredExecutionTime = new Stopwatch();
            measuredExecutionTime.Start();

            // A new CrossDomainCall is created per invocation in the default domain, with the
            // timeout as its constructor argument. The proxy returned here is the object the
            // monitor disconnects.
            var crossDomainCall = (CrossDomainCall)_defaultDomain.Value.CreateInstanceAndUnwrap(
                typeof(CrossDomainCall).Assembly.FullName,
                typeof(CrossDomainCall).FullName,
                ignoreCase: true, bindingAttr: BindingFlags.CreateInstance | BindingFlags.Public | BindingFlags.Instance,
                binder: null,
                args: new object[] { executionTimeout }, culture: null, activationAttributes: null);

            // Everything the call needs is set before Call runs: the allocator, the service and
            // method names, the parameters, and whether a value is wanted.
            crossDomainCall.SetMemoryAllocator(_memoryAllocator);
            crossDomainCall.SetServiceName(managementService);
            crossDomainCall.SetMethodName(method);

            crossDomainCall.SetParameters(new CrossDomainCallParameters(parameters, _memoryAllocator));

            crossDomainCall.SetReturnValue(returnValue: true);

            var callId = Guid.NewGuid();
            var callDescription = new OutstandingCallDescription
            {
                CallItself = crossDomainCall,
                MaxExecutionTime = executionTimeout,
                StartTime = DateTime.UtcNow
            };

            // Registered before the call runs, so the monitor can see it even if it never returns.
            _outstandingCalls.TryAdd(callId, callDescription);

            try
            {
                crossDomainCall.Call<T>();
                return crossDomainCall.GetResult().Get<MethodCallResult<T>>();
            }
            catch (RemotingException remotingException)
            {
                // A message with this ending marks a call whose object was disconnected, which the
                // monitor does on timeout, so it surfaces as TimeoutException. Other remoting
                // failures are rethrown unchanged.
                if (remotingException.Message.EndsWith(".rem' has been disconnected or does not exist at the server."))
                {
                    throw new TimeoutException(ServiceHostInMemoryHostingLocalization.TimeoutExceptionMessage, remotingException);
                }

                throw;
            }
            finally
            {
                // Runs on success and failure alike: the entry leaves the table and the elapsed
                // time is logged.
                OutstandingCallDescription inFlightCall;
                _outstandingCalls.TryRemove(callId, out inFlightCall);

                measuredExecutionTime.Stop();
                var measuredTime = measuredExecutionTime.Elapsed;
                _performanceLogger.Debug("Execution of method '{0}' of service '{1}' took '{2}'", method, managementService, measuredTime);
            }
        }

        /// <summary>
        /// Same steps as InvokeMethodWrapped, but returns only the Result field and drops the cache
        /// flags.
        /// </summary>
        public T InvokeMethod<T>(string managementService, string method, IEnumerable<object> parameters, TimeSpan executionTimeout)
        {
            // Using a high-res timer from main AppDomain to avoid remote calls just for measuring performance
            var measuredExecutionTime = new Stopwatch();
            measuredExecutionTime.Start();

            var crossDomainCall = (CrossDomainCall)_defaultDomain.Value.CreateInstanceAndUnwrap(
                typeof(CrossDomainCall).Assembly.FullName,
                typeof(CrossDomainCall).FullName,
                ignoreCase: true, 
                bindingAttr: BindingFlags.CreateInstance | BindingFlags.Public | BindingFlags.Instance,
                binder: null,
                args: new object[] { executionTimeout }, culture: null, activationAttributes: null);

            crossDomainCall.SetMemoryAllocator(_memoryAllocator);
            crossDomainCall.SetServiceName(managementService);
            crossDomainCall.SetMethodName(method);

            crossDomainCall.SetParameters(new CrossDomainCallParameters(parameters, _memoryAllocator));

            crossDomainCall.SetReturnValue(returnValue: true);

            var callId = Guid.NewGuid();
            var callDescription = new OutstandingCallDescription
            {
                CallItself = crossDomainCall,
                MaxExecutionTime = executionTimeout,
                StartTime = DateTime.UtcNow
            };

            _outstandingCalls.TryAdd(callId, callDescription);

            try
            {
                crossDomainCall.Call<T>();
                return crossDomainCall.GetResult().Get<MethodCallResult<T>>().Result;
            }
            catch (RemotingException remotingException)
            {
                if (remotingException.Message.EndsWith(".rem' has been disconnected or does not exist at the server."))
                {
                    throw new TimeoutException(ServiceHostInMemoryHostingLocalization.TimeoutExceptionMessage, remotingException);
                }

                throw;
            }
            finally
            {
                OutstandingCallDescription inFlightCall;
                _outstandingCalls.TryRemove(callId, out inFlightCall);

                measuredExecutionTime.Stop();
                var measuredTime = measuredExecutionTime.Elapsed;
                _performanceLogger.Debug("Execution of method '{0}' of service '{1}' took '{2}'", method, managementService, measuredTime);
            }
        }

        /// <summary>
        /// Same steps with returnValue false and Call&lt;object&gt;; nothing is read back after the
        /// call.
        /// </summary>
        public void InvokeMethodNoReturn(string managementService, string method, IEnumerable<object> parameters, TimeSpan executionTimeout)
        {
            // Using a high-res timer from main AppDomain to avoid remote calls just for measuring performance
            var measuredExecutionTime = new Stopwatch();
            measuredExecutionTime.Start();

            var crossDomainCall = (CrossDomainCall)_defaultDomain.Value.CreateInstanceAndUnwrap(
                typeof(CrossDomainCall).Assembly.FullName,
               typeof(CrossDomainCall).FullName,
                ignoreCase: true, bindingAttr: BindingFlags.CreateInstance | BindingFlags.Public | BindingFlags.Instance,
                binder: null,
                args: new object[] { executionTimeout }, culture: null, activationAttributes: null);

            crossDomainCall.SetMemoryAllocator(_memoryAllocator);
            crossDomainCall.SetServiceName(managementService);
            crossDomainCall.SetMethodName(method);

            crossDomainCall.SetParameters(new CrossDomainCallParameters(parameters, _memoryAllocator));

            crossDomainCall.SetReturnValue(returnValue: false);

            var callId = Guid.NewGuid();
            var callDescription = new OutstandingCallDescription
            {
                CallItself = crossDomainCall,
                MaxExecutionTime = executionTimeout,
                StartTime = DateTime.UtcNow
            };

            _outstandingCalls.TryAdd(callId, callDescription);

            try
            {
                crossDomainCall.Call<object>();
                return;
            }
            catch (RemotingException remotingException)
            {
                if (remotingException.Message.EndsWith(".rem' has been disconnected or does not exist at the server."))
                {
                    throw new TimeoutException(ServiceHostInMemoryHostingLocalization.TimeoutExceptionMessage, remotingException);
                }

                throw;
            }
            finally
            {
                OutstandingCallDescription inFlightCall;
                _outstandingCalls.TryRemove(callId, out inFlightCall);

                measuredExecutionTime.Stop();
                var measuredTime = measuredExecutionTime.Elapsed;
                _performanceLogger.Debug("Execution of method '{0}' of service '{1}' took '{2}'", method, managementService, measuredTime);
            }
        }

        private static IEnumerable<AppDomain> GetAllAppDomains()
        {
            return new List<AppDomain>();
        }

        /// <summary>
        /// Single throws unless exactly one domain reports being the default; a domain unloaded
        /// during the check counts as not default.
        /// </summary>
        private static AppDomain GetDefaultAppDomain()
        {
            return GetAllAppDomains().Single(x =>
            {
                try
                {
                    return x.IsDefaultAppDomain();
                }
                catch (AppDomainUnloadedException)
                {
                    return false;
                }
            });
        }

        /// <summary>
        /// Walks a snapshot of the keys, skipping ids already removed by their own call's finally.
        /// It disconnects each call whose elapsed time exceeds its MaxExecutionTime.
        /// </summary>
        private static void MonitorTimerCallback(object state)
        {
            if (_monitoring)
            {
                return;
            }

            _monitoring = true;
            try
            {
                var currentTime = DateTime.UtcNow;
                foreach (var callId in _outstandingCalls.Keys.ToList())
                {
                    OutstandingCallDescription outstandingCallDescription;
                    if (_outstandingCalls.TryGetValue(callId, out outstandingCallDescription) &&
                        currentTime - outstandingCallDescription.StartTime > outstandingCallDescription.MaxExecutionTime)
                    {
                        try
                        {
                            // A false return is turned into an exception so the catch below treats
                            // it like any other failure.
                            if (!RemotingServices.Disconnect(outstandingCallDescription.CallItself))
                            {
                                throw new InvalidOperationException("RemotingServices.Disconnect returned false");
                            }
                        }
                        catch
                        {
                            // Just remove it from the set even if Disconnect call has failed due to remoting problems
                        }

                        // Removed whatever the disconnect outcome, so each expired call gets one
                        // disconnect attempt; the caller's finally removes it again without
                        // effect.
                        _outstandingCalls.TryRemove(callId, out outstandingCallDescription);
                    }
                }
            }
            finally
            {
                _monitoring = false;
            }
        }

        /// <summary>
        /// The per-call record the monitor needs: start time, allowed duration and the remote
        /// object to disconnect.
        /// </summary>
        private class OutstandingCallDescription
        {
            public DateTime StartTime { get; set; }

            public TimeSpan MaxExecutionTime { get; set; }

            public MarshalByRefObject CallItself { get; set; }
        }
    }
}
