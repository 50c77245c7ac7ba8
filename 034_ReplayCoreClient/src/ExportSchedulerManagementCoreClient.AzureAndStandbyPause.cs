/*
 * Sends export-scheduler operations for one agent: cancelling scheduled exports, checking and
 * clearing Azure export files, pausing and resuming virtual standby, asking whether a virtual
 * standby disk type change is allowed, and validating virtual machine configuration files. Each
 * operation either dispatches in process or sends an HTTP POST to a URI built from a template.
 * Every method follows the same shape. It builds encoded URI parameters and a raw positional
 * argument list, reads DoInMemoryCalls to pick a route, and wraps the call in a profiling mark
 * opened with StartMark and closed with EndMark under a per-call tag. Synchronous methods close
 * the mark once the call returns, and Start variants close it in a continuation on the returned
 * task.
 */
namespace Replay.Core.Client
{
    using System;
    using System.Collections.Specialized;
    using System.Threading.Tasks;
    using System.Collections.Generic;
    using Common;
    using Microsoft.Http;
    using Replay.Common.Contracts.Export;
    using Replay.Common.Contracts.Virtualization;
    using Replay.Profiling;
    using WCFClientBase;

    public partial class ExportSchedulerManagementCoreClient : ClientBase, IExportSchedulerManagementCoreClient
    {
        /// <summary>
        /// Asynchronous cancel of an agent's scheduled exports. The Task returned is the service
        /// call's task itself, not the continuation that ends the profiling mark, so a caller
        /// awaiting it can resume before EndMark has run.
        /// </summary>
        public Task StartCancelScheduledExports(string agentId)
        {
            // The template's only variable is agentId. For agentId "A1" it binds to the relative
            // path A1/cancelexports, resolved against the client's base Uri.
            var template = new UriTemplate("{agentId}/cancelexports");

            var uriParameters = new NameValueCollection();
            // The key must match the template variable name exactly for BindByName to fill it. URI
            // values pass through ParameterEncoder.Encode, while the in-memory list below receives
            // the raw agentId, so the two routes see the argument in different forms.
            uriParameters.Add("agentId", ParameterEncoder.Encode(agentId));

            // The in-memory argument list is positional: its order has to match the parameter
            // order of the named contract method, here the single agentId.
            var inMemoryParameters = new List<object>();
            inMemoryParameters.Add(agentId);

            // DoInMemoryCalls is read on every call, so the route is chosen per operation:
            // in-process dispatch by interface and method name, or an HTTP request to the bound
            // URI.
            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                // A fresh GUID tag is made only when the current logger is a
                // WebPerformanceLoggerImplementation; any other logger gets string.Empty. The same
                // tag is later handed to EndMark so it closes the mark opened here.
                var tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
                // The mark label names the contract method and matches the method name dispatched
                // below, so profiling output lines up with the operation actually run.
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.CancelScheduledExports()");

                // The target is given only as the contract interface's full name and the method
                // name strings, plus the positional argument list built above.
                var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "CancelScheduledExports", inMemoryParameters);
                // ContinueWith without options runs whether the task completes, faults or is
                // cancelled, so the mark is closed in all three cases. The continuation's own task
                // is discarded, not returned.
                task.ContinueWith(t =>
                    {
                        // The lambda captures this call's logger and tag, so it closes the mark
                        // opened above even if WebPerformanceLogger.Current refers to another
                        // logger by the time the task ends.
                        performanceLogger.EndMark(tag);
                    });
                return task;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
                // The remote branch repeats the logger and tag setup so both routes are measured
                // under the same label.
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.CancelScheduledExports()");

