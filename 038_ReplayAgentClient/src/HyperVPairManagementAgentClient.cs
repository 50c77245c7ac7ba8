/*
 * Sends the Hyper-V pairing operations either as in-process dispatches, addressed by contract
 * interface name and method name, or as HTTP requests under the client's "hyperVpair/" base
 * address. The DoInMemoryCalls flag, fixed in the constructor, picks the route on every call. Each
 * operation has a blocking form and a Task-returning form. Every call opens a performance mark
 * just before the dispatch and closes it after the result or task completes. Callers need no setup
 * order beyond construction, and no state is shared between calls apart from the base address and
 * the two flags.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using Replay.Agent.Contracts.HyperV.Pairing;
using Replay.Agent.Contracts.Pairing;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Common.Contracts.Pairing;
using Replay.Profiling;
using WCFClientBase;

namespace Replay.Agent.Client
{
    public class HyperVPairManagementAgentClient : ClientBase, IHyperVPairManagementAgentClient
    {
        internal HyperVPairManagementAgentClient(
            IClientAuthentication clientProxy,
            System.Uri uri,
            bool doInMemoryCalls,
            bool includeTimestampIntoRequest)
            :
            base(clientProxy, new System.Uri(uri, "hyperVpair/"))
        {
            // Read by every operation below to choose between the in-memory dispatch and the HTTP
            // request.
            this.DoInMemoryCalls = doInMemoryCalls;
            // Only stored here; nothing in this class reads it.
            this.IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }

        #region IAgentPairManagement

        public void ResetConnection()
        {
            // Passes the combined "hyperVpair/" address, not the caller's original uri.
            this.ResetConnection(this.Uri);
        }

        /// <summary>
        /// Starts a new pairing session synchronously, blocks execution until session is completed(failed or succeeded).
        /// </summary>
        public AgentPairingResult Pair(AgentPairingSettings agentPairingSettings)
        {
            var template = new System.UriTemplate("pair");
            var templateParameters = new System.Collections.Specialized.NameValueCollection();
            // Positional arguments for the in-memory dispatch; their order and count must match
            // the contract method's parameters.
            var webParams = new List<object>();
            webParams.Add(agentPairingSettings);

            // This branch returns, so the bare block after it acts as the else path and runs only
            // when DoInMemoryCalls is false.
            if (this.DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                // A fresh GUID identifies the mark only when the current logger is the
                // WebPerformanceLoggerImplementation type; any other logger gets an empty id.
                string id = performanceLogger is WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(id, "WCF", "Replay.Agent.Contracts.HyperV.Pairing.IHyperVPairManagement.Pair()");

                // The interface and method strings select the target by name, so renaming the
                // contract or its method breaks this dispatch without a compile error.
                var result = this.ExecuteInMemoryServiceCall<AgentPairingResult>(
                    "Replay.Agent.Contracts.HyperV.Pairing.IHyperVPairManagement",
                    "Pair",
                    webParams);

                // EndMark runs only when the call returns normally; an exception leaves this
                // method before the mark is ended.
                performanceLogger.EndMark(id);
                return result;
            }

            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string id = performanceLogger is WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(id, "WCF", "Replay.Agent.Contracts.HyperV.Pairing.IHyperVPairManagement.Pair()");
                // The two type arguments are the result type and then the request body type; the
                // settings go in a PUT body.
                var result = this.ExecuteServiceCall<AgentPairingResult, AgentPairingSettings>(
                    template.BindByName(this.Uri, templateParameters),
                    agentPairingSettings,
                    "PUT");
                performanceLogger.EndMark(id);

                return result;
            }
        }

        /// <summary>
        /// Starts a new pairing session asynchronously, returns results of the session.
        /// </summary>
        public Task<AgentPairingResult> StartPair(AgentPairingSettings agentPairingSettings)
        {
            var template = new System.UriTemplate("pair");
            var templateParameters = new System.Collections.Specialized.NameValueCollection();
            var webParams = new List<object>();
            webParams.Add(agentPairingSettings);

            if (this.DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string id = performanceLogger is WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty;

                // The label reads Pair() because this dispatches the same contract method as the
                // blocking form; only the waiting differs.
                performanceLogger.StartMark(id, "WCF", "Replay.Agent.Contracts.HyperV.Pairing.IHyperVPairManagement.Pair()");
                var task = this.StartExecuteInMemoryServiceCall<AgentPairingResult>(
                    "Replay.Agent.Contracts.HyperV.Pairing.IHyperVPairManagement",
                    "Pair",
                    webParams);

                // A continuation with default options runs whether the task succeeds, faults or is
                // cancelled, so the mark always closes and spans the whole asynchronous duration.
                // The continuation itself is discarded and the original task is returned, so
                // callers observe its own result or exception.
                task.ContinueWith(t => performanceLogger.EndMark(id));

                return task;
            }

            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string id = performanceLogger is WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(id, "WCF", "Replay.Agent.Contracts.HyperV.Pairing.IHyperVPairManagement.Pair()");
                var task = this.StartExecuteServiceCall<AgentPairingResult, AgentPairingSettings>(
                    template.BindByName(this.Uri, templateParameters),
                    agentPairingSettings,
                    "PUT");
                task.ContinueWith(t => performanceLogger.EndMark(id));

                return task;
            }
        }

        public HyperVAgentPairingSettings GetPairingSettings()
        {
            // This takes no arguments, so webParams stays empty and the in-memory dispatch passes
            // zero parameters.
            var template = new System.UriTemplate("getPairingSettings");
            var templateParameters = new System.Collections.Specialized.NameValueCollection();
            var webParams = new List<object>();

            if (this.DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string id = performanceLogger is WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(id, "WCF", "Replay.Agent.Contracts.HyperV.Pairing.IHyperVPairManagement.GetPairingSettings()");
                var result = this.ExecuteInMemoryServiceCall<HyperVAgentPairingSettings>(
                    "Replay.Agent.Contracts.HyperV.Pairing.IHyperVPairManagement",
                    "GetPairingSettings",
                    webParams);
                performanceLogger.EndMark(id);

                return result;
            }

            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string id = performanceLogger is WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(id, "WCF", "Replay.Agent.Contracts.HyperV.Pairing.IHyperVPairManagement.GetPairingSettings()");
                // With a single type argument and no body, the type is the expected result; the
                // request is a POST with no payload.
                var result = this.ExecuteServiceCall<HyperVAgentPairingSettings>(
                    template.BindByName(this.Uri, templateParameters),
                    "POST");
                performanceLogger.EndMark(id);

                return result;
            }
        }

        public Task<HyperVAgentPairingSettings> StartGetPairingSettings()
        {
            var template = new System.UriTemplate("getPairingSettings");
            var templateParameters = new System.Collections.Specialized.NameValueCollection();
            var webParams = new List<object>();

            if (this.DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string id = performanceLogger is WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(id, "WCF", "Replay.Agent.Contracts.HyperV.Pairing.IHyperVPairManagement.GetPairingSettings()");
                // Like StartPair, this returns the dispatch task unchanged and only hangs the
                // EndMark continuation on it.
                var task = this.StartExecuteInMemoryServiceCall<HyperVAgentPairingSettings>(
                    "Replay.Agent.Contracts.HyperV.Pairing.IHyperVPairManagement",
                    "GetPairingSettings",
                    webParams);
                task.ContinueWith(t => performanceLogger.EndMark(id));
                return task;
            }

            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string id = performanceLogger is WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(id, "WCF", "Replay.Agent.Contracts.HyperV.Pairing.IHyperVPairManagement.GetPairingSettings()");
                // Same bodyless POST as GetPairingSettings, returned as a Task.
                var task = this.StartExecuteServiceCall<HyperVAgentPairingSettings>(
                    template.BindByName(this.Uri, templateParameters),
                    "POST");
                task.ContinueWith(t => performanceLogger.EndMark(id));

                return task;
            }
        }

        /// <summary>
        /// Returns nothing, so an if/else replaces the early return used by the other operations.
        /// Both paths send the same id collection.
        /// </summary>
        public void RemovePairing(GuidCollection agentIds)
        {
            var template = new System.UriTemplate("removePairing");
            var templateParameters = new System.Collections.Specialized.NameValueCollection();
            var webParams = new List<object>();
            webParams.Add(agentIds);

            if (this.DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string id = performanceLogger is WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(id, "WCF", "Replay.Agent.Contracts.HyperV.Pairing.IHyperVPairManagement.RemovePairing()");
                // The non-generic overload is used because the contract method has no result.
                this.ExecuteInMemoryServiceCall(
                    "Replay.Agent.Contracts.HyperV.Pairing.IHyperVPairManagement",
                    "RemovePairing",
                    webParams);
                performanceLogger.EndMark(id);
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string id = performanceLogger is WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(id, "WCF", "Replay.Agent.Contracts.HyperV.Pairing.IHyperVPairManagement.RemovePairing()");
                // Here the single type argument is the request body type, not a result. Overloads
                // are told apart by whether a body argument is passed.
                this.ExecuteServiceCall<GuidCollection>(
                    template.BindByName(this.Uri, templateParameters),
                    agentIds,
                    "POST");
                performanceLogger.EndMark(id);
            }
        }

        /// <summary>
        /// Returns a plain Task that carries only completion or failure of the removal.
        /// </summary>
        public Task StartRemovePairing(GuidCollection agentIds)
        {
            var template = new System.UriTemplate("removePairing");
            var templateParameters = new System.Collections.Specialized.NameValueCollection();
            var webParams = new List<object>();
            webParams.Add(agentIds);

            if (this.DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string id = performanceLogger is WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(id, "WCF", "Replay.Agent.Contracts.HyperV.Pairing.IHyperVPairManagement.RemovePairing()");
                // Non-generic in-memory start, matching the contract method's lack of a result.
                var task = this.StartExecuteInMemoryServiceCall(
                    "Replay.Agent.Contracts.HyperV.Pairing.IHyperVPairManagement",
                    "RemovePairing",
                    webParams);
                task.ContinueWith(t => performanceLogger.EndMark(id));
                return task;
            }

            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string id = performanceLogger is WebPerformanceLoggerImplementation ? System.Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(id, "WCF", "Replay.Agent.Contracts.HyperV.Pairing.IHyperVPairManagement.RemovePairing()");
                var task = this.StartExecuteServiceCall<GuidCollection>(
                    template.BindByName(this.Uri, templateParameters),
                    agentIds,
                    "POST");
                // The mark closes when the removal task ends in any state; the returned task is
                // the original, not the continuation.
                task.ContinueWith(t => performanceLogger.EndMark(id));

                return task;
            }
        }

        #endregion
    }
}
