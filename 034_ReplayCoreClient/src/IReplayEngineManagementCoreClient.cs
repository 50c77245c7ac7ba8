/*
 * Declares the client contract for managing a replay engine: reading and replacing its
 * configuration, listing its connections and closing one of them. Each remote operation comes as a
 * blocking call and a Start-prefixed variant returning a Task. The two reads also have Cached
 * forms that take a knownETag string and return a WCFClientBase.CachedResponse wrapper instead of
 * the bare value. ResetConnection takes no arguments and has no Task variant.
 */
using System;
using System.Threading.Tasks;
using Replay.Core.Contracts.ReplayEngine;
using WCFClientBase;
using System.ServiceModel;


namespace Replay.Core.Client
{
	public interface IReplayEngineManagementCoreClient
	{
		void ResetConnection();
		
		Replay.Core.Contracts.ReplayEngine.ReplayEngineConfiguration GetConfiguration();
		System.Threading.Tasks.Task<Replay.Core.Contracts.ReplayEngine.ReplayEngineConfiguration> StartGetConfiguration();
		WCFClientBase.CachedResponse<Replay.Core.Contracts.ReplayEngine.ReplayEngineConfiguration> CachedGetConfiguration(string knownETag);
		System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.ReplayEngine.ReplayEngineConfiguration>> StartCachedGetConfiguration(string knownETag);
		void SetConfiguration(Replay.Core.Contracts.ReplayEngine.ReplayEngineConfiguration configuration);
		System.Threading.Tasks.Task StartSetConfiguration(Replay.Core.Contracts.ReplayEngine.ReplayEngineConfiguration configuration);
		Replay.Core.Contracts.ReplayEngine.ReplayEngineConnectionInfoCollection GetConnections();
		System.Threading.Tasks.Task<Replay.Core.Contracts.ReplayEngine.ReplayEngineConnectionInfoCollection> StartGetConnections();
		WCFClientBase.CachedResponse<Replay.Core.Contracts.ReplayEngine.ReplayEngineConnectionInfoCollection> CachedGetConnections(string knownETag);
		System.Threading.Tasks.Task<WCFClientBase.CachedResponse<Replay.Core.Contracts.ReplayEngine.ReplayEngineConnectionInfoCollection>> StartCachedGetConnections(string knownETag);
		/// <summary>
		/// The id is typed as a string rather than a Guid or number, so callers must supply it
		/// already formatted as text.
		/// </summary>
		void CloseConnection(System.String id);
		System.Threading.Tasks.Task StartCloseConnection(System.String id);
	}
}
