/*
 * Sends replication pairing and core-removal requests for the IReplicationManagement contract,
 * each in a blocking form and a Task-returning Start form. Every method describes the same call
 * twice: a URI template with encoded name/value bindings for the HTTP path, and a positional
 * argument list for the in-memory path. The DoInMemoryCalls flag picks which one runs. Each call
 * is bracketed by a WebPerformanceLogger mark, ended right after blocking calls or in a
 * continuation for Start calls. The two cached readers skip the in-memory branch, go straight to
 * HTTP and pass along a caller-supplied ETag.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading.Tasks;

using WCFClientBase;

using Replay.Core.Contracts;
using Replay.Core.Contracts.Replication;
using Replay.Core.Contracts.Replication.Pairing;

using Microsoft.Http;
using Replay.Profiling;

namespace Replay.Core.Client
{
	public partial class ReplicationManagementCoreClient : ClientBase, IReplicationManagementCoreClient
	{
		#region StartDemandPairing

		/// <summary>
		/// Posts a pairing demand and yields a Guid. The in-memory route dispatches to the contract
		/// operation named DemandPairing, not StartDemandPairing, so the service name string and
		/// the client method name differ here.
		/// </summary>
		public Task<Guid> StartDemandPairing( RemoteCoreReplicationPairingDemand descriptor )
		{
			// The template has no placeholders, so the parameters collection stays empty and
			// BindByName only joins the relative path onto Uri.
			UriTemplate template = new UriTemplate( "cores/pairing/demand" );
			NameValueCollection parameters = new NameValueCollection();

			List<object> methodParameters = new List<object>();
			methodParameters.Add( descriptor );

			// Only one branch runs. The in-memory route uses methodParameters and the operation
			// name; the HTTP route uses template, parameters and the verb. Both lists are still
			// built before the check.
			if ( DoInMemoryCalls )
			{
				var weblogger = WebPerformanceLogger.Current;
				// A fresh GUID string becomes the mark key only when the current logger is the
				// concrete WebPerformanceLoggerImplementation; any other logger gets string.Empty.
				// StartMark and EndMark below must receive the same mark value to pair up.
				string mark = weblogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				// The "WCF" category and the fully qualified contract operation name label the
				// timing entry. Every variant of an operation, sync, async or cached, uses the
				// same label.
				weblogger.StartMark( mark, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.DemandPairing()" );
				var task = StartExecuteInMemoryServiceCall<Guid>( "Replay.Core.Contracts.Replication.IReplicationManagement", "DemandPairing", methodParameters );
				// ContinueWith without options fires whether the task succeeds, faults or is
				// cancelled, so the mark is closed on every outcome. The original task, not the
				// continuation, is returned, so callers see the service result and do not wait for
				// EndMark.
				task.ContinueWith( _task => { weblogger.EndMark( mark ); return; } );
				return task;
			}
			else
			{
				var weblogger = WebPerformanceLogger.Current;
				string mark = weblogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				weblogger.StartMark( mark, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.DemandPairing()" );
				// The descriptor goes as the POST body, typed by the second generic argument. The
				// Guid response type is the first.
				var task = StartExecuteServiceCall<Guid, RemoteCoreReplicationPairingDemand>( template.BindByName( Uri, parameters ), descriptor, "POST" );
				task.ContinueWith( _task => { weblogger.EndMark( mark ); return; } );
				return task;
			}
		}
		#endregion
		#region AddAgentsByDemand

		/// <summary>
		/// Blocking form: returns the Guid once the call finishes. coreId selects the target core
		/// in the path, and addAgentsDemand is the request body.
		/// </summary>
		public Guid AddAgentsByDemand( string coreId, AddAgentsDemand addAgentsDemand )
		{
			UriTemplate template = new UriTemplate( "cores/{coreId}/agents/demand" );
			NameValueCollection parameters = new NameValueCollection();
			// coreId is encoded before binding into the {coreId} path segment so that reserved
			// characters cannot split or alter the path. The in-memory list below receives the
			// raw, unencoded value instead.
			parameters.Add( "coreId", ParameterEncoder.Encode( coreId ) );

			List<object> methodParameters = new List<object>();
			// The order here must match the parameter order of the contract operation: coreId
			// first, then the demand. The in-memory dispatcher receives the arguments by position,
			// not by name.
			methodParameters.Add( coreId );
			methodParameters.Add( addAgentsDemand );

			if ( DoInMemoryCalls )
			{
				var weblogger = WebPerformanceLogger.Current;
				string mark = weblogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				weblogger.StartMark( mark, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.AddAgentsByDemand()" );
				// EndMark runs only after the synchronous call returns, so the mark covers the
				// whole round trip. The same holds for the HTTP branch below.
				var data = ExecuteInMemoryServiceCall<Guid>( "Replay.Core.Contracts.Replication.IReplicationManagement", "AddAgentsByDemand", methodParameters );
				weblogger.EndMark( mark );
				return data;
			}
			else
			{
				var weblogger = WebPerformanceLogger.Current;
				string mark = weblogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				weblogger.StartMark( mark, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.AddAgentsByDemand()" );
				// Same relative path as StartAddAgentsByDemand; only the blocking
				// ExecuteServiceCall differs. If coreId is "core 1", the encoded value fills the
				// segment, giving cores/<encoded>/agents/demand.
				Guid data = ExecuteServiceCall<Guid, AddAgentsDemand>( template.BindByName( Uri, parameters ), addAgentsDemand, "POST" );
				weblogger.EndMark( mark );
				return data;
			}
		}

		/// <summary>
		/// Task form of AddAgentsByDemand. It builds the same template, bindings and argument list
		/// and returns the service task directly.
		/// </summary>
		public Task<Guid> StartAddAgentsByDemand( string coreId, AddAgentsDemand addAgentsDemand )
		{
			UriTemplate template = new UriTemplate( "cores/{coreId}/agents/demand" );
			NameValueCollection parameters = new NameValueCollection();
			parameters.Add( "coreId", ParameterEncoder.Encode( coreId ) );

			List<object> methodParameters = new List<object>();
			methodParameters.Add( coreId );
			methodParameters.Add( addAgentsDemand );

			if ( DoInMemoryCalls )
			{
				var weblogger = WebPerformanceLogger.Current;
				string mark = weblogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				weblogger.StartMark( mark, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.AddAgentsByDemand()" );
				var task = StartExecuteInMemoryServiceCall<Guid>( "Replay.Core.Contracts.Replication.IReplicationManagement", "AddAgentsByDemand", methodParameters );
				task.ContinueWith( _task => { weblogger.EndMark( mark ); return; } );
				return task;
			}
			else
			{
				var weblogger = WebPerformanceLogger.Current;
				string mark = weblogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				weblogger.StartMark( mark, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.AddAgentsByDemand()" );
				var task = StartExecuteServiceCall<Guid, AddAgentsDemand>( template.BindByName( Uri, parameters ), addAgentsDemand, "POST" );
				task.ContinueWith( _task => { weblogger.EndMark( mark ); return; } );
				return task;
			}
		}
		#endregion
		#region DeletePairing

		/// <summary>
		/// Removes a pairing with no return value. deleteRecoveryPoints is a string, not a bool, so
		/// the caller's text is encoded and sent as is.
		/// </summary>
		public void DeletePairing( string coreId, string deleteRecoveryPoints )
		{
			// The query value is bound by name like the path segment. With coreId "c1" and
			// deleteRecoveryPoints "true", binding yields
			// cores/c1/pairing?deleteRecoveryPoints=true relative to Uri.
			UriTemplate template = new UriTemplate( "cores/{coreId}/pairing?deleteRecoveryPoints={deleteRecoveryPoints}" );
			NameValueCollection parameters = new NameValueCollection();
			parameters.Add( "coreId", ParameterEncoder.Encode( coreId ) );
			// The template uses both names, so both entries must be present for BindByName to fill
			// the path and the query.
			parameters.Add( "deleteRecoveryPoints", ParameterEncoder.Encode( deleteRecoveryPoints ) );

			List<object> methodParameters = new List<object>();
			methodParameters.Add( coreId );
			// The contract operation takes coreId and then deleteRecoveryPoints; this order must
			// match it.
			methodParameters.Add( deleteRecoveryPoints );

			if ( DoInMemoryCalls )
			{
				var weblogger = WebPerformanceLogger.Current;
				string mark = weblogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				weblogger.StartMark( mark, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.DeletePairing()" );
				ExecuteInMemoryServiceCall( "Replay.Core.Contracts.Replication.IReplicationManagement", "DeletePairing", methodParameters );
				weblogger.EndMark( mark );
			}
			else
			{
				var weblogger = WebPerformanceLogger.Current;
				string mark = weblogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				weblogger.StartMark( mark, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.DeletePairing()" );
				// A DELETE with no body: everything the service needs travels in the bound URI.
				ExecuteServiceCall( template.BindByName( Uri, parameters ), "DELETE" );
				weblogger.EndMark( mark );
			}
		}
		/// <summary>
		/// Task form of DeletePairing. It returns a non-generic Task, so callers only observe
		/// completion or failure.
		/// </summary>
		public Task StartDeletePairing( string coreId, string deleteRecoveryPoints )
		{
			UriTemplate template = new UriTemplate( "cores/{coreId}/pairing?deleteRecoveryPoints={deleteRecoveryPoints}" );
			NameValueCollection parameters = new NameValueCollection();
			parameters.Add( "coreId", ParameterEncoder.Encode( coreId ) );
			parameters.Add( "deleteRecoveryPoints", ParameterEncoder.Encode( deleteRecoveryPoints ) );

			List<object> methodParameters = new List<object>();
			methodParameters.Add( coreId );
			methodParameters.Add( deleteRecoveryPoints );

			if ( DoInMemoryCalls )
			{
				var weblogger = WebPerformanceLogger.Current;
				string mark = weblogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				weblogger.StartMark( mark, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.DeletePairing()" );
				var task = StartExecuteInMemoryServiceCall( "Replay.Core.Contracts.Replication.IReplicationManagement", "DeletePairing", methodParameters );
				// The mark is closed on the continuation, so timing ends when the in-memory task
				// completes, not when this method returns.
				task.ContinueWith( _task => { weblogger.EndMark( mark ); return; } );
				return task;
			}
			else
			{
				var weblogger = WebPerformanceLogger.Current;
				string mark = weblogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				weblogger.StartMark( mark, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.DeletePairing()" );
				// The non-generic StartExecuteServiceCall is used because DELETE yields no
				// payload.
				var task = StartExecuteServiceCall( template.BindByName( Uri, parameters ), "DELETE" );
				task.ContinueWith( _task => { weblogger.EndMark( mark ); return; } );
				return task;
			}
		}
		#endregion
		#region DeleteSlaveCore

		/// <summary>
		/// Removes a core under the slaves collection, addressed by id alone. Unlike the pairing
		/// and master deletes, it takes no recovery-point argument.
		/// </summary>
		public void DeleteSlaveCore( string coreId )
		{
			// Top-level slaves/{coreId} path, not nested under cores/.
			UriTemplate template = new UriTemplate( "slaves/{coreId}" );
			NameValueCollection parameters = new NameValueCollection();
			parameters.Add( "coreId", ParameterEncoder.Encode( coreId ) );

			List<object> methodParameters = new List<object>();
			methodParameters.Add( coreId );

			if ( DoInMemoryCalls )
			{
				var weblogger = WebPerformanceLogger.Current;
				string mark = weblogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				weblogger.StartMark( mark, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.DeleteSlaveCore()" );
				ExecuteInMemoryServiceCall( "Replay.Core.Contracts.Replication.IReplicationManagement", "DeleteSlaveCore", methodParameters );
				weblogger.EndMark( mark );
			}
			else
			{
				var weblogger = WebPerformanceLogger.Current;
				string mark = weblogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				weblogger.StartMark( mark, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.DeleteSlaveCore()" );
				ExecuteServiceCall( template.BindByName( Uri, parameters ), "DELETE" );
				weblogger.EndMark( mark );
			}
		}
		/// <summary>
		/// Task form of DeleteSlaveCore, with the same URI, argument list and mark handling.
		/// </summary>
		public Task StartDeleteSlaveCore( string coreId )
		{
			UriTemplate template = new UriTemplate( "slaves/{coreId}" );
			NameValueCollection parameters = new NameValueCollection();
			parameters.Add( "coreId", ParameterEncoder.Encode( coreId ) );

			List<object> methodParameters = new List<object>();
			methodParameters.Add( coreId );

			if ( DoInMemoryCalls )
			{
				var weblogger = WebPerformanceLogger.Current;
				string mark = weblogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				weblogger.StartMark( mark, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.DeleteSlaveCore()" );
				var task = StartExecuteInMemoryServiceCall( "Replay.Core.Contracts.Replication.IReplicationManagement", "DeleteSlaveCore", methodParameters );
				task.ContinueWith( _task => { weblogger.EndMark( mark ); return; } );
				return task;
			}
			else
			{
				var weblogger = WebPerformanceLogger.Current;
				string mark = weblogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				weblogger.StartMark( mark, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.DeleteSlaveCore()" );
				var task = StartExecuteServiceCall( template.BindByName( Uri, parameters ), "DELETE" );
				task.ContinueWith( _task => { weblogger.EndMark( mark ); return; } );
				return task;
			}
		}
		#endregion
		#region DeleteMasterCore

		/// <summary>
		/// Removes a master core by id, with the same deleteRecoveryPoints query string that
		/// DeletePairing uses.
		/// </summary>
		public void DeleteMasterCore( string coreId, string deleteRecoveryPoints )
		{
			// Only the leading masters/{coreId} segment differs from the pairing delete; the query
			// binding works the same way.
			UriTemplate template = new UriTemplate( "masters/{coreId}?deleteRecoveryPoints={deleteRecoveryPoints}" );
			NameValueCollection parameters = new NameValueCollection();
			parameters.Add( "coreId", ParameterEncoder.Encode( coreId ) );
			parameters.Add( "deleteRecoveryPoints", ParameterEncoder.Encode( deleteRecoveryPoints ) );

			List<object> methodParameters = new List<object>();
			methodParameters.Add( coreId );
			methodParameters.Add( deleteRecoveryPoints );

			if ( DoInMemoryCalls )
			{
				var weblogger = WebPerformanceLogger.Current;
				string mark = weblogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				weblogger.StartMark( mark, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.DeleteMasterCore()" );
				ExecuteInMemoryServiceCall( "Replay.Core.Contracts.Replication.IReplicationManagement", "DeleteMasterCore", methodParameters );
				weblogger.EndMark( mark );
			}
			else
			{
				var weblogger = WebPerformanceLogger.Current;
				string mark = weblogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				weblogger.StartMark( mark, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.DeleteMasterCore()" );
				ExecuteServiceCall( template.BindByName( Uri, parameters ), "DELETE" );
				weblogger.EndMark( mark );
			}
		}
		/// <summary>
		/// Task form of DeleteMasterCore, returning the service task so callers can await
		/// completion.
		/// </summary>
		public Task StartDeleteMasterCore( string coreId, string deleteRecoveryPoints )
		{
			UriTemplate template = new UriTemplate( "masters/{coreId}?deleteRecoveryPoints={deleteRecoveryPoints}" );
			NameValueCollection parameters = new NameValueCollection();
			parameters.Add( "coreId", ParameterEncoder.Encode( coreId ) );
			parameters.Add( "deleteRecoveryPoints", ParameterEncoder.Encode( deleteRecoveryPoints ) );

			List<object> methodParameters = new List<object>();
			methodParameters.Add( coreId );
			methodParameters.Add( deleteRecoveryPoints );

			if ( DoInMemoryCalls )
			{
				var weblogger = WebPerformanceLogger.Current;
				string mark = weblogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				weblogger.StartMark( mark, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.DeleteMasterCore()" );
				var task = StartExecuteInMemoryServiceCall( "Replay.Core.Contracts.Replication.IReplicationManagement", "DeleteMasterCore", methodParameters );
				task.ContinueWith( _task => { weblogger.EndMark( mark ); return; } );
				return task;
			}
			else
			{
				var weblogger = WebPerformanceLogger.Current;
				string mark = weblogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				weblogger.StartMark( mark, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.DeleteMasterCore()" );
				var task = StartExecuteServiceCall( template.BindByName( Uri, parameters ), "DELETE" );
				task.ContinueWith( _task => { weblogger.EndMark( mark ); return; } );
				return task;
			}
		}
		#endregion
		#region GetPendingPairingRequests

		/// <summary>
		/// Fetches the full collection of pending pairing requests with GET and no arguments.
		/// </summary>
		public PendingReplicationPairingRequestCollection GetPendingPairingRequests(  )
		{
			UriTemplate template = new UriTemplate( "requests/pending" );
			// Both collections stay empty because neither the path nor the contract operation
			// takes arguments. The in-memory call still needs an argument list, even an empty one.
			NameValueCollection parameters = new NameValueCollection();

			List<object> methodParameters = new List<object>();

			if ( DoInMemoryCalls )
			{
				var weblogger = WebPerformanceLogger.Current;
				string mark = weblogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				weblogger.StartMark( mark, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetPendingPairingRequests()" );
				var data = ExecuteInMemoryServiceCall<PendingReplicationPairingRequestCollection>( "Replay.Core.Contracts.Replication.IReplicationManagement", "GetPendingPairingRequests", methodParameters );
				weblogger.EndMark( mark );
				return data;
			}
			else
			{
				var weblogger = WebPerformanceLogger.Current;
				string mark = weblogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				weblogger.StartMark( mark, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetPendingPairingRequests()" );
				// The single-type-argument ExecuteServiceCall overload sends no body and
				// deserializes the response into the collection type.
				PendingReplicationPairingRequestCollection data = ExecuteServiceCall<PendingReplicationPairingRequestCollection>( template.BindByName( Uri, parameters ), "GET" );
				weblogger.EndMark( mark );
				return data;
			}
		}

		/// <summary>
		/// Task form of GetPendingPairingRequests, with the same empty bindings and argument list.
		/// </summary>
		public Task<PendingReplicationPairingRequestCollection> StartGetPendingPairingRequests()
		{
			UriTemplate template = new UriTemplate( "requests/pending" );
			NameValueCollection parameters = new NameValueCollection();

			List<object> methodParameters = new List<object>();

			if ( DoInMemoryCalls )
			{
				var weblogger = WebPerformanceLogger.Current;
				string mark = weblogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				weblogger.StartMark( mark, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetPendingPairingRequests()" );
				var task = StartExecuteInMemoryServiceCall<PendingReplicationPairingRequestCollection>( "Replay.Core.Contracts.Replication.IReplicationManagement", "GetPendingPairingRequests", methodParameters );
				task.ContinueWith( _task => { weblogger.EndMark( mark ); return; } );
				return task;
			}
			else
			{
				var weblogger = WebPerformanceLogger.Current;
				string mark = weblogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				weblogger.StartMark( mark, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetPendingPairingRequests()" );
				var task = StartExecuteServiceCall<PendingReplicationPairingRequestCollection>( template.BindByName( Uri, parameters ), "GET" );
				task.ContinueWith( _task => { weblogger.EndMark( mark ); return; } );
				return task;
			}
		}

		/// <summary>
		/// Always takes the HTTP route; DoInMemoryCalls is not checked. knownETag goes to the
		/// ExecuteServiceCall overload that returns a CachedResponse wrapper rather than the bare
		/// collection.
		/// </summary>
		public WCFClientBase.CachedResponse<PendingReplicationPairingRequestCollection> CachedGetPendingPairingRequests( string knownETag )
		{
			UriTemplate template = new UriTemplate( "requests/pending" );
			NameValueCollection parameters = new NameValueCollection();

			List<object> methodParameters = new List<object>();

			var weblogger = WebPerformanceLogger.Current;
			string mark = weblogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			weblogger.StartMark( mark, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetPendingPairingRequests()" );
			// The timing label matches the uncached read, so cached and uncached fetches are
			// logged under one operation name.
			WCFClientBase.CachedResponse<PendingReplicationPairingRequestCollection> data = ExecuteServiceCall<PendingReplicationPairingRequestCollection>( template.BindByName( Uri, parameters ), "GET", knownETag );
			weblogger.EndMark( mark );
			return data;
		}

		/// <summary>
		/// Task form of the cached read. It also bypasses the in-memory route and returns the
		/// CachedResponse-producing task.
		/// </summary>
		public Task<WCFClientBase.CachedResponse<PendingReplicationPairingRequestCollection>> StartCachedGetPendingPairingRequests( string knownETag )
		{
			UriTemplate template = new UriTemplate( "requests/pending" );
			NameValueCollection parameters = new NameValueCollection();

			List<object> methodParameters = new List<object>();

			var weblogger = WebPerformanceLogger.Current;
			string mark = weblogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			weblogger.StartMark( mark, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetPendingPairingRequests()" );
			var task = StartExecuteServiceCall<PendingReplicationPairingRequestCollection>( template.BindByName( Uri, parameters ), "GET", knownETag );
			// As in the other Start methods, the mark ends in a continuation, and the caller
			// receives the original task.
			task.ContinueWith( _task => { weblogger.EndMark( mark ); return; } );
			return task;
		}
		#endregion
		#region GetPendingPairingRequest

		/// <summary>
		/// Fetches one pending pairing request by its id. It is blocking only and shares the
		/// in-memory and HTTP split of the other readers.
		/// </summary>
		public PendingReplicationPairingRequest GetPendingPairingRequest( string requestId )
		{
			// This path sits under requests/pairing/pending, not the requests/pending path used
			// for the collection, so the two cannot be derived from each other.
			UriTemplate template = new UriTemplate( "requests/pairing/pending/{requestId}" );
			NameValueCollection parameters = new NameValueCollection();
			parameters.Add( "requestId", ParameterEncoder.Encode( requestId ) );

			List<object> methodParameters = new List<object>();
			// The raw requestId goes to the in-memory call, while the HTTP binding above uses the
			// encoded form.
			methodParameters.Add( requestId );

			if ( DoInMemoryCalls )
			{
				var weblogger = WebPerformanceLogger.Current;
				string mark = weblogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				weblogger.StartMark( mark, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetPendingPairingRequest()" );
				var data = ExecuteInMemoryServiceCall<PendingReplicationPairingRequest>( "Replay.Core.Contracts.Replication.IReplicationManagement", "GetPendingPairingRequest", methodParameters );
				weblogger.EndMark( mark );
				return data;
			}
			else
			{
				var weblogger = WebPerformanceLogger.Current;
				string mark = weblogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				weblogger.StartMark( mark, "WCF", "Replay.Core.Contracts.Replication.IReplicationManagement.GetPendingPairingRequest()" );
				// GET with the requestId bound into the last path segment, deserialized into a
				// single PendingReplicationPairingRequest.
				PendingReplicationPairingRequest data = ExecuteServiceCall<PendingReplicationPairingRequest>( template.BindByName( Uri, parameters ), "GET" );
				weblogger.EndMark( mark );
				return data;
			}
		}
		#endregion
	}
}
