/*
 * Client-side stubs for the replication-management operations that list repositories and push
 * settings to a paired core. Each operation comes in a blocking form and a Task-returning Start
 * form, and both share one shape. They build the route and argument list, read DoInMemoryCalls to
 * choose between a direct in-process dispatch by interface and method name and an HTTP PUT to a
 * URI bound against base.Uri, and wrap the call in a WebPerformanceLogger mark. No state is shared
 * between calls except the inherited client settings. Each call picks its own logger and mark id.
 */
namespace Replay.Core.Client
{
	using System;
	using WCFClientBase = global::WCFClientBase;
	using System.Threading.Tasks;
	using global::Replay.Profiling;


	// ReSharper disable InconsistentNaming

	public partial class /* IReplicationManagement */ ReplicationManagementCoreClient : global::WCFClientBase.ClientBase, global::Replay.Core.Client.IReplicationManagementCoreClient
	{
		/// <summary>
		/// Blocking form: takes no input and sends no request body. It returns whatever collection
		/// the chosen path yields. Both branches build the mark the same way, so the timing covers
		/// the same span whichever transport runs.
		/// </summary>
		public global::Replay.Core.Contracts.Repositories.RepositoryInfoCollection /* IReplicationManagement.GetAvailableRepositories() */ GetAvailableRepositories()
		{
			// The relative route is resolved against base.Uri only in the HTTP branch. The
			// template, parameter collection and argument list are also built in the in-memory
			// branch, which leaves the first two unused.
			var template = new System.UriTemplate("repositories");
			var parameters = new System.Collections.Specialized.NameValueCollection();
			// Positional payload for the in-memory dispatch. For this operation it stays empty
			// because the contract method has no parameters.
			var arguments = new System.Collections.Generic.List<object>();
		
			// DoInMemoryCalls is read once per call. Flipping it mid-call does not switch an
			// operation that has already started.
			if (DoInMemoryCalls)
			{                       
				var wpl =   WebPerformanceLogger.Current;
				// A fresh GUID string becomes the mark id only when the current logger is the
				// concrete WebPerformanceLoggerImplementation. For any other logger the id is
				// string.Empty, so ids are unique only for that implementation.
				string markId = wpl is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				// The category "WCF" and the contract-qualified method text label the mark.
				// StartMark and EndMark must receive the same markId to pair up.
				wpl.StartMark(markId, "WCF", @"Replay.Core.Contracts.Replication.IReplicationManagement.GetAvailableRepositories()"); 

				// The service is located by the interface name and method name strings, so these
				// must match the contract exactly. The arguments list stands in for the method's
				// parameters.
				var data = ExecuteInMemoryServiceCall<global::Replay.Core.Contracts.Repositories.RepositoryInfoCollection>("Replay.Core.Contracts.Replication.IReplicationManagement", "GetAvailableRepositories", arguments);

				// EndMark is reached only when the call returns. If the call throws, the exception
				// leaves the method before this line.
				wpl.EndMark(markId);
				
				return data;
			}
			else
			{
				var wpl =   WebPerformanceLogger.Current;
				string markId = wpl is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                wpl.StartMark(markId, "WCF", @"Replay.Core.Contracts.Replication.IReplicationManagement.GetAvailableRepositories()");

				Uri address = template.BindByName(base.Uri, parameters);

				// Even this read-only query goes out with the HTTP verb PUT. The single type
				// argument is the response type, and no request body is passed.
				var data = base.ExecuteServiceCall<global::Replay.Core.Contracts.Repositories.RepositoryInfoCollection>(address, "PUT");
				
				wpl.EndMark(markId); 

				return data;
			}
		}