                // Remote route: the bound URI is sent with POST and no body argument.
                var task = StartExecuteServiceCall(template.BindByName(Uri, uriParameters), "POST");
                task.ContinueWith(t =>
                    {
                        performanceLogger.EndMark(tag);
                    });
                return task;
            }
        }

        /// <summary>
        /// Synchronous form of the Azure export file check. It blocks until the bool is returned
        /// and only then closes the profiling mark.
        /// </summary>
        public bool CheckAzureExportFilesExist(string agentId)
        {
            // Same path as StartCheckAzureExportFilesExist; for agentId "A1" it binds to
            // A1/checkAzureExportFilesExist. Both variants must change together.
            var template = new UriTemplate("{agentId}/checkAzureExportFilesExist");

            var uriParameters = new NameValueCollection();
            uriParameters.Add("agentId", ParameterEncoder.Encode(agentId));

            var inMemoryParameters = new List<object>();
            inMemoryParameters.Add(agentId);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.CheckAzureExportFilesExist()");

                // The generic argument bool sets the result type taken from the in-process call.
                // The remote route asks ExecuteServiceCall for the same type.
                var result = this.ExecuteInMemoryServiceCall<bool>("Replay.Core.Contracts.Export.IExportSchedulerManagement", "CheckAzureExportFilesExist", inMemoryParameters);
                // EndMark runs after the result is captured and before it is returned, so the mark
                // spans the whole call.
                performanceLogger.EndMark(tag);
                return result;

            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.CheckAzureExportFilesExist()");

                // This query also goes over POST, like every other operation in this file.
                var result = this.ExecuteServiceCall<bool>(template.BindByName(Uri, uriParameters), "POST");
                performanceLogger.EndMark(tag);
                return result;

            }
        }

        /// <summary>
        /// Task-returning form of CheckAzureExportFilesExist, with the same URI and arguments. The
        /// Task&lt;bool&gt; handed back is the call's own task, so callers read the result from it
        /// and not from the mark-closing continuation.
        /// </summary>
        public Task<bool> StartCheckAzureExportFilesExist(string agentId)
        {
            var template = new UriTemplate("{agentId}/checkAzureExportFilesExist");

            var uriParameters = new NameValueCollection();
            uriParameters.Add("agentId", ParameterEncoder.Encode(agentId));

            var inMemoryParameters = new List<object>();
            inMemoryParameters.Add(agentId);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.CheckAzureExportFilesExist()");

                // The generic in-process overload gives a Task<bool>, so both branches return the
                // same task type.
                var task = StartExecuteInMemoryServiceCall<bool>("Replay.Core.Contracts.Export.IExportSchedulerManagement", "CheckAzureExportFilesExist", inMemoryParameters);
                // The continuation ignores the bool result and only closes the mark.
                task.ContinueWith(t =>
                    {
                        performanceLogger.EndMark(tag);
                    });
                return task;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.CheckAzureExportFilesExist()");

                var task = StartExecuteServiceCall<bool>(template.BindByName(Uri, uriParameters), "POST");
                task.ContinueWith(t =>
                    {
                        performanceLogger.EndMark(tag);
                    });
                return task;
            }
        }

        /// <summary>
        /// Synchronous clear of the agent's Azure export files. No value is returned; the mark is
        /// closed once the execute call returns.
        /// </summary>
        public void ClearAzureExportFiles(string agentId)
        {
            // For agentId "A1" this binds to A1/clearAzureExportFiles, the same path the Start
            // variant uses.
            var template = new UriTemplate("{agentId}/clearAzureExportFiles");

            var uriParameters = new NameValueCollection();
            uriParameters.Add("agentId", ParameterEncoder.Encode(agentId));

            var inMemoryParameters = new List<object>();
            inMemoryParameters.Add(agentId);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ClearAzureExportFiles()");

                // The non-generic in-process overload is used because no result is read back.
                this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ClearAzureExportFiles", inMemoryParameters);
                performanceLogger.EndMark(tag);

            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ClearAzureExportFiles()");

                // The non-generic remote overload posts to the bound URI without reading a result.
                this.ExecuteServiceCall(template.BindByName(Uri, uriParameters), "POST");
                performanceLogger.EndMark(tag);
            }
        }

        /// <summary>
        /// Task-returning form of ClearAzureExportFiles. The caller gets the call task, while
        /// closing the mark is left to a separate continuation.
        /// </summary>
        public Task StartClearAzureExportFiles(string agentId)
        {
            var template = new UriTemplate("{agentId}/clearAzureExportFiles");

            var uriParameters = new NameValueCollection();
            uriParameters.Add("agentId", ParameterEncoder.Encode(agentId));

            var inMemoryParameters = new List<object>();
            inMemoryParameters.Add(agentId);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ClearAzureExportFiles()");

                var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ClearAzureExportFiles", inMemoryParameters);
                task.ContinueWith(t =>
                    {
                        performanceLogger.EndMark(tag);
                    });
                return task;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ClearAzureExportFiles()");

                // The remote task comes straight from StartExecuteServiceCall; the continuation
                // added next does not change what the caller awaits.
                var task = StartExecuteServiceCall(template.BindByName(Uri, uriParameters), "POST");
                task.ContinueWith(t =>
                    {
                        performanceLogger.EndMark(tag);
                    });
                return task;
            }
        }

        /// <summary>
        /// Sends only the agent id, either by POST to the setvirtualstandbypaused path or by
        /// dispatching SetAgentVirtualStandbyPaused in process. Whatever state results is decided
        /// by the service.
        /// </summary>
        public void SetAgentVirtualStandbyPaused(string agentId)
        {
            // For agentId "A1" this binds to A1/setvirtualstandbypaused.
            var template = new UriTemplate("{agentId}/setvirtualstandbypaused");

            var uriParameters = new NameValueCollection();
            uriParameters.Add("agentId", ParameterEncoder.Encode(agentId));

            var inMemoryParameters = new List<object>();
            inMemoryParameters.Add(agentId);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.SetAgentVirtualStandbyPaused()");

                // The in-process call takes the single raw agentId in position zero.
                this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "SetAgentVirtualStandbyPaused", inMemoryParameters);
                performanceLogger.EndMark(tag);

            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.SetAgentVirtualStandbyPaused()");

                this.ExecuteServiceCall(template.BindByName(Uri, uriParameters), "POST");
                performanceLogger.EndMark(tag);
            }
        }

        /// <summary>
        /// Task-returning form of SetAgentVirtualStandbyPaused, with the same path, arguments and
        /// profiling label.
        /// </summary>
        public Task StartSetAgentVirtualStandbyPaused(string agentId)
        {
            var template = new UriTemplate("{agentId}/setvirtualstandbypaused");

            var uriParameters = new NameValueCollection();
            uriParameters.Add("agentId", ParameterEncoder.Encode(agentId));

            var inMemoryParameters = new List<object>();
            inMemoryParameters.Add(agentId);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.SetAgentVirtualStandbyPaused()");

                var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "SetAgentVirtualStandbyPaused", inMemoryParameters);
                task.ContinueWith(t =>
                    {
                        performanceLogger.EndMark(tag);
                    });
                return task;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.SetAgentVirtualStandbyPaused()");

                // POST without a body argument, matching the synchronous variant.
                var task = StartExecuteServiceCall(template.BindByName(Uri, uriParameters), "POST");
                task.ContinueWith(t =>
                    {
                        performanceLogger.EndMark(tag);
                    });
                return task;
            }
        }

        /// <summary>
        /// Counterpart of SetAgentVirtualStandbyPaused. It differs only in the path segment and
        /// method name, so the two pairs are edited together.
        /// </summary>
        public void SetAgentVirtualStandbyResumed(string agentId)
        {
            // For agentId "A1" this binds to A1/setvirtualstandbyresumed.
            var template = new UriTemplate("{agentId}/setvirtualstandbyresumed");

            var uriParameters = new NameValueCollection();
            uriParameters.Add("agentId", ParameterEncoder.Encode(agentId));

            var inMemoryParameters = new List<object>();
            inMemoryParameters.Add(agentId);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.SetAgentVirtualStandbyResumed()");

                // Dispatched by method name SetAgentVirtualStandbyResumed, which also appears in
                // the mark label above.
                this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "SetAgentVirtualStandbyResumed", inMemoryParameters);
                performanceLogger.EndMark(tag);

            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.SetAgentVirtualStandbyResumed()");

                this.ExecuteServiceCall(template.BindByName(Uri, uriParameters), "POST");
                performanceLogger.EndMark(tag);
            }
        }

        /// <summary>
        /// Task-returning form of SetAgentVirtualStandbyResumed. The mark closes in a continuation
        /// whatever the task's final state.
        /// </summary>
        public Task StartSetAgentVirtualStandbyResumed(string agentId)
        {
            var template = new UriTemplate("{agentId}/setvirtualstandbyresumed");

            var uriParameters = new NameValueCollection();
            uriParameters.Add("agentId", ParameterEncoder.Encode(agentId));

            var inMemoryParameters = new List<object>();
            inMemoryParameters.Add(agentId);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.SetAgentVirtualStandbyResumed()");

                var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "SetAgentVirtualStandbyResumed", inMemoryParameters);
                task.ContinueWith(t =>
                    {
                        performanceLogger.EndMark(tag);
                    });
                return task;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.SetAgentVirtualStandbyResumed()");

                var task = StartExecuteServiceCall(template.BindByName(Uri, uriParameters), "POST");
                task.ContinueWith(t =>
                    {
                        performanceLogger.EndMark(tag);
                    });
                return task;
            }
        }

        /// <summary>
        /// Synchronous query returning the bool from the service. The mark closes after the result
        /// is obtained.
        /// </summary>
        public bool IsVirtualStandbyDiskTypeChangeAllowed(string agentId)
        {
            // Unlike the other templates here, the agent id is the last segment, under the fixed
            // prefix hyperv/IsVirtualStandbyDiskTypeChangeAllowed/. For agentId "A1" the path is
            // hyperv/IsVirtualStandbyDiskTypeChangeAllowed/A1.
            var template = new UriTemplate("hyperv/IsVirtualStandbyDiskTypeChangeAllowed/{agentId}");

            var uriParameters = new NameValueCollection();
            uriParameters.Add("agentId", ParameterEncoder.Encode(agentId));

            var inMemoryParameters = new List<object>();
            inMemoryParameters.Add(agentId);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.IsVirtualStandbyDiskTypeChangeAllowed()");

                var result = this.ExecuteInMemoryServiceCall<bool>("Replay.Core.Contracts.Export.IExportSchedulerManagement", "IsVirtualStandbyDiskTypeChangeAllowed", inMemoryParameters);
                performanceLogger.EndMark(tag);
                return result;

            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.IsVirtualStandbyDiskTypeChangeAllowed()");

                // Sent as POST to the hyperv-prefixed path, reading a bool back.
                var result = this.ExecuteServiceCall<bool>(template.BindByName(Uri, uriParameters), "POST");
                performanceLogger.EndMark(tag);
                return result;

            }
        }

        /// <summary>
        /// Task-returning form of IsVirtualStandbyDiskTypeChangeAllowed, using the same
        /// hyperv-prefixed template.
        /// </summary>
        public Task<bool> StartIsVirtualStandbyDiskTypeChangeAllowed(string agentId)
        {
            var template = new UriTemplate("hyperv/IsVirtualStandbyDiskTypeChangeAllowed/{agentId}");

            var uriParameters = new NameValueCollection();
            uriParameters.Add("agentId", ParameterEncoder.Encode(agentId));

            var inMemoryParameters = new List<object>();
            inMemoryParameters.Add(agentId);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.IsVirtualStandbyDiskTypeChangeAllowed()");

                var task = StartExecuteInMemoryServiceCall<bool>("Replay.Core.Contracts.Export.IExportSchedulerManagement", "IsVirtualStandbyDiskTypeChangeAllowed", inMemoryParameters);
                task.ContinueWith(t =>
                    {
                        performanceLogger.EndMark(tag);
                    });
                return task;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.IsVirtualStandbyDiskTypeChangeAllowed()");

                // Generic StartExecuteServiceCall<bool> yields the Task<bool> returned to the
                // caller.
                var task = StartExecuteServiceCall<bool>(template.BindByName(Uri, uriParameters), "POST");
                task.ContinueWith(t =>
                    {
                        performanceLogger.EndMark(tag);
                    });
                return task;
            }
        }

        /// <summary>
        /// The only operation here with three arguments. agentId and recoveryPointId go into the
        /// URI, while location does not.
        /// </summary>
        public void ValidateVirtualMachineConfigurationFiles(string agentId, string recoveryPointId, VirtualMachineLocation location)
        {
            // For agentId "A1" and recoveryPointId "R7" this binds to
            // configurationFiles/A1/R7/validate.
            var template = new UriTemplate("configurationFiles/{agentId}/{recoveryPointId}/validate");

            var uriParameters = new NameValueCollection();
            uriParameters.Add("agentId", ParameterEncoder.Encode(agentId));
            // Both ids are encoded before binding, and both keys must match the template variable
            // names for BindByName to fill them.
            uriParameters.Add("recoveryPointId", ParameterEncoder.Encode(recoveryPointId));

            var inMemoryParameters = new List<object>();
            inMemoryParameters.Add(agentId);
            inMemoryParameters.Add(recoveryPointId);
            // location is added last, in the order of the method signature. In process it is the
            // third positional argument; remotely it is passed alongside the URI rather than
            // inside it.
            inMemoryParameters.Add(location);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateVirtualMachineConfigurationFiles()");

                // The in-process call receives agentId and recoveryPointId unencoded, followed by
                // the location object.
                this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ValidateVirtualMachineConfigurationFiles", inMemoryParameters);
                performanceLogger.EndMark(tag);

            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateVirtualMachineConfigurationFiles()");

                // This overload takes location as an extra argument with the POST; it is the only
                // value of the remote request not carried in the URI.
                this.ExecuteServiceCall(template.BindByName(Uri, uriParameters), location, "POST");
                performanceLogger.EndMark(tag);
            }
        }

        /// <summary>
        /// Task-returning form of ValidateVirtualMachineConfigurationFiles. Arguments, path and the
        /// location argument are handled as in the synchronous method.
        /// </summary>
        public Task StartValidateVirtualMachineConfigurationFiles(string agentId, string recoveryPointId, VirtualMachineLocation location)
        {
            var template = new UriTemplate("configurationFiles/{agentId}/{recoveryPointId}/validate");

            var uriParameters = new NameValueCollection();
            uriParameters.Add("agentId", ParameterEncoder.Encode(agentId));
            uriParameters.Add("recoveryPointId", ParameterEncoder.Encode(recoveryPointId));

            var inMemoryParameters = new List<object>();
            inMemoryParameters.Add(agentId);
            inMemoryParameters.Add(recoveryPointId);
            inMemoryParameters.Add(location);

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateVirtualMachineConfigurationFiles()");

                // In process, the three arguments are passed positionally as agentId,
                // recoveryPointId, location.
                var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ValidateVirtualMachineConfigurationFiles", inMemoryParameters);
                task.ContinueWith(t =>
                    {
                        performanceLogger.EndMark(tag);
                    });
                return task;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = (performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateVirtualMachineConfigurationFiles()");

                // Remote route: location goes to StartExecuteServiceCall alongside the bound URI,
                // as in the synchronous form.
                var task = StartExecuteServiceCall(template.BindByName(Uri, uriParameters), location, "POST");
                task.ContinueWith(t =>
                    {
                        performanceLogger.EndMark(tag);
                    });
                return task;
            }
        }
    }
}
