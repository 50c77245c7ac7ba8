/*
 * Adds to AgentsManagementCoreClient an operation that replaces one agent's metadata-gathering
 * settings, in both blocking and task-returning forms. Each form encodes agentId into
 * "{agentId}/agentMetadataGatheringSettings", a path without a trailing slash. It then either
 * sends settings as the body of an HTTP PUT, or, when DoInMemoryCalls is set, passes agentId and
 * settings to SetAgentMetadataGatheringSettings on the IAgentsManagement contract. Every call is
 * wrapped in start and end marks from WebPerformanceLogger.Current under one label.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading.Tasks;
using Contracts = Replay.Core.Contracts;
using WCFClientBase;
using System.ServiceModel.Web;
using Replay.Core.Contracts.Metadata;

namespace Replay.Core.Client
{
	public partial class AgentsManagementCoreClient : ClientBase, IAgentsManagementCoreClient
	{

		public void SetAgentMetadataGatheringSettings(System.String agentId, AgentMetadataGatheringSettings settings)
		{ 
			UriTemplate setAgentMetadataGatheringSettingsUriTemplate = new UriTemplate("{agentId}/agentMetadataGatheringSettings");
			 
			NameValueCollection setAgentMetadataGatheringSettingsParameters = new NameValueCollection();
			setAgentMetadataGatheringSettingsParameters.Add("agentId", ParameterEncoder.Encode(agentId));

			// The in-memory call receives these by position, so agentId must stay ahead of
			// settings.
			List<Object> parameters = new List<Object>();
			parameters.Add(agentId); 
			parameters.Add(settings);

			if(DoInMemoryCalls){
				Replay.Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				// A unique tag is created only for the concrete logger implementation, so
				// concurrent calls keep their marks apart there.
				string tag = (performanceLogger is Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.SetAgentMetadataGatheringSettings()");
					// Both values go to the contract method directly, not through the URI.
					this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "SetAgentMetadataGatheringSettings", parameters);
				performanceLogger.EndMark(tag);
			}
			else{

				Replay.Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = (performanceLogger is Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.SetAgentMetadataGatheringSettings()");
														 
				// Only agentId goes into the URI; settings travels as the PUT body.
				this.ExecuteServiceCall(setAgentMetadataGatheringSettingsUriTemplate.BindByName(this.Uri, setAgentMetadataGatheringSettingsParameters), settings,"PUT");
				performanceLogger.EndMark(tag);
			}
		}

		public Task StartSetAgentMetadataGatheringSettings(System.String agentId, AgentMetadataGatheringSettings settings)
		{ 
			UriTemplate setAgentMetadataGatheringSettingsUriTemplate = new UriTemplate("{agentId}/agentMetadataGatheringSettings");
			 
			NameValueCollection setAgentMetadataGatheringSettingsParameters = new NameValueCollection();
			setAgentMetadataGatheringSettingsParameters.Add("agentId", ParameterEncoder.Encode(agentId));

			List<Object> parameters = new List<Object>();
			parameters.Add(agentId); 
			parameters.Add(settings);
			if(DoInMemoryCalls){
				Replay.Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = (performanceLogger is Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.SetAgentMetadataGatheringSettings()");
					// The mark stays open until the continuation below runs.
					var task = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "SetAgentMetadataGatheringSettings", parameters);
					// ContinueWith with default options fires on success, fault or cancellation
					// alike, so the mark is always closed once the call ends.
					task.ContinueWith(t =>
                            {
								performanceLogger.EndMark(tag);
                                return;
                            });

					return task;
			}
			else{
				Replay.Profiling.WebPerformanceLogger performanceLogger = Profiling.WebPerformanceLogger.Current;
				string tag = (performanceLogger is Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.SetAgentMetadataGatheringSettings()");
														
				// Unlike the in-memory path, agentId reaches the server through the bound URI and
				// settings through the request body.
				var task = this.StartExecuteServiceCall(setAgentMetadataGatheringSettingsUriTemplate.BindByName(this.Uri, setAgentMetadataGatheringSettingsParameters), 
					settings,"PUT");
				
					task.ContinueWith(t =>
                            {
								performanceLogger.EndMark(tag);
                                return;
                            });

					// The caller gets the call's own task, so its completion does not wait for
					// EndMark.
					return task;
			}
		}


	}
}