		/// <summary>
		/// Non-blocking twin of GetAvailableRepositories. It returns the underlying call's task
		/// directly, so callers observe its result, fault or cancellation without the logging
		/// continuation in between.
		/// </summary>
		public Task</* IReplicationManagement.GetAvailableRepositories() */ global::Replay.Core.Contracts.Repositories.RepositoryInfoCollection> StartGetAvailableRepositories()
		{
			var template = new System.UriTemplate("repositories");
			var parameters = new System.Collections.Specialized.NameValueCollection();
			var arguments = new System.Collections.Generic.List<object>();
		
			if (DoInMemoryCalls)
			{               
				var wpl =   WebPerformanceLogger.Current;
				string markId = wpl is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				wpl.StartMark(markId, "WCF", @"Replay.Core.Contracts.Replication.IReplicationManagement.GetAvailableRepositories()");
			
				// The in-memory dispatch is started as a task with the same interface and method
				// strings the blocking form uses.
				Task<global::Replay.Core.Contracts.Repositories.RepositoryInfoCollection> inMemoryCallTask = base.StartExecuteInMemoryServiceCall<
					global::Replay.Core.Contracts.Repositories.RepositoryInfoCollection>
					(
						"Replay.Core.Contracts.Replication.IReplicationManagement",
						"GetAvailableRepositories",
						arguments
					);

				// ContinueWith with default options runs once the task finishes in any state:
				// result, fault or cancellation. The mark is therefore closed even when the call
				// fails. The lambda captures the wpl and markId chosen above, so the mark is ended
				// on the logger that started it.
				inMemoryCallTask.ContinueWith(t => 
				{
					wpl.EndMark(markId);
				} );
				
				// The original task is returned rather than the continuation. Awaiting it does not
				// wait for EndMark, and the continuation task itself is discarded.
				return inMemoryCallTask;
			}
			else
			{                                    
				var wpl =   WebPerformanceLogger.Current;
				string markId = wpl is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                wpl.StartMark(markId, "WCF", @"Replay.Core.Contracts.Replication.IReplicationManagement.GetAvailableRepositories()");

 
				// The address is bound when the task is started, so later changes to base.Uri do
				// not affect a call already in flight.
				Uri address = template.BindByName(base.Uri, parameters);
			
				Task<global::Replay.Core.Contracts.Repositories.RepositoryInfoCollection>  serviceCall = base.StartExecuteServiceCall<
					global::Replay.Core.Contracts.Repositories.RepositoryInfoCollection>(
											address,
											"PUT"
											);
				// Same completion hook as the in-memory branch. It runs whether the HTTP call
				// succeeds or faults.
				serviceCall.ContinueWith(t => 
				{
					wpl.EndMark(markId);
				} );

				return serviceCall;
			}
		}

		/// <summary>
		/// Takes a RemoteCoreSummaryInfo and uses the "availableRepositories" route. The coreInfo
		/// value travels as the in-memory argument or as the HTTP request body, never in the URI.
		/// </summary>
		public global::Replay.Core.Contracts.Repositories.RepositoryInfoCollection /* IReplicationManagement.GetAvailableRepositoriesByCoreInfo() */ GetAvailableRepositoriesByCoreInfo(global::Replay.Core.Contracts.Replication.RemoteCoreSummaryInfo coreInfo)
		{
			var template = new System.UriTemplate("availableRepositories");
			var parameters = new System.Collections.Specialized.NameValueCollection();
			var arguments = new System.Collections.Generic.List<object>();
			// This single entry lines up with the contract method's one parameter for the
			// name-based in-memory dispatch.
			arguments.Add(coreInfo);
			if (DoInMemoryCalls)
			{                       
				var wpl =   WebPerformanceLogger.Current;
				string markId = wpl is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				wpl.StartMark(markId, "WCF", @"Replay.Core.Contracts.Replication.IReplicationManagement.GetAvailableRepositoriesByCoreInfo()"); 

				// The dispatch name "GetAvailableRepositoriesByCoreInfo" must match the contract
				// member. Only the arguments list carries coreInfo on this path.
				var data = ExecuteInMemoryServiceCall<global::Replay.Core.Contracts.Repositories.RepositoryInfoCollection>("Replay.Core.Contracts.Replication.IReplicationManagement", "GetAvailableRepositoriesByCoreInfo", arguments);

				wpl.EndMark(markId);
				
				return data;
			}
			else
			{
				var wpl =   WebPerformanceLogger.Current;
				string markId = wpl is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                wpl.StartMark(markId, "WCF", @"Replay.Core.Contracts.Replication.IReplicationManagement.GetAvailableRepositoriesByCoreInfo()");

				Uri address = template.BindByName(base.Uri, parameters);

				
				// The two-type-argument overload takes the response type first and the body type
				// second. Here coreInfo is sent as the PUT body.
				var data = base.ExecuteServiceCall<global::Replay.Core.Contracts.Repositories.RepositoryInfoCollection, global::Replay.Core.Contracts.Replication.RemoteCoreSummaryInfo>(address, coreInfo, "PUT");
				
				wpl.EndMark(markId); 

				return data;
			}
		}

