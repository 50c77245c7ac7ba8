/*
 * Identifies one cached method as the triple of service object, method and fallback creator. Value
 * equality lets separately built contexts for the same triple reach the same cache entry and lock.
 */
using System.Reflection;

namespace ServiceHost.InMemoryHosting.AsyncCachedExecution
{
    public class MethodCallContext
    {
        public MethodCallContext(object managementService, MethodInfo managementMethod, MethodInfo defaultDataContractCreationMethod = null)
        {
            ManagementService = managementService;
            ManagementMethod = managementMethod;
            DefaultDataContractCreationMethod = defaultDataContractCreationMethod;
        }

        public object ManagementService { get; }

        public MethodInfo ManagementMethod { get; }

        public MethodInfo DefaultDataContractCreationMethod { get; }

        public override bool Equals(object obj)
        {
            var other = obj as MethodCallContext;
            return other != null
                && Equals(ManagementService, other.ManagementService)
                && Equals(ManagementMethod, other.ManagementMethod)
                && Equals(DefaultDataContractCreationMethod, other.DefaultDataContractCreationMethod);
        }

        /// <summary>
        /// Equal contexts share all three fields and so give equal hashes. In the XOR, a missing
        /// creator contributes 17 and a null service contributes 0.
        /// </summary>
        public override int GetHashCode()
        {
            return ((ManagementService?.GetHashCode() ?? 0) ^ ManagementMethod.GetHashCode()) ^ (DefaultDataContractCreationMethod?.GetHashCode() ?? 17);
        }
    }
}
