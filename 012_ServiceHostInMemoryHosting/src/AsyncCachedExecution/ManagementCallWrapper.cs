/*
 * Decides per call whether a management method goes through the shared DataContractsCache or runs
 * directly. Methods carrying AsyncCachedAttribute get a MethodCallContext and the attribute's
 * timings; all others are invoked by reflection at once. Each wrapper owns one cache, created with
 * a 10 s result lifetime and a 5 s wait, and Dispose releases it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ServiceHost.InMemoryHosting.AsyncCachedExecution
{
    public sealed class ManagementCallWrapper : IDisposable
    {
        private const int MaxCacheEntryLifetimeMilliseconds = 10 *  1000; // ~10 seconds

        private const int MaxPopulatingTaskExecutionTimeMilliseconds = 5 * 1000; // ~5 seconds

        private readonly DataContractsCache _dataContractsCache;

        public ManagementCallWrapper()
        {
            _dataContractsCache = new DataContractsCache(TimeSpan.FromMilliseconds(MaxCacheEntryLifetimeMilliseconds), TimeSpan.FromMilliseconds(MaxPopulatingTaskExecutionTimeMilliseconds));
        }

        public MethodCallResult<T> Execute<T>(object managementService, MethodInfo managementMethod, IEnumerable<object> parameters)
        {
            MethodCallResult<T> result = null;

            var executionParameters = managementMethod.GetCustomAttribute<AsyncCachedAttribute>();
            if (executionParameters != null)
            {
                MethodInfo defaultCreationMethod = null;
                if (!string.IsNullOrEmpty(executionParameters.DefaultDataContractCreatorMethodName))
                {
                    // Looked up by name on the service's runtime type. With no match the context
                    // carries null, and the return type's parameterless constructor is used for
                    // the fallback instead.
                    defaultCreationMethod = managementService.GetType().GetMethod(executionParameters.DefaultDataContractCreatorMethodName);
                }
                var methodCallContext = new MethodCallContext(managementService, managementMethod, defaultCreationMethod);

                result = _dataContractsCache.ExecuteManagementCall<T>(methodCallContext, parameters,
                    TimeSpan.FromMilliseconds(executionParameters.CachedDataContractLifetimeMilliseconds), TimeSpan.FromMilliseconds(executionParameters.MethodExecutionTimeoutMilliseconds));
            }
            else
            {
                // On this direct path the reflected call blocks until the method returns, and
                // exceptions arrive wrapped in TargetInvocationException. IsCached, IsDefault and
                // the status keep their defaults: false, false and None.
                result = new MethodCallResult<T>
                {
                    Result = (T)managementMethod.Invoke(managementService, parameters.ToArray()),
                    SupportsCachedCalls = false
                };
            }

            return result;
        }

        public void Dispose()
        {
            _dataContractsCache?.Dispose();
        }
    }
}
