/*
 * Client-side proxies for the export scheduler management service: agent and group export status,
 * EC2 and Hyper-V credential checks, and Hyper-V and ESX capability queries. Each method builds a
 * relative UriTemplate with its encoded values and a positional argument list. If DoInMemoryCalls
 * is set, the call goes to the in-process service by contract interface name and method name.
 * Otherwise the template is bound to this.Uri and sent as a GET or POST over HTTP. Every call is
 * wrapped in StartMark and EndMark on the current WebPerformanceLogger, and Start-prefixed
 * variants return the request task itself while Cached variants always use HTTP and pass a known
 * ETag.
 */
namespace Replay.Core.Client
{
    #region NameSpaces

    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Threading.Tasks;

    using WCFClientBase;

    using Replay.Common.Contracts.Cloud.Credentials;
    using Replay.Common.Contracts.Virtualization;
    using Replay.Common.Contracts.Virtualization.ESXi;
    using Replay.Common.Contracts.Virtualization.HyperV;
    using Replay.Core.Contracts.Export;
    using Replay.Profiling;

    #endregion // NameSpaces

    public partial class ExportSchedulerManagementCoreClient : ClientBase, IExportSchedulerManagementCoreClient
    {
        #region IExportSchedulerManagement

        /// <summary>
        /// Gets the status of export on all registered agents, including history and whether anything is currently being exported
        /// </summary>
        public Task<AgentExportStatusInfoCollection> StartGetAllAgentsExportStatusWithAdHoc()
        {
            #region Parameters

            // The template has no placeholders, so binding it with the empty parameter collection
            // gives this.Uri joined with agents/alladhoc; the in-memory branch does not use the
            // template at all.
            UriTemplate uriTemplate = new UriTemplate("agents/alladhoc");
            NameValueCollection parameters = new NameValueCollection();

            // Positional argument list for in-memory dispatch; it must follow the contract
            // method's parameter order, and since this contract method takes no arguments it stays
            // empty.
            List<object> methodParameters = new List<object>();
            #endregion /// Parameters

            // When set, the request is routed to the in-process service by interface and method
            // name instead of over HTTP; this branch returns, so the braced block after it runs
            // only when the flag is false.
            if (this.DoInMemoryCalls)
            {
                var perfLogger = WebPerformanceLogger.Current;
                // A fresh GUID tag is created only when the current logger is a
                // WebPerformanceLoggerImplementation; any other logger gets an empty tag, and the
                // same captured value is passed to both StartMark and EndMark.
                var tag = (perfLogger is WebPerformanceLoggerImplementation)
                    ? Guid.NewGuid().ToString()
                    : string.Empty;
                // The mark name is the fully qualified contract method, so timings are grouped by
                // service operation rather than by which client variant made the call.
                perfLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetAllAgentsExportStatusWithAdHoc()");

                // The in-memory call yields a task, so the method returns without waiting for the
                // service to finish.
                var task = this.StartExecuteInMemoryServiceCall<AgentExportStatusInfoCollection>("Replay.Core.Contracts.Export.IExportSchedulerManagement", "GetAllAgentsExportStatusWithAdHoc", methodParameters);
                
                // A ContinueWith with no options runs once the task completes, whether it
                // succeeded, faulted or was cancelled, so the mark is closed on every outcome; the
                // original task is returned, not the continuation, so a caller can see completion
                // before EndMark has run.
                task.ContinueWith(t =>
                {
                    perfLogger.EndMark(tag);
                });

                return task;
            }

            {
                // Reached only when DoInMemoryCalls is false, because the branch above returns;
                // the bare braces just give the repeated perfLogger, tag and task names their own
                // scope.
                var perfLogger = WebPerformanceLogger.Current;
                var tag = (perfLogger is WebPerformanceLoggerImplementation)
                    ? Guid.NewGuid().ToString()
                    : string.Empty;
                perfLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetAllAgentsExportStatusWithAdHoc()");

                // Issues an HTTP GET on the bound URI; the task's result is the response
                // deserialized as an AgentExportStatusInfoCollection.
                var task = this.StartExecuteServiceCall<AgentExportStatusInfoCollection>(uriTemplate.BindByName(this.Uri, parameters), "GET");

                task.ContinueWith(t =>
                {
                    perfLogger.EndMark(tag);
                });

                return task;
            }
        }

