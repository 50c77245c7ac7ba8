namespace Replay.Core.Client
{
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Threading.Tasks;
    using WCFClientBase;

    using CommonExceptions = Replay.Common.Contracts.Exceptions;
	using Replay.Common.Contracts;
	using Replay.Common.Contracts.Metadata;
	using Replay.Common.Contracts.Storage;
		
	using System;
	using Replay.Core.Contracts.Agents;
	
    
    public partial class AgentsManagementCoreClient : ClientBase, IAgentsManagementCoreClient
    {
		
				public System.Guid VerifyConnect(string useNtlm, Replay.Core.Contracts.Agents.AgentDescriptor agentDescriptor)
		{
#if CODEGENERATION
			return System.Guid.Empty;
#else
						var t = new System.UriTemplate("verifyConnection/?useNtlm={useNtlm}");

			NameValueCollection q = new NameValueCollection();
			q.Add("useNtlm", ParameterEncoder.Encode(useNtlm)); 

			var parameters = new List<object>();
			parameters.Add(useNtlm);
			parameters.Add(agentDescriptor);

			if (DoInMemoryCalls)
			{
				var __logger = Profiling.WebPerformanceLogger.Current;
				string Id = (__logger is Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				__logger.StartMark(Id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.VerifyConnect()");
										var value= ExecuteInMemoryServiceCall<System.Guid>("Replay.Core.Contracts.Agents.IAgentsManagement", "VerifyConnect", parameters);
					__logger.EndMark(Id);
                    return value;
			}

			var logger = Profiling.WebPerformanceLogger.Current;
			string id = (logger is Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
			logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.VerifyConnect()");
			var result = ExecuteServiceCall<System.Guid, Replay.Core.Contracts.Agents.AgentDescriptor>(t.BindByName(Uri, q), agentDescriptor, "POST");
			logger.EndMark(id);
			return result;
#endif
		}

		public Task<System.Guid> StartVerifyConnect(string useNtlm, Replay.Core.Contracts.Agents.AgentDescriptor agentDescriptor)
		{
			var t = new System.UriTemplate("verifyConnection/?useNtlm={useNtlm}");

			NameValueCollection q = new NameValueCollection();
			q.Add("useNtlm", ParameterEncoder.Encode(useNtlm)); 

			var parameters = new List<object>();
			parameters.Add(useNtlm);
			parameters.Add(agentDescriptor);

			if (DoInMemoryCalls)
			{
				var __logger = Profiling.WebPerformanceLogger.Current;
				string __tag = (__logger is Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				__logger.StartMark(__tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.VerifyConnect()");
				var __task = StartExecuteInMemoryServiceCall<System.Guid>("Replay.Core.Contracts.Agents.IAgentsManagement", "VerifyConnect", parameters);
				__task.ContinueWith((completed) => __logger.EndMark(__tag));
                return __task;
			}

			var logger = Profiling.WebPerformanceLogger.Current;
			string tag = (logger is Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
			logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.VerifyConnect()");
			var task = StartExecuteServiceCall<System.Guid, Replay.Core.Contracts.Agents.AgentDescriptor>(t.BindByName(Uri, q), agentDescriptor, "POST");
			task.ContinueWith((completed) => logger.EndMark(tag));
			return task;
		}				
		public bool IsClusterAddress(Replay.Core.Contracts.Agents.AgentDescriptor agentDescriptor)
		{
#if CODEGENERATION
			return false;
#else
						var t = new System.UriTemplate("verifyClusterAddress");

			NameValueCollection q = new NameValueCollection();
  

			var parameters = new List<object>();
			parameters.Add(agentDescriptor);

			if (DoInMemoryCalls)
			{
				var __logger = Profiling.WebPerformanceLogger.Current;
				string Id = (__logger is Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				__logger.StartMark(Id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.IsClusterAddress()");
										var value= ExecuteInMemoryServiceCall<bool>("Replay.Core.Contracts.Agents.IAgentsManagement", "IsClusterAddress", parameters);
					__logger.EndMark(Id);
                    return value;
			}

			var logger = Profiling.WebPerformanceLogger.Current;
			string id = (logger is Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
			logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.IsClusterAddress()");
			var result = ExecuteServiceCall<bool, Replay.Core.Contracts.Agents.AgentDescriptor>(t.BindByName(Uri, q), agentDescriptor, "POST");
			logger.EndMark(id);
			return result;
#endif
		}

		public Task<bool> StartIsClusterAddress(Replay.Core.Contracts.Agents.AgentDescriptor agentDescriptor)
		{
			var t = new System.UriTemplate("verifyClusterAddress");

			NameValueCollection q = new NameValueCollection();
  

			var parameters = new List<object>();
			parameters.Add(agentDescriptor);

			if (DoInMemoryCalls)
			{
				var __logger = Profiling.WebPerformanceLogger.Current;
				string __tag = (__logger is Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				__logger.StartMark(__tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.IsClusterAddress()");
				var __task = StartExecuteInMemoryServiceCall<bool>("Replay.Core.Contracts.Agents.IAgentsManagement", "IsClusterAddress", parameters);
				__task.ContinueWith((completed) => __logger.EndMark(__tag));
                return __task;
			}

			var logger = Profiling.WebPerformanceLogger.Current;
			string tag = (logger is Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
			logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.IsClusterAddress()");
			var task = StartExecuteServiceCall<bool, Replay.Core.Contracts.Agents.AgentDescriptor>(t.BindByName(Uri, q), agentDescriptor, "POST");
			task.ContinueWith((completed) => logger.EndMark(tag));
			return task;
		}				
		public Replay.Core.Contracts.Agents.AgentPairingCheckResult ValidateAgentProtectionAbility(Replay.Core.Contracts.Agents.AgentDescriptor agentDescriptor)
		{
#if CODEGENERATION
			return null;
#else
						var t = new System.UriTemplate("validateAgentProtectionAbility");

			NameValueCollection q = new NameValueCollection();
  

			var parameters = new List<object>();
			parameters.Add(agentDescriptor);

			if (DoInMemoryCalls)
			{
				var __logger = Profiling.WebPerformanceLogger.Current;
				string Id = (__logger is Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				__logger.StartMark(Id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.ValidateAgentProtectionAbility()");
										var value= ExecuteInMemoryServiceCall<Replay.Core.Contracts.Agents.AgentPairingCheckResult>("Replay.Core.Contracts.Agents.IAgentsManagement", "ValidateAgentProtectionAbility", parameters);
										__logger.EndMark(Id);
			
					return value;
			}

			var logger = Profiling.WebPerformanceLogger.Current;
			string id = (logger is Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
			logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.ValidateAgentProtectionAbility()");
			var result = ExecuteServiceCall<Replay.Core.Contracts.Agents.AgentPairingCheckResult, Replay.Core.Contracts.Agents.AgentDescriptor>(t.BindByName(Uri, q), agentDescriptor, "POST");
			logger.EndMark(id);
			return result;
#endif
		}

		public Task<Replay.Core.Contracts.Agents.AgentPairingCheckResult> StartValidateAgentProtectionAbility(Replay.Core.Contracts.Agents.AgentDescriptor agentDescriptor)
		{
			var t = new System.UriTemplate("validateAgentProtectionAbility");

			NameValueCollection q = new NameValueCollection();
  

			var parameters = new List<object>();
			parameters.Add(agentDescriptor);

			if (DoInMemoryCalls)
			{
				var __logger = Profiling.WebPerformanceLogger.Current;
				string __tag = (__logger is Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				__logger.StartMark(__tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.ValidateAgentProtectionAbility()");
				var __task = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Agents.AgentPairingCheckResult>("Replay.Core.Contracts.Agents.IAgentsManagement", "ValidateAgentProtectionAbility", parameters);
				__task.ContinueWith((completed) => __logger.EndMark(__tag));
                return __task;
			}

			var logger = Profiling.WebPerformanceLogger.Current;
			string tag = (logger is Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
			logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.ValidateAgentProtectionAbility()");
			var task = StartExecuteServiceCall<Replay.Core.Contracts.Agents.AgentPairingCheckResult, Replay.Core.Contracts.Agents.AgentDescriptor>(t.BindByName(Uri, q), agentDescriptor, "POST");
			task.ContinueWith((completed) => logger.EndMark(tag));
			return task;
		}				
		public Replay.Common.Contracts.Metadata.AgentMetadata GetBackupAgentMetadata(string agentId, string repositoryId)
		{
#if CODEGENERATION
			return null;
#else
						var t = new System.UriTemplate("{repositoryId}/{agentId}/writers");

			NameValueCollection q = new NameValueCollection();
			q.Add("repositoryId", ParameterEncoder.Encode(repositoryId)); 
			q.Add("agentId", ParameterEncoder.Encode(agentId)); 

			var parameters = new List<object>();
			parameters.Add(agentId);
			parameters.Add(repositoryId);

			if (DoInMemoryCalls)
			{
				var __logger = Profiling.WebPerformanceLogger.Current;
				string Id = (__logger is Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				__logger.StartMark(Id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetBackupAgentMetadata()");
										var value= ExecuteInMemoryServiceCall<Replay.Common.Contracts.Metadata.AgentMetadata>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetBackupAgentMetadata", parameters);
										__logger.EndMark(Id);
			
					return value;
			}

			var logger = Profiling.WebPerformanceLogger.Current;
			string id = (logger is Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
			logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetBackupAgentMetadata()");
			var result = ExecuteServiceCall<Replay.Common.Contracts.Metadata.AgentMetadata>(t.BindByName(Uri, q), "GET");
			logger.EndMark(id);
			return result;
#endif
		}

		public Task<Replay.Common.Contracts.Metadata.AgentMetadata> StartGetBackupAgentMetadata(string agentId, string repositoryId)
		{
			var t = new System.UriTemplate("{repositoryId}/{agentId}/writers");

			NameValueCollection q = new NameValueCollection();
			q.Add("repositoryId", ParameterEncoder.Encode(repositoryId)); 
			q.Add("agentId", ParameterEncoder.Encode(agentId)); 

			var parameters = new List<object>();
			parameters.Add(agentId);
			parameters.Add(repositoryId);

			if (DoInMemoryCalls)
			{
				var __logger = Profiling.WebPerformanceLogger.Current;
				string __tag = (__logger is Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				__logger.StartMark(__tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetBackupAgentMetadata()");
				var __task = StartExecuteInMemoryServiceCall<Replay.Common.Contracts.Metadata.AgentMetadata>("Replay.Core.Contracts.Agents.IAgentsManagement", "GetBackupAgentMetadata", parameters);
				__task.ContinueWith((completed) => __logger.EndMark(__tag));
                return __task;
			}

			var logger = Profiling.WebPerformanceLogger.Current;
			string tag = (logger is Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
			logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetBackupAgentMetadata()");
			var task = StartExecuteServiceCall<Replay.Common.Contracts.Metadata.AgentMetadata>(t.BindByName(Uri, q), "GET");
			task.ContinueWith((completed) => logger.EndMark(tag));
			return task;
		}				
		public CachedResponse<Replay.Common.Contracts.Metadata.AgentMetadata> CachedGetBackupAgentMetadata(string agentId, string repositoryId, String knownETag)
		{
#if CODEGENERATION
			return null;
#else
						var t = new System.UriTemplate("{repositoryId}/{agentId}/writers");

			NameValueCollection q = new NameValueCollection();
			q.Add("repositoryId", ParameterEncoder.Encode(repositoryId)); 
			q.Add("agentId", ParameterEncoder.Encode(agentId)); 

			var parameters = new List<object>();
			parameters.Add(agentId);
			parameters.Add(repositoryId);
			

			var logger = Profiling.WebPerformanceLogger.Current;
			string id = (logger is Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
			logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetBackupAgentMetadata()");
			var result = ExecuteServiceCall<Replay.Common.Contracts.Metadata.AgentMetadata>(t.BindByName(Uri, q), "GET", knownETag);
			logger.EndMark(id);
			return result;
#endif
		}

		public Task<CachedResponse<Replay.Common.Contracts.Metadata.AgentMetadata>> StartCachedGetBackupAgentMetadata(string agentId, string repositoryId, String knownETag)
		{
			var t = new System.UriTemplate("{repositoryId}/{agentId}/writers");

			NameValueCollection q = new NameValueCollection();
			q.Add("repositoryId", ParameterEncoder.Encode(repositoryId)); 
			q.Add("agentId", ParameterEncoder.Encode(agentId)); 

			var parameters = new List<object>();
			parameters.Add(agentId);
			parameters.Add(repositoryId);
			
			var logger = Profiling.WebPerformanceLogger.Current;
			string tag = (logger is Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
			logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.GetBackupAgentMetadata()");
			var task = StartExecuteServiceCall<Replay.Common.Contracts.Metadata.AgentMetadata>(t.BindByName(Uri, q), "GET", knownETag);
			task.ContinueWith((completed) => logger.EndMark(tag));
			return task;
		}				
		public void SetScheduleForVolumes(string agentId, Replay.Core.Contracts.Agents.VolumeScheduleUpdateRequest volumeScheduleUpdateRequest)
		{
#if CODEGENERATION
			return;
#else
						var t = new System.UriTemplate("{agentId}/setSchedule");

			NameValueCollection q = new NameValueCollection();
			q.Add("agentId", ParameterEncoder.Encode(agentId)); 

			var parameters = new List<object>();
			parameters.Add(agentId);
			parameters.Add(volumeScheduleUpdateRequest);

			if (DoInMemoryCalls)
			{
				var __logger = Profiling.WebPerformanceLogger.Current;
				string Id = (__logger is Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				__logger.StartMark(Id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.SetScheduleForVolumes()");
				ExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "SetScheduleForVolumes", parameters);	
				__logger.EndMark(Id);
			}
			else
			{
				var logger = Profiling.WebPerformanceLogger.Current;
				string id = (logger is Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.SetScheduleForVolumes()");
				ExecuteServiceCall<Replay.Core.Contracts.Agents.VolumeScheduleUpdateRequest>(t.BindByName(Uri, q), volumeScheduleUpdateRequest, "POST");
				logger.EndMark(id);
			}					
#endif
		}

		public Task StartSetScheduleForVolumes(string agentId, Replay.Core.Contracts.Agents.VolumeScheduleUpdateRequest volumeScheduleUpdateRequest)
		{
			var t = new System.UriTemplate("{agentId}/setSchedule");

			NameValueCollection q = new NameValueCollection();
			q.Add("agentId", ParameterEncoder.Encode(agentId)); 

			var parameters = new List<object>();
			parameters.Add(agentId);
			parameters.Add(volumeScheduleUpdateRequest);

			if (DoInMemoryCalls)
			{
				var __logger = Profiling.WebPerformanceLogger.Current;
				string __tag = (__logger is Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				__logger.StartMark(__tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.SetScheduleForVolumes()");
				var __task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "SetScheduleForVolumes", parameters); 	
				__task.ContinueWith((completed) => __logger.EndMark(__tag));
                return __task;
			}

			var logger = Profiling.WebPerformanceLogger.Current;
			string tag = (logger is Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
			logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.SetScheduleForVolumes()");
			var task = StartExecuteServiceCall<Replay.Core.Contracts.Agents.VolumeScheduleUpdateRequest>(t.BindByName(Uri, q), volumeScheduleUpdateRequest, "POST");
			task.ContinueWith((completed) => logger.EndMark(tag));
			return task; 						
		}				
		public void SetStorageConfiguration(string agentId, Replay.Core.Contracts.Agents.AgentProtectionStorageConfiguration storageConfiguration)
		{
#if CODEGENERATION
			return;
#else
						var t = new System.UriTemplate("{agentId}/setstorageConfiguration");

			NameValueCollection q = new NameValueCollection();
			q.Add("agentId", ParameterEncoder.Encode(agentId)); 

			var parameters = new List<object>();
			parameters.Add(agentId);
			parameters.Add(storageConfiguration);

			if (DoInMemoryCalls)
			{
				var __logger = Profiling.WebPerformanceLogger.Current;
				string Id = (__logger is Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				__logger.StartMark(Id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.SetStorageConfiguration()");
				ExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "SetStorageConfiguration", parameters);	
				__logger.EndMark(Id);
			}
			else
			{
				var logger = Profiling.WebPerformanceLogger.Current;
				string id = (logger is Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(id, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.SetStorageConfiguration()");
				ExecuteServiceCall<Replay.Core.Contracts.Agents.AgentProtectionStorageConfiguration>(t.BindByName(Uri, q), storageConfiguration, "POST");
				logger.EndMark(id);
			}					
#endif
		}

		public Task StartSetStorageConfiguration(string agentId, Replay.Core.Contracts.Agents.AgentProtectionStorageConfiguration storageConfiguration)
		{
			var t = new System.UriTemplate("{agentId}/setstorageConfiguration");

			NameValueCollection q = new NameValueCollection();
			q.Add("agentId", ParameterEncoder.Encode(agentId)); 

			var parameters = new List<object>();
			parameters.Add(agentId);
			parameters.Add(storageConfiguration);

			if (DoInMemoryCalls)
			{
				var __logger = Profiling.WebPerformanceLogger.Current;
				string __tag = (__logger is Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				__logger.StartMark(__tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.SetStorageConfiguration()");
				var __task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Agents.IAgentsManagement", "SetStorageConfiguration", parameters); 	
				__task.ContinueWith((completed) => __logger.EndMark(__tag));
                return __task;
			}

			var logger = Profiling.WebPerformanceLogger.Current;
			string tag = (logger is Profiling.WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
			logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Agents.IAgentsManagement.SetStorageConfiguration()");
			var task = StartExecuteServiceCall<Replay.Core.Contracts.Agents.AgentProtectionStorageConfiguration>(t.BindByName(Uri, q), storageConfiguration, "POST");
			task.ContinueWith((completed) => logger.EndMark(tag));
			return task; 						
		}				
	}
}