		/// <summary>
		/// Task form of the coreInfo lookup. It uses the same route, body and mark label as the
		/// blocking form, and the caller receives the underlying call task.
		/// </summary>
		public Task</* IReplicationManagement.GetAvailableRepositoriesByCoreInfo() */ global::Replay.Core.Contracts.Repositories.RepositoryInfoCollection> StartGetAvailableRepositoriesByCoreInfo(global::Replay.Core.Contracts.Replication.RemoteCoreSummaryInfo coreInfo)
		{
			var template = new System.UriTemplate("availableRepositories");
			var parameters = new System.Collections.Specialized.NameValueCollection();
			var arguments = new System.Collections.Generic.List<object>();
			arguments.Add(coreInfo);
			if (DoInMemoryCalls)
			{               
				var wpl =   WebPerformanceLogger.Current;
				string markId = wpl is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				wpl.StartMark(markId, "WCF", @"Replay.Core.Contracts.Replication.IReplicationManagement.GetAvailableRepositoriesByCoreInfo()");
			
				Task<global::Replay.Core.Contracts.Repositories.RepositoryInfoCollection> inMemoryCallTask = base.StartExecuteInMemoryServiceCall<
					global::Replay.Core.Contracts.Repositories.RepositoryInfoCollection>
					(
						"Replay.Core.Contracts.Replication.IReplicationManagement",
						"GetAvailableRepositoriesByCoreInfo",
						arguments
					);

				// Closes the mark after the in-memory task completes in any state, using the
				// captured logger and id.
				inMemoryCallTask.ContinueWith(t => 
				{
					wpl.EndMark(markId);
				} );
				
				return inMemoryCallTask;
			}
			else
			{                                    
				var wpl =   WebPerformanceLogger.Current;
				string markId = wpl is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                wpl.StartMark(markId, "WCF", @"Replay.Core.Contracts.Replication.IReplicationManagement.GetAvailableRepositoriesByCoreInfo()");

 
				Uri address = template.BindByName(base.Uri, parameters);
			
				// Unlike the parameterless operations, this overload passes coreInfo as a body
				// between the address and the verb.
				Task<global::Replay.Core.Contracts.Repositories.RepositoryInfoCollection>  serviceCall = base.StartExecuteServiceCall<
					global::Replay.Core.Contracts.Repositories.RepositoryInfoCollection, global::Replay.Core.Contracts.Replication.RemoteCoreSummaryInfo>(
											address,
											coreInfo,
											"PUT"
											);
				serviceCall.ContinueWith(t => 
				{
					wpl.EndMark(markId);
				} );

				return serviceCall;
			}
		}

		/// <summary>
		/// Blocking call on the "repositoriesSummaries" route. It yields
		/// RepositorySummaryInfoCollection rather than RepositoryInfoCollection and otherwise
		/// follows the parameterless pattern.
		/// </summary>
		public global::Replay.Core.Contracts.Repositories.RepositorySummaryInfoCollection /* IReplicationManagement.GetAvailableRepositoriesSummaries() */ GetAvailableRepositoriesSummaries()
		{
			var template = new System.UriTemplate("repositoriesSummaries");
			var parameters = new System.Collections.Specialized.NameValueCollection();
			var arguments = new System.Collections.Generic.List<object>();
		
			if (DoInMemoryCalls)
			{                       
				var wpl =   WebPerformanceLogger.Current;
				string markId = wpl is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				wpl.StartMark(markId, "WCF", @"Replay.Core.Contracts.Replication.IReplicationManagement.GetAvailableRepositoriesSummaries()"); 

				var data = ExecuteInMemoryServiceCall<global::Replay.Core.Contracts.Repositories.RepositorySummaryInfoCollection>("Replay.Core.Contracts.Replication.IReplicationManagement", "GetAvailableRepositoriesSummaries", arguments);

				wpl.EndMark(markId);
				
				return data;
			}
			else
			{
				var wpl =   WebPerformanceLogger.Current;
				string markId = wpl is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                wpl.StartMark(markId, "WCF", @"Replay.Core.Contracts.Replication.IReplicationManagement.GetAvailableRepositoriesSummaries()");

				Uri address = template.BindByName(base.Uri, parameters);

				// PUT with no body, typed on the summary collection so the response is read as
				// that type.
				var data = base.ExecuteServiceCall<global::Replay.Core.Contracts.Repositories.RepositorySummaryInfoCollection>(address, "PUT");
				
				wpl.EndMark(markId); 

				return data;
			}
		}

