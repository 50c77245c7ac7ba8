/*
 * Sends agent management requests either to a service inside the same process or over HTTP, and
 * the inherited DoInMemoryCalls flag picks which one for each call. Each method takes one request
 * object and builds a relative UriTemplate. It puts that object into an argument list, opens a
 * performance mark, runs the call on the chosen transport and then closes the mark. On the
 * in-memory path the target is named by contract interface and method strings and gets the
 * argument list. On the HTTP path the template is bound onto the client's base Uri and the request
 * object is sent as the body, with PUT for lookups and POST for changes. Methods prefixed with
 * Start return the pending Task and close their mark in a continuation, while the others block and
 * close the mark before they return.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading.Tasks;
using Microsoft.Http;

using Replay.Common.Contracts.Pairing;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Core.Contracts.Agents;
using Replay.Common.Contracts.Exceptions;
using Replay.Common.Contracts.Security;
using Replay.Profiling;
using WCFClientBase;
using Replay.Core.Contracts.Settings;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Metadata.VolumeGroups;



namespace Replay.Core.Client {
    public partial class AgentsManagementCoreClient : ClientBase, IAgentsManagementCoreClient {        
        /// <summary>
        /// Starts an asynchronous lookup of the volumes on one agent that can be put under
        /// protection. The returned task yields a VolumesCollection from whichever transport
        /// DoInMemoryCalls selects at the moment of the call.
        /// </summary>
        public Task<VolumesCollection> StartGetAgentVolumesAvailableForProtection(AgentDescriptor agentDescriptor) {
            // Holds only a relative path. In the HTTP branch BindByName joins it onto the client's
            // base Uri. The in-memory branch never reads it.
            var template = new UriTemplate("query/availablevolumes");
            // Stays empty because the template has no variables, so binding produces the base Uri
            // plus the fixed path with nothing substituted.
            NameValueCollection parameters = new NameValueCollection();
            // Argument list for the in-memory dispatch, holding just the agent descriptor. The
            // HTTP branch ignores it and sends the descriptor as the request body instead.
            List<Object> args = new List<Object>();
            args.Add(agentDescriptor);
            // Selects the transport for this call only. Both branches use the same mark label, so
            // timings from either path are logged under one name.
            if(DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;
                // When the current logger is the real implementation, each call gets its own GUID
                // tag, so overlapping calls keep separate marks. Any other logger type receives
                // String.Empty for every call.
                var markTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                // Opens the mark under the "WCF" category. The label is the qualified contract
                // method name, and the blocking and Start variants of the same operation share it.
                performanceLogger.StartMark(markTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentVolumesAvailableForProtection()");
                // The target is identified only by these two strings plus args, so they must stay
                // in step with the contract's interface and method names.
                var res = StartExecuteInMemoryServiceCall<VolumesCollection>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetAgentVolumesAvailableForProtection", args);
                // ContinueWith with no options runs whether the task succeeds, faults or is
                // cancelled, so the mark is closed in every case. The original task is returned
                // rather than the continuation, so callers do not wait on EndMark.
                res.ContinueWith(t => performanceLogger.EndMark(markTag));
                return res;
            }
            else {
                var performanceLogger = WebPerformanceLogger.Current;
                var markTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(markTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentVolumesAvailableForProtection()");
                // The descriptor goes in the request body under PUT even though this is a lookup.
                // The first generic argument is the response type and the second is the body type.
                var res = StartExecuteServiceCall<VolumesCollection, AgentDescriptor>(template.BindByName(Uri, parameters), agentDescriptor, "PUT");
                res.ContinueWith(t => performanceLogger.EndMark(markTag));
                return res;
            }
        }

        /// <summary>
        /// Blocking form of the volume group lookup. It returns the groups on the agent that are
        /// available for protection once the chosen transport finishes.
        /// </summary>
        public VolumeGroupsCollection GetAgentVolumeGroupsAvailableForProtection(AgentDescriptor agentDescriptor) {
            // Same path as StartGetAgentVolumeGroupsAvailableForProtection, so the blocking and
            // async forms reach one endpoint.
            var template = new UriTemplate("query/availableGroups");
            NameValueCollection parameters = new NameValueCollection();
            List<Object> args = new List<Object>();
            args.Add(agentDescriptor);
            #region performance log
            // The blocking in-memory branch gets its result before closing the mark, so the logged
            // span covers the whole call.
            if(DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;
                var markTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(markTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentVolumeGroupsAvailableForProtection()");
                var res = ExecuteInMemoryServiceCall<VolumeGroupsCollection>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetAgentVolumeGroupsAvailableForProtection", args);
                // EndMark runs only after the result is in hand. No continuation is needed because
                // the call above has already completed.
                performanceLogger.EndMark(markTag);
                return res;
            }
            else {
                var performanceLogger = WebPerformanceLogger.Current;
                var markTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(markTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentVolumeGroupsAvailableForProtection()");
                // Same PUT-with-body form as the volume lookup. This call blocks until the
                // response is available and then returns it as a VolumeGroupsCollection.
                var res = ExecuteServiceCall<VolumeGroupsCollection, AgentDescriptor>(template.BindByName(Uri, parameters), agentDescriptor, "PUT");
                performanceLogger.EndMark(markTag);
                return res;
            }
            #endregion performance log
        }

        /// <summary>
        /// Async form of the group lookup. It uses the same template, verb, contract method name
        /// and mark label as the blocking version, and only the helper differs.
        /// </summary>
        public Task<VolumeGroupsCollection> StartGetAgentVolumeGroupsAvailableForProtection(AgentDescriptor agentDescriptor)
        {
            var template = new UriTemplate("query/availableGroups");
            NameValueCollection parameters = new NameValueCollection();
            List<Object> args = new List<Object>();
            args.Add(agentDescriptor);

            #region performance log
            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var markTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(markTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentVolumeGroupsAvailableForProtection()");
                var res = StartExecuteInMemoryServiceCall<VolumeGroupsCollection>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetAgentVolumeGroupsAvailableForProtection", args);
                // As in the volume lookup, the mark closes on any completion and the caller
                // receives the original task.
                res.ContinueWith(t => performanceLogger.EndMark(markTag));
                return res;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var markTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(markTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetAgentVolumeGroupsAvailableForProtection()");
                // The HTTP task is returned directly. The continuation above it is the only extra
                // work attached to it here.
                var res = StartExecuteServiceCall<VolumeGroupsCollection, AgentDescriptor>(template.BindByName(Uri, parameters), agentDescriptor, "PUT");
                res.ContinueWith(t => performanceLogger.EndMark(markTag));
                return res;
            }
            #endregion performance log
        }

        /// <summary>
        /// Asks the service to check the agent volumes in the request against repository paths. The
        /// method returns nothing, so a caller learns the outcome only from whether the call
        /// completes or throws.
        /// </summary>
        public void VerifyAgentVolumesAreNotInConflictWithRepositoryPaths(AgentVolumeGroupsVerificationRequest verificationRequest)
        {
            // Unlike the lookups, this path has no "query/" prefix, and the request is sent with
            // POST in the HTTP branch.
            var template = new UriTemplate("verifyVolumesConflictState");
            NameValueCollection parameters = new NameValueCollection();
            List<Object> args = new List<Object>();
            args.Add(verificationRequest);

            #region performance log

            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var markTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(markTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.VerifyAgentVolumesAreNotInConflictWithRepositoryPaths()");
                // Non-generic in-memory overload, used because the contract method returns no
                // value.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "VerifyAgentVolumesAreNotInConflictWithRepositoryPaths", args);
                performanceLogger.EndMark(markTag);
                return;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var markTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(markTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.VerifyAgentVolumesAreNotInConflictWithRepositoryPaths()");
                // The single generic argument is the body type. No response type is requested
                // because the method is void.
                ExecuteServiceCall<AgentVolumeGroupsVerificationRequest>(template.BindByName(Uri, parameters), verificationRequest, "POST");
                performanceLogger.EndMark(markTag);
                return;
            }

            #endregion performance log
        }

        /// <summary>
        /// Task-returning form of the conflict check. The task carries no value, so a caller
        /// detects a failure from its faulted state.
        /// </summary>
        public Task StartVerifyAgentVolumesAreNotInConflictWithRepositoryPaths(AgentVolumeGroupsVerificationRequest verificationRequest)
        {
            var template = new UriTemplate("verifyVolumesConflictState");
            NameValueCollection parameters = new NameValueCollection();
            List<Object> args = new List<Object>();
            args.Add(verificationRequest);

            #region performance log
            if (DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var markTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(markTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.VerifyAgentVolumesAreNotInConflictWithRepositoryPaths()");
                // The in-memory helper returns a non-generic task. Its completion triggers the
                // EndMark continuation below.
                var res = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "VerifyAgentVolumesAreNotInConflictWithRepositoryPaths", args);
                res.ContinueWith(t => performanceLogger.EndMark(markTag));
                return res;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var markTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(markTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.VerifyAgentVolumesAreNotInConflictWithRepositoryPaths()");
                // Sends POST with the verification request as the body, the same as the blocking
                // variant, so both forms hit one endpoint.
                var res = StartExecuteServiceCall<AgentVolumeGroupsVerificationRequest>(template.BindByName(Uri, parameters), verificationRequest, "POST");
                res.ContinueWith(t => performanceLogger.EndMark(markTag));
                return res;
            }
            #endregion performance log
        }

        /// <summary>
        /// Reads the pairing settings for the given agent and blocks until the chosen transport
        /// returns them.
        /// </summary>
        public AgentPairingSettings GetPairingSettings(AgentDescriptor agentDescriptor) {
            var template = new UriTemplate("query/pairing");
            NameValueCollection parameters = new NameValueCollection();
            List<Object> args = new List<Object>();
            args.Add(agentDescriptor);
            #region performance log
            if(DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;
                var markTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(markTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetPairingSettings()");
                var res = ExecuteInMemoryServiceCall<AgentPairingSettings>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetPairingSettings", args);
                performanceLogger.EndMark(markTag);
                return res;
            }
            else {
                var performanceLogger = WebPerformanceLogger.Current;
                var markTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(markTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetPairingSettings()");
                // Uses the same PUT-with-descriptor-body form as the other lookups, with
                // AgentPairingSettings as the response type.
                var res = ExecuteServiceCall<AgentPairingSettings, AgentDescriptor>(template.BindByName(Uri, parameters), agentDescriptor, "PUT");
                performanceLogger.EndMark(markTag);
                return res;
            }
            #endregion performance log
        }

        /// <summary>
        /// Async form of the pairing settings read. It shares the template, verb, contract method
        /// name and mark label with GetPairingSettings.
        /// </summary>
        public Task<AgentPairingSettings> StartGetPairingSettings(AgentDescriptor agentDescriptor) {
            var template = new UriTemplate("query/pairing");
            NameValueCollection parameters = new NameValueCollection();
            List<Object> args = new List<Object>();
            args.Add(agentDescriptor);
            #region performance log
            if(DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;
                var markTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(markTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetPairingSettings()");
                var res = StartExecuteInMemoryServiceCall<AgentPairingSettings>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetPairingSettings", args);
                res.ContinueWith(t => performanceLogger.EndMark(markTag));
                return res;
            }
            else {
                var performanceLogger = WebPerformanceLogger.Current;
                var markTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(markTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetPairingSettings()");
                // Returns the transport task unwrapped. EndMark is attached as a side
                // continuation, so it does not delay the caller.
                var res = StartExecuteServiceCall<AgentPairingSettings, AgentDescriptor>(template.BindByName(Uri, parameters), agentDescriptor, "PUT");
                res.ContinueWith(t => performanceLogger.EndMark(markTag));
                return res;
            }
            #endregion performance log
        }

        /// <summary>
        /// Adds one agent described by an AddAgentRequest and returns the AgentInfoSummary that the
        /// chosen transport produces.
        /// </summary>
        public AgentInfoSummary AddAgent(AddAgentRequest addAgentRequest) {
            // Both this method and AddAgentWithVolumeGroupsValidation take an AddAgentRequest.
            // Switching between them changes only this path and the contract method name, not the
            // request type.
            var template = new UriTemplate("new");
            NameValueCollection parameters = new NameValueCollection();
            List<Object> args = new List<Object>();
            args.Add(addAgentRequest);
            #region performance log
            if(DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;
                var markTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(markTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.AddAgent()");
                var res = ExecuteInMemoryServiceCall<AgentInfoSummary>("Replay.Core.Contracts.Agents.IAgentsManagement", "AddAgent", args);
                performanceLogger.EndMark(markTag);
                return res;
            }
            else {
                var performanceLogger = WebPerformanceLogger.Current;
                var markTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(markTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.AddAgent()");
                // POST with the request as the body. The first generic argument is the response
                // type, AgentInfoSummary, and the second is the body type, AddAgentRequest.
                var res = ExecuteServiceCall<AgentInfoSummary, AddAgentRequest>(template.BindByName(Uri, parameters), addAgentRequest, "POST");
                performanceLogger.EndMark(markTag);
                return res;
            }
            #endregion performance log
        }

        /// <summary>
        /// Async form of AddAgent. It uses the same "new" path, POST verb, contract method name and
        /// mark label.
        /// </summary>
        public Task<AgentInfoSummary> StartAddAgent(AddAgentRequest addAgentRequest) {
            var template = new UriTemplate("new");
            NameValueCollection parameters = new NameValueCollection();
            List<Object> args = new List<Object>();
            args.Add(addAgentRequest);
            #region performance log
            if(DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;
                var markTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(markTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.AddAgent()");
                var res = StartExecuteInMemoryServiceCall<AgentInfoSummary>("Replay.Core.Contracts.Agents.IAgentsManagement", "AddAgent", args);
                res.ContinueWith(t => performanceLogger.EndMark(markTag));
                return res;
            }
            else {
                var performanceLogger = WebPerformanceLogger.Current;
                var markTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(markTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.AddAgent()");
                // The task completes with the AgentInfoSummary, and EndMark runs when it
                // completes, however it finishes.
                var res = StartExecuteServiceCall<AgentInfoSummary, AddAgentRequest>(template.BindByName(Uri, parameters), addAgentRequest, "POST");
                res.ContinueWith(t => performanceLogger.EndMark(markTag));
                return res;
            }
            #endregion performance log
        }

        /// <summary>
        /// Takes the same request and returns the same summary type as AddAgent, but it calls a
        /// separate endpoint and contract method. Whatever that method does with the volume groups
        /// happens on the service side.
        /// </summary>
        public AgentInfoSummary AddAgentWithVolumeGroupsValidation(AddAgentRequest addAgentRequest) {
            // This endpoint differs from AddAgent's "new". A caller who switches methods reaches a
            // different service operation with an identical body.
            var template = new UriTemplate("newWithValidGroups");
            NameValueCollection parameters = new NameValueCollection();
            List<Object> args = new List<Object>();
            args.Add(addAgentRequest);
            #region performance log
            if(DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;
                var markTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(markTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.AddAgentWithVolumeGroupsValidation()");
                var res = ExecuteInMemoryServiceCall<AgentInfoSummary>("Replay.Core.Contracts.Agents.IAgentsManagement", "AddAgentWithVolumeGroupsValidation", args);
                performanceLogger.EndMark(markTag);
                return res;
            }
            else {
                var performanceLogger = WebPerformanceLogger.Current;
                var markTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(markTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.AddAgentWithVolumeGroupsValidation()");
                // POST in the HTTP branch, with the same generic arguments as AddAgent, so the
                // result can be handled the same way.
                var res = ExecuteServiceCall<AgentInfoSummary, AddAgentRequest>(template.BindByName(Uri, parameters), addAgentRequest, "POST");
                performanceLogger.EndMark(markTag);
                return res;
            }
            #endregion performance log
        }

        /// <summary>
        /// Async form of AddAgentWithVolumeGroupsValidation. It shares the path, verb, contract
        /// method name and mark label with the blocking version.
        /// </summary>
        public Task<AgentInfoSummary> StartAddAgentWithVolumeGroupsValidation(AddAgentRequest addAgentRequest) {
            var template = new UriTemplate("newWithValidGroups");
            NameValueCollection parameters = new NameValueCollection();
            List<Object> args = new List<Object>();
            args.Add(addAgentRequest);
            #region performance log
            if(DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;
                var markTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(markTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.AddAgentWithVolumeGroupsValidation()");
                var res = StartExecuteInMemoryServiceCall<AgentInfoSummary>("Replay.Core.Contracts.Agents.IAgentsManagement", "AddAgentWithVolumeGroupsValidation", args);
                res.ContinueWith(t => performanceLogger.EndMark(markTag));
                return res;
            }
            else {
                var performanceLogger = WebPerformanceLogger.Current;
                var markTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(markTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.AddAgentWithVolumeGroupsValidation()");
                // Returns the HTTP task directly, and the continuation closes the mark once the
                // task completes.
                var res = StartExecuteServiceCall<AgentInfoSummary, AddAgentRequest>(template.BindByName(Uri, parameters), addAgentRequest, "POST");
                res.ContinueWith(t => performanceLogger.EndMark(markTag));
                return res;
            }
            #endregion performance log
        }

        /// <summary>
        /// Adds several agents from one AddProtectedAgentsRequest in a single call and returns one
        /// AddAgentsResponse for the whole batch, rather than one summary per agent.
        /// </summary>
        public AddAgentsResponse AddAgents(AddProtectedAgentsRequest addProtectedAgentsRequest) {
            // The batch endpoint path, separate from the single-agent "new" path.
            var template = new UriTemplate("newagents");
            NameValueCollection parameters = new NameValueCollection();
            List<Object> args = new List<Object>();
            args.Add(addProtectedAgentsRequest);
            #region performance log
            if(DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;
                var markTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(markTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.AddAgents()");
                var res = ExecuteInMemoryServiceCall<AddAgentsResponse>("Replay.Core.Contracts.Agents.IAgentsManagement", "AddAgents", args);
                performanceLogger.EndMark(markTag);
                return res;
            }
            else {
                var performanceLogger = WebPerformanceLogger.Current;
                var markTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
                performanceLogger.StartMark(markTag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.AddAgents()");
                // POST with the whole batch request as the body. The response is read as a single
                // AddAgentsResponse.
                var res = ExecuteServiceCall<AddAgentsResponse, AddProtectedAgentsRequest>(template.BindByName(Uri, parameters), addProtectedAgentsRequest, "POST");
                performanceLogger.EndMark(markTag);
                return res;
            }
            #endregion performance log
        }
    }
}
