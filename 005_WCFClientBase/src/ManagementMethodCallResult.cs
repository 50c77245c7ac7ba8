/*
 * Carries a management method's result with its execution status and flags marking the value as
 * default or cached.
 */
using ServiceHost.InMemoryHosting.AsyncCachedExecution;

namespace WCFClientBase
{
    public class ManagementMethodCallResult<T>
    {
        public T Result { get; set; }
        public ManagementMethodExecutionStatus MethodExecutionStatus { get; set; }
        public bool IsDefault { get; set; }
        public bool IsCached { get; set; }
    }
}