		/// <summary>
		/// Task form of the summaries query. It returns the call task itself, with mark completion
		/// attached as a side continuation.
		/// </summary>
		public Task</* IReplicationManagement.GetAvailableRepositoriesSummaries() */ global::Replay.Core.Contracts.Repositories.RepositorySummaryInfoCollection> StartGetAvailableRepositoriesSummaries()
		{
			var template = new System.UriTemplate("repositoriesSummaries");
			var parameters = new System.Collections.Specialized.NameValueCollection();
			var arguments = new System.Collections.Generic.List<object>();
		
			if (DoInMemoryCalls)
			{               
				var wpl =   WebPerformanceLogger.Current;
				string markId = wpl is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				wpl.StartMark(markId, "WCF", @"Replay.Core.Contracts.Replication.IReplicationManagement.GetAvailableRepositoriesSummaries()");
			
				Task<global::Replay.Core.Contracts.Repositories.RepositorySummaryInfoCollection> inMemoryCallTask = base.StartExecuteInMemoryServiceCall<
					global::Replay.Core.Contracts.Repositories.RepositorySummaryInfoCollection>
					(
						"Replay.Core.Contracts.Replication.IReplicationManagement",
						"GetAvailableRepositoriesSummaries",
						arguments
					);

				inMemoryCallTask.ContinueWith(t => 
				{
					wpl.EndMark(markId);
				} );
				
				return inMemoryCallTask;
			}
			else
			{                                    
				var wpl =   WebPerformanceLogger.Current;
				string markId = wpl is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                wpl.StartMark(markId, "WCF", @"Replay.Core.Contracts.Replication.IReplicationManagement.GetAvailableRepositoriesSummaries()");

 
				Uri address = template.BindByName(base.Uri, parameters);
			
				Task<global::Replay.Core.Contracts.Repositories.RepositorySummaryInfoCollection>  serviceCall = base.StartExecuteServiceCall<
					global::Replay.Core.Contracts.Repositories.RepositorySummaryInfoCollection>(
											address,
											"PUT"
											);
				serviceCall.ContinueWith(t => 
				{
					wpl.EndMark(markId);
				} );

				return serviceCall;
			}
		}

		/// <summary>
		/// Takes a RemoteCoreDescriptor and sends it whole, as the in-memory argument or as the PUT
		/// body. The fixed route has no template variables.
		/// </summary>
		public global::Replay.Core.Contracts.Repositories.RepositoryInfoCollection /* IReplicationManagement.GetRemoteCoreRepositories() */ GetRemoteCoreRepositories(global::Replay.Core.Contracts.Replication.RemoteCoreDescriptor descriptor)
		{
			// This route has no placeholders, so binding with an empty parameter collection just
			// appends the path to base.Uri.
			var template = new System.UriTemplate("cores/slave/repositories");
			var parameters = new System.Collections.Specialized.NameValueCollection();
			var arguments = new System.Collections.Generic.List<object>();
			arguments.Add(descriptor);
			if (DoInMemoryCalls)
			{                       
				var wpl =   WebPerformanceLogger.Current;
				string markId = wpl is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				wpl.StartMark(markId, "WCF", @"Replay.Core.Contracts.Replication.IReplicationManagement.GetRemoteCoreRepositories()"); 

				var data = ExecuteInMemoryServiceCall<global::Replay.Core.Contracts.Repositories.RepositoryInfoCollection>("Replay.Core.Contracts.Replication.IReplicationManagement", "GetRemoteCoreRepositories", arguments);

				wpl.EndMark(markId);
				
				return data;
			}
			else
			{
				var wpl =   WebPerformanceLogger.Current;
				string markId = wpl is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                wpl.StartMark(markId, "WCF", @"Replay.Core.Contracts.Replication.IReplicationManagement.GetRemoteCoreRepositories()");

				Uri address = template.BindByName(base.Uri, parameters);

				
				// The descriptor is the request body, and the response is read as
				// RepositoryInfoCollection.
				var data = base.ExecuteServiceCall<global::Replay.Core.Contracts.Repositories.RepositoryInfoCollection, global::Replay.Core.Contracts.Replication.RemoteCoreDescriptor>(address, descriptor, "PUT");
				
				wpl.EndMark(markId); 

				return data;
			}
		}

