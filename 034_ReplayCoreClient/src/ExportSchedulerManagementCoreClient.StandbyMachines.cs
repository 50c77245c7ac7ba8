/*
 * Wraps the virtual standby and export configuration operations of the export scheduler management
 * contract, as blocking calls, Task-returning calls, or both. Each wrapper builds two forms of the
 * same request up front: a relative URI template with its bound values for HTTP, and a positional
 * argument list for in-process dispatch. The instance's DoInMemoryCalls flag then decides which
 * form is sent, so callers use one method whether the service is hosted in-process or behind an
 * endpoint. Every dispatch is bracketed by a performance mark on the current web performance
 * logger, closed when the call returns or when the returned task completes.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ServiceModel;
using System.Threading.Tasks;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Common.Contracts.Virtualization;
using Replay.Core.Contracts.Export;
using Replay.Core.Contracts.Export.VirtualStandbyTarget;
using WCFClientBase;

namespace Replay.Core.Client
{
    public partial class ExportSchedulerManagementCoreClient
    {
        #region IExportSchedulerManagement

        #region GetAgentVirtualStandbyTargetStatus

        #region Asynchronous

        /// <summary>
        /// Gets standby target status for a set of agents by sending the whole agentIds collection
        /// as one request instead of one call per agent. Only the Task form of this operation
        /// appears here, so a caller needing a blocking result has to wait on the returned task
        /// itself.
        /// </summary>
        public Task<VirtualStandbyTargetStatusCollection> StartGetAgentVirtualStandbyTargetStatus(Replay.Common.Contracts.CollectionDataContracts.StringCollection agentIds)
        {
            // The template has no variables, so binding it with the empty parameter collection
            // only appends the path to this.Uri; all input reaches the service through the request
            // body.
            var uriTemplate = new UriTemplate("virtualstandbys/targets");
            var parameters = new NameValueCollection();

            // The in-process dispatcher takes arguments as an untyped list rather than a
            // serialized body. Entries are added in the same order as this method's parameters;
            // here that is just agentIds.
            var wrappedParameters = new List<object>();
            wrappedParameters.Add(agentIds);

            // The flag is read once, when the call starts. Changing it later affects only calls
            // made after the change, never a task already returned.
            if (this.DoInMemoryCalls)
            {
                // The logger is captured in a local, so StartMark and the later EndMark in the
                // continuation go to the same instance, even if Current changes while the task
                // runs.
                var logger = Profiling.WebPerformanceLogger.Current;
           
                // Only the concrete WebPerformanceLoggerImplementation gets a new GUID tag, so
                // each call's StartMark can be paired with its own EndMark. Any other logger is
                // given String.Empty as the tag.
                string uniqueTag = (logger is Profiling.WebPerformanceLoggerImplementation) ? uniqueTag = Guid.NewGuid().ToString() : String.Empty;

                // The label names the contract operation rather than the transport, so both
                // branches report the call under the same text.
                logger.StartMark(uniqueTag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetAgentVirtualStandbyTargetStatus()");
                // Dispatch is by interface name and operation name as strings, so nothing checks
                // them at compile time. They must match the contract exactly, and the argument
                // list must fit that operation's parameters.
                var task = this.StartExecuteInMemoryServiceCall<VirtualStandbyTargetStatusCollection>("Replay.Core.Contracts.Export.IExportSchedulerManagement", "GetAgentVirtualStandbyTargetStatus", wrappedParameters);
                // ContinueWith without options runs after success, fault or cancellation, so the
                // mark is closed in every outcome. The continuation task is discarded and the
                // original task is returned, so callers see the service's own result or exception,
                // not the logging step.
                task.ContinueWith(t => logger.EndMark(uniqueTag));
                return task; 
            }
            
            { 
                // The in-memory branch returns early, so this bare block runs only for HTTP
                // dispatch and serves as its else branch. Its braces scope logger and uniqueTag so
                // the names can be declared again.
                var logger = Profiling.WebPerformanceLogger.Current;
           
                string uniqueTag = (logger is Profiling.WebPerformanceLoggerImplementation) ? uniqueTag = Guid.NewGuid().ToString() : String.Empty;

                logger.StartMark(uniqueTag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetAgentVirtualStandbyTargetStatus()");

                // The type arguments are the response type followed by the request type. agentIds
                // goes as the POST body, and the task's result is typed as
                // VirtualStandbyTargetStatusCollection.
                var task = this.StartExecuteServiceCall<VirtualStandbyTargetStatusCollection,Replay.Common.Contracts.CollectionDataContracts.StringCollection>(uriTemplate.BindByName(this.Uri, parameters), agentIds, "POST");
                task.ContinueWith(t => logger.EndMark(uniqueTag));
                return task;
            }
        }
        #endregion
        #endregion

        #region StartVirtualMachine

        #region Synchronous

        /// <summary>
        /// Asks the service to start the standby virtual machine identified by location, posting to
        /// virtualstandbys/startvm. Nothing is returned, so the call completing is the only outcome
        /// a caller can observe.
        /// </summary>
        public void StartVirtualMachine(VirtualMachineLocation location)
        {
            var uriTemplate = new UriTemplate("virtualstandbys/startvm");
            var parameters = new NameValueCollection();

            // Even on the HTTP path this list is built. Only the in-memory branch reads it.
            var wrappedParameters = new List<object>();
            wrappedParameters.Add(location);

            if (this.DoInMemoryCalls)
            {
                var logger = Profiling.WebPerformanceLogger.Current;
           
                string uniqueTag = (logger is Profiling.WebPerformanceLoggerImplementation) ? uniqueTag = Guid.NewGuid().ToString() : String.Empty;

                logger.StartMark(uniqueTag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.StartVirtualMachine()");
                // The non-generic in-memory overload is used because this operation returns no
                // value.
                this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "StartVirtualMachine", wrappedParameters);
                // The mark closes only after the blocking call has returned, so the measured span
                // covers the whole service call.
                logger.EndMark(uniqueTag);
            }
            else
            {
                var logger = Profiling.WebPerformanceLogger.Current;
           
                string uniqueTag = (logger is Profiling.WebPerformanceLoggerImplementation) ? uniqueTag = Guid.NewGuid().ToString() : String.Empty;

                logger.StartMark(uniqueTag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.StartVirtualMachine()");
                // Only the request type is given to ExecuteServiceCall, because no response body
                // is read back. location is the entire POST body.
                this.ExecuteServiceCall<VirtualMachineLocation>(uriTemplate.BindByName(this.Uri, parameters), location, "POST");
                logger.EndMark(uniqueTag);
            }
        }
        #endregion
        #region Asynchronous

        /// <summary>
        /// Task-returning form of StartVirtualMachine. It uses the same path, body and in-memory
        /// argument list, and its task carries no value.
        /// </summary>
        public Task StartStartVirtualMachine(VirtualMachineLocation location)
        {
            var uriTemplate = new UriTemplate("virtualstandbys/startvm");
            var parameters = new NameValueCollection();

            var wrappedParameters = new List<object>();
            wrappedParameters.Add(location);

            if (this.DoInMemoryCalls)
            {
                var logger = Profiling.WebPerformanceLogger.Current;
           
                string uniqueTag = (logger is Profiling.WebPerformanceLoggerImplementation) ? uniqueTag = Guid.NewGuid().ToString() : String.Empty;

                logger.StartMark(uniqueTag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.StartVirtualMachine()");
                // The untyped Task from the non-generic overload is returned as is, after the
                // mark-closing continuation is attached.
                var task = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "StartVirtualMachine", wrappedParameters);
                task.ContinueWith(t => logger.EndMark(uniqueTag));
                return task; 
            }
            
            { 
                var logger = Profiling.WebPerformanceLogger.Current;
           
                string uniqueTag = (logger is Profiling.WebPerformanceLoggerImplementation) ? uniqueTag = Guid.NewGuid().ToString() : String.Empty;

                logger.StartMark(uniqueTag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.StartVirtualMachine()");

                // Like the blocking variant, only the request type is supplied, since the task
                // produces no result.
                var task = this.StartExecuteServiceCall<VirtualMachineLocation>(uriTemplate.BindByName(this.Uri, parameters), location, "POST");
                task.ContinueWith(t => logger.EndMark(uniqueTag));
                return task;
            }
        }
        #endregion
        #endregion

        #region StopVirtualMachine

        #region Synchronous

        /// <summary>
        /// Same shape as StartVirtualMachine, with only the path (virtualstandbys/stopvm) and the
        /// operation name changed. Both take the same VirtualMachineLocation, so a single location
        /// value can be used to start and stop one machine.
        /// </summary>
        public void StopVirtualMachine(VirtualMachineLocation location)
        {
            var uriTemplate = new UriTemplate("virtualstandbys/stopvm");
            var parameters = new NameValueCollection();

            var wrappedParameters = new List<object>();
            wrappedParameters.Add(location);

            if (this.DoInMemoryCalls)
            {
                var logger = Profiling.WebPerformanceLogger.Current;
           
                string uniqueTag = (logger is Profiling.WebPerformanceLoggerImplementation) ? uniqueTag = Guid.NewGuid().ToString() : String.Empty;

                logger.StartMark(uniqueTag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.StopVirtualMachine()");
                // The operation name string here must stay in step with the label given to
                // StartMark above, or the profiling output will name a different operation than
                // the one run.
                this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "StopVirtualMachine", wrappedParameters);
                logger.EndMark(uniqueTag);
            }
            else
            {
                var logger = Profiling.WebPerformanceLogger.Current;
           
                string uniqueTag = (logger is Profiling.WebPerformanceLoggerImplementation) ? uniqueTag = Guid.NewGuid().ToString() : String.Empty;

                logger.StartMark(uniqueTag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.StopVirtualMachine()");
                // The stop request is sent with POST, like the start request; the two differ only
                // in path.
                this.ExecuteServiceCall<VirtualMachineLocation>(uriTemplate.BindByName(this.Uri, parameters), location, "POST");
                logger.EndMark(uniqueTag);
            }
        }
        #endregion
        #region Asynchronous

        /// <summary>
        /// Task-returning form of StopVirtualMachine. The mark is closed in a continuation instead
        /// of inline, so it spans until the task finishes, not just until dispatch.
        /// </summary>
        public Task StartStopVirtualMachine(VirtualMachineLocation location)
        {
            var uriTemplate = new UriTemplate("virtualstandbys/stopvm");
            var parameters = new NameValueCollection();

            var wrappedParameters = new List<object>();
            wrappedParameters.Add(location);

            if (this.DoInMemoryCalls)
            {
                var logger = Profiling.WebPerformanceLogger.Current;
           
                string uniqueTag = (logger is Profiling.WebPerformanceLoggerImplementation) ? uniqueTag = Guid.NewGuid().ToString() : String.Empty;

                logger.StartMark(uniqueTag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.StopVirtualMachine()");
                // The task is returned unawaited. Exceptions surface when the caller awaits or
                // waits on it, not at this call site.
                var task = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "StopVirtualMachine", wrappedParameters);
                task.ContinueWith(t => logger.EndMark(uniqueTag));
                return task; 
            }
            
            { 
                var logger = Profiling.WebPerformanceLogger.Current;
           
                string uniqueTag = (logger is Profiling.WebPerformanceLoggerImplementation) ? uniqueTag = Guid.NewGuid().ToString() : String.Empty;

                logger.StartMark(uniqueTag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.StopVirtualMachine()");

                // The request body is the same location object passed in. The call returns without
                // waiting for the response.
                var task = this.StartExecuteServiceCall<VirtualMachineLocation>(uriTemplate.BindByName(this.Uri, parameters), location, "POST");
                task.ContinueWith(t => logger.EndMark(uniqueTag));
                return task;
            }
        }
        #endregion
        #endregion

        #region GetAgentVirtualStandbyNetworkSwitches

        #region Synchronous

        /// <summary>
        /// Reads the network switches available at location for standby machines. Because the
        /// parameter collection stays empty, the location is sent as the POST body rather than in
        /// the URI.
        /// </summary>
        public VirtualMachineSwitchCollection GetAgentVirtualStandbyNetworkSwitches(VirtualMachineLocation location)
        {
            var uriTemplate = new UriTemplate("virtualstandbys/networkswitches");
            var parameters = new NameValueCollection();

            var wrappedParameters = new List<object>();
            wrappedParameters.Add(location);

            if (this.DoInMemoryCalls)
            {
                var logger = Profiling.WebPerformanceLogger.Current;
           
                string uniqueTag = (logger is Profiling.WebPerformanceLoggerImplementation) ? uniqueTag = Guid.NewGuid().ToString() : String.Empty;

                logger.StartMark(uniqueTag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetAgentVirtualStandbyNetworkSwitches()");
                // The generic in-memory overload returns a typed collection. It is held in a local
                // so that EndMark runs before the method returns.
                var result = this.ExecuteInMemoryServiceCall<VirtualMachineSwitchCollection>("Replay.Core.Contracts.Export.IExportSchedulerManagement", "GetAgentVirtualStandbyNetworkSwitches", wrappedParameters);
                logger.EndMark(uniqueTag);
                return result;
            }
            else
            {
                var logger = Profiling.WebPerformanceLogger.Current;
           
                string uniqueTag = (logger is Profiling.WebPerformanceLoggerImplementation) ? uniqueTag = Guid.NewGuid().ToString() : String.Empty;

                logger.StartMark(uniqueTag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetAgentVirtualStandbyNetworkSwitches()");
                // Response type comes first and request type second. This order is the reverse of
                // how the data flows, so swapping them would type the body and result the wrong
                // way round.
                var result = this.ExecuteServiceCall<VirtualMachineSwitchCollection,VirtualMachineLocation>(uriTemplate.BindByName(this.Uri, parameters), location, "POST");
                logger.EndMark(uniqueTag);
                return result;
            }
        }
        #endregion
        #region Asynchronous

        /// <summary>
        /// Task-returning form of GetAgentVirtualStandbyNetworkSwitches. The task's result is the
        /// switch collection for location.
        /// </summary>
        public Task<VirtualMachineSwitchCollection> StartGetAgentVirtualStandbyNetworkSwitches(VirtualMachineLocation location)
        {
            var uriTemplate = new UriTemplate("virtualstandbys/networkswitches");
            var parameters = new NameValueCollection();

            var wrappedParameters = new List<object>();
            wrappedParameters.Add(location);

            if (this.DoInMemoryCalls)
            {
                var logger = Profiling.WebPerformanceLogger.Current;
           
                string uniqueTag = (logger is Profiling.WebPerformanceLoggerImplementation) ? uniqueTag = Guid.NewGuid().ToString() : String.Empty;

                logger.StartMark(uniqueTag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetAgentVirtualStandbyNetworkSwitches()");
                // In-process dispatch still produces a Task here, so both branches hand callers
                // the same Task<VirtualMachineSwitchCollection> shape.
                var task = this.StartExecuteInMemoryServiceCall<VirtualMachineSwitchCollection>("Replay.Core.Contracts.Export.IExportSchedulerManagement", "GetAgentVirtualStandbyNetworkSwitches", wrappedParameters);
                task.ContinueWith(t => logger.EndMark(uniqueTag));
                return task; 
            }
            
            { 
                var logger = Profiling.WebPerformanceLogger.Current;
           
                string uniqueTag = (logger is Profiling.WebPerformanceLoggerImplementation) ? uniqueTag = Guid.NewGuid().ToString() : String.Empty;

                logger.StartMark(uniqueTag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetAgentVirtualStandbyNetworkSwitches()");

                // Same endpoint, body and type arguments as the blocking call. Only the Start
                // variant of the executor differs.
                var task = this.StartExecuteServiceCall<VirtualMachineSwitchCollection,VirtualMachineLocation>(uriTemplate.BindByName(this.Uri, parameters), location, "POST");
                task.ContinueWith(t => logger.EndMark(uniqueTag));
                return task;
            }
        }
        #endregion
        #endregion

        #region GetAgentVirtualStandbyNetworkAdapters

        #region Synchronous

        /// <summary>
        /// Lists the network adapters for the standby machine at location. Its structure matches
        /// the switches query above, with virtualstandbys/networkadapters as the path and a
        /// different result type.
        /// </summary>
        public VirtualMachineNetworkAdapterCollection GetAgentVirtualStandbyNetworkAdapters(VirtualMachineLocation location)
        {
            var uriTemplate = new UriTemplate("virtualstandbys/networkadapters");
            var parameters = new NameValueCollection();

            var wrappedParameters = new List<object>();
            wrappedParameters.Add(location);

            if (this.DoInMemoryCalls)
            {
                var logger = Profiling.WebPerformanceLogger.Current;
           
                string uniqueTag = (logger is Profiling.WebPerformanceLoggerImplementation) ? uniqueTag = Guid.NewGuid().ToString() : String.Empty;

                logger.StartMark(uniqueTag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetAgentVirtualStandbyNetworkAdapters()");
                // The result type given here decides how the in-memory result is typed. It must
                // match what the service operation returns.
                var result = this.ExecuteInMemoryServiceCall<VirtualMachineNetworkAdapterCollection>("Replay.Core.Contracts.Export.IExportSchedulerManagement", "GetAgentVirtualStandbyNetworkAdapters", wrappedParameters);
                logger.EndMark(uniqueTag);
                return result;
            }
            else
            {
                var logger = Profiling.WebPerformanceLogger.Current;
           
                string uniqueTag = (logger is Profiling.WebPerformanceLoggerImplementation) ? uniqueTag = Guid.NewGuid().ToString() : String.Empty;

                logger.StartMark(uniqueTag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetAgentVirtualStandbyNetworkAdapters()");
                // location is posted as the body, and the reply is read as a
                // VirtualMachineNetworkAdapterCollection.
                var result = this.ExecuteServiceCall<VirtualMachineNetworkAdapterCollection,VirtualMachineLocation>(uriTemplate.BindByName(this.Uri, parameters), location, "POST");
                logger.EndMark(uniqueTag);
                return result;
            }
        }
        #endregion
        #region Asynchronous

        /// <summary>
        /// Task-returning form of GetAgentVirtualStandbyNetworkAdapters, with the same inputs and
        /// result type as the blocking call.
        /// </summary>
        public Task<VirtualMachineNetworkAdapterCollection> StartGetAgentVirtualStandbyNetworkAdapters(VirtualMachineLocation location)
        {
            var uriTemplate = new UriTemplate("virtualstandbys/networkadapters");
            var parameters = new NameValueCollection();

            var wrappedParameters = new List<object>();
            wrappedParameters.Add(location);

            if (this.DoInMemoryCalls)
            {
                var logger = Profiling.WebPerformanceLogger.Current;
           
                string uniqueTag = (logger is Profiling.WebPerformanceLoggerImplementation) ? uniqueTag = Guid.NewGuid().ToString() : String.Empty;

                logger.StartMark(uniqueTag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetAgentVirtualStandbyNetworkAdapters()");
                // The task is created and its continuation attached before returning, so the mark
                // still closes if the caller never awaits the task.
                var task = this.StartExecuteInMemoryServiceCall<VirtualMachineNetworkAdapterCollection>("Replay.Core.Contracts.Export.IExportSchedulerManagement", "GetAgentVirtualStandbyNetworkAdapters", wrappedParameters);
                task.ContinueWith(t => logger.EndMark(uniqueTag));
                return task; 
            }
            
            { 
                var logger = Profiling.WebPerformanceLogger.Current;
           
                string uniqueTag = (logger is Profiling.WebPerformanceLoggerImplementation) ? uniqueTag = Guid.NewGuid().ToString() : String.Empty;

                logger.StartMark(uniqueTag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetAgentVirtualStandbyNetworkAdapters()");

                // HTTP dispatch for the adapter list. The logging continuation and the caller
                // share the same underlying task.
                var task = this.StartExecuteServiceCall<VirtualMachineNetworkAdapterCollection,VirtualMachineLocation>(uriTemplate.BindByName(this.Uri, parameters), location, "POST");
                task.ContinueWith(t => logger.EndMark(uniqueTag));
                return task;
            }
        }
        #endregion
        #endregion

        #region CreateAgentVirtualStandbyNetworkAdapter

        #region Synchronous

        /// <summary>
        /// Asks the service to create a network adapter described by request. It posts to
        /// virtualstandbys/createadapter and returns nothing, so any identifier the service might
        /// assign is not passed back by this method.
        /// </summary>
        public void CreateAgentVirtualStandbyNetworkAdapter(VirtualMachineNetworkAdapterRequest request)
        {
            var uriTemplate = new UriTemplate("virtualstandbys/createadapter");
            var parameters = new NameValueCollection();

            var wrappedParameters = new List<object>();
            // The whole request object is the single positional argument, matching the operation's
            // single parameter.
            wrappedParameters.Add(request);

            if (this.DoInMemoryCalls)
            {
                var logger = Profiling.WebPerformanceLogger.Current;
           
                string uniqueTag = (logger is Profiling.WebPerformanceLoggerImplementation) ? uniqueTag = Guid.NewGuid().ToString() : String.Empty;

                logger.StartMark(uniqueTag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.CreateAgentVirtualStandbyNetworkAdapter()");
                this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "CreateAgentVirtualStandbyNetworkAdapter", wrappedParameters);
                logger.EndMark(uniqueTag);
            }
            else
            {
                var logger = Profiling.WebPerformanceLogger.Current;
           
                string uniqueTag = (logger is Profiling.WebPerformanceLoggerImplementation) ? uniqueTag = Guid.NewGuid().ToString() : String.Empty;

                logger.StartMark(uniqueTag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.CreateAgentVirtualStandbyNetworkAdapter()");
                // request is sent as the POST body. With no response type, nothing is read back
                // from the reply.
                this.ExecuteServiceCall<VirtualMachineNetworkAdapterRequest>(uriTemplate.BindByName(this.Uri, parameters), request, "POST");
                logger.EndMark(uniqueTag);
            }
        }
        #endregion
        #region Asynchronous

        /// <summary>
        /// Task-returning form of CreateAgentVirtualStandbyNetworkAdapter. Its task carries no
        /// value, only completion or failure.
        /// </summary>
        public Task StartCreateAgentVirtualStandbyNetworkAdapter(VirtualMachineNetworkAdapterRequest request)
        {
            var uriTemplate = new UriTemplate("virtualstandbys/createadapter");
            var parameters = new NameValueCollection();

            var wrappedParameters = new List<object>();
            wrappedParameters.Add(request);

            if (this.DoInMemoryCalls)
            {
                var logger = Profiling.WebPerformanceLogger.Current;
           
                string uniqueTag = (logger is Profiling.WebPerformanceLoggerImplementation) ? uniqueTag = Guid.NewGuid().ToString() : String.Empty;

                logger.StartMark(uniqueTag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.CreateAgentVirtualStandbyNetworkAdapter()");
                // The untyped in-memory task is returned directly once the mark-closing
                // continuation is attached.
                var task = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "CreateAgentVirtualStandbyNetworkAdapter", wrappedParameters);
                task.ContinueWith(t => logger.EndMark(uniqueTag));
                return task; 
            }
            
            { 
                var logger = Profiling.WebPerformanceLogger.Current;
           
                string uniqueTag = (logger is Profiling.WebPerformanceLoggerImplementation) ? uniqueTag = Guid.NewGuid().ToString() : String.Empty;

                logger.StartMark(uniqueTag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.CreateAgentVirtualStandbyNetworkAdapter()");

                // Same path and body as the blocking variant. The caller decides when to observe
                // completion.
                var task = this.StartExecuteServiceCall<VirtualMachineNetworkAdapterRequest>(uriTemplate.BindByName(this.Uri, parameters), request, "POST");
                task.ContinueWith(t => logger.EndMark(uniqueTag));
                return task;
            }
        }
        #endregion
        #endregion

        #region SetAgentExportConfiguration

        #region Synchronous

        /// <summary>
        /// Stores the export configuration for one agent. It is the only operation here whose URI
        /// carries a variable and the only one sent with PUT.
        /// </summary>
        public void SetAgentExportConfiguration(string agentId, AgentExportConfiguration exportConfiguration)
        {
            // The {agentId} placeholder is filled by BindByName from the parameters collection by
            // key. The key added below must match the placeholder name exactly.
            var uriTemplate = new UriTemplate("{agentId}/pgs");
            var parameters = new NameValueCollection();
            // The id is passed through ParameterEncoder.Encode before binding, so the path segment
            // in front of /pgs holds the encoded form. The in-memory list below receives the raw
            // id.
            parameters.Add("agentId", ParameterEncoder.Encode(agentId));

            var wrappedParameters = new List<object>();
            // The in-memory call receives both arguments, agentId first and then
            // exportConfiguration. This matches the method's parameter order, unlike the HTTP
            // body, which holds only the configuration.
            wrappedParameters.Add(agentId);
            wrappedParameters.Add(exportConfiguration);

            if (this.DoInMemoryCalls)
            {
                var logger = Profiling.WebPerformanceLogger.Current;
           
                string uniqueTag = (logger is Profiling.WebPerformanceLoggerImplementation) ? uniqueTag = Guid.NewGuid().ToString() : String.Empty;

                logger.StartMark(uniqueTag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.SetAgentExportConfiguration()");
                // In-process dispatch passes the unencoded agentId. Any encoding applies only to
                // the URI path.
                this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "SetAgentExportConfiguration", wrappedParameters);
                logger.EndMark(uniqueTag);
            }
            else
            {
                var logger = Profiling.WebPerformanceLogger.Current;
           
                string uniqueTag = (logger is Profiling.WebPerformanceLoggerImplementation) ? uniqueTag = Guid.NewGuid().ToString() : String.Empty;

                logger.StartMark(uniqueTag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.SetAgentExportConfiguration()");
                // The HTTP body carries only exportConfiguration, because agentId already travels
                // in the path. PUT is used here, where every other call in this class uses POST.
                this.ExecuteServiceCall<AgentExportConfiguration>(uriTemplate.BindByName(this.Uri, parameters), exportConfiguration, "PUT");
                logger.EndMark(uniqueTag);
            }
        }
        #endregion
        #endregion

        #endregion
    }
}
