/*
 * Wraps the agent diagnostics endpoints, all resolved under an "agentdiag/" segment added to the
 * base URI. Each call encodes agentId with ParameterEncoder and binds it into a relative
 * UriTemplate under this.Uri. Log retrieval always issues an HTTP GET and returns the response
 * stream. Restart either issues an HTTP DELETE or, when DoInMemoryCalls is set, invokes the
 * contract method in memory by interface and method name. Only the restart calls are timed with
 * WebPerformanceLogger.Current marks. Each operation has a blocking form and a Start form that
 * returns a Task.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Threading.Tasks;
using Contracts = Replay.Core.Contracts;
using WCFClientBase;
using System.ServiceModel.Web;

namespace Replay.Core.Client
{

    public class AgentDiagnosticsManagementCoreClient : ClientBase, IAgentDiagnosticsManagementCoreClient
    {
        /// <summary>
        /// Initializes a new instance of the Replay.Core.Client.AgentDiagnosticsManagementCoreClient class.
        /// </summary>
        internal AgentDiagnosticsManagementCoreClient(IClientAuthentication clientProxy, Uri uri, Boolean doInMemoryCalls, Boolean includeTimestampIntoRequest)
            : base(clientProxy, new Uri(uri, "agentdiag/"))
        {
            // RestartService and StartRestartService read this flag on every call to choose
            // in-memory dispatch over HTTP.
            this.DoInMemoryCalls = doInMemoryCalls;
            this.IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }


        public void ResetConnection()
        {
			// this.Uri already ends in "agentdiag/", so the reset uses the same root that every
			// template binds against.
			this.ResetConnection(this.Uri);
        }

		public Stream GetLog(System.String agentId)
		{ 
			UriTemplate getLogOnAgentUriTemplate = new UriTemplate("{agentId}/log/");
			 
			NameValueCollection getLogOnAgentParameters = new NameValueCollection();
			// The id is encoded before binding so that characters special in a path cannot change
			// the resulting URI.
			getLogOnAgentParameters.Add("agentId", ParameterEncoder.Encode(agentId));

			List<Object> parameters = new List<Object>();
			parameters.Add(agentId); 
														 
			// Makes a GET and hands back the response body as a stream; no performance marks wrap
			// this call.
			return this.StreamExecuteServiceCall(getLogOnAgentUriTemplate.BindByName(this.Uri, getLogOnAgentParameters), "GET");
		}

		public Task<Stream> StartGetLog(System.String agentId)
		{ 
			UriTemplate getLogOnAgentUriTemplate = new UriTemplate("{agentId}/log/");
			 
			NameValueCollection getLogOnAgentParameters = new NameValueCollection();
			getLogOnAgentParameters.Add("agentId", ParameterEncoder.Encode(agentId));

			List<Object> parameters = new List<Object>();
			parameters.Add(agentId); 
														
			// Same GET as GetLog, but the stream arrives through the returned task.
			return this.StartStreamExecuteServiceCall(getLogOnAgentUriTemplate.BindByName(this.Uri, getLogOnAgentParameters), "GET");
		}


		public void RestartService(System.String agentId)
		{ 
			UriTemplate restartAgentServiceUriTemplate = new UriTemplate("{agentId}/service/");
			 
			NameValueCollection restartAgentServiceParameters = new NameValueCollection();
			restartAgentServiceParameters.Add("agentId", ParameterEncoder.Encode(agentId));

			List<Object> parameters = new List<Object>();
			parameters.Add(agentId);
			// Both branches record the same mark label, so timings are comparable whichever
			// transport is used.
			if(DoInMemoryCalls){
				Replay.Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				// A fresh GUID tag is made only when the current logger is the concrete
				// implementation; any other logger gets the empty string.
				string tag = (performanceLogger is Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentDiagnosticsManagement.RestartService()");
					// The call is located by the contract interface's full name and method name,
					// and the parameters list supplies its arguments by position.
					this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentDiagnosticsManagement", "RestartService", parameters);
				performanceLogger.EndMark(tag);
			}
			else{

				Replay.Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = (performanceLogger is Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentDiagnosticsManagement.RestartService()");
														 
				// Over HTTP the restart is expressed as DELETE on the agent's service resource.
				this.ExecuteServiceCall(restartAgentServiceUriTemplate.BindByName(this.Uri, restartAgentServiceParameters), "DELETE");
				performanceLogger.EndMark(tag);
			}
		}

		public Task StartRestartService(System.String agentId)
		{ 
			UriTemplate restartAgentServiceUriTemplate = new UriTemplate("{agentId}/service/");
			 
			NameValueCollection restartAgentServiceParameters = new NameValueCollection();
			restartAgentServiceParameters.Add("agentId", ParameterEncoder.Encode(agentId));

			List<Object> parameters = new List<Object>();
			parameters.Add(agentId);
			if(DoInMemoryCalls){
				Replay.Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = (performanceLogger is Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentDiagnosticsManagement.RestartService()");
					var task = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentDiagnosticsManagement", "RestartService", parameters);
					// The continuation closes the mark once the task finishes, whether it
					// succeeded, faulted or was cancelled.
					task.ContinueWith(t =>
                            {
								performanceLogger.EndMark(tag);
                                return;
                            });

					// The original task is returned, not the continuation, so a caller awaiting it
					// may resume before EndMark has run.
					return task;
			}
			else{
				Replay.Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = (performanceLogger is Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentDiagnosticsManagement.RestartService()");
														
				var task = this.StartExecuteServiceCall(restartAgentServiceUriTemplate.BindByName(this.Uri, restartAgentServiceParameters), "DELETE");
				
					task.ContinueWith(t =>
                            {
								performanceLogger.EndMark(tag);
                                return;
                            });

					return task;
			}
		}


    }
}