		/// <summary>
		/// Task form of the descriptor lookup, with identical routing and body handling.
		/// </summary>
		public Task</* IReplicationManagement.GetRemoteCoreRepositories() */ global::Replay.Core.Contracts.Repositories.RepositoryInfoCollection> StartGetRemoteCoreRepositories(global::Replay.Core.Contracts.Replication.RemoteCoreDescriptor descriptor)
		{
			var template = new System.UriTemplate("cores/slave/repositories");
			var parameters = new System.Collections.Specialized.NameValueCollection();
			var arguments = new System.Collections.Generic.List<object>();
			arguments.Add(descriptor);
			if (DoInMemoryCalls)
			{               
				var wpl =   WebPerformanceLogger.Current;
				string markId = wpl is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				wpl.StartMark(markId, "WCF", @"Replay.Core.Contracts.Replication.IReplicationManagement.GetRemoteCoreRepositories()");
			
				Task<global::Replay.Core.Contracts.Repositories.RepositoryInfoCollection> inMemoryCallTask = base.StartExecuteInMemoryServiceCall<
					global::Replay.Core.Contracts.Repositories.RepositoryInfoCollection>
					(
						"Replay.Core.Contracts.Replication.IReplicationManagement",
						"GetRemoteCoreRepositories",
						arguments
					);

				inMemoryCallTask.ContinueWith(t => 
				{
					wpl.EndMark(markId);
				} );
				
				return inMemoryCallTask;
			}
			else
			{                                    
				var wpl =   WebPerformanceLogger.Current;
				string markId = wpl is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                wpl.StartMark(markId, "WCF", @"Replay.Core.Contracts.Replication.IReplicationManagement.GetRemoteCoreRepositories()");

 
				Uri address = template.BindByName(base.Uri, parameters);
			
				Task<global::Replay.Core.Contracts.Repositories.RepositoryInfoCollection>  serviceCall = base.StartExecuteServiceCall<
					global::Replay.Core.Contracts.Repositories.RepositoryInfoCollection, global::Replay.Core.Contracts.Replication.RemoteCoreDescriptor>(
											address,
											descriptor,
											"PUT"
											);
				serviceCall.ContinueWith(t => 
				{
					wpl.EndMark(markId);
				} );

				return serviceCall;
			}
		}

