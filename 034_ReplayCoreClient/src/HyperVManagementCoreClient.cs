/*
 * Forwards each HyperV management operation either to an in-process implementation or to a route
 * under this client's hyperv/ address, and times every call with the current WebPerformanceLogger.
 * Each operation has a blocking method and a Start-prefixed twin that returns a Task. The Cached
 * methods add a known ETag and never branch on DoInMemoryCalls. A method builds a UriTemplate and
 * a NameValueCollection of values run through ParameterEncoder.Encode. It then either passes the
 * raw arguments, with contract and method names, to the in-memory executor, or binds the template
 * against Uri and calls ExecuteServiceCall with an HTTP verb.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading.Tasks;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Common.Contracts.Metadata.Cluster;
using Replay.Common.Contracts.Virtualization.HyperV;
using Replay.Common.Contracts.Virtualization.HyperV.Protection;
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.HyperV;
using Replay.Core.Contracts.HyperV.RelatedServers;
using Replay.Core.Contracts.HyperV.SettingsConfiguration;
using Replay.Core.Contracts.Protection;
using Replay.Core.Contracts.Transfer;
using Replay.Core.Contracts.Transfer.TransferSchedule;
using Replay.Profiling;
using WCFClientBase;
using StringCollection = Replay.Common.Contracts.CollectionDataContracts.StringCollection;

namespace Replay.Core.Client {
    /// <summary>
    /// The constructor is internal, so only code in this assembly can create an instance; other
    /// code reaches it through IHyperVManagementCoreClient. Each operation method below allocates
    /// its own template, parameter collection and argument list on every call. Calls share nothing
    /// with each other except the inherited address and flags.
    /// </summary>
    public class HyperVManagementCoreClient : ClientBase, IHyperVManagementCoreClient {
        internal HyperVManagementCoreClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest) : base(clientProxy, new Uri(uri, "hyperv/")) {
            // Both flags are written after the base constructor has run. Each operation reads
            // DoInMemoryCalls afresh to choose its path. IncludeTimestampIntoRequest is not read
            // anywhere in this class; it is only handed to the base.
            base.DoInMemoryCalls = doInMemoryCalls;
            base.IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }

        /// <summary>
        /// Passes this client's own hyperv-scoped Uri to the base overload. Nothing in this class
        /// changes beyond what that base call does.
        /// </summary>
        public void ResetConnection() {
            base.ResetConnection(Uri);
        }

        /// <summary>
        /// Add new HyperV server
        /// </summary>
        /// <param name="request">Server info</param>
        /// <returns>Job ID to track the progress</returns>
        public Guid AddHyperVServerAgent(AddHyperVServerRequest request) {
            // The route has no variables, so the NameValueCollection stays empty and BindByName
            // only combines Uri with the literal segment new. Only this pair of methods uses that
            // route text, and both use PUT on the remote path.
            UriTemplate tmplt = new UriTemplate("new");
            NameValueCollection parameters = new NameValueCollection();
            // The in-memory argument list holds a reference to the caller's request object, in the
            // order of this method's parameters. That object is never encoded.
            List<object> parametersForInMemoryCall = new List<object>() { request };

            // The path is chosen on every call. When DoInMemoryCalls is true, the operation is
            // resolved inside this process by the contract and method name strings and returns
            // early, so the template built above is never bound on this path.
            if (DoInMemoryCalls) {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                // StartMark and EndMark are paired by this tag. A
                // WebPerformanceLoggerImplementation gets a fresh GUID string per call, and any
                // other logger type gets String.Empty. The same expression recurs in every
                // operation below.
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                // The label names the contract method IHyperVManagement.AddHyperVServerAgent
                // rather than this client method, and the category is WCF on both paths. In-memory
                // and remote calls are therefore reported under one label.
                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.AddHyperVServerAgent()");
                // The contract and method are named by string literals, so the compiler will not
                // catch a rename of the contract method at this call. The type argument is the
                // expected result, the job Guid.
                Guid result = ExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.HyperV.IHyperVManagement", "AddHyperVServerAgent", parametersForInMemoryCall);
                pl.EndMark(tag);
                return result;
            }

            // These locals are named pl2 and tag2 because a local declared at method-block level
            // has the whole block as its scope. C# rejects reusing a name already declared in the
            // nested if block. Methods written as if/else can reuse pl and tag because their
            // branches are sibling scopes.
            WebPerformanceLogger pl2 = WebPerformanceLogger.Current;
            string tag2 = (pl2 is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

            pl2.StartMark(tag2, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.AddHyperVServerAgent()");
            // On the remote path the request becomes the body of a PUT to the bound address. The
            // first type argument is the result type and the second is the body type, the pattern
            // every two-argument call below follows.
            var res = ExecuteServiceCall<Guid, AddHyperVServerRequest>(tmplt.BindByName(Uri, parameters), request, "PUT");
            pl2.EndMark(tag2);
            return res;
        }

        /// <summary>
        /// Add new HyperV server
        /// </summary>
        /// <param name="request">Server info</param>
        /// <returns>Job ID to track the progress</returns>
        public Task<Guid> StartAddHyperVServerAgent(AddHyperVServerRequest request) {
            // Same route, verb and arguments as AddHyperVServerAgent. Only the executors differ:
            // they hand back a Task instead of waiting.
            UriTemplate tmplt = new UriTemplate("new");
            NameValueCollection parameters = new NameValueCollection();
            List<object> parametersForInMemoryCall = new List<object>() { request };

            if (DoInMemoryCalls) {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                // The continuation below captures pl and tag, so EndMark reaches the logger
                // instance read here even if WebPerformanceLogger.Current is different when the
                // task completes.
                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.AddHyperVServerAgent()");
                // The in-memory call starts without waiting, so the mark stays open for the whole
                // asynchronous operation rather than just its dispatch.
                Task<Guid> task = StartExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.HyperV.IHyperVManagement", "AddHyperVServerAgent", parametersForInMemoryCall);
                // ContinueWith with default options runs once the task ends in any state (success,
                // fault or cancellation), so the mark is closed either way. The continuation's own
                // task is discarded and the original is returned. Awaiting callers therefore see
                // the service's result and exceptions unchanged and do not wait for EndMark.
                task.ContinueWith(t => { pl.EndMark(tag); });
                return task;
            }

            // Current is read again because pl is out of scope here. On the remote path this is
            // the logger in effect at the moment of the call.
            WebPerformanceLogger pl2 = WebPerformanceLogger.Current;
            string tag2 = (pl2 is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

            pl2.StartMark(tag2, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.AddHyperVServerAgent()");
            // Starts the remote PUT without blocking; the returned Task<Guid> completes with the
            // job id.
            Task<Guid> task2 = StartExecuteServiceCall<Guid, AddHyperVServerRequest>(tmplt.BindByName(Uri, parameters), request, "PUT");
            // Same completion rule as the in-memory branch: EndMark runs after any outcome, and
            // the caller receives task2, not the continuation.
            task2.ContinueWith(t => { pl2.EndMark(tag2); });
            return task2;
        }

        /// <summary>
        /// Returns nothing; it carries an AddAgentRequest to the
        /// validateHyperVVirtualMachineRequest route. Because it is written as if/else, each branch
        /// declares its own pl and tag and neither returns early.
        /// </summary>
        public void ValidateHyperVVirtualMachineRequest(AddAgentRequest request) {
            UriTemplate tmplt = new UriTemplate("validateHyperVVirtualMachineRequest");
            NameValueCollection parameters = new NameValueCollection();
            // The list holds one argument, the request itself. The NameValueCollection stays empty
            // because the route has no variables.
            List<object> parametersForInMemoryCall = new List<object>() { request };

            if (DoInMemoryCalls) {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.ValidateHyperVVirtualMachineRequest()");
                // Non-generic in-memory overload: no result is read on this path.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.HyperV.IHyperVManagement", "ValidateHyperVVirtualMachineRequest", parametersForInMemoryCall);
                pl.EndMark(tag);
            } else {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.ValidateHyperVVirtualMachineRequest()");
                // With a body present and no assignment, the single type argument names the body
                // type; the POST's response is not read here.
                ExecuteServiceCall<AddAgentRequest>(tmplt.BindByName(Uri, parameters), request, "POST");
                pl.EndMark(tag);
            }
        }
        /// <summary>
        /// Task-returning twin of ValidateHyperVVirtualMachineRequest. The returned Task carries no
        /// value, only completion, fault or cancellation.
        /// </summary>
        public Task StartValidateHyperVVirtualMachineRequest(AddAgentRequest request) {
            UriTemplate tmplt = new UriTemplate("validateHyperVVirtualMachineRequest");
            NameValueCollection parameters = new NameValueCollection();
            List<object> parametersForInMemoryCall = new List<object>() { request };

            if (DoInMemoryCalls) {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.ValidateHyperVVirtualMachineRequest()");
                // Non-generic starter: the task has no result, and the continuation below closes
                // the mark.
                Task task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.HyperV.IHyperVManagement", "ValidateHyperVVirtualMachineRequest", parametersForInMemoryCall);
                task.ContinueWith(t => { pl.EndMark(tag); });
                return task;
            } else {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.ValidateHyperVVirtualMachineRequest()");
                // Starts the remote POST without waiting. Awaiting the returned task is how the
                // caller learns when the validation request has ended.
                Task task = StartExecuteServiceCall<AddAgentRequest>(tmplt.BindByName(Uri, parameters), request, "POST");
                task.ContinueWith(t => { pl.EndMark(tag); });
                return task;
            }
        }

        /// <summary>
        /// Add HyperV virtual machines
        /// </summary>
        /// <param name="hyperVServerAgentId">Related HyperV Server agent ID</param>
        /// <param name="addVirtualMachinesRequest">Virtual Machine info</param>
        /// <returns>Job ID to track the progress</returns>
        public Guid AddHyperVVirtualMachineAgents(String hyperVServerAgentId, AddVirtualMachinesRequest addVirtualMachinesRequest) {
            // The {hypervServerAgentId} variable is filled from the collection entry with the same
            // key below. For example, if the encoded id were abc, the bound address would end in
            // abc/virtualMachines/new.
            UriTemplate tmplt = new UriTemplate("{hypervServerAgentId}/virtualMachines/new");
            NameValueCollection parameters = new NameValueCollection();
            // Only the path copy of the id goes through ParameterEncoder.Encode; the in-memory
            // list below receives the raw string, so the encoding applies to the remote path
            // alone.
            parameters.Add("hypervServerAgentId", ParameterEncoder.Encode(hyperVServerAgentId));
            // The order is id then request, as in the method signature.
            List<object> parametersForInMemoryCall = new List<object>() { hyperVServerAgentId, addVirtualMachinesRequest };

            if (DoInMemoryCalls) {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.AddHyperVVirtualMachineAgents()");
                // Same in-memory executor and Guid result as AddHyperVServerAgent, now with two
                // arguments instead of one.
                Guid result = ExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.HyperV.IHyperVManagement", "AddHyperVVirtualMachineAgents", parametersForInMemoryCall);
                pl.EndMark(tag);
                return result;
            }

            WebPerformanceLogger pl2 = WebPerformanceLogger.Current;
            string tag2 = (pl2 is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

            pl2.StartMark(tag2, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.AddHyperVVirtualMachineAgents()");
            // The remote path uses POST here, unlike the PUT of AddHyperVServerAgent. The server
            // id travels only in the path and the request only in the body.
            var res = ExecuteServiceCall<Guid, AddVirtualMachinesRequest>(tmplt.BindByName(Uri, parameters), addVirtualMachinesRequest, "POST");
            pl2.EndMark(tag2);
            return res;
        }

        /// <summary>
        /// Add HyperV virtual machines
        /// </summary>
        /// <param name="hyperVServerAgentId">Related HyperV Server agent ID</param>
        /// <param name="addVirtualMachinesRequest">Virtual Machine info</param>
        /// <returns>Job ID to track the progress</returns>
        public Task<Guid> StartAddHyperVVirtualMachineAgents(String hyperVServerAgentId, AddVirtualMachinesRequest addVirtualMachinesRequest) {
            // Async twin of AddHyperVVirtualMachineAgents with the same template, encoded id and
            // argument order. A change to the route has to be made in both methods.
            UriTemplate tmplt = new UriTemplate("{hypervServerAgentId}/virtualMachines/new");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("hypervServerAgentId", ParameterEncoder.Encode(hyperVServerAgentId));
            List<object> parametersForInMemoryCall = new List<object>() { hyperVServerAgentId, addVirtualMachinesRequest };

            if (DoInMemoryCalls) {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.AddHyperVVirtualMachineAgents()");
                // Starts the in-process job without waiting. The Task<Guid> completes with the
                // same job id the blocking version would return.
                Task<Guid> task = StartExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.HyperV.IHyperVManagement", "AddHyperVVirtualMachineAgents", parametersForInMemoryCall);
                // Closes the mark when the job task ends; nothing awaits this continuation.
                task.ContinueWith(t => { pl.EndMark(tag); });
                return task;
            }

            WebPerformanceLogger pl2 = WebPerformanceLogger.Current;
            string tag2 = (pl2 is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

            pl2.StartMark(tag2, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.AddHyperVVirtualMachineAgents()");
            // The address is bound before the task is created, so the encoded id is fixed at this
            // point; the body is the request object.
            Task<Guid> task2 = StartExecuteServiceCall<Guid, AddVirtualMachinesRequest>(tmplt.BindByName(Uri, parameters), addVirtualMachinesRequest, "POST");
            // EndMark follows completion in any state, and the caller's task2 is unaffected by it.
            task2.ContinueWith(t => { pl2.EndMark(tag2); });
            return task2;
        }

        /// <summary>
        /// Protect a HyperV cluster without protecting its shared virtual disks and without protecting other nodes
        /// </summary>
        /// <param name="hyperVClusterAgentId">The HyperV cluster Id</param>
        /// <returns>Job ID to track the progress</returns>
        public Guid AddUnprotectedHyperVClusterNodes(String hyperVClusterAgentId) {
            // Targets the cluster agent: the route nests hyperVServerAgents/new under
            // {hyperVClusterAgentId}, and the Add key below uses the same spelling.
            UriTemplate tmplt = new UriTemplate("{hyperVClusterAgentId}/hyperVServerAgents/new");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("hyperVClusterAgentId", ParameterEncoder.Encode(hyperVClusterAgentId));
            // The list holds just the cluster id; this operation has no request object on either
            // path.
            List<object> parametersForInMemoryCall = new List<object>() { hyperVClusterAgentId };

            if (DoInMemoryCalls) {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.AddUnprotectedHyperVClusterNodes()");
                // The in-process service returns the job Guid, which is passed straight back.
                Guid result = ExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.HyperV.IHyperVManagement", "AddUnprotectedHyperVClusterNodes", parametersForInMemoryCall);
                pl.EndMark(tag);
                return result;
            }

            WebPerformanceLogger pl2 = WebPerformanceLogger.Current;
            string tag2 = (pl2 is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

            pl2.StartMark(tag2, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.AddUnprotectedHyperVClusterNodes()");
            // No body: this ExecuteServiceCall overload receives only the address and verb, so the
            // cluster id reaches the server solely through the path. The type argument here is the
            // result type.
            var res = ExecuteServiceCall<Guid>(tmplt.BindByName(Uri, parameters), "POST");
            pl2.EndMark(tag2);
            return res;
        }

        /// <summary>
        /// Protect a HyperV cluster without protecting its shared virtual disks and without protecting other nodes
        /// </summary>
        /// <param name="hyperVClusterAgentId">The HyperV cluster Id</param>
        /// <returns>Job ID to track the progress</returns>
        public Task<Guid> StartAddUnprotectedHyperVClusterNodes(String hyperVClusterAgentId) {
            // Async twin with the identical route and single argument; the job id arrives through
            // the task.
            UriTemplate tmplt = new UriTemplate("{hyperVClusterAgentId}/hyperVServerAgents/new");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("hyperVClusterAgentId", ParameterEncoder.Encode(hyperVClusterAgentId));
            List<object> parametersForInMemoryCall = new List<object>() { hyperVClusterAgentId };

            if (DoInMemoryCalls) {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.AddUnprotectedHyperVClusterNodes()");
                // Starts the single-argument in-process call; the tag captured for EndMark was
                // created just above.
                Task<Guid> task = StartExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.HyperV.IHyperVManagement", "AddUnprotectedHyperVClusterNodes", parametersForInMemoryCall);
                // The continuation only ends the mark; the caller still receives the original
                // Task<Guid>.
                task.ContinueWith(t => { pl.EndMark(tag); });
                return task;
            }

            WebPerformanceLogger pl2 = WebPerformanceLogger.Current;
            string tag2 = (pl2 is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

            pl2.StartMark(tag2, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.AddUnprotectedHyperVClusterNodes()");
            // Starts the remote POST with only address and verb, just as the blocking version
            // sends it.
            Task<Guid> task2 = StartExecuteServiceCall<Guid>(tmplt.BindByName(Uri, parameters), "POST");
            // EndMark runs after the POST task finishes, whatever its outcome.
            task2.ContinueWith(t => { pl2.EndMark(tag2); });
            return task2;
        }

        /// <summary>
        /// Protect shared virtual disks of a HyperV cluster and the VMs using the disk
        /// </summary>
        /// <param name="hyperVClusterAgentId">The HyperV cluster Id</param>
        /// <param name="sharedVirtualDisks">Does the data of shared virtual disks need to be protected</param>
        /// <returns>Job ID to track the progress</returns>
        public Guid ProtectSharedVirtualDisks(string hyperVClusterAgentId, HyperVSharedVhdxCollection sharedVirtualDisks) {
            // The route is {hyperVClusterAgentId}/sharedVirtualDisks/new. The cluster id goes into
            // the path and the disk collection into the body, while the in-memory list keeps both
            // in signature order.
            UriTemplate tmplt = new UriTemplate("{hyperVClusterAgentId}/sharedVirtualDisks/new");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("hyperVClusterAgentId", ParameterEncoder.Encode(hyperVClusterAgentId));
            List<object> parametersForInMemoryCall = new List<object>() { hyperVClusterAgentId, sharedVirtualDisks };

            if (DoInMemoryCalls) {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.ProtectSharedVirtualDisks()");
                // The in-process call passes the cluster id and the HyperVSharedVhdxCollection and
                // returns a job Guid.
                Guid result = ExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.HyperV.IHyperVManagement", "ProtectSharedVirtualDisks", parametersForInMemoryCall);
                pl.EndMark(tag);
                return result;
            }

            WebPerformanceLogger pl2 = WebPerformanceLogger.Current;
            string tag2 = (pl2 is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

            pl2.StartMark(tag2, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.ProtectSharedVirtualDisks()");
            // POST with the collection as body: HyperVSharedVhdxCollection is what is sent and
            // Guid is what comes back.
            var res = ExecuteServiceCall<Guid, HyperVSharedVhdxCollection>(tmplt.BindByName(Uri, parameters), sharedVirtualDisks, "POST");
            pl2.EndMark(tag2);
            return res;
        }

        /// <summary>
        /// Protect shared virtual disks of a HyperV cluster and the VMs using the disk
        /// </summary>
        /// <param name="hyperVClusterAgentId">The HyperV cluster Id</param>
        /// <param name="sharedVirtualDisks">Does the data of shared virtual disks need to be protected</param>
        /// <returns>Job ID to track the progress</returns>
        public Task<Guid> StartProtectSharedVirtualDisks(string hyperVClusterAgentId, HyperVSharedVhdxCollection sharedVirtualDisks) {
            // Async twin of ProtectSharedVirtualDisks with the same route, encoding and argument
            // order.
            UriTemplate tmplt = new UriTemplate("{hyperVClusterAgentId}/sharedVirtualDisks/new");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("hyperVClusterAgentId", ParameterEncoder.Encode(hyperVClusterAgentId));
            List<object> parametersForInMemoryCall = new List<object>() { hyperVClusterAgentId, sharedVirtualDisks };

            if (DoInMemoryCalls) {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.ProtectSharedVirtualDisks()");
                // Starts the in-process protection call and returns its Task<Guid> without
                // waiting.
                Task<Guid> task = StartExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.HyperV.IHyperVManagement", "ProtectSharedVirtualDisks", parametersForInMemoryCall);
                // The mark spans the whole asynchronous call because it is closed only here, on
                // completion.
                task.ContinueWith(t => { pl.EndMark(tag); });
                return task;
            }

            WebPerformanceLogger pl2 = WebPerformanceLogger.Current;
            string tag2 = (pl2 is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

            pl2.StartMark(tag2, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.ProtectSharedVirtualDisks()");
            // The remote POST is started with the disk collection as body and the id bound into
            // the address.
            Task<Guid> task2 = StartExecuteServiceCall<Guid, HyperVSharedVhdxCollection>(tmplt.BindByName(Uri, parameters), sharedVirtualDisks, "POST");
            // The continuation is fire-and-forget; task2 itself is what the caller awaits.
            task2.ContinueWith(t => { pl2.EndMark(tag2); });
            return task2;
        }

        /// <summary>
        /// Sets the transfer schedule for one server agent's automatically protected objects and
        /// returns nothing. The id goes in the path and the TransferScheduleConfiguration in the
        /// body.
        /// </summary>
        public void SetHyperVAutoProtectedTransferSchedule(String hyperVServerAgentId, TransferScheduleConfiguration scheduleConfiguration) {
            // Shares the {hypervServerAgentId}/autoProtectedObjects prefix with the pause
            // configuration and auto-protection state routes. Only the last segment, setSchedule
            // here, tells them apart.
            UriTemplate tmplt = new UriTemplate("{hypervServerAgentId}/autoProtectedObjects/setSchedule");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("hypervServerAgentId", ParameterEncoder.Encode(hyperVServerAgentId));
            List<object> parametersForInMemoryCall = new List<object>() { hyperVServerAgentId, scheduleConfiguration };

            if (DoInMemoryCalls) {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.SetHyperVAutoProtectedTransferSchedule()");
                // The in-process path reads no result either, matching the void signature.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.HyperV.IHyperVManagement", "SetHyperVAutoProtectedTransferSchedule", parametersForInMemoryCall);
                pl.EndMark(tag);
            } else {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.SetHyperVAutoProtectedTransferSchedule()");
                // The POST body is the schedule; no response value is read.
                ExecuteServiceCall<TransferScheduleConfiguration>(tmplt.BindByName(Uri, parameters), scheduleConfiguration, "POST");
                pl.EndMark(tag);
            }
        }
        /// <summary>
        /// Async twin of SetHyperVAutoProtectedTransferSchedule; its Task carries no value.
        /// </summary>
        public Task StartSetHyperVAutoProtectedTransferSchedule(String hyperVServerAgentId, TransferScheduleConfiguration scheduleConfiguration) {
            UriTemplate tmplt = new UriTemplate("{hypervServerAgentId}/autoProtectedObjects/setSchedule");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("hypervServerAgentId", ParameterEncoder.Encode(hyperVServerAgentId));
            List<object> parametersForInMemoryCall = new List<object>() { hyperVServerAgentId, scheduleConfiguration };

            if (DoInMemoryCalls) {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.SetHyperVAutoProtectedTransferSchedule()");
                // Starts the in-process schedule update; the non-generic overload yields a plain
                // Task.
                Task task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.HyperV.IHyperVManagement", "SetHyperVAutoProtectedTransferSchedule", parametersForInMemoryCall);
                // Ends the mark once the schedule update task ends in any state.
                task.ContinueWith(t => { pl.EndMark(tag); });
                return task;
            } else {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.SetHyperVAutoProtectedTransferSchedule()");
                // Starts the remote schedule POST without blocking.
                Task task = StartExecuteServiceCall<TransferScheduleConfiguration>(tmplt.BindByName(Uri, parameters), scheduleConfiguration, "POST");
                // The mark is closed after completion, and the caller gets the POST task itself.
                task.ContinueWith(t => { pl.EndMark(tag); });
                return task;
            }
        }

        /// <summary>
        /// Same shape as SetHyperVAutoProtectedTransferSchedule, but the body is a
        /// ProtectionPauseConfiguration and the last route segment is setPauseConfiguration.
        /// </summary>
        public void SetHyperVAutoProtectedPauseConfiguration(String hyperVServerAgentId, ProtectionPauseConfiguration pauseConfiguration) {
            UriTemplate tmplt = new UriTemplate("{hypervServerAgentId}/autoProtectedObjects/setPauseConfiguration");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("hypervServerAgentId", ParameterEncoder.Encode(hyperVServerAgentId));
            // The list holds the raw id first and then the pause configuration.
            List<object> parametersForInMemoryCall = new List<object>() { hyperVServerAgentId, pauseConfiguration };

            if (DoInMemoryCalls) {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.SetHyperVAutoProtectedPauseConfiguration()");
                // The in-process call reads no result.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.HyperV.IHyperVManagement", "SetHyperVAutoProtectedPauseConfiguration", parametersForInMemoryCall);
                pl.EndMark(tag);
            } else {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.SetHyperVAutoProtectedPauseConfiguration()");
                // POST with the pause configuration as body; the response is not read.
                ExecuteServiceCall<ProtectionPauseConfiguration>(tmplt.BindByName(Uri, parameters), pauseConfiguration, "POST");
                pl.EndMark(tag);
            }
        }
        /// <summary>
        /// Async twin of SetHyperVAutoProtectedPauseConfiguration with the same route and verb.
        /// </summary>
        public Task StartSetHyperVAutoProtectedPauseConfiguration(String hyperVServerAgentId, ProtectionPauseConfiguration pauseConfiguration) {
            UriTemplate tmplt = new UriTemplate("{hypervServerAgentId}/autoProtectedObjects/setPauseConfiguration");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("hypervServerAgentId", ParameterEncoder.Encode(hyperVServerAgentId));
            List<object> parametersForInMemoryCall = new List<object>() { hyperVServerAgentId, pauseConfiguration };

            if (DoInMemoryCalls) {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.SetHyperVAutoProtectedPauseConfiguration()");
                // Starts the in-process pause update as a plain Task.
                Task task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.HyperV.IHyperVManagement", "SetHyperVAutoProtectedPauseConfiguration", parametersForInMemoryCall);
                // The continuation captures this branch's pl and tag to close the mark later.
                task.ContinueWith(t => { pl.EndMark(tag); });
                return task;
            } else {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.SetHyperVAutoProtectedPauseConfiguration()");
                // Starts the remote POST of the pause configuration.
                Task task = StartExecuteServiceCall<ProtectionPauseConfiguration>(tmplt.BindByName(Uri, parameters), pauseConfiguration, "POST");
                // EndMark runs after the POST task finishes, regardless of outcome.
                task.ContinueWith(t => { pl.EndMark(tag); });
                return task;
            }
        }

        /// <summary>
        /// A read whose remote form is a POST with no body: the server id in the path alone selects
        /// the settings returned.
        /// </summary>
        public AgentHyperVServerProtectionSettings GetAgentHyperVServerProtectionSettings(String hyperVServerAgentId) {
            // SetMaxConcurrentHyperVTransfersSetting uses this route with one more segment. Both
            // use POST, so the two are told apart by segment count, not by verb.
            UriTemplate tmplt = new UriTemplate("{hypervServerAgentId}/agentHyperVServerProtectionSettings");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("hypervServerAgentId", ParameterEncoder.Encode(hyperVServerAgentId));
            List<object> parametersForInMemoryCall = new List<object>() { hyperVServerAgentId };

            if (DoInMemoryCalls) {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.GetAgentHyperVServerProtectionSettings()");
                // The in-process call returns the settings object directly.
                var result = ExecuteInMemoryServiceCall<AgentHyperVServerProtectionSettings>("Replay.Core.Contracts.HyperV.IHyperVManagement", "GetAgentHyperVServerProtectionSettings", parametersForInMemoryCall);
                pl.EndMark(tag);
                return result;
            }

            WebPerformanceLogger pl2 = WebPerformanceLogger.Current;
            string tag2 = (pl2 is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

            pl2.StartMark(tag2, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.GetAgentHyperVServerProtectionSettings()");
            // Overload with address and verb only; since there is no body, the type argument is
            // the result type.
            var res = ExecuteServiceCall<AgentHyperVServerProtectionSettings>(tmplt.BindByName(Uri, parameters), "POST");
            pl2.EndMark(tag2);
            return res;
        }
        /// <summary>
        /// Async twin of GetAgentHyperVServerProtectionSettings with the same POST-based read.
        /// </summary>
        public Task<AgentHyperVServerProtectionSettings> StartGetAgentHyperVServerProtectionSettings(String hyperVServerAgentId) {
            UriTemplate tmplt = new UriTemplate("{hypervServerAgentId}/agentHyperVServerProtectionSettings");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("hypervServerAgentId", ParameterEncoder.Encode(hyperVServerAgentId));
            List<object> parametersForInMemoryCall = new List<object>() { hyperVServerAgentId };

            if (DoInMemoryCalls) {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.GetAgentHyperVServerProtectionSettings()");
                // Starts the in-process read and returns its
                // Task<AgentHyperVServerProtectionSettings> unchanged.
                Task<AgentHyperVServerProtectionSettings> task = StartExecuteInMemoryServiceCall<AgentHyperVServerProtectionSettings>("Replay.Core.Contracts.HyperV.IHyperVManagement", "GetAgentHyperVServerProtectionSettings", parametersForInMemoryCall);
                // The mark is closed when the read completes.
                task.ContinueWith(t => { pl.EndMark(tag); });
                return task;
            }

            WebPerformanceLogger pl2 = WebPerformanceLogger.Current;
            string tag2 = (pl2 is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

            pl2.StartMark(tag2, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.GetAgentHyperVServerProtectionSettings()");
            // Starts the bodyless remote POST.
            Task<AgentHyperVServerProtectionSettings> task2 = StartExecuteServiceCall<AgentHyperVServerProtectionSettings>(tmplt.BindByName(Uri, parameters), "POST");
            // EndMark follows task2's completion; the settings reach the caller through task2.
            task2.ContinueWith(t => { pl2.EndMark(tag2); });
            return task2;
        }

        /// <summary>
        /// Switches automatic protection through the address alone. Both the server id and the
        /// flag, a string, are path segments, and the remote path sends no body.
        /// </summary>
        public void SetHyperVAutoProtectionState(String hyperVServerAgentId, String isAutoProtectionEnabled) {
            // A template with two variables. For example, for encoded values S and true the bound
            // address ends in S/autoProtectedObjects/true.
            UriTemplate tmplt = new UriTemplate("{hypervServerAgentId}/autoProtectedObjects/{isAutoProtectionEnabled}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("hypervServerAgentId", ParameterEncoder.Encode(hyperVServerAgentId));
            // The flag is encoded like the id; the in-memory list gets both as raw strings.
            parameters.Add("isAutoProtectionEnabled", ParameterEncoder.Encode(isAutoProtectionEnabled));
            List<object> parametersForInMemoryCall = new List<object>() { hyperVServerAgentId, isAutoProtectionEnabled };

            if (DoInMemoryCalls) {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.SetHyperVAutoProtectionState()");
                // The in-process call gets the two raw strings and reads no result.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.HyperV.IHyperVManagement", "SetHyperVAutoProtectionState", parametersForInMemoryCall);
                pl.EndMark(tag);
            } else {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.SetHyperVAutoProtectionState()");
                // Non-generic overload: no body and no result, only the POST to the bound address.
                ExecuteServiceCall(tmplt.BindByName(Uri, parameters), "POST");
                pl.EndMark(tag);
            }
        }
        /// <summary>
        /// Async twin of SetHyperVAutoProtectionState with the same two path variables.
        /// </summary>
        public Task StartSetHyperVAutoProtectionState(String hyperVServerAgentId, String isAutoProtectionEnabled) {
            UriTemplate tmplt = new UriTemplate("{hypervServerAgentId}/autoProtectedObjects/{isAutoProtectionEnabled}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("hypervServerAgentId", ParameterEncoder.Encode(hyperVServerAgentId));
            parameters.Add("isAutoProtectionEnabled", ParameterEncoder.Encode(isAutoProtectionEnabled));
            List<object> parametersForInMemoryCall = new List<object>() { hyperVServerAgentId, isAutoProtectionEnabled };

            if (DoInMemoryCalls) {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.SetHyperVAutoProtectionState()");
                // Starts the in-process state change as a plain Task.
                Task task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.HyperV.IHyperVManagement", "SetHyperVAutoProtectionState", parametersForInMemoryCall);
                // Ends the mark after the state change task ends.
                task.ContinueWith(t => { pl.EndMark(tag); });
                return task;
            } else {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.SetHyperVAutoProtectionState()");
                // Starts the bodyless remote POST without blocking.
                Task task = StartExecuteServiceCall(tmplt.BindByName(Uri, parameters), "POST");
                // The continuation closes the mark; the caller keeps the POST task.
                task.ContinueWith(t => { pl.EndMark(tag); });
                return task;
            }
        }

        /// <summary>
        /// Get HyperV server inventory
        /// </summary>
        /// <param name="hyperVServerDescriptor">HyperV server descriptor</param>
        /// <returns>HyperV server inventory</returns>
        public HyperVServerSummary GetHyperVServerSummary(AgentDescriptor hyperVServerDescriptor) {
            // Fetches a summary by sending the AgentDescriptor as the body of a PUT. The verbatim
            // prefix @ changes nothing here because the route holds no backslashes.
            UriTemplate tmplt = new UriTemplate(@"HyperVServerSummary");
            NameValueCollection parameters = new NameValueCollection();
            // No path variables; the descriptor is the only argument on both paths.
            List<object> parametersForInMemoryCall = new List<object>() { hyperVServerDescriptor };

            if (DoInMemoryCalls) {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.GetHyperVServerSummary()");
                // The in-process call returns the HyperVServerSummary directly.
                HyperVServerSummary result = ExecuteInMemoryServiceCall<HyperVServerSummary>("Replay.Core.Contracts.HyperV.IHyperVManagement", "GetHyperVServerSummary", parametersForInMemoryCall);
                pl.EndMark(tag);
                return result;
            }

            WebPerformanceLogger pl2 = WebPerformanceLogger.Current;
            string tag2 = (pl2 is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

            pl2.StartMark(tag2, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.GetHyperVServerSummary()");
            // PUT with the descriptor as body and HyperVServerSummary as the result type.
            var res = ExecuteServiceCall<HyperVServerSummary, AgentDescriptor>(tmplt.BindByName(Uri, parameters), hyperVServerDescriptor, "PUT");
            pl2.EndMark(tag2);
            return res;
        }
        /// <summary>
        /// Async twin of GetHyperVServerSummary, also using PUT.
        /// </summary>
        public Task<HyperVServerSummary> StartGetHyperVServerSummary(AgentDescriptor hyperVServerDescriptor) {
            UriTemplate tmplt = new UriTemplate(@"HyperVServerSummary");
            NameValueCollection parameters = new NameValueCollection();
            List<object> parametersForInMemoryCall = new List<object>() { hyperVServerDescriptor };

            if (DoInMemoryCalls) {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.GetHyperVServerSummary()");
                // Starts the in-process summary read without waiting.
                Task<HyperVServerSummary> task = StartExecuteInMemoryServiceCall<HyperVServerSummary>("Replay.Core.Contracts.HyperV.IHyperVManagement", "GetHyperVServerSummary", parametersForInMemoryCall);
                // The mark stays open until the summary task completes.
                task.ContinueWith(t => { pl.EndMark(tag); });
                return task;
            }

            WebPerformanceLogger pl2 = WebPerformanceLogger.Current;
            string tag2 = (pl2 is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

            pl2.StartMark(tag2, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.GetHyperVServerSummary()");
            // Starts the remote PUT that returns the summary through task2.
            Task<HyperVServerSummary> task2 = StartExecuteServiceCall<HyperVServerSummary, AgentDescriptor>(tmplt.BindByName(Uri, parameters), hyperVServerDescriptor, "PUT");
            // EndMark runs on task2's completion in any state.
            task2.ContinueWith(t => { pl2.EndMark(tag2); });
            return task2;
        }

        /// <summary>
        /// Returns the vms connected to a shared virtual disk within a HyperV cluster
        /// </summary>
        /// <param name="hyperVClusterAgentId">The id of the hyperv cluster agent</param>
        /// <param name="sharedDisk">The shared disk</param>
        /// <returns>The connected VM summaries</returns>
        public HyperVVirtualMachineSummaryCollection GetSharedDiskConnectedVMs(string hyperVClusterAgentId, HyperVSharedVhdx sharedDisk) {
            // Asks which VMs use one shared disk. The cluster id goes in the path and the
            // HyperVSharedVhdx in the body, sent by PUT, the same verb GetHyperVServerSummary uses
            // for a read.
            UriTemplate tmplt = new UriTemplate(@"{hyperVClusterAgentId}/hyperVSharedDiskConnectedVMs");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("hyperVClusterAgentId", ParameterEncoder.Encode(hyperVClusterAgentId));
            // The list holds the id first and the disk second, matching the signature.
            List<object> parametersForInMemoryCall = new List<object>() { hyperVClusterAgentId, sharedDisk };

            if (DoInMemoryCalls) {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.GetSharedDiskConnectedVMs()");
                // The in-process call returns the VM summary collection.
                HyperVVirtualMachineSummaryCollection result = ExecuteInMemoryServiceCall<HyperVVirtualMachineSummaryCollection>("Replay.Core.Contracts.HyperV.IHyperVManagement", "GetSharedDiskConnectedVMs", parametersForInMemoryCall);
                pl.EndMark(tag);
                return result;
            }

            WebPerformanceLogger pl2 = WebPerformanceLogger.Current;
            string tag2 = (pl2 is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

            pl2.StartMark(tag2, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.GetSharedDiskConnectedVMs()");
            // PUT with the shared disk as body and HyperVVirtualMachineSummaryCollection as
            // result.
            var res = ExecuteServiceCall<HyperVVirtualMachineSummaryCollection, HyperVSharedVhdx>(tmplt.BindByName(Uri, parameters), sharedDisk, "PUT");
            pl2.EndMark(tag2);
            return res;
        }
        /// <summary>
        /// Async twin of GetSharedDiskConnectedVMs with the same route and verb.
        /// </summary>
        public Task<HyperVVirtualMachineSummaryCollection> StartGetSharedDiskConnectedVMs(string hyperVClusterAgentId, HyperVSharedVhdx sharedDisk) {
            UriTemplate tmplt = new UriTemplate(@"{hyperVClusterAgentId}/hyperVSharedDiskConnectedVMs");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("hyperVClusterAgentId", ParameterEncoder.Encode(hyperVClusterAgentId));
            List<object> parametersForInMemoryCall = new List<object>() { hyperVClusterAgentId, sharedDisk };

            if (DoInMemoryCalls) {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.GetSharedDiskConnectedVMs()");
                // Starts the in-process lookup; the collection arrives through the task.
                Task<HyperVVirtualMachineSummaryCollection> task = StartExecuteInMemoryServiceCall<HyperVVirtualMachineSummaryCollection>("Replay.Core.Contracts.HyperV.IHyperVManagement", "GetSharedDiskConnectedVMs", parametersForInMemoryCall);
                // Closes the mark when the lookup ends.
                task.ContinueWith(t => { pl.EndMark(tag); });
                return task;
            }

            WebPerformanceLogger pl2 = WebPerformanceLogger.Current;
            string tag2 = (pl2 is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

            pl2.StartMark(tag2, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.GetSharedDiskConnectedVMs()");
            // Starts the remote PUT without blocking.
            Task<HyperVVirtualMachineSummaryCollection> task2 = StartExecuteServiceCall<HyperVVirtualMachineSummaryCollection, HyperVSharedVhdx>(tmplt.BindByName(Uri, parameters), sharedDisk, "PUT");
            // EndMark follows task2; the caller awaits task2 itself.
            task2.ContinueWith(t => { pl2.EndMark(tag2); });
            return task2;
        }

        /// <summary>
        /// Get HyperV VM settings
        /// </summary>
        /// <param name="hyperVVirtualMachineAgentId">HyperV vm agent ID</param>
        /// <returns>VM settings</returns>
        public HyperVVirtualMachineAgentSettings GetHyperVVirtualMachineAgentSettings(String hyperVVirtualMachineAgentId) {
            // Plain GET by VM agent id with no body. The same route also serves the two Cached
            // variants below, which add an ETag.
            UriTemplate tmplt = new UriTemplate(@"{hyperVVirtualMachineAgentId}/hyperVVirtualMachineAgentSettings");
            NameValueCollection parameters = new NameValueCollection();
            // The key matches the {hyperVVirtualMachineAgentId} variable in the template above.
            parameters.Add("hyperVVirtualMachineAgentId", ParameterEncoder.Encode(hyperVVirtualMachineAgentId));
            List<object> parametersForInMemoryCall = new List<object>() { hyperVVirtualMachineAgentId };

            if (DoInMemoryCalls) {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.GetHyperVVirtualMachineAgentSettings()");
                // The in-process call returns the settings object directly.
                HyperVVirtualMachineAgentSettings result = ExecuteInMemoryServiceCall<HyperVVirtualMachineAgentSettings>("Replay.Core.Contracts.HyperV.IHyperVManagement", "GetHyperVVirtualMachineAgentSettings", parametersForInMemoryCall);
                pl.EndMark(tag);
                return result;
            }

            WebPerformanceLogger pl2 = WebPerformanceLogger.Current;
            string tag2 = (pl2 is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

            pl2.StartMark(tag2, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.GetHyperVVirtualMachineAgentSettings()");
            // GET with no body; the type argument is the result type.
            var res = ExecuteServiceCall<HyperVVirtualMachineAgentSettings>(tmplt.BindByName(Uri, parameters), "GET");
            pl2.EndMark(tag2);
            return res;
        }
        /// <summary>
        /// Get HyperV VM settings
        /// </summary>
        /// <param name="hyperVVirtualMachineAgentId">HyperV vm agent ID</param>
        /// <returns>VM settings</returns>
        public Task<HyperVVirtualMachineAgentSettings> StartGetHyperVVirtualMachineAgentSettings(String hyperVVirtualMachineAgentId) {
            // Async twin of GetHyperVVirtualMachineAgentSettings.
            UriTemplate tmplt = new UriTemplate(@"{hyperVVirtualMachineAgentId}/hyperVVirtualMachineAgentSettings");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("hyperVVirtualMachineAgentId", ParameterEncoder.Encode(hyperVVirtualMachineAgentId));
            List<object> parametersForInMemoryCall = new List<object>() { hyperVVirtualMachineAgentId };

            if (DoInMemoryCalls) {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.GetHyperVVirtualMachineAgentSettings()");
                // Starts the in-process settings read.
                Task<HyperVVirtualMachineAgentSettings> task = StartExecuteInMemoryServiceCall<HyperVVirtualMachineAgentSettings>("Replay.Core.Contracts.HyperV.IHyperVManagement", "GetHyperVVirtualMachineAgentSettings", parametersForInMemoryCall);
                // The mark is closed after the read task ends.
                task.ContinueWith(t => { pl.EndMark(tag); });
                return task;
            }

            WebPerformanceLogger pl2 = WebPerformanceLogger.Current;
            string tag2 = (pl2 is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

            pl2.StartMark(tag2, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.GetHyperVVirtualMachineAgentSettings()");
            // Starts the remote GET.
            Task<HyperVVirtualMachineAgentSettings> task2 = StartExecuteServiceCall<HyperVVirtualMachineAgentSettings>(tmplt.BindByName(Uri, parameters), "GET");
            // The continuation ends the mark; task2 carries the settings.
            task2.ContinueWith(t => { pl2.EndMark(tag2); });
            return task2;
        }

        /// <summary>
        /// Get the information about whether the retrieved objects (here: 'hypervVirtualMachineAgentSettings') have changed compared to a given ETag value
        /// </summary>
        /// <param name="hyperVVirtualMachineAgentId">HyperV vm agent ID</param>
        /// <param name="knownETag">The ETag that identifies the version of the retrieved objects that the client already has</param>
        /// <returns>The information about whether the requested object has changed compared to the known ETag value</returns>
        public CachedResponse<HyperVVirtualMachineAgentSettings> CachedGetHyperVVirtualMachineAgentSettings(String hyperVVirtualMachineAgentId, String knownETag) {
            // Conditional form of GetHyperVVirtualMachineAgentSettings: the same route and verb,
            // plus knownETag. There is no DoInMemoryCalls check, so it always goes through
            // ExecuteServiceCall, whatever the flag is.
            UriTemplate tmplt = new UriTemplate(@"{hyperVVirtualMachineAgentId}/hyperVVirtualMachineAgentSettings");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("hyperVVirtualMachineAgentId", ParameterEncoder.Encode(hyperVVirtualMachineAgentId));
            List<object> parametersForInMemoryCall = new List<object>() { hyperVVirtualMachineAgentId };

            // The mark label is the plain getter's, so cached and uncached reads are reported
            // under the same name.
            WebPerformanceLogger pl = WebPerformanceLogger.Current;
            string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

            pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.GetHyperVVirtualMachineAgentSettings()");
            // knownETag is forwarded as given, and the result is wrapped in CachedResponse instead
            // of being the settings object itself.
            CachedResponse<HyperVVirtualMachineAgentSettings> response = ExecuteServiceCall<HyperVVirtualMachineAgentSettings>(tmplt.BindByName(Uri, parameters), "GET", knownETag);
            pl.EndMark(tag);
            return response;
        }

        /// <summary>
        /// Get the information about whether the retrieved objects (here: 'hypervVirtualMachineAgentSettings') have changed compared to a given ETag value
        /// </summary>
        /// <param name="hyperVVirtualMachineAgentId">HyperV vm agent ID</param>
        /// <param name="knownETag">The ETag that identifies the version of the retrieved objects that the client already has</param>
        /// <returns>The information about whether the requested object has changed compared to the known ETag value</returns>
        public Task<CachedResponse<HyperVVirtualMachineAgentSettings>> StartCachedGetHyperVVirtualMachineAgentSettings(String hyperVVirtualMachineAgentId, String knownETag) {
            // Async conditional get. It uses the same route, label and ETag forwarding as the
            // blocking cached method and likewise never takes the in-memory path.
            UriTemplate tmplt = new UriTemplate(@"{hyperVVirtualMachineAgentId}/hyperVVirtualMachineAgentSettings");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("hyperVVirtualMachineAgentId", ParameterEncoder.Encode(hyperVVirtualMachineAgentId));
            List<object> parametersForInMemoryCall = new List<object>() { hyperVVirtualMachineAgentId };

            WebPerformanceLogger pl = WebPerformanceLogger.Current;
            string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

            pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.GetHyperVVirtualMachineAgentSettings()");
            // Starts the ETag-bearing GET; its task yields a CachedResponse.
            Task<CachedResponse<HyperVVirtualMachineAgentSettings>> task = StartExecuteServiceCall<HyperVVirtualMachineAgentSettings>(tmplt.BindByName(Uri, parameters), "GET", knownETag);
            // EndMark runs once the conditional GET task ends.
            task.ContinueWith(t => { pl.EndMark(tag); });
            return task;
        }

        /// <summary>
        /// Get all HyperV VMs settings
        /// </summary>
        /// <param name="hyperVServerAgentId">HypverV server agent ID</param>
        /// <returns>VMs settings</returns>
        public HyperVVirtualMachineAgentSettingsCollection GetHyperVVirtualMachineAgentsSettings(String hyperVServerAgentId) {
            // Reads every VM's settings for one server agent via GET on
            // {hyperVServerAgentId}/hyperVVirtualMachineAgentsSettings. The variable here is
            // spelled hyperVServerAgentId, unlike the hypervServerAgentId of earlier routes, and
            // the Add key below matches it.
            UriTemplate tmplt = new UriTemplate(@"{hyperVServerAgentId}/hyperVVirtualMachineAgentsSettings");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("hyperVServerAgentId", ParameterEncoder.Encode(hyperVServerAgentId));
            List<object> parametersForInMemoryCall = new List<object>() { hyperVServerAgentId };

            if (DoInMemoryCalls) {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.GetHyperVVirtualMachineAgentsSettings()");
                // The in-process call returns the settings collection directly.
                HyperVVirtualMachineAgentSettingsCollection result = ExecuteInMemoryServiceCall<HyperVVirtualMachineAgentSettingsCollection>("Replay.Core.Contracts.HyperV.IHyperVManagement", "GetHyperVVirtualMachineAgentsSettings", parametersForInMemoryCall);
                pl.EndMark(tag);
                return result;
            }

            WebPerformanceLogger pl2 = WebPerformanceLogger.Current;
            string tag2 = (pl2 is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

            pl2.StartMark(tag2, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.GetHyperVVirtualMachineAgentsSettings()");
            // GET with no body, typed to the collection result.
            var res = ExecuteServiceCall<HyperVVirtualMachineAgentSettingsCollection>(tmplt.BindByName(Uri, parameters), "GET");
            pl2.EndMark(tag2);
            return res;
        }
        /// <summary>
        /// Get all HyperV VMs settings
        /// </summary>
        /// <param name="hyperVServerAgentId">HypverV server agent ID</param>
        /// <returns>VMs settings</returns>
        public Task<HyperVVirtualMachineAgentSettingsCollection> StartGetHyperVVirtualMachineAgentsSettings(String hyperVServerAgentId) {
            // Async twin of GetHyperVVirtualMachineAgentsSettings.
            UriTemplate tmplt = new UriTemplate(@"{hyperVServerAgentId}/hyperVVirtualMachineAgentsSettings");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("hyperVServerAgentId", ParameterEncoder.Encode(hyperVServerAgentId));
            List<object> parametersForInMemoryCall = new List<object>() { hyperVServerAgentId };

            if (DoInMemoryCalls) {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.GetHyperVVirtualMachineAgentsSettings()");
                // Starts the in-process collection read.
                Task<HyperVVirtualMachineAgentSettingsCollection> task = StartExecuteInMemoryServiceCall<HyperVVirtualMachineAgentSettingsCollection>("Replay.Core.Contracts.HyperV.IHyperVManagement", "GetHyperVVirtualMachineAgentsSettings", parametersForInMemoryCall);
                // The mark is closed when that task finishes.
                task.ContinueWith(t => { pl.EndMark(tag); });
                return task;
            }

            WebPerformanceLogger pl2 = WebPerformanceLogger.Current;
            string tag2 = (pl2 is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

            pl2.StartMark(tag2, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.GetHyperVVirtualMachineAgentsSettings()");
            // Starts the remote GET for the collection.
            Task<HyperVVirtualMachineAgentSettingsCollection> task2 = StartExecuteServiceCall<HyperVVirtualMachineAgentSettingsCollection>(tmplt.BindByName(Uri, parameters), "GET");
            // EndMark follows task2; the collection reaches the caller through task2.
            task2.ContinueWith(t => { pl2.EndMark(tag2); });
            return task2;
        }

        /// <summary>
        /// Get the information about whether the retrieved objects (here: 'hypervVirtualMachineAgentSettings') have changed compared to a given ETag value
        /// </summary>
        /// <param name="hyperVServerAgentId">HypverV server agent ID</param>
        /// <param name="knownETag">The ETag that identifies the version of the retrieved objects that the client already has</param>
        /// <returns>The information about whether the requested object has changed compared to the known ETag value</returns>
        public CachedResponse<HyperVVirtualMachineAgentSettingsCollection> CachedGetHyperVVirtualMachineAgentsSettings(String hyperVServerAgentId, String knownETag) {
            // Conditional form of the collection read, with no DoInMemoryCalls branch. The route,
            // verb and label equal those of the plain getter.
            UriTemplate tmplt = new UriTemplate(@"{hyperVServerAgentId}/hyperVVirtualMachineAgentsSettings");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("hyperVServerAgentId", ParameterEncoder.Encode(hyperVServerAgentId));
            List<object> parametersForInMemoryCall = new List<object>() { hyperVServerAgentId };

            WebPerformanceLogger pl = WebPerformanceLogger.Current;
            string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

            // The label is shared with the non-cached getter above.
            pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.GetHyperVVirtualMachineAgentsSettings()");
            // Sends knownETag with the GET and returns the CachedResponse wrapper.
            CachedResponse<HyperVVirtualMachineAgentSettingsCollection> response = ExecuteServiceCall<HyperVVirtualMachineAgentSettingsCollection>(tmplt.BindByName(Uri, parameters), "GET", knownETag);
            pl.EndMark(tag);
            return response;
        }

        /// <summary>
        /// Get the information about whether the retrieved objects (here: 'hypervVirtualMachineAgentSettings') have changed compared to a given ETag value
        /// </summary>
        /// <param name="hyperVServerAgentId">HypverV server agent ID</param>
        /// <param name="knownETag">The ETag that identifies the version of the retrieved objects that the client already has</param>
        /// <returns>The information about whether the requested object has changed compared to the known ETag value</returns>
        public Task<CachedResponse<HyperVVirtualMachineAgentSettingsCollection>> StartCachedGetHyperVVirtualMachineAgentsSettings(String hyperVServerAgentId, String knownETag) {
            // Async conditional collection read, which always goes through
            // StartExecuteServiceCall.
            UriTemplate tmplt = new UriTemplate(@"{hyperVServerAgentId}/hyperVVirtualMachineAgentsSettings");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("hyperVServerAgentId", ParameterEncoder.Encode(hyperVServerAgentId));
            List<object> parametersForInMemoryCall = new List<object>() { hyperVServerAgentId };

            WebPerformanceLogger pl = WebPerformanceLogger.Current;
            string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

            pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.GetHyperVVirtualMachineAgentsSettings()");
            // Starts the ETag-bearing GET without blocking.
            Task<CachedResponse<HyperVVirtualMachineAgentSettingsCollection>> task = StartExecuteServiceCall<HyperVVirtualMachineAgentSettingsCollection>(tmplt.BindByName(Uri, parameters), "GET", knownETag);
            // Closes the mark once the conditional read ends in any state.
            task.ContinueWith(t => { pl.EndMark(tag); });
            return task;
        }

        /// <summary>
        /// Set all HyperV VMs settings
        /// </summary>
        /// <param name="settings">VMs settings</param>
        public void SetHyperVVirtualMachineAgentsSettings(HyperVVirtualMachineAgentSettingsCollection settings) {
            // Writes the whole collection in one call. There are no path variables, and the
            // settings collection is the POST body.
            UriTemplate tmplt = new UriTemplate(@"setHyperVVirtualMachineAgentsSettings");
            NameValueCollection parameters = new NameValueCollection();
            List<object> parametersForInMemoryCall = new List<object>() { settings };

            if (DoInMemoryCalls) {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.SetHyperVVirtualMachineAgentsSettings()");
                // The in-process call reads no result.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.HyperV.IHyperVManagement", "SetHyperVVirtualMachineAgentsSettings", parametersForInMemoryCall);
                pl.EndMark(tag);
            } else {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.SetHyperVVirtualMachineAgentsSettings()");
                // POST with the collection as body; the response is not read.
                ExecuteServiceCall<HyperVVirtualMachineAgentSettingsCollection>(tmplt.BindByName(Uri, parameters), settings, "POST");
                pl.EndMark(tag);
            }
        }
        /// <summary>
        /// Set all HyperV VMs settings
        /// </summary>
        /// <param name="settings">VMs settings</param>
        public Task StartSetHyperVVirtualMachineAgentsSettings(HyperVVirtualMachineAgentSettingsCollection settings) {
            // Async twin of SetHyperVVirtualMachineAgentsSettings.
            UriTemplate tmplt = new UriTemplate(@"setHyperVVirtualMachineAgentsSettings");
            NameValueCollection parameters = new NameValueCollection();
            List<object> parametersForInMemoryCall = new List<object>() { settings };

            if (DoInMemoryCalls) {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.SetHyperVVirtualMachineAgentsSettings()");
                // Starts the in-process write as a plain Task.
                Task task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.HyperV.IHyperVManagement", "SetHyperVVirtualMachineAgentsSettings", parametersForInMemoryCall);
                // Ends the mark after the write task ends.
                task.ContinueWith(t => { pl.EndMark(tag); });
                return task;
            } else {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.SetHyperVVirtualMachineAgentsSettings()");
                // Starts the remote POST of the collection.
                Task task = StartExecuteServiceCall<HyperVVirtualMachineAgentSettingsCollection>(tmplt.BindByName(Uri, parameters), settings, "POST");
                // The continuation closes the mark, while the caller keeps the POST task.
                task.ContinueWith(t => { pl.EndMark(tag); });
                return task;
            }
        }

        /// <summary>
        /// Validate all HyperV server required information, specifically manage whether all HyperV related services are running
        /// </summary>
        /// <param name="hyperVCredential">HyperV credential</param>
        public void ValidateHyperVServer(HyperVCredential hyperVCredential) {
            // Sends a HyperVCredential to validateHyperVServer by POST and returns nothing.
            UriTemplate tmplt = new UriTemplate(@"validateHyperVServer");
            NameValueCollection parameters = new NameValueCollection();
            List<object> parametersForInMemoryCall = new List<object>() { hyperVCredential };

            if (DoInMemoryCalls) {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.ValidateHyperVServer()");
                // The in-process validation reads no result.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.HyperV.IHyperVManagement", "ValidateHyperVServer", parametersForInMemoryCall);
                pl.EndMark(tag);
            } else {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.ValidateHyperVServer()");
                // POST with the credential as body; the response is not read.
                ExecuteServiceCall<HyperVCredential>(tmplt.BindByName(Uri, parameters), hyperVCredential, "POST");
                pl.EndMark(tag);
            }
        }
        /// <summary>
        /// Validate all HyperV server required information, specifically manage whether all HyperV related services are running
        /// </summary>
        /// <param name="hyperVCredential">HyperV credential</param>
        public Task StartValidateHyperVServer(HyperVCredential hyperVCredential) {
            // Async twin of ValidateHyperVServer.
            UriTemplate tmplt = new UriTemplate(@"validateHyperVServer");
            NameValueCollection parameters = new NameValueCollection();
            List<object> parametersForInMemoryCall = new List<object>() { hyperVCredential };

            if (DoInMemoryCalls) {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.ValidateHyperVServer()");
                // Starts the in-process validation.
                Task task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.HyperV.IHyperVManagement", "ValidateHyperVServer", parametersForInMemoryCall);
                // Ends the mark once validation completes.
                task.ContinueWith(t => { pl.EndMark(tag); });
                return task;
            } else {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.ValidateHyperVServer()");
                // Starts the remote validation POST.
                Task task = StartExecuteServiceCall<HyperVCredential>(tmplt.BindByName(Uri, parameters), hyperVCredential, "POST");
                // EndMark follows completion; the caller awaits the POST task.
                task.ContinueWith(t => { pl.EndMark(tag); });
                return task;
            }
        }

        /// <summary>
        /// Validate all HyperV cluster required information, specifically manage whether all the cluster nodes are in HyperV Cluster
        /// Therefore if different HyperV versions are specified, validation would fail
        /// </summary>
        /// <param name="hyperVCredential">HyperV credential</param>
        public void ValidateHyperVCluster(HyperVCredential hyperVCredential) {
            // Same body type, verb and shape as ValidateHyperVServer. Only the route
            // validateHyperVCluster and the mark label differ, so a copy-paste between the two
            // must change both strings.
            UriTemplate tmplt = new UriTemplate(@"validateHyperVCluster");
            NameValueCollection parameters = new NameValueCollection();
            List<object> parametersForInMemoryCall = new List<object>() { hyperVCredential };

            if (DoInMemoryCalls) {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.ValidateHyperVCluster()");
                // The in-process cluster validation reads no result.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.HyperV.IHyperVManagement", "ValidateHyperVCluster", parametersForInMemoryCall);
                pl.EndMark(tag);
            } else {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.ValidateHyperVCluster()");
                // POST with the credential as body to the cluster route.
                ExecuteServiceCall<HyperVCredential>(tmplt.BindByName(Uri, parameters), hyperVCredential, "POST");
                pl.EndMark(tag);
            }
        }
        /// <summary>
        /// Validate all HyperV cluster required information, specifically manage whether all the cluster nodes are in HyperV Cluster
        /// Therefore if different HyperV versions are specified, validation would fail
        /// </summary>
        /// <param name="hyperVCredential">HyperV credential</param>
        public Task StartValidateHyperVCluster(HyperVCredential hyperVCredential) {
            // Async twin of ValidateHyperVCluster.
            UriTemplate tmplt = new UriTemplate(@"validateHyperVCluster");
            NameValueCollection parameters = new NameValueCollection();
            List<object> parametersForInMemoryCall = new List<object>() { hyperVCredential };

            if (DoInMemoryCalls) {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.ValidateHyperVCluster()");
                // Starts the in-process cluster validation.
                Task task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.HyperV.IHyperVManagement", "ValidateHyperVCluster", parametersForInMemoryCall);
                // The mark is closed when the validation task ends.
                task.ContinueWith(t => { pl.EndMark(tag); });
                return task;
            } else {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.ValidateHyperVCluster()");
                // Starts the remote cluster validation POST.
                Task task = StartExecuteServiceCall<HyperVCredential>(tmplt.BindByName(Uri, parameters), hyperVCredential, "POST");
                // EndMark runs after the task finishes, whatever its outcome.
                task.ContinueWith(t => { pl.EndMark(tag); });
                return task;
            }
        }

        /// <summary>
        /// Sets a numeric limit that arrives as a string and is sent as a path segment, not a body.
        /// No parsing or range check happens here, so the caller's string, for example "4", is
        /// passed on as is apart from encoding.
        /// </summary>
        public void SetMaxConcurrentHyperVTransfersSetting(String hyperVServerAgentId, String maxConcurrentHyperVTransfers) {
            // One segment longer than the GetAgentHyperVServerProtectionSettings route. For
            // example, with encoded values S and 4 the address ends in
            // S/agentHyperVServerProtectionSettings/4, posted with no body.
            UriTemplate tmplt = new UriTemplate(@"{hypervServerAgentId}/agentHyperVServerProtectionSettings/{maxConcurrentHyperVTransfers}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("hypervServerAgentId", ParameterEncoder.Encode(hyperVServerAgentId));
            // The limit is encoded for the path only; the in-memory list gets the raw string.
            parameters.Add("maxConcurrentHyperVTransfers", ParameterEncoder.Encode(maxConcurrentHyperVTransfers));
            List<object> parametersForInMemoryCall = new List<object>() { hyperVServerAgentId, maxConcurrentHyperVTransfers };

            if (DoInMemoryCalls) {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.SetMaxConcurrentHyperVTransfersSetting()");
                // The in-process call passes both raw strings and reads no result.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.HyperV.IHyperVManagement", "SetMaxConcurrentHyperVTransfersSetting", parametersForInMemoryCall);
                pl.EndMark(tag);
            } else {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.SetMaxConcurrentHyperVTransfersSetting()");
                // Bodyless POST; all of the data sits in the bound address.
                ExecuteServiceCall(tmplt.BindByName(Uri, parameters), "POST");
                pl.EndMark(tag);
            }
        }
        /// <summary>
        /// Async twin of SetMaxConcurrentHyperVTransfersSetting with the same two path variables.
        /// </summary>
        public Task StartSetMaxConcurrentHyperVTransfersSetting(String hyperVServerAgentId, String maxConcurrentHyperVTransfers) {
            UriTemplate tmplt = new UriTemplate(@"{hypervServerAgentId}/agentHyperVServerProtectionSettings/{maxConcurrentHyperVTransfers}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("hypervServerAgentId", ParameterEncoder.Encode(hyperVServerAgentId));
            parameters.Add("maxConcurrentHyperVTransfers", ParameterEncoder.Encode(maxConcurrentHyperVTransfers));
            List<object> parametersForInMemoryCall = new List<object>() { hyperVServerAgentId, maxConcurrentHyperVTransfers };

            if (DoInMemoryCalls) {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.SetMaxConcurrentHyperVTransfersSetting()");
                // Starts the in-process setting change.
                Task task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.HyperV.IHyperVManagement", "SetMaxConcurrentHyperVTransfersSetting", parametersForInMemoryCall);
                // Closes the mark when the change completes.
                task.ContinueWith(t => { pl.EndMark(tag); });
                return task;
            } else {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.SetMaxConcurrentHyperVTransfersSetting()");
                // Starts the bodyless remote POST.
                Task task = StartExecuteServiceCall(tmplt.BindByName(Uri, parameters), "POST");
                // EndMark follows completion; the caller awaits the POST task.
                task.ContinueWith(t => { pl.EndMark(tag); });
                return task;
            }
        }

        /// <summary>
        /// Get nodes required for cluster protection
        /// </summary>
        /// <param name="hyperVClusterAgentId">HyperV cluster agent ID</param>
        /// <returns>A list of nodes that are required to try to establish a data channel between the data and the host, for if a single node has an issue, Server Core could use other nodes</returns>
        public ClusterNodeCollection GetClusterNodesRequiredForProtect(String hyperVClusterAgentId) {
            // GET of the cluster nodes for a cluster agent. The route also serves the two Cached
            // variants below.
            UriTemplate tmplt = new UriTemplate(@"{hyperVClusterAgentId}/clusterNodesRequiredForProtect");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("hyperVClusterAgentId", ParameterEncoder.Encode(hyperVClusterAgentId));
            List<object> parametersForInMemoryCall = new List<object>() { hyperVClusterAgentId };

            if (DoInMemoryCalls) {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.GetClusterNodesRequiredForProtect()");
                // The in-process call returns the node collection directly.
                ClusterNodeCollection result = ExecuteInMemoryServiceCall<ClusterNodeCollection>("Replay.Core.Contracts.HyperV.IHyperVManagement", "GetClusterNodesRequiredForProtect", parametersForInMemoryCall);
                pl.EndMark(tag);
                return result;
            }

            WebPerformanceLogger pl2 = WebPerformanceLogger.Current;
            string tag2 = (pl2 is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

            pl2.StartMark(tag2, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.GetClusterNodesRequiredForProtect()");
            // GET with no body, typed to ClusterNodeCollection.
            var res = ExecuteServiceCall<ClusterNodeCollection>(tmplt.BindByName(Uri, parameters), "GET");
            pl2.EndMark(tag2);
            return res;
        }
        /// <summary>
        /// Get nodes required for cluster protection
        /// </summary>
        /// <param name="hyperVClusterAgentId">HyperV cluster agent ID</param>
        /// <returns>A list of nodes that are required to try to establish a data channel between the data and the host, for if a single node has an issue, Server Core could use other nodes</returns>
        public Task<ClusterNodeCollection> StartGetClusterNodesRequiredForProtect(String hyperVClusterAgentId) {
            // Async twin of GetClusterNodesRequiredForProtect.
            UriTemplate tmplt = new UriTemplate(@"{hyperVClusterAgentId}/clusterNodesRequiredForProtect");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("hyperVClusterAgentId", ParameterEncoder.Encode(hyperVClusterAgentId));
            List<object> parametersForInMemoryCall = new List<object>() { hyperVClusterAgentId };

            if (DoInMemoryCalls) {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.GetClusterNodesRequiredForProtect()");
                // Starts the in-process node lookup.
                Task<ClusterNodeCollection> task = StartExecuteInMemoryServiceCall<ClusterNodeCollection>("Replay.Core.Contracts.HyperV.IHyperVManagement", "GetClusterNodesRequiredForProtect", parametersForInMemoryCall);
                // Ends the mark once the lookup ends.
                task.ContinueWith(t => { pl.EndMark(tag); });
                return task;
            }

            WebPerformanceLogger pl2 = WebPerformanceLogger.Current;
            string tag2 = (pl2 is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

            pl2.StartMark(tag2, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.GetClusterNodesRequiredForProtect()");
            // Starts the remote GET.
            Task<ClusterNodeCollection> task2 = StartExecuteServiceCall<ClusterNodeCollection>(tmplt.BindByName(Uri, parameters), "GET");
            // The continuation closes the mark; task2 delivers the nodes.
            task2.ContinueWith(t => { pl2.EndMark(tag2); });
            return task2;
        }

        /// <summary>
        /// Get a list of nodes that are required to try to establish a data channel between the data and the host, for if a single node has an issue, Server Core could use other nodes
        /// </summary>
        /// <param name="hyperVClusterAgentId">HyperV cluster agent ID</param>
        /// <returns>A list of nodes that are required to try to establish a data channel between the data and the host, for if a single node has an issue, Server Core could use other nodes</returns>
        public CachedResponse<ClusterNodeCollection> CachedGetClusterNodesRequiredForProtect(String hyperVClusterAgentId, String knownETag) {
            // knownETag, the second parameter, is forwarded unchanged. As with the other Cached
            // methods, there is no in-memory branch.
            UriTemplate tmplt = new UriTemplate(@"{hyperVClusterAgentId}/clusterNodesRequiredForProtect");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("hyperVClusterAgentId", ParameterEncoder.Encode(hyperVClusterAgentId));
            List<object> parametersForInMemoryCall = new List<object>() { hyperVClusterAgentId };

            WebPerformanceLogger pl = WebPerformanceLogger.Current;
            string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

            // Shares its label with the plain node getter.
            pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.GetClusterNodesRequiredForProtect()");
            // Conditional GET returning the CachedResponse wrapper around the node collection.
            CachedResponse<ClusterNodeCollection> response = ExecuteServiceCall<ClusterNodeCollection>(tmplt.BindByName(Uri, parameters), "GET", knownETag);
            pl.EndMark(tag);
            return response;
        }

        /// <summary>
        /// Get a list of nodes that are required to try to establish a data channel between the data and the host, for if a single node has an issue, Server Core could use other nodes
        /// </summary>
        /// <param name="hyperVClusterAgentId">HyperV cluster agent ID</param>
        /// <returns>A list of nodes that are required to try to establish a data channel between the data and the host, for if a single node has an issue, Server Core could use other nodes</returns>
        public Task<CachedResponse<ClusterNodeCollection>> StartCachedGetClusterNodesRequiredForProtect(String hyperVClusterAgentId, String knownETag) {
            // Async conditional node read with the same route, label and ETag handling.
            UriTemplate tmplt = new UriTemplate(@"{hyperVClusterAgentId}/clusterNodesRequiredForProtect");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("hyperVClusterAgentId", ParameterEncoder.Encode(hyperVClusterAgentId));
            List<object> parametersForInMemoryCall = new List<object>() { hyperVClusterAgentId };

            WebPerformanceLogger pl = WebPerformanceLogger.Current;
            string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

            pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.GetClusterNodesRequiredForProtect()");
            // Starts the conditional GET without blocking.
            Task<CachedResponse<ClusterNodeCollection>> task = StartExecuteServiceCall<ClusterNodeCollection>(tmplt.BindByName(Uri, parameters), "GET", knownETag);
            // EndMark runs after the conditional read ends in any state.
            task.ContinueWith(t => { pl.EndMark(tag); });
            return task;
        }

        /// <summary>
        /// Mark the shared virtual disks as unprotected
        /// </summary>
        /// <request>The Request</request>
        /// <returns>Job ID to track the progress</returns>
        public Guid RemoveSharedVirtualDisks(HyperVSharedVhdxUnprotectRequest request) {
            // The route unprotectSharedVirtualDisks has no variables. Everything the service needs
            // travels in the HyperVSharedVhdxUnprotectRequest body, and a job Guid comes back.
            UriTemplate tmplt = new UriTemplate("unprotectSharedVirtualDisks");
            NameValueCollection parameters = new NameValueCollection();
            List<object> parametersForInMemoryCall = new List<object>() { request };

            if (DoInMemoryCalls) {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.RemoveSharedVirtualDisks()");
                // The in-process call returns the job Guid.
                Guid result = ExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.HyperV.IHyperVManagement", "RemoveSharedVirtualDisks", parametersForInMemoryCall);
                pl.EndMark(tag);
                return result;
            }

            WebPerformanceLogger pl2 = WebPerformanceLogger.Current;
            string tag2 = (pl2 is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

            pl2.StartMark(tag2, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.RemoveSharedVirtualDisks()");
            // POST with the unprotect request as body and Guid as result.
            var res = ExecuteServiceCall<Guid, HyperVSharedVhdxUnprotectRequest>(tmplt.BindByName(Uri, parameters), request, "POST");
            pl2.EndMark(tag2);
            return res;
        }

        /// <summary>
        /// Mark the shared virtual disks as unprotected
        /// </summary>
        /// <request>The Request</request>
        /// <returns>Job ID to track the progress</returns>
        public Task<Guid> StartRemoveSharedVirtualDisks(HyperVSharedVhdxUnprotectRequest request) {
            // Async twin of RemoveSharedVirtualDisks.
            UriTemplate tmplt = new UriTemplate("unprotectSharedVirtualDisks");
            NameValueCollection parameters = new NameValueCollection();
            List<object> parametersForInMemoryCall = new List<object>() { request };

            if (DoInMemoryCalls) {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.RemoveSharedVirtualDisks()");
                // Starts the in-process unprotect job.
                Task<Guid> task = StartExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.HyperV.IHyperVManagement", "RemoveSharedVirtualDisks", parametersForInMemoryCall);
                // The mark is closed on completion of that job task.
                task.ContinueWith(t => { pl.EndMark(tag); });
                return task;
            }

            WebPerformanceLogger pl2 = WebPerformanceLogger.Current;
            string tag2 = (pl2 is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

            pl2.StartMark(tag2, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.RemoveSharedVirtualDisks()");
            // Starts the remote POST that yields the job id.
            Task<Guid> task2 = StartExecuteServiceCall<Guid, HyperVSharedVhdxUnprotectRequest>(tmplt.BindByName(Uri, parameters), request, "POST");
            // EndMark follows task2; the caller awaits task2.
            task2.ContinueWith(t => { pl2.EndMark(tag2); });
            return task2;
        }

        /// <summary>
        /// Get the the related hyper-v servers to the hyper-v server
        /// </summary>
        ///<param name="request">The related server</param>
        ///<returns>The servers that are related to hyper-v server, example: clustered servers</returns>
        public HyperVVirtualMachinesRelatedServers GetHyperVServerRelatedServers(RelatedServersRequest request) {
            // POSTs one RelatedServersRequest to getHyperVServerRelatedServers. The result type is
            // the plural HyperVVirtualMachinesRelatedServers, the same as for the collection-based
            // method below.
            UriTemplate tmplt = new UriTemplate(@"getHyperVServerRelatedServers");
            NameValueCollection parameters = new NameValueCollection();
            List<object> parametersForInMemoryCall = new List<object>() { request };

            if (DoInMemoryCalls) {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.GetHyperVServerRelatedServers()");
                // The in-process call returns the related servers directly.
                HyperVVirtualMachinesRelatedServers result = ExecuteInMemoryServiceCall<HyperVVirtualMachinesRelatedServers>("Replay.Core.Contracts.HyperV.IHyperVManagement", "GetHyperVServerRelatedServers", parametersForInMemoryCall);
                pl.EndMark(tag);
                return result;
            }

            WebPerformanceLogger pl2 = WebPerformanceLogger.Current;
            string tag2 = (pl2 is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

            pl2.StartMark(tag2, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.GetHyperVServerRelatedServers()");
            // POST with the request as body and HyperVVirtualMachinesRelatedServers as result.
            var res = ExecuteServiceCall<HyperVVirtualMachinesRelatedServers, RelatedServersRequest>(tmplt.BindByName(Uri, parameters), request, "POST");
            pl2.EndMark(tag2);
            return res;
        }
        /// <summary>
        /// Get the the related hyper-v servers to the hyper-v server
        /// </summary>
        ///<param name="request">The related server</param>
        ///<returns>The servers that are related to hyper-v server, example: clustered servers</returns>
        public Task<HyperVVirtualMachinesRelatedServers> StartGetHyperVServerRelatedServers(RelatedServersRequest request) {
            // Async twin of GetHyperVServerRelatedServers.
            UriTemplate tmplt = new UriTemplate(@"getHyperVServerRelatedServers");
            NameValueCollection parameters = new NameValueCollection();
            List<object> parametersForInMemoryCall = new List<object>() { request };

            if (DoInMemoryCalls) {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.GetHyperVServerRelatedServers()");
                // Starts the in-process lookup.
                Task<HyperVVirtualMachinesRelatedServers> task = StartExecuteInMemoryServiceCall<HyperVVirtualMachinesRelatedServers>("Replay.Core.Contracts.HyperV.IHyperVManagement", "GetHyperVServerRelatedServers", parametersForInMemoryCall);
                // Ends the mark once the lookup ends.
                task.ContinueWith(t => { pl.EndMark(tag); });
                return task;
            }

            WebPerformanceLogger pl2 = WebPerformanceLogger.Current;
            string tag2 = (pl2 is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

            pl2.StartMark(tag2, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.GetHyperVServerRelatedServers()");
            // Starts the remote POST.
            Task<HyperVVirtualMachinesRelatedServers> task2 = StartExecuteServiceCall<HyperVVirtualMachinesRelatedServers, RelatedServersRequest>(tmplt.BindByName(Uri, parameters), request, "POST");
            // The continuation closes the mark; task2 carries the result.
            task2.ContinueWith(t => { pl2.EndMark(tag2); });
            return task2;
        }

        /// <summary>
        /// Batch form: takes a RelatedServersRequestCollection and returns the same
        /// HyperVVirtualMachinesRelatedServers type as GetHyperVServerRelatedServers. Its name
        /// differs from GetHyperVVirtualMachineRelatedServers only by one letter, yet both its
        /// argument and result types differ.
        /// </summary>
        public HyperVVirtualMachinesRelatedServers GetHyperVVirtualMachinesRelatedServers(RelatedServersRequestCollection requests) {
            UriTemplate tmplt = new UriTemplate(@"getHyperVVirtualMachinesRelatedServers");
            NameValueCollection parameters = new NameValueCollection();
            List<object> parametersForInMemoryCall = new List<object>() { requests };

            if (DoInMemoryCalls) {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.GetHyperVVirtualMachinesRelatedServers()");
                // The in-process call passes the whole request collection as one argument.
                HyperVVirtualMachinesRelatedServers result = ExecuteInMemoryServiceCall<HyperVVirtualMachinesRelatedServers>("Replay.Core.Contracts.HyperV.IHyperVManagement", "GetHyperVVirtualMachinesRelatedServers", parametersForInMemoryCall);
                pl.EndMark(tag);
                return result;
            }

            WebPerformanceLogger pl2 = WebPerformanceLogger.Current;
            string tag2 = (pl2 is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

            pl2.StartMark(tag2, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.GetHyperVVirtualMachinesRelatedServers()");
            // POST with the request collection as body.
            var res = ExecuteServiceCall<HyperVVirtualMachinesRelatedServers, RelatedServersRequestCollection>(tmplt.BindByName(Uri, parameters), requests, "POST");
            pl2.EndMark(tag2);
            return res;
        }
        /// <summary>
        /// Async twin of the batch related-servers lookup.
        /// </summary>
        public Task<HyperVVirtualMachinesRelatedServers> StartGetHyperVVirtualMachinesRelatedServers(RelatedServersRequestCollection requests) {
            UriTemplate tmplt = new UriTemplate(@"getHyperVVirtualMachinesRelatedServers");
            NameValueCollection parameters = new NameValueCollection();
            List<object> parametersForInMemoryCall = new List<object>() { requests };

            if (DoInMemoryCalls) {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.GetHyperVVirtualMachinesRelatedServers()");
                // Starts the in-process batch lookup.
                Task<HyperVVirtualMachinesRelatedServers> task = StartExecuteInMemoryServiceCall<HyperVVirtualMachinesRelatedServers>("Replay.Core.Contracts.HyperV.IHyperVManagement", "GetHyperVVirtualMachinesRelatedServers", parametersForInMemoryCall);
                // Closes the mark when the batch task ends.
                task.ContinueWith(t => { pl.EndMark(tag); });
                return task;
            }

            WebPerformanceLogger pl2 = WebPerformanceLogger.Current;
            string tag2 = (pl2 is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

            pl2.StartMark(tag2, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.GetHyperVVirtualMachinesRelatedServers()");
            // Starts the remote batch POST.
            Task<HyperVVirtualMachinesRelatedServers> task2 = StartExecuteServiceCall<HyperVVirtualMachinesRelatedServers, RelatedServersRequestCollection>(tmplt.BindByName(Uri, parameters), requests, "POST");
            // EndMark runs after task2 finishes, whatever its outcome.
            task2.ContinueWith(t => { pl2.EndMark(tag2); });
            return task2;
        }

        /// <summary>
        /// Single-VM form: one RelatedServersRequest goes in and the singular
        /// HyperVVirtualMachineRelatedServers comes out, via POST to
        /// getHyperVVirtualMachineRelatedServers.
        /// </summary>
        public HyperVVirtualMachineRelatedServers GetHyperVVirtualMachineRelatedServers(RelatedServersRequest request) {
            UriTemplate tmplt = new UriTemplate(@"getHyperVVirtualMachineRelatedServers");
            NameValueCollection parameters = new NameValueCollection();
            List<object> parametersForInMemoryCall = new List<object>() { request };

            if (DoInMemoryCalls) {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.GetHyperVVirtualMachineRelatedServers()");
                // The in-process call returns the singular result type.
                HyperVVirtualMachineRelatedServers result = ExecuteInMemoryServiceCall<HyperVVirtualMachineRelatedServers>("Replay.Core.Contracts.HyperV.IHyperVManagement", "GetHyperVVirtualMachineRelatedServers", parametersForInMemoryCall);
                pl.EndMark(tag);
                return result;
            }

            WebPerformanceLogger pl2 = WebPerformanceLogger.Current;
            string tag2 = (pl2 is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

            pl2.StartMark(tag2, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.GetHyperVVirtualMachineRelatedServers()");
            // POST with the request as body, typed to HyperVVirtualMachineRelatedServers.
            var res = ExecuteServiceCall<HyperVVirtualMachineRelatedServers, RelatedServersRequest>(tmplt.BindByName(Uri, parameters), request, "POST");
            pl2.EndMark(tag2);
            return res;
        }
        /// <summary>
        /// Async twin of the single-VM lookup.
        /// </summary>
        public Task<HyperVVirtualMachineRelatedServers> StartGetHyperVVirtualMachineRelatedServers(RelatedServersRequest request) {
            UriTemplate tmplt = new UriTemplate(@"getHyperVVirtualMachineRelatedServers");
            NameValueCollection parameters = new NameValueCollection();
            List<object> parametersForInMemoryCall = new List<object>() { request };

            if (DoInMemoryCalls) {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.GetHyperVVirtualMachineRelatedServers()");
                // Starts the in-process single-VM lookup.
                Task<HyperVVirtualMachineRelatedServers> task = StartExecuteInMemoryServiceCall<HyperVVirtualMachineRelatedServers>("Replay.Core.Contracts.HyperV.IHyperVManagement", "GetHyperVVirtualMachineRelatedServers", parametersForInMemoryCall);
                // Ends the mark once that task completes.
                task.ContinueWith(t => { pl.EndMark(tag); });
                return task;
            }

            WebPerformanceLogger pl2 = WebPerformanceLogger.Current;
            string tag2 = (pl2 is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

            pl2.StartMark(tag2, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.GetHyperVVirtualMachineRelatedServers()");
            // Starts the remote POST.
            Task<HyperVVirtualMachineRelatedServers> task2 = StartExecuteServiceCall<HyperVVirtualMachineRelatedServers, RelatedServersRequest>(tmplt.BindByName(Uri, parameters), request, "POST");
            // The continuation closes the mark; the caller holds task2.
            task2.ContinueWith(t => { pl2.EndMark(tag2); });
            return task2;
        }

        /// <summary>
        /// StringCollection here is the contract type from the alias at the top of the file, not
        /// the one in System.Collections.Specialized, which is also imported; the alias makes the
        /// unqualified name resolve. The related agent id goes in the path and the SMB host names
        /// in the POST body.
        /// </summary>
        public AddAgentsResponse AddSmbAgents(String relatedAgentId, StringCollection smbHostNames) {
            UriTemplate tmplt = new UriTemplate(@"{relatedAgentId}/addSmbAgents");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("relatedAgentId", ParameterEncoder.Encode(relatedAgentId));
            // The list holds the raw id first and the host name collection second.
            List<object> parametersForInMemoryCall = new List<object>() { relatedAgentId, smbHostNames };

            if (DoInMemoryCalls) {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.AddSmbAgents()");
                // The in-process call returns an AddAgentsResponse.
                AddAgentsResponse result = ExecuteInMemoryServiceCall<AddAgentsResponse>("Replay.Core.Contracts.HyperV.IHyperVManagement", "AddSmbAgents", parametersForInMemoryCall);
                pl.EndMark(tag);
                return result;
            }

            WebPerformanceLogger pl2 = WebPerformanceLogger.Current;
            string tag2 = (pl2 is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

            pl2.StartMark(tag2, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.AddSmbAgents()");
            // POST with the host names as body and AddAgentsResponse as result.
            var res = ExecuteServiceCall<AddAgentsResponse, StringCollection>(tmplt.BindByName(Uri, parameters), smbHostNames, "POST");
            pl2.EndMark(tag2);
            return res;
        }
        /// <summary>
        /// Async twin of AddSmbAgents.
        /// </summary>
        public Task<AddAgentsResponse> StartAddSmbAgents(String relatedAgentId, StringCollection smbHostNames) {
            UriTemplate tmplt = new UriTemplate(@"{relatedAgentId}/addSmbAgents");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("relatedAgentId", ParameterEncoder.Encode(relatedAgentId));
            List<object> parametersForInMemoryCall = new List<object>() { relatedAgentId, smbHostNames };

            if (DoInMemoryCalls) {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.AddSmbAgents()");
                // Starts the in-process agent creation.
                Task<AddAgentsResponse> task = StartExecuteInMemoryServiceCall<AddAgentsResponse>("Replay.Core.Contracts.HyperV.IHyperVManagement", "AddSmbAgents", parametersForInMemoryCall);
                // Ends the mark once creation completes.
                task.ContinueWith(t => { pl.EndMark(tag); });
                return task;
            }

            WebPerformanceLogger pl2 = WebPerformanceLogger.Current;
            string tag2 = (pl2 is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

            pl2.StartMark(tag2, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.AddSmbAgents()");
            // Starts the remote POST of the host names.
            Task<AddAgentsResponse> task2 = StartExecuteServiceCall<AddAgentsResponse, StringCollection>(tmplt.BindByName(Uri, parameters), smbHostNames, "POST");
            // EndMark follows task2; the response arrives through task2.
            task2.ContinueWith(t => { pl2.EndMark(tag2); });
            return task2;
        }

        /// <summary>
        /// Removes SMB agents by id with a POST, not a DELETE. The ids travel in the body as the
        /// aliased StringCollection, and the route has no variables.
        /// </summary>
        public DeleteAgentsResponse DeleteSmbAgents(StringCollection smbServerAgentIds) {
            UriTemplate tmplt = new UriTemplate(@"deleteSmbAgents");
            NameValueCollection parameters = new NameValueCollection();
            List<object> parametersForInMemoryCall = new List<object>() { smbServerAgentIds };

            if (DoInMemoryCalls) {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.DeleteSmbAgents()");
                // The in-process call returns a DeleteAgentsResponse.
                DeleteAgentsResponse result = ExecuteInMemoryServiceCall<DeleteAgentsResponse>("Replay.Core.Contracts.HyperV.IHyperVManagement", "DeleteSmbAgents", parametersForInMemoryCall);
                pl.EndMark(tag);
                return result;
            }

            WebPerformanceLogger pl2 = WebPerformanceLogger.Current;
            string tag2 = (pl2 is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

            pl2.StartMark(tag2, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.DeleteSmbAgents()");
            // POST with the id collection as body.
            var res = ExecuteServiceCall<DeleteAgentsResponse, StringCollection>(tmplt.BindByName(Uri, parameters), smbServerAgentIds, "POST");
            pl2.EndMark(tag2);
            return res;
        }
        /// <summary>
        /// Async twin of DeleteSmbAgents.
        /// </summary>
        public Task<DeleteAgentsResponse> StartDeleteSmbAgents(StringCollection smbServerAgentIds) {
            UriTemplate tmplt = new UriTemplate(@"deleteSmbAgents");
            NameValueCollection parameters = new NameValueCollection();
            List<object> parametersForInMemoryCall = new List<object>() { smbServerAgentIds };

            if (DoInMemoryCalls) {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.DeleteSmbAgents()");
                // Starts the in-process deletion.
                Task<DeleteAgentsResponse> task = StartExecuteInMemoryServiceCall<DeleteAgentsResponse>("Replay.Core.Contracts.HyperV.IHyperVManagement", "DeleteSmbAgents", parametersForInMemoryCall);
                // The mark is closed after the deletion task ends.
                task.ContinueWith(t => { pl.EndMark(tag); });
                return task;
            }

            WebPerformanceLogger pl2 = WebPerformanceLogger.Current;
            string tag2 = (pl2 is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

            pl2.StartMark(tag2, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.DeleteSmbAgents()");
            // Starts the remote deletion POST.
            Task<DeleteAgentsResponse> task2 = StartExecuteServiceCall<DeleteAgentsResponse, StringCollection>(tmplt.BindByName(Uri, parameters), smbServerAgentIds, "POST");
            // EndMark runs after any outcome of task2.
            task2.ContinueWith(t => { pl2.EndMark(tag2); });
            return task2;
        }

        /// <summary>
        /// Stores protection rules for one server agent with PUT. The id goes in the path and the
        /// HyperVProtectionRules in the body, and nothing is returned.
        /// </summary>
        public void SetHyperVProtectionRules(String hyperVServerAgentId, HyperVProtectionRules protectionRules) {
            UriTemplate tmplt = new UriTemplate(@"{hyperVServerAgentId}/hyperVProtectionRules");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("hyperVServerAgentId", ParameterEncoder.Encode(hyperVServerAgentId));
            List<object> parametersForInMemoryCall = new List<object>() { hyperVServerAgentId, protectionRules };

            if (DoInMemoryCalls) {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.SetHyperVProtectionRules()");
                // The in-process call reads no result.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.HyperV.IHyperVManagement", "SetHyperVProtectionRules", parametersForInMemoryCall);
                pl.EndMark(tag);
            } else {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.SetHyperVProtectionRules()");
                // PUT with the rules as body; the response is not read.
                ExecuteServiceCall<HyperVProtectionRules>(tmplt.BindByName(Uri, parameters), protectionRules, "PUT");
                pl.EndMark(tag);
            }
        }
        /// <summary>
        /// Async twin of SetHyperVProtectionRules.
        /// </summary>
        public Task StartSetHyperVProtectionRules(String hyperVServerAgentId, HyperVProtectionRules protectionRules) {
            UriTemplate tmplt = new UriTemplate(@"{hyperVServerAgentId}/hyperVProtectionRules");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("hyperVServerAgentId", ParameterEncoder.Encode(hyperVServerAgentId));
            List<object> parametersForInMemoryCall = new List<object>() { hyperVServerAgentId, protectionRules };

            if (DoInMemoryCalls) {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.SetHyperVProtectionRules()");
                // Starts the in-process rules update.
                Task task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.HyperV.IHyperVManagement", "SetHyperVProtectionRules", parametersForInMemoryCall);
                // Ends the mark once the update completes.
                task.ContinueWith(t => { pl.EndMark(tag); });
                return task;
            } else {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.SetHyperVProtectionRules()");
                // Starts the remote PUT of the rules.
                Task task = StartExecuteServiceCall<HyperVProtectionRules>(tmplt.BindByName(Uri, parameters), protectionRules, "PUT");
                // The continuation closes the mark; the caller keeps the PUT task.
                task.ContinueWith(t => { pl.EndMark(tag); });
                return task;
            }
        }

        /// <summary>
        /// Get HyperV Configuration
        /// </summary>
        /// <returns>HyperV Configuration</returns>
        public HyperVConfiguration GetHyperVConfiguration() {
            // hyperVConfiguration is one route for several operations: GET here and in the Cached
            // methods, PUT in SetHyperVConfiguration. The verb alone selects read or write.
            UriTemplate tmplt = new UriTemplate(@"hyperVConfiguration");
            NameValueCollection parameters = new NameValueCollection();
            // The list is empty, so the in-memory call passes zero arguments.
            List<object> parametersForInMemoryCall = new List<object>() {  };

            if (DoInMemoryCalls) {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.GetHyperVConfiguration()");
                // The in-process call returns the configuration directly.
                HyperVConfiguration result = ExecuteInMemoryServiceCall<HyperVConfiguration>("Replay.Core.Contracts.HyperV.IHyperVManagement", "GetHyperVConfiguration", parametersForInMemoryCall);
                pl.EndMark(tag);
                return result;
            }

            WebPerformanceLogger pl2 = WebPerformanceLogger.Current;
            string tag2 = (pl2 is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

            pl2.StartMark(tag2, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.GetHyperVConfiguration()");
            // GET with no body, typed to HyperVConfiguration.
            var res = ExecuteServiceCall<HyperVConfiguration>(tmplt.BindByName(Uri, parameters), "GET");
            pl2.EndMark(tag2);
            return res;
        }
        /// <summary>
        /// Get HyperV Configuration
        /// </summary>
        /// <returns>HyperV Configuration</returns>
        public Task<HyperVConfiguration> StartGetHyperVConfiguration() {
            // Async twin of GetHyperVConfiguration.
            UriTemplate tmplt = new UriTemplate(@"hyperVConfiguration");
            NameValueCollection parameters = new NameValueCollection();
            List<object> parametersForInMemoryCall = new List<object>() {  };

            if (DoInMemoryCalls) {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.GetHyperVConfiguration()");
                // Starts the in-process configuration read.
                Task<HyperVConfiguration> task = StartExecuteInMemoryServiceCall<HyperVConfiguration>("Replay.Core.Contracts.HyperV.IHyperVManagement", "GetHyperVConfiguration", parametersForInMemoryCall);
                // Closes the mark when the read ends.
                task.ContinueWith(t => { pl.EndMark(tag); });
                return task;
            }

            WebPerformanceLogger pl2 = WebPerformanceLogger.Current;
            string tag2 = (pl2 is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

            pl2.StartMark(tag2, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.GetHyperVConfiguration()");
            // Starts the remote GET.
            Task<HyperVConfiguration> task2 = StartExecuteServiceCall<HyperVConfiguration>(tmplt.BindByName(Uri, parameters), "GET");
            // EndMark follows task2; the configuration arrives through task2.
            task2.ContinueWith(t => { pl2.EndMark(tag2); });
            return task2;
        }

        /// <summary>
        /// Get the information about whether the retrieved objects (here: 'configuration') have changed compared to a given ETag value
        /// </summary>
        /// <param name="knownETag">The ETag that identifies the version of the retrieved objects that the client already has</param>
        /// <returns>The information about whether the requested object has changed compared to the known ETag value</returns>
        public CachedResponse<HyperVConfiguration> CachedGetHyperVConfiguration(String knownETag) {
            // Takes only knownETag. There are no path variables, so the NameValueCollection stays
            // empty, and there is no in-memory branch.
            UriTemplate tmplt = new UriTemplate(@"hyperVConfiguration");
            NameValueCollection parameters = new NameValueCollection();
            List<object> parametersForInMemoryCall = new List<object>() {  };

            WebPerformanceLogger pl = WebPerformanceLogger.Current;
            string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

            // Uses the plain getter's label, so conditional reads are reported with the plain
            // ones.
            pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.GetHyperVConfiguration()");
            // The conditional GET forwards knownETag and returns the CachedResponse wrapper.
            CachedResponse<HyperVConfiguration> response = ExecuteServiceCall<HyperVConfiguration>(tmplt.BindByName(Uri, parameters), "GET", knownETag);
            pl.EndMark(tag);
            return response;
        }

        /// <summary>
        /// Get the information about whether the retrieved objects (here: 'configuration') have changed compared to a given ETag value
        /// </summary>
        /// <param name="knownETag">The ETag that identifies the version of the retrieved objects that the client already has</param>
        /// <returns>The information about whether the requested object has changed compared to the known ETag value</returns>
        public Task<CachedResponse<HyperVConfiguration>> StartCachedGetHyperVConfiguration(String knownETag) {
            // Async conditional configuration read, always through StartExecuteServiceCall.
            UriTemplate tmplt = new UriTemplate(@"hyperVConfiguration");
            NameValueCollection parameters = new NameValueCollection();
            List<object> parametersForInMemoryCall = new List<object>() {  };

            WebPerformanceLogger pl = WebPerformanceLogger.Current;
            string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

            pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.GetHyperVConfiguration()");
            // Starts the conditional GET without blocking.
            Task<CachedResponse<HyperVConfiguration>> task = StartExecuteServiceCall<HyperVConfiguration>(tmplt.BindByName(Uri, parameters), "GET", knownETag);
            // EndMark runs once the conditional read ends in any state.
            task.ContinueWith(t => { pl.EndMark(tag); });
            return task;
        }

        /// <summary>
        /// Set HyperV Configuration
        /// </summary>
        /// <param name="configuration">Set HyperV Configuration</param>
        public void SetHyperVConfiguration(HyperVConfiguration configuration) {
            // Write side of hyperVConfiguration: the same address as the getter, with PUT and the
            // configuration as body.
            UriTemplate tmplt = new UriTemplate(@"hyperVConfiguration");
            NameValueCollection parameters = new NameValueCollection();
            List<object> parametersForInMemoryCall = new List<object>() { configuration };

            if (DoInMemoryCalls) {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.SetHyperVConfiguration()");
                // The in-process call passes the configuration and reads no result.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.HyperV.IHyperVManagement", "SetHyperVConfiguration", parametersForInMemoryCall);
                pl.EndMark(tag);
            } else {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.SetHyperVConfiguration()");
                // PUT with the configuration as body; the response is not read.
                ExecuteServiceCall<HyperVConfiguration>(tmplt.BindByName(Uri, parameters), configuration, "PUT");
                pl.EndMark(tag);
            }
        }
        /// <summary>
        /// Set HyperV Configuration
        /// </summary>
        /// <param name="configuration">Set HyperV Configuration</param>
        public Task StartSetHyperVConfiguration(HyperVConfiguration configuration) {
            // Async twin of SetHyperVConfiguration.
            UriTemplate tmplt = new UriTemplate(@"hyperVConfiguration");
            NameValueCollection parameters = new NameValueCollection();
            List<object> parametersForInMemoryCall = new List<object>() { configuration };

            if (DoInMemoryCalls) {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.SetHyperVConfiguration()");
                // Starts the in-process configuration write.
                Task task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.HyperV.IHyperVManagement", "SetHyperVConfiguration", parametersForInMemoryCall);
                // Ends the mark once the write completes.
                task.ContinueWith(t => { pl.EndMark(tag); });
                return task;
            } else {
                WebPerformanceLogger pl = WebPerformanceLogger.Current;
                string tag = (pl is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;

                pl.StartMark(tag, "WCF", "Replay.Core.Contracts.HyperV.IHyperVManagement.SetHyperVConfiguration()");
                // Starts the remote PUT of the configuration.
                Task task = StartExecuteServiceCall<HyperVConfiguration>(tmplt.BindByName(Uri, parameters), configuration, "PUT");
                // The continuation closes the mark, and the caller awaits the PUT task itself.
                task.ContinueWith(t => { pl.EndMark(tag); });
                return task;
            }
        }
    }
}
