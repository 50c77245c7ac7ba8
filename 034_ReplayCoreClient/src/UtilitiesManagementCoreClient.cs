/*
 * Client for a utilities service offering machine listings (whole or paged) and domain
 * information, each as a blocking call and as a Task-returning "Start" call. Every public method
 * builds a route under the "utilities/" base address, packs the request into a parameter list, and
 * passes two delegates to Do or StartDo. Those helpers run either an in-process call located by
 * interface and method name, or an HTTP POST of the request to the bound route, as DoInMemoryCalls
 * selects. They also wrap the call in a performance mark labelled with the operation name.
 */
namespace Replay.Core.Client
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using Replay.Common.Contracts.AD;
    using Replay.Core.Contracts.Utilities;
    using Replay.Profiling;
    using WCFClientBase;

    public class UtilitiesManagementCoreClient : ClientBase, IUtilitiesManagementCoreClient
    {
        /// <summary>
        /// Under standard Uri joining, a base uri without a trailing slash has its last segment
        /// replaced by "utilities/" instead of extended, so callers should pass a slash-terminated
        /// address.
        /// </summary>
        internal UtilitiesManagementCoreClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
            : base(clientProxy, new Uri(uri, "utilities/"))
        {
            // Do and StartDo read this flag on every call, so the transport is fixed for the life
            // of the instance.
            DoInMemoryCalls = doInMemoryCalls;
            IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }

        public void ResetConnection()
        {
            // Uri already holds the combined "utilities/" address, so the connection is rebuilt
            // against the same base the routes bind to.
            ResetConnection(Uri);
        }

        public MachineInfosCollection GetMachinesFromActiveDirectory(GetMachinesRequest request)
        {
            var template = new UriTemplate("activeDirectoryMachines");
            // The template has no variables, so an empty collection is enough and binding only
            // appends the literal path to Uri.
            var nvc = new NameValueCollection();
            // This list is used only by the in-memory path, which receives arguments positionally;
            // the remote path sends the request itself as the POST body.
            var parameters = new List<object>();
            parameters.Add(request);
            return Do("Replay.Core.Contracts.Utilities.IUtilitiesManagement.GetMachinesFromActiveDirectory()", () => ExecuteInMemoryServiceCall<MachineInfosCollection>("Replay.Core.Contracts.Utilities.IUtilitiesManagement", "GetMachinesFromActiveDirectory", parameters), () => ExecuteServiceCall<MachineInfosCollection, GetMachinesRequest>(template.BindByName(Uri, nvc), request, "POST"));
        }

        public System.Threading.Tasks.Task<MachineInfosCollection> StartGetMachinesFromActiveDirectory(GetMachinesRequest request)
        {
            var template = new UriTemplate("activeDirectoryMachines");
            var nvc = new NameValueCollection();
            var parameters = new List<object>();
            parameters.Add(request);
            return StartDo("Replay.Core.Contracts.Utilities.IUtilitiesManagement.GetMachinesFromActiveDirectory()", () => StartExecuteInMemoryServiceCall<MachineInfosCollection>("Replay.Core.Contracts.Utilities.IUtilitiesManagement", "GetMachinesFromActiveDirectory", parameters), () => StartExecuteServiceCall<MachineInfosCollection, GetMachinesRequest>(template.BindByName(Uri, nvc), request, "POST"));
        }

        /// <summary>
        /// Takes the same request type as GetMachinesFromActiveDirectory but posts to a separate
        /// route and returns a response object instead of a bare collection.
        /// </summary>
        public GetMachinesResponse GetMachinesFromActiveDirectoryByPage(GetMachinesRequest request)
        {
            var template = new UriTemplate("activeDirectoryMachinesByPage");
            var nvc = new NameValueCollection();
            var parameters = new List<object>();
            parameters.Add(request);
            return Do("Replay.Core.Contracts.Utilities.IUtilitiesManagement.GetMachinesFromActiveDirectoryByPage()", () => ExecuteInMemoryServiceCall<GetMachinesResponse>("Replay.Core.Contracts.Utilities.IUtilitiesManagement", "GetMachinesFromActiveDirectoryByPage", parameters), () => ExecuteServiceCall<GetMachinesResponse, GetMachinesRequest>(template.BindByName(Uri, nvc), request, "POST"));
        }

        public System.Threading.Tasks.Task<GetMachinesResponse> StartGetMachinesFromActiveDirectoryByPage(GetMachinesRequest request)
        {
            var template = new UriTemplate("activeDirectoryMachinesByPage");
            var nvc = new NameValueCollection();
            var parameters = new List<object>();
            parameters.Add(request);
            return StartDo("Replay.Core.Contracts.Utilities.IUtilitiesManagement.GetMachinesFromActiveDirectoryByPage()", () => StartExecuteInMemoryServiceCall<GetMachinesResponse>("Replay.Core.Contracts.Utilities.IUtilitiesManagement", "GetMachinesFromActiveDirectoryByPage", parameters), () => StartExecuteServiceCall<GetMachinesResponse, GetMachinesRequest>(template.BindByName(Uri, nvc), request, "POST"));
        }

        /// <summary>
        /// Follows the same in-memory-or-POST pattern, against the "domainInformation" route.
        /// </summary>
        public DomainInfo GetDomainInfo(GetDomainInfoRequest request)
        {
            var template = new UriTemplate("domainInformation");
            var nvc = new NameValueCollection();
            var parameters = new List<object>();
            parameters.Add(request);
            return Do("Replay.Core.Contracts.Utilities.IUtilitiesManagement.GetDomainInfo()", () => ExecuteInMemoryServiceCall<DomainInfo>("Replay.Core.Contracts.Utilities.IUtilitiesManagement", "GetDomainInfo", parameters), () => ExecuteServiceCall<DomainInfo, GetDomainInfoRequest>(template.BindByName(Uri, nvc), request, "POST"));
        }

        public System.Threading.Tasks.Task<DomainInfo> StartGetDomainInfo(GetDomainInfoRequest request)
        {
            var template = new UriTemplate("domainInformation");
            var nvc = new NameValueCollection();
            var parameters = new List<object>();
            parameters.Add(request);
            return StartDo("Replay.Core.Contracts.Utilities.IUtilitiesManagement.GetDomainInfo()", () => StartExecuteInMemoryServiceCall<DomainInfo>("Replay.Core.Contracts.Utilities.IUtilitiesManagement", "GetDomainInfo", parameters), () => StartExecuteServiceCall<DomainInfo, GetDomainInfoRequest>(template.BindByName(Uri, nvc), request, "POST"));
        }

        private T Do<T>(string operationName, Func<T> inMemoryCall, Func<T> serviceCall)
        {
            var logger = WebPerformanceLogger.Current;
            // A fresh GUID is used only when the current logger is the concrete implementation;
            // any other logger receives an empty id for both StartMark and EndMark.
            var id = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(id, "WCF", operationName);
            // Only one of the two delegates runs, so the route binding or parameter list for the
            // unused transport is never touched.
            var result = DoInMemoryCalls ? inMemoryCall() : serviceCall();
            logger.EndMark(id);
            return result;
        }

        private System.Threading.Tasks.Task<T> StartDo<T>(string operationName, Func<System.Threading.Tasks.Task<T>> inMemoryCall, Func<System.Threading.Tasks.Task<T>> serviceCall)
        {
            var logger = WebPerformanceLogger.Current;
            var id = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            logger.StartMark(id, "WCF", operationName);
            var task = DoInMemoryCalls ? inMemoryCall() : serviceCall();
            // The mark ends when the task completes in any state, because ContinueWith runs
            // without a condition. The original task is returned rather than the continuation, so
            // callers see the call's own result or exception, not the logging step.
            task.ContinueWith(t => logger.EndMark(id));
            return task;
        }
    }
}