		/// <summary>
		/// The slaveCoreId string goes into the URI path in the HTTP branch and is the sole
		/// in-memory argument. No body is sent.
		/// </summary>
		public global::Replay.Core.Contracts.Repositories.RepositoryInfoCollection /* IReplicationManagement.GetRemoteCoreRepositoriesForDemand() */ GetRemoteCoreRepositoriesForDemand(System.String slaveCoreId)
		{
			var template = new System.UriTemplate("cores/slaves/{slaveCoreId}/pairingdemand/repositories");
			var parameters = new System.Collections.Specialized.NameValueCollection();
			// The id is encoded with ParameterEncoder before binding into {slaveCoreId}. Only the
			// HTTP address sees the encoded form.
			parameters.Add("slaveCoreId", WCFClientBase.ParameterEncoder.Encode(slaveCoreId));
			var arguments = new System.Collections.Generic.List<object>();
			// The raw, unencoded id is what the in-memory dispatch receives. The two transports
			// therefore get different forms of the same value.
			arguments.Add(slaveCoreId);
			if (DoInMemoryCalls)
			{                       
				var wpl =   WebPerformanceLogger.Current;
				string markId = wpl is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				wpl.StartMark(markId, "WCF", @"Replay.Core.Contracts.Replication.IReplicationManagement.GetRemoteCoreRepositoriesForDemand()"); 

				var data = ExecuteInMemoryServiceCall<global::Replay.Core.Contracts.Repositories.RepositoryInfoCollection>("Replay.Core.Contracts.Replication.IReplicationManagement", "GetRemoteCoreRepositoriesForDemand", arguments);

				wpl.EndMark(markId);
				
				return data;
			}
			else
			{
				var wpl =   WebPerformanceLogger.Current;
				string markId = wpl is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                wpl.StartMark(markId, "WCF", @"Replay.Core.Contracts.Replication.IReplicationManagement.GetRemoteCoreRepositoriesForDemand()");

				Uri address = template.BindByName(base.Uri, parameters);

				// Because the id already lives in the bound path, this uses the bodyless overload.
				var data = base.ExecuteServiceCall<global::Replay.Core.Contracts.Repositories.RepositoryInfoCollection>(address, "PUT");
				
				wpl.EndMark(markId); 

				return data;
			}
		}

		/// <summary>
		/// Task form of the pairing-demand lookup. It encodes the id into the path the same way,
		/// and the in-memory branch again gets the raw string.
		/// </summary>
		public Task</* IReplicationManagement.GetRemoteCoreRepositoriesForDemand() */ global::Replay.Core.Contracts.Repositories.RepositoryInfoCollection> StartGetRemoteCoreRepositoriesForDemand(System.String slaveCoreId)
		{
			var template = new System.UriTemplate("cores/slaves/{slaveCoreId}/pairingdemand/repositories");
			var parameters = new System.Collections.Specialized.NameValueCollection();
			// This key must equal the template's {slaveCoreId} variable name for BindByName to
			// fill the segment.
			parameters.Add("slaveCoreId", WCFClientBase.ParameterEncoder.Encode(slaveCoreId));
			var arguments = new System.Collections.Generic.List<object>();
			arguments.Add(slaveCoreId);
			if (DoInMemoryCalls)
			{               
				var wpl =   WebPerformanceLogger.Current;
				string markId = wpl is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				wpl.StartMark(markId, "WCF", @"Replay.Core.Contracts.Replication.IReplicationManagement.GetRemoteCoreRepositoriesForDemand()");
			
				Task<global::Replay.Core.Contracts.Repositories.RepositoryInfoCollection> inMemoryCallTask = base.StartExecuteInMemoryServiceCall<
					global::Replay.Core.Contracts.Repositories.RepositoryInfoCollection>
					(
						"Replay.Core.Contracts.Replication.IReplicationManagement",
						"GetRemoteCoreRepositoriesForDemand",
						arguments
					);

				inMemoryCallTask.ContinueWith(t => 
				{
					wpl.EndMark(markId);
				} );
				
				return inMemoryCallTask;
			}
			else
			{                                    
				var wpl =   WebPerformanceLogger.Current;
				string markId = wpl is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                wpl.StartMark(markId, "WCF", @"Replay.Core.Contracts.Replication.IReplicationManagement.GetRemoteCoreRepositoriesForDemand()");

 
				Uri address = template.BindByName(base.Uri, parameters);
			
				Task<global::Replay.Core.Contracts.Repositories.RepositoryInfoCollection>  serviceCall = base.StartExecuteServiceCall<
					global::Replay.Core.Contracts.Repositories.RepositoryInfoCollection>(
											address,
											"PUT"
											);
				serviceCall.ContinueWith(t => 
				{
					wpl.EndMark(markId);
				} );

				return serviceCall;
			}
		}