        /// <summary>
        /// Gets the status of export on all registered agents, including history and whether anything is currently being exported
        /// </summary>
        public CachedResponse<AgentExportStatusInfoCollection> CachedGetAllAgentsExportStatusWithAdHoc(string knownETag)
        {
            #region Parameters

            UriTemplate uriTemplate = new UriTemplate("agents/alladhoc");
            NameValueCollection parameters = new NameValueCollection();

            List<object> methodParameters = new List<object>();
            #endregion /// Parameters

            // Cached variants have no DoInMemoryCalls check, so this request always goes over HTTP
            // even when in-memory calls are enabled.
            var perfLogger = WebPerformanceLogger.Current;
            var tag = (perfLogger is WebPerformanceLoggerImplementation)
                ? Guid.NewGuid().ToString()
                : string.Empty;
            // Same mark name as the uncached call, so cached and uncached requests for this
            // operation are timed under one label.
            perfLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetAllAgentsExportStatusWithAdHoc()");

            // knownETag is passed along with the URI and GET to ExecuteServiceCall, and the
            // returned CachedResponse wrapper carries the outcome of that comparison back to the
            // caller.
            var cachedResponse = this.ExecuteServiceCall<AgentExportStatusInfoCollection>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);

            // EndMark is reached only if ExecuteServiceCall returns; if it throws, the exception
            // propagates before the mark is closed.
            perfLogger.EndMark(tag);

            return cachedResponse;
        }

        /// <summary>
        /// Gets the status of export on all registered agents, including history and whether anything is currently being exported
        /// </summary>
        public Task<CachedResponse<AgentExportStatusInfoCollection>> StartCachedGetAllAgentsExportStatusWithAdHoc(string knownETag)
        {
            #region Parameters

            UriTemplate uriTemplate = new UriTemplate("agents/alladhoc");
            NameValueCollection parameters = new NameValueCollection();

            List<object> methodParameters = new List<object>();
            #endregion /// Parameters

            // As in the synchronous cached method, in-memory mode is not consulted and the request
            // goes over HTTP.
            var perfLogger = WebPerformanceLogger.Current;
            var tag = (perfLogger is WebPerformanceLoggerImplementation)
                ? Guid.NewGuid().ToString()
                : string.Empty;
            perfLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetAllAgentsExportStatusWithAdHoc()");

            // Same GET with ETag as the synchronous cached method, but the CachedResponse arrives
            // as a task result.
            var task = this.StartExecuteServiceCall<AgentExportStatusInfoCollection>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);

            // The mark is closed in a continuation on any outcome, while the caller receives the
            // request task itself.
            task.ContinueWith(t =>
            {
                perfLogger.EndMark(tag);
            });

