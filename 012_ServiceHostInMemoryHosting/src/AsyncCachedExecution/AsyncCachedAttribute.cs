/*
 * Marks a method for cached execution through ManagementCallWrapper. It carries three values: the
 * name of a public service method that builds a fallback result, a wait timeout in milliseconds,
 * and a result lifetime in milliseconds.
 */
using System;

namespace ServiceHost.InMemoryHosting.AsyncCachedExecution
{
    [AttributeUsage(AttributeTargets.Method)]
    public class AsyncCachedAttribute : Attribute
    {
        /// <summary>
        /// Zero times become default(TimeSpan) further down. DataContractsCache then falls back to
        /// the 10 s lifetime and 5 s wait it was constructed with.
        /// </summary>
        public AsyncCachedAttribute() : this(defaultDataContractCreatorMethodName: null, methodExecutionTimeoutMilliseconds: 0, cachedDataContractLifetimeMilliseconds: 0)
        {
        }

        public AsyncCachedAttribute(string defaultDataContractCreatorMethodName, int methodExecutionTimeoutMilliseconds, int cachedDataContractLifetimeMilliseconds)
        {
            DefaultDataContractCreatorMethodName = defaultDataContractCreatorMethodName;
            MethodExecutionTimeoutMilliseconds = methodExecutionTimeoutMilliseconds;
            CachedDataContractLifetimeMilliseconds = cachedDataContractLifetimeMilliseconds;
        }

        public string DefaultDataContractCreatorMethodName { get; private set; }

        public int MethodExecutionTimeoutMilliseconds { get; private set; }

        public int CachedDataContractLifetimeMilliseconds { get; private set; }
    }
}
