/*
 * Host contract: register service objects, then call their methods by service name and method
 * name. Value-returning methods give a wrapped result; void ones give nothing.
 */
using System.Collections.Generic;
using ServiceHost.InMemoryHosting.AsyncCachedExecution;

namespace ServiceHost.InMemoryHosting
{
    public interface IInMemoryServiceHost
    {
        void RegisterService(object managementService);

        MethodCallResult<T> InvokeServiceMethod<T>(string managementService, string method, IEnumerable<object> parameters);

        void InvokeServiceMethod(string managementService, string method, IEnumerable<object> parameters);
    }
}
