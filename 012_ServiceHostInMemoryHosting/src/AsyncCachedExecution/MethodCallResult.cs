/*
 * Serializable data contract returning a call's value, flags saying whether it came from cache or
 * is the fallback default, its execution status, and whether the method supports cached calls.
 */
using System;
using System.Runtime.Serialization;

namespace ServiceHost.InMemoryHosting.AsyncCachedExecution
{
    [Serializable]
    [DataContract]
    public class MethodCallResult<T>
    {
        [DataMember]
        public T Result { get; set; }

        [DataMember]
        public bool IsDefault { get; set; }

        [DataMember]
        public ManagementMethodExecutionStatus MethodExecutionStatus { get; set; }

        [DataMember]
        public bool IsCached { get; set; }

        [DataMember]
        public bool SupportsCachedCalls { get; set; }
    }
}