            return task;
        }

        /// <summary>
        /// Gets a group's export status, including history and whether anything is currently being exported
        /// </summary>
        /// <param name="groupId">
        /// The uniue identifier of the group
        /// </param>
        /// <returns>
        /// Returns information about the export status for all the group's agents
        /// </returns>
        public AgentExportStatusInfoCollection GetGroupAgentsExportStatus(string groupId)
        {
            #region Parameters

            // The {groupId} placeholder is filled by BindByName from the parameters collection
            // under the same key name.
            UriTemplate uriTemplate = new UriTemplate("groups/{groupId}/all");
            NameValueCollection parameters = new NameValueCollection();
            // groupId is passed through ParameterEncoder.Encode before it is placed in the path
            // segment; the in-memory list below gets the raw, unencoded value.
            parameters.Add("groupId", ParameterEncoder.Encode(groupId));

            List<object> methodParameters = new List<object>();
            // The only positional argument for the contract's GetGroupAgentsExportStatus.
            methodParameters.Add(groupId);
            #endregion /// Parameters

            // Synchronous variant: both branches return a value directly instead of a task.
            if (this.DoInMemoryCalls)
            {
                var perfLogger = WebPerformanceLogger.Current;
                var tag = (perfLogger is WebPerformanceLoggerImplementation)
                    ? Guid.NewGuid().ToString()
                    : string.Empty;
                perfLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetGroupAgentsExportStatus()");

                // The in-memory call returns the collection directly; the mark is then closed and
                // the result is returned unchanged.
                var result = this.ExecuteInMemoryServiceCall<AgentExportStatusInfoCollection>("Replay.Core.Contracts.Export.IExportSchedulerManagement", "GetGroupAgentsExportStatus", methodParameters);
                
                // EndMark runs only after a normal return; an exception from the in-memory call
                // skips it.
                perfLogger.EndMark(tag);
                return result;

            }
            {
                // HTTP path, reached only when the in-memory branch above did not return.
                var perfLogger = WebPerformanceLogger.Current;
                var tag = (perfLogger is WebPerformanceLoggerImplementation)
                    ? Guid.NewGuid().ToString()
                    : string.Empty;
                perfLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetGroupAgentsExportStatus()");

                // GET on groups/{encoded groupId}/all relative to this.Uri, with the response read
                // as an AgentExportStatusInfoCollection.
                var result = this.ExecuteServiceCall<AgentExportStatusInfoCollection>(uriTemplate.BindByName(this.Uri, parameters), "GET");

                perfLogger.EndMark(tag);
                return result;
            }
        }

        /// <summary>
        /// Gets a group's export status, including history and whether anything is currently being exported
        /// </summary>
        /// <param name="groupId">
        /// The uniue identifier of the group
        /// </param>
        /// <returns>
        /// Returns information about the export status for all the group's agents
        /// </returns>
        public Task<AgentExportStatusInfoCollection> StartGetGroupAgentsExportStatus(string groupId)
        {
            #region Parameters

            UriTemplate uriTemplate = new UriTemplate("groups/{groupId}/all");
            NameValueCollection parameters = new NameValueCollection();
            // Encoded for the URI as in the synchronous method; the raw value goes into the
            // in-memory list.
            parameters.Add("groupId", ParameterEncoder.Encode(groupId));

            List<object> methodParameters = new List<object>();
            methodParameters.Add(groupId);
            #endregion /// Parameters

            if (this.DoInMemoryCalls)
            {
                var perfLogger = WebPerformanceLogger.Current;
                var tag = (perfLogger is WebPerformanceLoggerImplementation)
                    ? Guid.NewGuid().ToString()
                    : string.Empty;
                perfLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetGroupAgentsExportStatus()");

                // The task returned by the in-memory dispatch is handed back unchanged after a
                // continuation is attached to it.
                var task = this.StartExecuteInMemoryServiceCall<AgentExportStatusInfoCollection>("Replay.Core.Contracts.Export.IExportSchedulerManagement", "GetGroupAgentsExportStatus", methodParameters);
                
                task.ContinueWith(t =>
                {
                    perfLogger.EndMark(tag);
                });

                return task;

            }
            {
                var perfLogger = WebPerformanceLogger.Current;
                var tag = (perfLogger is WebPerformanceLoggerImplementation)
                    ? Guid.NewGuid().ToString()
                    : string.Empty;
                perfLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetGroupAgentsExportStatus()");

                // Non-blocking GET on the same group path; the returned task is the request
                // itself.
                var task = this.StartExecuteServiceCall<AgentExportStatusInfoCollection>(uriTemplate.BindByName(this.Uri, parameters), "GET");

                // The continuation closes the mark whether the request succeeds, faults or is
                // cancelled.
                task.ContinueWith(t =>
                {
                    perfLogger.EndMark(tag);
                });

                return task;
            }
        }

        /// <summary>
        /// Gets a group's export status, including history and whether anything is currently being exported
        /// </summary>
        /// <param name="groupId">
        /// The uniue identifier of the group
        /// </param>
        /// <param name="knownETag">
        /// The ETag for which to check agent group changes against
        /// </param>
        /// <returns>
        /// Returns information about the export status for all the group's agents
        /// </returns>
        public CachedResponse<AgentExportStatusInfoCollection> CachedGetGroupAgentsExportStatus(string groupId, string knownETag)
        {
            #region Parameters

            UriTemplate uriTemplate = new UriTemplate("groups/{groupId}/all");
            NameValueCollection parameters = new NameValueCollection();
            // The group path is built from the encoded groupId exactly as in the uncached group
            // methods.
            parameters.Add("groupId", ParameterEncoder.Encode(groupId));

            List<object> methodParameters = new List<object>();
            methodParameters.Add(groupId);
            #endregion /// Parameters

            // No in-memory branch here, so this runs for every call regardless of DoInMemoryCalls.
            var perfLogger = WebPerformanceLogger.Current;
            var tag = (perfLogger is WebPerformanceLoggerImplementation)
                ? Guid.NewGuid().ToString()
                : string.Empty;
            perfLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetGroupAgentsExportStatus()");

            // The GET carries knownETag, so the CachedResponse reflects the server's answer
            // relative to that tag.
            var cachedResponse = this.ExecuteServiceCall<AgentExportStatusInfoCollection>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);

            perfLogger.EndMark(tag);

            return cachedResponse;
        }

        /// <summary>
        /// Gets a group's export status, including history and whether anything is currently being exported
        /// </summary>
        /// <param name="groupId">
        /// The uniue identifier of the group
        /// </param>
        /// <param name="knownETag">
        /// The ETag for which to check agent group changes against
        /// </param>
        /// <returns>
        /// Returns information about the export status for all the group's agents
        /// </returns>
        public Task<CachedResponse<AgentExportStatusInfoCollection>> StartCachedGetGroupAgentsExportStatus(string groupId, string knownETag)
        {
            #region Parameters

            UriTemplate uriTemplate = new UriTemplate("groups/{groupId}/all");
            NameValueCollection parameters = new NameValueCollection();
            // Same encoded path substitution as the other group methods.
            parameters.Add("groupId", ParameterEncoder.Encode(groupId));

            List<object> methodParameters = new List<object>();
            methodParameters.Add(groupId);
            #endregion /// Parameters

            var perfLogger = WebPerformanceLogger.Current;
            var tag = (perfLogger is WebPerformanceLoggerImplementation)
                ? Guid.NewGuid().ToString()
                : string.Empty;
            perfLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetGroupAgentsExportStatus()");

            // Asynchronous form of the cached group GET; the task yields the CachedResponse
            // wrapper.
            var task = this.StartExecuteServiceCall<AgentExportStatusInfoCollection>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);

            // The mark closes in a continuation on any outcome; the caller waits only on the
            // request task.
            task.ContinueWith(t =>
            {
                perfLogger.EndMark(tag);
            });

            return task;
        }

        /// <summary>
        /// Validate Amazon EC2 credentials with EC2.
        /// </summary>
        /// <param name="credentials">
        /// Credentials used to validate Amazon EC2 credentials.
        /// </param>
        /// <returns>
        /// Returns a flag indicating whether the credentials are valid.
        /// </returns>
        public bool ValidateEC2Credentials(AmazonCredentials credentials)
        {
            #region Parameters

            // The template has no placeholders; the credentials go in the POST body, not in the
            // URI.
            UriTemplate uriTemplate = new UriTemplate("ec2/validate");
            NameValueCollection parameters = new NameValueCollection();

            List<object> methodParameters = new List<object>();
            // The credentials object is the single positional argument for the in-memory
            // ValidateEC2Credentials.
            methodParameters.Add(credentials);
            #endregion /// Parameters

            if (this.DoInMemoryCalls)
            {
                var perfLogger = WebPerformanceLogger.Current;
                var tag = (perfLogger is WebPerformanceLoggerImplementation)
                    ? Guid.NewGuid().ToString()
                    : string.Empty;
                perfLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateEC2Credentials()");

                // Returns the bool produced by the in-process contract method as is.
                var result = this.ExecuteInMemoryServiceCall<bool>("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ValidateEC2Credentials", methodParameters);
                
                // Closed only after a normal return, as with the other synchronous calls.
                perfLogger.EndMark(tag);
                return result;

            }
            {
                var perfLogger = WebPerformanceLogger.Current;
                var tag = (perfLogger is WebPerformanceLoggerImplementation)
                    ? Guid.NewGuid().ToString()
                    : string.Empty;
                perfLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateEC2Credentials()");

                // The two type arguments are the response type and the body type: the credentials
                // are serialized as the POST body and the reply is read as a bool.
                var result = this.ExecuteServiceCall<bool, AmazonCredentials>(uriTemplate.BindByName(this.Uri, parameters), credentials, "POST");

                perfLogger.EndMark(tag);
                return result;
            }
        }

        /// <summary>
        /// Validate Amazon EC2 credentials with EC2.
        /// </summary>
        /// <param name="credentials">
        /// Credentials used to validate Amazon EC2 credentials.
        /// </param>
        /// <returns>
        /// Returns a flag indicating whether the credentials are valid.
        /// </returns>
        public Task<bool> StartValidateEC2Credentials(AmazonCredentials credentials)
        {
            #region Parameters

            UriTemplate uriTemplate = new UriTemplate("ec2/validate");
            NameValueCollection parameters = new NameValueCollection();

            List<object> methodParameters = new List<object>();
            methodParameters.Add(credentials);
            #endregion /// Parameters

            if (this.DoInMemoryCalls)
            {
                var perfLogger = WebPerformanceLogger.Current;
                var tag = (perfLogger is WebPerformanceLoggerImplementation)
                    ? Guid.NewGuid().ToString()
                    : string.Empty;
                perfLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateEC2Credentials()");

                // The in-memory task yields the bool the contract method returns.
                var task = this.StartExecuteInMemoryServiceCall<bool>("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ValidateEC2Credentials", methodParameters);
                
                task.ContinueWith(t =>
                {
                    perfLogger.EndMark(tag);
                });

                return task;

            }
            {
                var perfLogger = WebPerformanceLogger.Current;
                var tag = (perfLogger is WebPerformanceLoggerImplementation)
                    ? Guid.NewGuid().ToString()
                    : string.Empty;
                perfLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateEC2Credentials()");

                // Asynchronous POST with the credentials as body; the task's bool comes from the
                // deserialized reply.
                var task = this.StartExecuteServiceCall<bool, AmazonCredentials>(uriTemplate.BindByName(this.Uri, parameters), credentials, "POST");

                task.ContinueWith(t =>
                {
                    perfLogger.EndMark(tag);
                });

                return task;
            }
        }

        /// <summary>
        /// Validates the credentials.
        /// </summary>
        /// <param name="credentials">The credential to validate.</param>
        public void ValidateHyperVCredentials(HyperVCredential credentials)
        {
            #region Parameters

            // Path for Hyper-V credential validation; the credentials travel as the POST body.
            UriTemplate uriTemplate = new UriTemplate("hyperv/credentials");
            NameValueCollection parameters = new NameValueCollection();

            List<object> methodParameters = new List<object>();
            methodParameters.Add(credentials);
            #endregion /// Parameters

            // Because this method returns nothing, it needs an explicit else, unlike the
            // value-returning methods where the first branch's return makes the following bare
            // block act as one.
            if (this.DoInMemoryCalls)
            {
                var perfLogger = WebPerformanceLogger.Current;
                var tag = (perfLogger is WebPerformanceLoggerImplementation)
                    ? Guid.NewGuid().ToString()
                    : string.Empty;
                perfLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateHyperVCredentials()");

                // The non-generic overload is used because the contract method gives no result;
                // reaching the next line means the call returned.
                this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ValidateHyperVCredentials", methodParameters);
                
                perfLogger.EndMark(tag);
            }
            else
            {
                var perfLogger = WebPerformanceLogger.Current;
                var tag = (perfLogger is WebPerformanceLoggerImplementation)
                    ? Guid.NewGuid().ToString()
                    : string.Empty;
                perfLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateHyperVCredentials()");

                // Only the body type is given, so the POST sends the credentials and no response
                // value is read.
                this.ExecuteServiceCall<HyperVCredential>(uriTemplate.BindByName(this.Uri, parameters), credentials, "POST");

                perfLogger.EndMark(tag);
            }
        }

        /// <summary>
        /// Validates the credentials.
        /// </summary>
        /// <param name="credentials">The credential to validate.</param>
        public Task StartValidateHyperVCredentials(HyperVCredential credentials)
        {
            #region Parameters

            UriTemplate uriTemplate = new UriTemplate("hyperv/credentials");
            NameValueCollection parameters = new NameValueCollection();

            List<object> methodParameters = new List<object>();
            methodParameters.Add(credentials);
            #endregion /// Parameters

            if (this.DoInMemoryCalls)
            {
                var perfLogger = WebPerformanceLogger.Current;
                var tag = (perfLogger is WebPerformanceLoggerImplementation)
                    ? Guid.NewGuid().ToString()
                    : string.Empty;
                perfLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateHyperVCredentials()");

                // A non-generic task: its completion, faulted or not, is the only signal the
                // caller gets.
                var task = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ValidateHyperVCredentials", methodParameters);
                
                task.ContinueWith(t =>
                {
                    perfLogger.EndMark(tag);
                });

                return task;
            }
            {
                var perfLogger = WebPerformanceLogger.Current;
                var tag = (perfLogger is WebPerformanceLoggerImplementation)
                    ? Guid.NewGuid().ToString()
                    : string.Empty;
                perfLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateHyperVCredentials()");

                // POSTs the credentials and returns a task with no result value.
                var task = this.StartExecuteServiceCall<HyperVCredential>(uriTemplate.BindByName(this.Uri, parameters), credentials, "POST");

                task.ContinueWith(t =>
                {
                    perfLogger.EndMark(tag);
                });

                return task;
            }
        }

        /// <summary>
        /// Validates agent export capabilities for Hyper-V
        /// </summary>
        /// <param name="credentials">Credentials to validate against.</param>
        /// <returns>Returns HyperV capabilities.</returns>
        public HyperVCapabilities GetHyperVCapabilities(HyperVCredential credentials)
        {
            #region Parameters

            // Although it reads data, this endpoint is called with POST so that the credentials
            // can be carried in the body.
            UriTemplate uriTemplate = new UriTemplate("hyperv/capabilities");
            NameValueCollection parameters = new NameValueCollection();

            List<object> methodParameters = new List<object>();
            // The credentials are the only argument for the in-memory GetHyperVCapabilities.
            methodParameters.Add(credentials);
            #endregion /// Parameters

            if (this.DoInMemoryCalls)
            {
                var perfLogger = WebPerformanceLogger.Current;
                var tag = (perfLogger is WebPerformanceLoggerImplementation)
                    ? Guid.NewGuid().ToString()
                    : string.Empty;
                perfLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetHyperVCapabilities()");

                // The in-process method's HyperVCapabilities is returned unchanged after the mark
                // closes.
                var result = this.ExecuteInMemoryServiceCall<HyperVCapabilities>("Replay.Core.Contracts.Export.IExportSchedulerManagement", "GetHyperVCapabilities", methodParameters);
                
                perfLogger.EndMark(tag);
                return result;

            }
            {
                var perfLogger = WebPerformanceLogger.Current;
                var tag = (perfLogger is WebPerformanceLoggerImplementation)
                    ? Guid.NewGuid().ToString()
                    : string.Empty;
                perfLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetHyperVCapabilities()");

                // Response type HyperVCapabilities, body type HyperVCredential: the credentials
                // are sent and the capabilities are read from the reply.
                var result = this.ExecuteServiceCall<HyperVCapabilities, HyperVCredential>(uriTemplate.BindByName(this.Uri, parameters), credentials, "POST");

                perfLogger.EndMark(tag);
                return result;
            }
        }

        /// <summary>
        /// Validates agent export capabilities for Hyper-V
        /// </summary>
        /// <param name="credentials">Credentials to validate against.</param>
        /// <returns>Returns HyperV capabilities.</returns>
        public Task<HyperVCapabilities> StartGetHyperVCapabilities(HyperVCredential credentials)
        {
            #region Parameters

            UriTemplate uriTemplate = new UriTemplate("hyperv/capabilities");
            NameValueCollection parameters = new NameValueCollection();

            List<object> methodParameters = new List<object>();
            methodParameters.Add(credentials);
            #endregion /// Parameters

            if (this.DoInMemoryCalls)
            {
                var perfLogger = WebPerformanceLogger.Current;
                var tag = (perfLogger is WebPerformanceLoggerImplementation)
                    ? Guid.NewGuid().ToString()
                    : string.Empty;
                perfLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetHyperVCapabilities()");

                // The task yields the in-process HyperVCapabilities; the mark closes in a
                // continuation.
                var task = this.StartExecuteInMemoryServiceCall<HyperVCapabilities>("Replay.Core.Contracts.Export.IExportSchedulerManagement", "GetHyperVCapabilities", methodParameters);
                
                task.ContinueWith(t =>
                {
                    perfLogger.EndMark(tag);
                });

                return task;

            }
            {
                var perfLogger = WebPerformanceLogger.Current;
                var tag = (perfLogger is WebPerformanceLoggerImplementation)
                    ? Guid.NewGuid().ToString()
                    : string.Empty;
                perfLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetHyperVCapabilities()");

                // Asynchronous POST of the credentials, with the reply read as HyperVCapabilities.
                var task = this.StartExecuteServiceCall<HyperVCapabilities, HyperVCredential>(uriTemplate.BindByName(this.Uri, parameters), credentials, "POST");

                task.ContinueWith(t =>
                {
                    perfLogger.EndMark(tag);
                });

                return task;
            }
        }

        /// <summary>
        /// Gets ESX capabilities for a VM location at a given agent and recovery point; the
        /// location goes in the POST body and the two ids go in the query string, and no
        /// task-returning variant appears alongside it.
        /// </summary>
        public EsxCapabilities GetEsxCapabilities(VmwareEsxVirtualMachineLocation location, string agentId, string recoveryPointId)
        {
            #region Parameters

            // BindByName fills both query placeholders from the parameters collection, so agentId
            // a1 and recoveryPointId r9 appear in their encoded form after agentId= and
            // recoveryPointId=.
            UriTemplate uriTemplate = new UriTemplate("esx/capabilities?agentId={agentId}&recoveryPointId={recoveryPointId}");
            NameValueCollection parameters = new NameValueCollection();
            // Both ids are encoded before they are placed in the query string, as groupId is for
            // the path.
            parameters.Add("agentId", ParameterEncoder.Encode(agentId));
            parameters.Add("recoveryPointId", ParameterEncoder.Encode(recoveryPointId));

            List<object> methodParameters = new List<object>();
            // The order follows the method signature, with location first, because in-memory
            // dispatch matches arguments by position.
            methodParameters.Add(location);
            methodParameters.Add(agentId);
            methodParameters.Add(recoveryPointId);
            #endregion /// Parameters

            if (this.DoInMemoryCalls)
            {
                var perfLogger = WebPerformanceLogger.Current;
                var tag = (perfLogger is WebPerformanceLoggerImplementation)
                    ? Guid.NewGuid().ToString()
                    : string.Empty;
                perfLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetEsxCapabilities()");

                // In-memory mode passes all three values positionally, including the ids that HTTP
                // mode sends in the URI.
                var result = this.ExecuteInMemoryServiceCall<EsxCapabilities>("Replay.Core.Contracts.Export.IExportSchedulerManagement", "GetEsxCapabilities", methodParameters);
                
                perfLogger.EndMark(tag);
                return result;

            }
            {
                var perfLogger = WebPerformanceLogger.Current;
                var tag = (perfLogger is WebPerformanceLoggerImplementation)
                    ? Guid.NewGuid().ToString()
                    : string.Empty;
                perfLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetEsxCapabilities()");

                // Only location is serialized as the body; agentId and recoveryPointId reach the
                // service through the bound query string.
                var result = this.ExecuteServiceCall<EsxCapabilities, VmwareEsxVirtualMachineLocation>(uriTemplate.BindByName(this.Uri, parameters), location, "POST");

                // As in the other synchronous methods, the mark is closed only when
                // ExecuteServiceCall returns normally.
                perfLogger.EndMark(tag);
                return result;
            }
        }

        #endregion /// IExportSchedulerManagement
    }
}
