/*
 * Dispatches calls by name to registered service objects. A service name resolves to the one
 * registered object whose type implements an interface of that name. The method is then found by
 * name and by the runtime types of the arguments. Value-returning methods run through
 * ManagementCallWrapper, and void methods run directly by reflection. A TargetInvocationException
 * is logged and replaced by its inner exception, while other failures are logged and rethrown;
 * elapsed time is logged only when the call succeeds.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Replay.Logging;
using ServiceHost.InMemoryHosting.AsyncCachedExecution;

namespace ServiceHost.InMemoryHosting
{
    public class InMemoryServiceHost : IInMemoryServiceHost
    {
        private const string LoggerName = "InMemoryHosting.InMemoryServiceHost";

        /// <summary>
        /// The list searched by the name lookup; registering adds an entry and nothing removes one.
        /// </summary>
        private readonly IList<object> _managementServices = new List<object>();

        /// <summary>
        /// Maps a name to its service, filled on the first successful lookup. A name resolved once
        /// keeps its service even if another implementation is registered later.
        /// </summary>
        private readonly ConcurrentDictionary<string, object> _managementServicesCache = new ConcurrentDictionary<string, object>();

        private readonly ManagementCallWrapper _managementCallWrapper = new ManagementCallWrapper();

        private static readonly ILogger _performanceLogger = LoggerFactory.Instance.GetLogger(LoggerName);

        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        public void RegisterService(object managementService)
        {
            _managementServices.Add(managementService);
        }

        /// <summary>
        /// Rejects void methods, then runs through ManagementCallWrapper, which may return a cached
        /// or fallback value when the method carries AsyncCachedAttribute.
        /// </summary>
        public MethodCallResult<T> InvokeServiceMethod<T>(string managementService, string method, IEnumerable<object> parameters)
        {
            // Using a high-res timer from main AppDomain to avoid remote calls just for measuring performance
            var measuredExecutionTime = new Stopwatch();
            measuredExecutionTime.Start();

            var service = GetServiceForName(managementService);

            var managementMethod = GetMethodForNameAndParameters(service.GetType(), method, parameters);
            if (managementMethod.ReturnType == typeof(void))
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Failed to call method '{0}' since its return type is void", managementMethod.Name));
            }

            MethodCallResult<T> methodCallResult;
            try
            {
                methodCallResult = _managementCallWrapper.Execute<T>(service, managementMethod, parameters);
            }
            catch (TargetInvocationException targetInvocationException)
            {
                _logger.ErrorException(targetInvocationException, "Method '{0}' of service '{1}' failed ", method, managementService);
                // Rethrows the method's own exception in place of the reflection wrapper, so
                // callers can catch the real type.
                throw targetInvocationException.InnerException;
            }
            catch (Exception exception)
            {
                _logger.ErrorException(exception, "Method '{0}' of service '{1}' failed ", method, managementService);
                throw;
            }

            // Stop and measure
            measuredExecutionTime.Stop();
            var measuredTime = measuredExecutionTime.Elapsed;
            _performanceLogger.Debug("Execution of method '{0}' of service '{1}' took '{2}'", method, managementService, measuredTime);

            return methodCallResult;
        }

        /// <summary>
        /// Void counterpart: invokes directly by reflection with no caching, and rejects methods
        /// that return a value.
        /// </summary>
        public void InvokeServiceMethod(string managementService, string method, IEnumerable<object> parameters)
        {
            // Using a high-res timer from main AppDomain to avoid remote calls just for measuring performance
            var measuredExecutionTime = new Stopwatch();
            measuredExecutionTime.Start();

            object service = GetServiceForName(managementService);

            var managementMethod = GetMethodForNameAndParameters(service.GetType(), method, parameters);
            if (managementMethod.ReturnType != typeof(void))
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Failed to call method '{0}' since its return type is not void", managementMethod.Name));
            }

            try
            {
                managementMethod.Invoke(service, parameters.ToArray());
            }
            catch (TargetInvocationException targetInvocationException)
            {
                _logger.ErrorException(targetInvocationException, "Method '{0}' of service '{1}' failed ", method, managementService);
                throw targetInvocationException.InnerException;
            }
            catch (Exception exception)
            {
                _logger.ErrorException(exception, "Method '{0}' of service '{1}' failed ", method, managementService);
                throw;
            }

            // Stop and measure
            measuredExecutionTime.Stop();
            var measuredTime = measuredExecutionTime.Elapsed;
            _performanceLogger.Debug("Execution of method '{0}' of service '{1}' took '{2}'", method, managementService, measuredTime);
        }

        private object GetServiceForName(string name)
        {
            return _managementServicesCache.GetOrAdd(
                key: name,
                interfaceName =>
                {
                    // Matches by interface name through GetInterface; SingleOrDefault throws if
                    // two registered services implement it. GetOrAdd stores nothing when the
                    // factory throws, so a name that failed is looked up again on the next call.
                    var service = _managementServices.SingleOrDefault(s => s.GetType().GetInterface(interfaceName) != null);
                    if (service == null)
                    {
                        throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Failed to find management service for interface type '{0}'", interfaceName));
                    }

                    return service;
                });
        }

        private static MethodInfo GetMethodForNameAndParameters(Type type, string method, IEnumerable<object> parameters)
        {
            // Overloads are chosen by the arguments' runtime types, so each argument must be
            // non-null. Example: the arguments "a" and 5 give the types string and int, which
            // select M(string, int).
            var parametersTypes = parameters.Select(p => p.GetType()).ToArray();
            var methodInfo = type.GetMethod(method, parametersTypes.Any() ? parametersTypes : Type.EmptyTypes);
            if (methodInfo == null)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Failed to find method with name '{0}' for type '{1}'", method, type));
            }

            return methodInfo;
        }
    }
}