		/// <summary>
		/// Returns nothing. slaveCoreId selects the path segment and coreSettingsRequest is the
		/// payload, so the HTTP branch splits the two inputs between URI and body.
		/// </summary>
		public void /* IReplicationManagement.UpdateSlaveCoreSettings() */ UpdateSlaveCoreSettings(System.String slaveCoreId, global::Replay.Core.Contracts.Replication.UpdateCoreSettingsRequest coreSettingsRequest)
		{
			var template = new System.UriTemplate("cores/slaves/{slaveCoreId}/settings");
			var parameters = new System.Collections.Specialized.NameValueCollection();
			parameters.Add("slaveCoreId", WCFClientBase.ParameterEncoder.Encode(slaveCoreId));
			var arguments = new System.Collections.Generic.List<object>();
			// Added in the same order as the method's parameters, id first and then the request,
			// for the in-memory dispatch.
			arguments.Add(slaveCoreId);
			arguments.Add(coreSettingsRequest);
			if (DoInMemoryCalls)
			{                       
				var wpl =   WebPerformanceLogger.Current;
				string markId = wpl is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				wpl.StartMark(markId, "WCF", @"Replay.Core.Contracts.Replication.IReplicationManagement.UpdateSlaveCoreSettings()"); 

				// The non-generic in-memory overload is used because the operation yields no
				// value.
				ExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.IReplicationManagement", "UpdateSlaveCoreSettings", arguments);

				wpl.EndMark(markId);

			}
			else
			{
				var wpl =   WebPerformanceLogger.Current;
				string markId = wpl is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                wpl.StartMark(markId, "WCF", @"Replay.Core.Contracts.Replication.IReplicationManagement.UpdateSlaveCoreSettings()");

				Uri address = template.BindByName(base.Uri, parameters);


				// Here the single type argument is the request type, matching the body passed, and
				// no result is read.
				base.ExecuteServiceCall<global::Replay.Core.Contracts.Replication.UpdateCoreSettingsRequest>(address, coreSettingsRequest, "PUT");
				
				wpl.EndMark(markId); 
			}
		}

		/// <summary>
		/// Returns a plain Task that completes with the call, carrying its fault or cancellation.
		/// </summary>
		public Task /* IReplicationManagement.UpdateSlaveCoreSettings() */ StartUpdateSlaveCoreSettings(System.String slaveCoreId, global::Replay.Core.Contracts.Replication.UpdateCoreSettingsRequest coreSettingsRequest)
		{
			var template = new System.UriTemplate("cores/slaves/{slaveCoreId}/settings");
			var parameters = new System.Collections.Specialized.NameValueCollection();
			parameters.Add("slaveCoreId", WCFClientBase.ParameterEncoder.Encode(slaveCoreId));
			var arguments = new System.Collections.Generic.List<object>();
			arguments.Add(slaveCoreId);
			arguments.Add(coreSettingsRequest);
			if (DoInMemoryCalls)
			{               
				var wpl =   WebPerformanceLogger.Current;
				string markId = wpl is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				wpl.StartMark(markId, "WCF", @"Replay.Core.Contracts.Replication.IReplicationManagement.UpdateSlaveCoreSettings()");
			
				// The non-generic start overload, because there is no result to type the task on.
				Task inMemoryCallTask = base.StartExecuteInMemoryServiceCall(
						"Replay.Core.Contracts.Replication.IReplicationManagement",
						"UpdateSlaveCoreSettings",
						arguments
					);

				inMemoryCallTask.ContinueWith(t => 
				{
					wpl.EndMark(markId);
				} );
				
				return inMemoryCallTask;
			}
			else
			{                                    
				var wpl =   WebPerformanceLogger.Current;
				string markId = wpl is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                wpl.StartMark(markId, "WCF", @"Replay.Core.Contracts.Replication.IReplicationManagement.UpdateSlaveCoreSettings()");

 
				Uri address = template.BindByName(base.Uri, parameters);
			
				// The request goes as the PUT body, and the id sits only in the bound address.
				Task  serviceCall = base.StartExecuteServiceCall<
					global::Replay.Core.Contracts.Replication.UpdateCoreSettingsRequest>(
											address,
											coreSettingsRequest,
											"PUT"
											);
				// Ends the mark after the update task finishes in any state. The returned task
				// does not include this continuation.
				serviceCall.ContinueWith(t => 
				{
					wpl.EndMark(markId);
				} );

				return serviceCall;
			}
		}

	}


	// ReSharper restore InconsistentNaming
}
