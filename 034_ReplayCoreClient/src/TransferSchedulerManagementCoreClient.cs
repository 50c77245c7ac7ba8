/*
 * Exposes the transfer-scheduler management operations as client methods that either dispatch to
 * an in-process service by interface and method name, or send HTTP requests under the
 * xfer/schedule/ base address. Each operation has a blocking form and a Start form that returns a
 * Task, and each read also has Cached forms that pass a known ETag and always go over HTTP. Every
 * method first builds three things: a UriTemplate route, a collection of encoded route values, and
 * an ordered list of raw arguments. It then picks its path from DoInMemoryCalls, which is set once
 * at construction. Each call is bracketed by StartMark and EndMark on the current
 * WebPerformanceLogger under a tag created for that call.
 */
namespace Replay.Core.Client
{
	using System;
	using System.Collections.Generic;
	using System.Collections.Specialized;
	using System.ServiceModel;
	using System.Threading.Tasks;

	using Replay.Core.Contracts.Agents;
	using Replay.Core.Contracts.Transfer;
	using Replay.Core.Contracts.Transfer.TransferSchedule.Templates;
	using Replay.Profiling;
	using WCFClientBase;

	/// <summary>
	/// Declares no fields of its own; its behaviour comes from the base address and the two flags
	/// given to the internal constructor, so only code in this assembly can create it.
	/// </summary>
	public class TransferSchedulerManagementCoreClient : ClientBase, ITransferSchedulerManagementCoreClient
	{
		internal TransferSchedulerManagementCoreClient( IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest ) : base(clientProxy, new Uri(uri, "xfer/schedule/"))
		{
			// Read by every non-Cached method to choose in-memory dispatch over HTTP; the Cached
			// methods do not consult it and always use HTTP.
			this.DoInMemoryCalls = doInMemoryCalls;
			this.IncludeTimestampIntoRequest = includeTimestampIntoRequest;
		}

		/// <summary>
		/// Resets the connection for the schedule base address held in this.Uri, which already
		/// includes xfer/schedule/, rather than for the raw address given to the constructor.
		/// </summary>
		public void ResetConnection()
		{
			ResetConnection( this.Uri );
		}

		#region GetAgentConfiguration
		/// <summary>
		/// Fetches an agent's transfer configuration with GET on {agentId}/config, or through the
		/// in-process GetAgentConfiguration with the raw agentId as its only argument. Both paths
		/// return the AgentTransferConfiguration directly, with no ETag wrapper.
		/// </summary>
		public AgentTransferConfiguration GetAgentConfiguration( string agentId )
		{
			// This path is shared with SetAgentConfiguration; only the HTTP verb, GET here and PUT
			// there, tells a read from a write.
			var uriTemplate = new UriTemplate("{agentId}/config");
			var parameters   = new NameValueCollection();
			// The URL gets the encoded form of the identifier, while the argument list below keeps
			// the raw string, so the two paths see different values whenever encoding changes it.
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			// Arguments go into the list in the same order as this method's own parameters, and
			// the list is what the in-memory dispatch receives.
			var callParameterList = new List<object>();
			callParameterList.Add(agentId);

			// Decided per call from the flag fixed at construction. Both branches record the same
			// mark name, so a timing label does not reveal which transport served the call.
			if ( DoInMemoryCalls )
			{
				var logger = WebPerformanceLogger.Current;
				// Only a WebPerformanceLoggerImplementation gets a fresh GUID string per call,
				// which keeps marks of overlapping calls apart. Any other logger receives
				// String.Empty on every call.
				var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				// The mark name is the fully qualified contract method followed by (), and it is
				// the same string whichever transport is chosen.
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.GetAgentConfiguration()");
				// Dispatch is by interface-name and method-name strings, so renaming the contract
				// method means changing these literals as well.
				var retVal = this.ExecuteInMemoryServiceCall<AgentTransferConfiguration>("Replay.Core.Contracts.Transfer.ITransferSchedulerManagement", "GetAgentConfiguration", callParameterList);
				// Closes the mark with the tag it was opened with, so the tag created above is
				// what pairs the two calls.
				logger.EndMark(tag);
				return retVal;
			}
			else
			{
				var logger = WebPerformanceLogger.Current;
				var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.GetAgentConfiguration()");
				// BindByName places the route under this.Uri and fills {agentId} from the encoded
				// collection, giving the schedule base address, then the agent segment, then
				// /config.
				var retVal = this.ExecuteServiceCall<AgentTransferConfiguration>( uriTemplate.BindByName(this.Uri, parameters), "GET");
				logger.EndMark(tag);
				return retVal;
			}
		}
		#endregion GetAgentConfiguration

		#region StartGetAgentConfiguration
		/// <summary>
		/// Asynchronous form of GetAgentConfiguration. It opens the mark at once, starts the call,
		/// and returns the call's own task, leaving a continuation to close the mark when that task
		/// finishes.
		/// </summary>
		public Task<AgentTransferConfiguration> StartGetAgentConfiguration( string agentId )
		{
			var uriTemplate = new UriTemplate("{agentId}/config");
			var parameters   = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			var callParameterList = new List<object>();
			callParameterList.Add(agentId);

			if ( DoInMemoryCalls )
			{
				// Held in a local so the continuation ends the mark on this same logger instance,
				// even if WebPerformanceLogger.Current has changed by the time the task completes.
				var performanceLogger = WebPerformanceLogger.Current;
				var tag               = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.GetAgentConfiguration()");
				try
				{
					var startCallTask = this.StartExecuteInMemoryServiceCall<AgentTransferConfiguration>("Replay.Core.Contracts.Transfer.ITransferSchedulerManagement", "GetAgentConfiguration", callParameterList);
					// The continuation has no options, so it runs whether the task succeeds,
					// faults or is cancelled. Its own task is discarded, so a caller awaiting the
					// returned task has no ordering guarantee relative to EndMark.
					startCallTask.ContinueWith(t =>
					{
						performanceLogger.EndMark(tag);
					});
					// Returning the original task rather than the continuation hands its result or
					// exception straight to the caller.
					return startCallTask;
				}
				finally
				{
				}
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag               = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.GetAgentConfiguration()");
				try
				{
					// Starts the GET on the bound route. The mark stays open until the
					// continuation above runs on completion.
					var startCallTask = this.StartExecuteServiceCall<AgentTransferConfiguration>( uriTemplate.BindByName(this.Uri, parameters), "GET");
					startCallTask.ContinueWith(t =>
					{
						performanceLogger.EndMark(tag);
					});
					return startCallTask;
				}
				finally
				{
				}
			}
		}
		#endregion StartGetAgentConfiguration

		#region CachedGetAgentConfiguration
		/// <summary>
		/// Conditional read of the same config route: the caller's knownETag goes with the GET, and
		/// the result comes back wrapped in CachedResponse. There is no in-memory branch, so this
		/// goes over HTTP even when DoInMemoryCalls is set.
		/// </summary>
		public CachedResponse<AgentTransferConfiguration> CachedGetAgentConfiguration( string agentId, string knownETag )
		{
			var uriTemplate = new UriTemplate("{agentId}/config");
			var parameters   = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			var callParameterList = new List<object>();
			callParameterList.Add(agentId);

			var logger = WebPerformanceLogger.Current;
			var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			// Recorded under the plain GetAgentConfiguration name, so cached and uncached reads of
			// this route share one timing label.
			logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.GetAgentConfiguration()");
			// The overload that takes an ETag yields CachedResponse<T> rather than T. What that
			// wrapper holds when nothing has changed is decided by that overload, not by this
			// method.
			var retVal = this.ExecuteServiceCall<AgentTransferConfiguration>( uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
			logger.EndMark(tag);
			return retVal;
		}
		#endregion CachedGetAgentConfiguration

		#region StartCachedGetAgentConfiguration
		/// <summary>
		/// Task-returning form of the cached config read. Like its blocking twin it has only the
		/// HTTP path, and the mark is closed by a continuation once the task completes.
		/// </summary>
		public Task<CachedResponse<AgentTransferConfiguration>> StartCachedGetAgentConfiguration( string agentId, string knownETag )
		{
			var uriTemplate = new UriTemplate("{agentId}/config");
			var parameters   = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			var callParameterList = new List<object>();
			callParameterList.Add(agentId);

			var performanceLogger = WebPerformanceLogger.Current;
			var tag               = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.GetAgentConfiguration()");
			try
			{
				// The ETag is forwarded unchanged. The generic argument is the payload type inside
				// CachedResponse, not the wrapper itself.
				var startCallTask = this.StartExecuteServiceCall<AgentTransferConfiguration>( uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
				startCallTask.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return startCallTask;
			}
			finally
			{
			}
		}
		#endregion StartCachedGetAgentConfiguration

		#region SetAgentConfiguration
		/// <summary>
		/// Replaces an agent's transfer configuration. Over HTTP it sends the configuration as the
		/// body of a PUT to {agentId}/config; in memory it passes agentId and configuration, in
		/// that order. Neither path returns anything.
		/// </summary>
		public void SetAgentConfiguration( string agentId, AgentTransferConfiguration configuration )
		{
			var uriTemplate = new UriTemplate("{agentId}/config");
			var parameters   = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			var callParameterList = new List<object>();
			callParameterList.Add(agentId);
			// The configuration goes into the argument list for the in-memory call. The HTTP call
			// instead takes it as the request body and puts only the identifier in the URL.
			callParameterList.Add(configuration);

			if ( DoInMemoryCalls )
			{
				var logger = WebPerformanceLogger.Current;
				var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.SetAgentConfiguration()");
				this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Transfer.ITransferSchedulerManagement", "SetAgentConfiguration", callParameterList);
				logger.EndMark(tag);
			}
			else
			{
				var logger = WebPerformanceLogger.Current;
				var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.SetAgentConfiguration()");
				// The single generic argument names the body type, and no value is taken from the
				// call. The same single-type-argument, body-carrying overload serves every write
				// in this class that returns nothing.
				this.ExecuteServiceCall<AgentTransferConfiguration>( uriTemplate.BindByName(this.Uri, parameters), configuration, "PUT");
				logger.EndMark(tag);
			}
		}
		#endregion SetAgentConfiguration

		#region StartSetAgentConfiguration
		/// <summary>
		/// Starts the same write as SetAgentConfiguration and returns a non-generic Task, so
		/// callers learn only whether the write completed or failed.
		/// </summary>
		public Task StartSetAgentConfiguration( string agentId, AgentTransferConfiguration configuration )
		{
			var uriTemplate = new UriTemplate("{agentId}/config");
			var parameters   = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			var callParameterList = new List<object>();
			callParameterList.Add(agentId);
			callParameterList.Add(configuration);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag               = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.SetAgentConfiguration()");
				try
				{
					// The non-generic in-memory start is used because the contract method has no
					// result to carry.
					var startCallTask = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Transfer.ITransferSchedulerManagement", "SetAgentConfiguration", callParameterList);
					startCallTask.ContinueWith(t =>
					{
						performanceLogger.EndMark(tag);
					});
					return startCallTask;
				}
				finally
				{
				}
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag               = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.SetAgentConfiguration()");
				try
				{
					// Same PUT as the blocking form, started without waiting. Timing ends when the
					// continuation sees the task finish.
					var startCallTask = this.StartExecuteServiceCall<AgentTransferConfiguration>( uriTemplate.BindByName(this.Uri, parameters), configuration, "PUT");
					startCallTask.ContinueWith(t =>
					{
						performanceLogger.EndMark(tag);
					});
					return startCallTask;
				}
				finally
				{
				}
			}
		}
		#endregion StartSetAgentConfiguration

		#region GetCachedAgentProtectionConfiguration
		/// <summary>
		/// Reads an agent's protection configuration from the {agentId}/pgs route, or from the
		/// in-process method of the same name with agentId as its only argument. The word Cached
		/// here is part of the contract method name; this call sends no ETag, unlike the CachedGet
		/// forms below.
		/// </summary>
		public AgentProtectionConfiguration GetCachedAgentProtectionConfiguration( string agentId )
		{
			// A different route from GetActualAgentProtectionConfiguration's
			// {agentId}/actualProtectionConfiguration, although both return
			// AgentProtectionConfiguration, so changing one route leaves the other untouched.
			var uriTemplate = new UriTemplate("{agentId}/pgs");
			var parameters   = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			var callParameterList = new List<object>();
			callParameterList.Add(agentId);

			if ( DoInMemoryCalls )
			{
				var logger = WebPerformanceLogger.Current;
				var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.GetCachedAgentProtectionConfiguration()");
				var retVal = this.ExecuteInMemoryServiceCall<AgentProtectionConfiguration>("Replay.Core.Contracts.Transfer.ITransferSchedulerManagement", "GetCachedAgentProtectionConfiguration", callParameterList);
				logger.EndMark(tag);
				return retVal;
			}
			else
			{
				var logger = WebPerformanceLogger.Current;
				var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.GetCachedAgentProtectionConfiguration()");
				// Plain GET whose response is deserialized straight into
				// AgentProtectionConfiguration.
				var retVal = this.ExecuteServiceCall<AgentProtectionConfiguration>( uriTemplate.BindByName(this.Uri, parameters), "GET");
				logger.EndMark(tag);
				return retVal;
			}
		}
		#endregion GetCachedAgentProtectionConfiguration

		#region StartGetCachedAgentProtectionConfiguration
		/// <summary>
		/// Asynchronous counterpart that starts the pgs read and hands back the underlying
		/// Task&lt;AgentProtectionConfiguration&gt;, ending the mark in a continuation.
		/// </summary>
		public Task<AgentProtectionConfiguration> StartGetCachedAgentProtectionConfiguration( string agentId )
		{
			var uriTemplate = new UriTemplate("{agentId}/pgs");
			var parameters   = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			var callParameterList = new List<object>();
			callParameterList.Add(agentId);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag               = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.GetCachedAgentProtectionConfiguration()");
				try
				{
					// The generic in-memory start is used here because the contract method returns
					// a value that the task must carry.
					var startCallTask = this.StartExecuteInMemoryServiceCall<AgentProtectionConfiguration>("Replay.Core.Contracts.Transfer.ITransferSchedulerManagement", "GetCachedAgentProtectionConfiguration", callParameterList);
					startCallTask.ContinueWith(t =>
					{
						performanceLogger.EndMark(tag);
					});
					return startCallTask;
				}
				finally
				{
				}
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag               = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.GetCachedAgentProtectionConfiguration()");
				try
				{
					// Uses the same bound pgs URL as the blocking read; only the call is started
					// rather than awaited.
					var startCallTask = this.StartExecuteServiceCall<AgentProtectionConfiguration>( uriTemplate.BindByName(this.Uri, parameters), "GET");
					startCallTask.ContinueWith(t =>
					{
						performanceLogger.EndMark(tag);
					});
					return startCallTask;
				}
				finally
				{
				}
			}
		}
		#endregion StartGetCachedAgentProtectionConfiguration

		#region CachedGetCachedAgentProtectionConfiguration
		/// <summary>
		/// ETag-aware read of the pgs route. The doubled word comes from prefixing Cached onto the
		/// contract method name, and the request always goes over HTTP.
		/// </summary>
		public CachedResponse<AgentProtectionConfiguration> CachedGetCachedAgentProtectionConfiguration( string agentId, string knownETag )
		{
			var uriTemplate = new UriTemplate("{agentId}/pgs");
			var parameters   = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			var callParameterList = new List<object>();
			callParameterList.Add(agentId);

			var logger = WebPerformanceLogger.Current;
			var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			// The mark name omits the Cached prefix and so matches the uncached pgs read exactly.
			logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.GetCachedAgentProtectionConfiguration()");
			var retVal = this.ExecuteServiceCall<AgentProtectionConfiguration>( uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
			logger.EndMark(tag);
			return retVal;
		}
		#endregion CachedGetCachedAgentProtectionConfiguration

		#region StartCachedGetCachedAgentProtectionConfiguration
		/// <summary>
		/// The same conditional pgs read, started asynchronously; the result arrives as
		/// CachedResponse&lt;AgentProtectionConfiguration&gt; when the task completes.
		/// </summary>
		public Task<CachedResponse<AgentProtectionConfiguration>> StartCachedGetCachedAgentProtectionConfiguration( string agentId, string knownETag )
		{
			var uriTemplate = new UriTemplate("{agentId}/pgs");
			var parameters   = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			var callParameterList = new List<object>();
			callParameterList.Add(agentId);

			var performanceLogger = WebPerformanceLogger.Current;
			var tag               = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.GetCachedAgentProtectionConfiguration()");
			try
			{
				// The knownETag is passed as the third argument, the one that selects the cached
				// overload.
				var startCallTask = this.StartExecuteServiceCall<AgentProtectionConfiguration>( uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
				startCallTask.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return startCallTask;
			}
			finally
			{
			}
		}
		#endregion StartCachedGetCachedAgentProtectionConfiguration

		#region GetActualAgentProtectionConfiguration
		/// <summary>
		/// Reads the protection configuration from {agentId}/actualProtectionConfiguration, or from
		/// the in-process GetActualAgentProtectionConfiguration with the raw agentId as its single
		/// argument.
		/// </summary>
		public AgentProtectionConfiguration GetActualAgentProtectionConfiguration( string agentId )
		{
			var uriTemplate = new UriTemplate("{agentId}/actualProtectionConfiguration");
			var parameters   = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			var callParameterList = new List<object>();
			callParameterList.Add(agentId);

			if ( DoInMemoryCalls )
			{
				var logger = WebPerformanceLogger.Current;
				var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.GetActualAgentProtectionConfiguration()");
				var retVal = this.ExecuteInMemoryServiceCall<AgentProtectionConfiguration>("Replay.Core.Contracts.Transfer.ITransferSchedulerManagement", "GetActualAgentProtectionConfiguration", callParameterList);
				logger.EndMark(tag);
				return retVal;
			}
			else
			{
				var logger = WebPerformanceLogger.Current;
				var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.GetActualAgentProtectionConfiguration()");
				// The response type is the same AgentProtectionConfiguration as the pgs read; only
				// the route differs.
				var retVal = this.ExecuteServiceCall<AgentProtectionConfiguration>( uriTemplate.BindByName(this.Uri, parameters), "GET");
				logger.EndMark(tag);
				return retVal;
			}
		}
		#endregion GetActualAgentProtectionConfiguration

		#region StartGetActualAgentProtectionConfiguration
		/// <summary>
		/// Task form of the actual-configuration read. Its two branches differ only in how the call
		/// is started, and share the mark name and continuation.
		/// </summary>
		public Task<AgentProtectionConfiguration> StartGetActualAgentProtectionConfiguration( string agentId )
		{
			var uriTemplate = new UriTemplate("{agentId}/actualProtectionConfiguration");
			var parameters   = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			var callParameterList = new List<object>();
			callParameterList.Add(agentId);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag               = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.GetActualAgentProtectionConfiguration()");
				try
				{
					// The contract method name is passed as a string, so it must match the
					// in-process method exactly.
					var startCallTask = this.StartExecuteInMemoryServiceCall<AgentProtectionConfiguration>("Replay.Core.Contracts.Transfer.ITransferSchedulerManagement", "GetActualAgentProtectionConfiguration", callParameterList);
					startCallTask.ContinueWith(t =>
					{
						performanceLogger.EndMark(tag);
					});
					return startCallTask;
				}
				finally
				{
				}
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag               = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.GetActualAgentProtectionConfiguration()");
				try
				{
					var startCallTask = this.StartExecuteServiceCall<AgentProtectionConfiguration>( uriTemplate.BindByName(this.Uri, parameters), "GET");
					startCallTask.ContinueWith(t =>
					{
						performanceLogger.EndMark(tag);
					});
					return startCallTask;
				}
				finally
				{
				}
			}
		}
		#endregion StartGetActualAgentProtectionConfiguration

		#region CachedGetActualAgentProtectionConfiguration
		/// <summary>
		/// Conditional read of the actual-configuration route with the caller's ETag, always over
		/// HTTP, returning the payload wrapped in CachedResponse.
		/// </summary>
		public CachedResponse<AgentProtectionConfiguration> CachedGetActualAgentProtectionConfiguration( string agentId, string knownETag )
		{
			var uriTemplate = new UriTemplate("{agentId}/actualProtectionConfiguration");
			var parameters   = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			var callParameterList = new List<object>();
			callParameterList.Add(agentId);

			var logger = WebPerformanceLogger.Current;
			var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.GetActualAgentProtectionConfiguration()");
			var retVal = this.ExecuteServiceCall<AgentProtectionConfiguration>( uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
			logger.EndMark(tag);
			return retVal;
		}
		#endregion CachedGetActualAgentProtectionConfiguration

		#region StartCachedGetActualAgentProtectionConfiguration
		/// <summary>
		/// Asynchronous ETag-aware read of the actual-configuration route, with the mark opened
		/// before the call starts and closed by a continuation.
		/// </summary>
		public Task<CachedResponse<AgentProtectionConfiguration>> StartCachedGetActualAgentProtectionConfiguration( string agentId, string knownETag )
		{
			var uriTemplate = new UriTemplate("{agentId}/actualProtectionConfiguration");
			var parameters   = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			var callParameterList = new List<object>();
			callParameterList.Add(agentId);

			var performanceLogger = WebPerformanceLogger.Current;
			var tag               = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.GetActualAgentProtectionConfiguration()");
			try
			{
				var startCallTask = this.StartExecuteServiceCall<AgentProtectionConfiguration>( uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
				startCallTask.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return startCallTask;
			}
			finally
			{
			}
		}
		#endregion StartCachedGetActualAgentProtectionConfiguration

		#region ForceAllTransfer
		/// <summary>
		/// Posts a ForceAllTransferRequest to the fixed forcealltransfer route and returns the
		/// TransferJobsInfo the service sends back; in memory the request is the only argument. The
		/// route has no placeholders, so the value collection stays empty and BindByName just
		/// appends the literal path.
		/// </summary>
		public TransferJobsInfo ForceAllTransfer( ForceAllTransferRequest request )
		{
			var uriTemplate = new UriTemplate("forcealltransfer");
			var parameters   = new NameValueCollection();
			var callParameterList = new List<object>();
			callParameterList.Add(request);

			if ( DoInMemoryCalls )
			{
				var logger = WebPerformanceLogger.Current;
				var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.ForceAllTransfer()");
				var retVal = this.ExecuteInMemoryServiceCall<TransferJobsInfo>("Replay.Core.Contracts.Transfer.ITransferSchedulerManagement", "ForceAllTransfer", callParameterList);
				logger.EndMark(tag);
				return retVal;
			}
			else
			{
				var logger = WebPerformanceLogger.Current;
				var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.ForceAllTransfer()");
				// The two type arguments are result then request: TransferJobsInfo is read from
				// the response, and ForceAllTransferRequest is the body type.
				var retVal = this.ExecuteServiceCall<TransferJobsInfo, ForceAllTransferRequest>( uriTemplate.BindByName(this.Uri, parameters), request, "POST");
				logger.EndMark(tag);
				return retVal;
			}
		}
		#endregion ForceAllTransfer

		#region StartForceAllTransfer
		/// <summary>
		/// Task form of ForceAllTransfer. The returned task carries the TransferJobsInfo once the
		/// POST or the in-process call completes.
		/// </summary>
		public Task<TransferJobsInfo> StartForceAllTransfer( ForceAllTransferRequest request )
		{
			var uriTemplate = new UriTemplate("forcealltransfer");
			var parameters   = new NameValueCollection();
			var callParameterList = new List<object>();
			callParameterList.Add(request);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag               = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.ForceAllTransfer()");
				try
				{
					var startCallTask = this.StartExecuteInMemoryServiceCall<TransferJobsInfo>("Replay.Core.Contracts.Transfer.ITransferSchedulerManagement", "ForceAllTransfer", callParameterList);
					startCallTask.ContinueWith(t =>
					{
						performanceLogger.EndMark(tag);
					});
					return startCallTask;
				}
				finally
				{
				}
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag               = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.ForceAllTransfer()");
				try
				{
					// Starts the POST with both type arguments in the same result-then-request
					// order as the blocking form.
					var startCallTask = this.StartExecuteServiceCall<TransferJobsInfo, ForceAllTransferRequest>( uriTemplate.BindByName(this.Uri, parameters), request, "POST");
					startCallTask.ContinueWith(t =>
					{
						performanceLogger.EndMark(tag);
					});
					return startCallTask;
				}
				finally
				{
				}
			}
		}
		#endregion StartForceAllTransfer

		#region ForceTransfer
		/// <summary>
		/// Forces a transfer for one agent with a POST to {agentId}/transfer, the request as the
		/// body, and returns the Guid the service sends back. In memory both agentId and request
		/// are passed, in that order, and the Guid comes straight from the contract method.
		/// </summary>
		public Guid ForceTransfer( string agentId, ForceTransferRequest request )
		{
			var uriTemplate = new UriTemplate("{agentId}/transfer");
			var parameters   = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			var callParameterList = new List<object>();
			callParameterList.Add(agentId);
			callParameterList.Add(request);

			if ( DoInMemoryCalls )
			{
				var logger = WebPerformanceLogger.Current;
				var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.ForceTransfer()");
				// System.Guid here is the same type as Guid in the HTTP branch; only the spelling
				// differs.
				var retVal = this.ExecuteInMemoryServiceCall<System.Guid>("Replay.Core.Contracts.Transfer.ITransferSchedulerManagement", "ForceTransfer", callParameterList);
				logger.EndMark(tag);
				return retVal;
			}
			else
			{
				var logger = WebPerformanceLogger.Current;
				var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.ForceTransfer()");
				// The agent is identified only by the URL segment, and the body holds just the
				// request, so the server receives the two values through different channels.
				var retVal = this.ExecuteServiceCall<Guid, ForceTransferRequest>( uriTemplate.BindByName(this.Uri, parameters), request, "POST");
				logger.EndMark(tag);
				return retVal;
			}
		}
		#endregion ForceTransfer

		#region StartForceTransfer
		/// <summary>
		/// Asynchronous form of ForceTransfer. The Guid becomes available as the task result, and
		/// the mark ends independently in the continuation.
		/// </summary>
		public Task<Guid> StartForceTransfer( string agentId, ForceTransferRequest request )
		{
			var uriTemplate = new UriTemplate("{agentId}/transfer");
			var parameters   = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			var callParameterList = new List<object>();
			callParameterList.Add(agentId);
			callParameterList.Add(request);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag               = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.ForceTransfer()");
				try
				{
					// Argument list order, agentId then request, matches the blocking in-memory
					// call.
					var startCallTask = this.StartExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.Transfer.ITransferSchedulerManagement", "ForceTransfer", callParameterList);
					startCallTask.ContinueWith(t =>
					{
						performanceLogger.EndMark(tag);
					});
					return startCallTask;
				}
				finally
				{
				}
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag               = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.ForceTransfer()");
				try
				{
					var startCallTask = this.StartExecuteServiceCall<Guid, ForceTransferRequest>( uriTemplate.BindByName(this.Uri, parameters), request, "POST");
					startCallTask.ContinueWith(t =>
					{
						performanceLogger.EndMark(tag);
					});
					return startCallTask;
				}
				finally
				{
				}
			}
		}
		#endregion StartForceTransfer

		#region RemoveRepositoryFromProtection
		/// <summary>
		/// Sends DELETE to removerepository/{repositoryName} with no body, or calls the in-process
		/// method with the raw repository name. Neither path returns a value.
		/// </summary>
		public void RemoveRepositoryFromProtection( string repositoryName )
		{
			var uriTemplate = new UriTemplate("removerepository/{repositoryName}");
			var parameters   = new NameValueCollection();
			// The placeholder here is a repository name, not an agent identifier. A name that the
			// encoder changes reaches the HTTP path and the in-memory path as different strings.
			parameters.Add("repositoryName", ParameterEncoder.Encode(repositoryName));
			var callParameterList = new List<object>();
			callParameterList.Add(repositoryName);

			if ( DoInMemoryCalls )
			{
				var logger = WebPerformanceLogger.Current;
				var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.RemoveRepositoryFromProtection()");
				this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Transfer.ITransferSchedulerManagement", "RemoveRepositoryFromProtection", callParameterList);
				logger.EndMark(tag);
			}
			else
			{
				var logger = WebPerformanceLogger.Current;
				var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.RemoveRepositoryFromProtection()");
				// Non-generic overload: no body and no result, just the bound URL and the verb.
				this.ExecuteServiceCall( uriTemplate.BindByName(this.Uri, parameters), "DELETE");
				logger.EndMark(tag);
			}
		}
		#endregion RemoveRepositoryFromProtection

		#region StartRemoveRepositoryFromProtection
		/// <summary>
		/// Starts the same repository removal and returns a plain Task that completes when the
		/// DELETE or in-process call ends.
		/// </summary>
		public Task StartRemoveRepositoryFromProtection( string repositoryName )
		{
			var uriTemplate = new UriTemplate("removerepository/{repositoryName}");
			var parameters   = new NameValueCollection();
			parameters.Add("repositoryName", ParameterEncoder.Encode(repositoryName));
			var callParameterList = new List<object>();
			callParameterList.Add(repositoryName);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag               = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.RemoveRepositoryFromProtection()");
				try
				{
					var startCallTask = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Transfer.ITransferSchedulerManagement", "RemoveRepositoryFromProtection", callParameterList);
					startCallTask.ContinueWith(t =>
					{
						performanceLogger.EndMark(tag);
					});
					return startCallTask;
				}
				finally
				{
				}
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag               = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.RemoveRepositoryFromProtection()");
				try
				{
					// The DELETE is started without waiting; failures surface on the returned
					// task, not here.
					var startCallTask = this.StartExecuteServiceCall( uriTemplate.BindByName(this.Uri, parameters), "DELETE");
					startCallTask.ContinueWith(t =>
					{
						performanceLogger.EndMark(tag);
					});
					return startCallTask;
				}
				finally
				{
				}
			}
		}
		#endregion StartRemoveRepositoryFromProtection

		#region ApplyRepositoryToUnprotectedAgents
		/// <summary>
		/// Issues a body-less PUT to applyrepository/{repositoryName}, or the matching in-process
		/// call with the raw name. Neither path returns a value.
		/// </summary>
		public void ApplyRepositoryToUnprotectedAgents( string repositoryName )
		{
			var uriTemplate = new UriTemplate("applyrepository/{repositoryName}");
			var parameters   = new NameValueCollection();
			parameters.Add("repositoryName", ParameterEncoder.Encode(repositoryName));
			var callParameterList = new List<object>();
			callParameterList.Add(repositoryName);

			if ( DoInMemoryCalls )
			{
				var logger = WebPerformanceLogger.Current;
				var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.ApplyRepositoryToUnprotectedAgents()");
				this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Transfer.ITransferSchedulerManagement", "ApplyRepositoryToUnprotectedAgents", callParameterList);
				logger.EndMark(tag);
			}
			else
			{
				var logger = WebPerformanceLogger.Current;
				var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.ApplyRepositoryToUnprotectedAgents()");
				// Only the URL and verb are sent; the repository name travels in the path, not in
				// a body.
				this.ExecuteServiceCall( uriTemplate.BindByName(this.Uri, parameters), "PUT");
				logger.EndMark(tag);
			}
		}
		#endregion ApplyRepositoryToUnprotectedAgents

		#region StartApplyRepositoryToUnprotectedAgents
		/// <summary>
		/// Asynchronous form of the repository application, with the same route, verb and argument
		/// list as the blocking method.
		/// </summary>
		public Task StartApplyRepositoryToUnprotectedAgents( string repositoryName )
		{
			var uriTemplate = new UriTemplate("applyrepository/{repositoryName}");
			var parameters   = new NameValueCollection();
			parameters.Add("repositoryName", ParameterEncoder.Encode(repositoryName));
			var callParameterList = new List<object>();
			callParameterList.Add(repositoryName);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag               = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.ApplyRepositoryToUnprotectedAgents()");
				try
				{
					var startCallTask = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Transfer.ITransferSchedulerManagement", "ApplyRepositoryToUnprotectedAgents", callParameterList);
					startCallTask.ContinueWith(t =>
					{
						performanceLogger.EndMark(tag);
					});
					return startCallTask;
				}
				finally
				{
				}
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag               = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.ApplyRepositoryToUnprotectedAgents()");
				try
				{
					var startCallTask = this.StartExecuteServiceCall( uriTemplate.BindByName(this.Uri, parameters), "PUT");
					startCallTask.ContinueWith(t =>
					{
						performanceLogger.EndMark(tag);
					});
					return startCallTask;
				}
				finally
				{
				}
			}
		}
		#endregion StartApplyRepositoryToUnprotectedAgents

		#region BatchAgentsProtectionPaused
		/// <summary>
		/// Posts a BatchAgentsProtectionChangedRequest to agentsPaused.
		/// BatchAgentsProtectionResumed sends the same request type to agentsResumed, so only the
		/// route tells pause from resume.
		/// </summary>
		public void BatchAgentsProtectionPaused( BatchAgentsProtectionChangedRequest request )
		{
			// A fixed route without placeholders, which is why no values are added to the
			// collection below.
			var uriTemplate = new UriTemplate("agentsPaused");
			var parameters   = new NameValueCollection();
			var callParameterList = new List<object>();
			callParameterList.Add(request);

			if ( DoInMemoryCalls )
			{
				var logger = WebPerformanceLogger.Current;
				var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.BatchAgentsProtectionPaused()");
				this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Transfer.ITransferSchedulerManagement", "BatchAgentsProtectionPaused", callParameterList);
				logger.EndMark(tag);
			}
			else
			{
				var logger = WebPerformanceLogger.Current;
				var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.BatchAgentsProtectionPaused()");
				// The request is the body, and the single type argument names its type; no
				// response value is taken.
				this.ExecuteServiceCall<BatchAgentsProtectionChangedRequest>( uriTemplate.BindByName(this.Uri, parameters), request, "POST");
				logger.EndMark(tag);
			}
		}
		#endregion BatchAgentsProtectionPaused

		#region StartBatchAgentsProtectionPaused
		/// <summary>
		/// Task form of the batch pause, returning the underlying Task so that errors from the POST
		/// or the in-process call reach the caller.
		/// </summary>
		public Task StartBatchAgentsProtectionPaused( BatchAgentsProtectionChangedRequest request )
		{
			var uriTemplate = new UriTemplate("agentsPaused");
			var parameters   = new NameValueCollection();
			var callParameterList = new List<object>();
			callParameterList.Add(request);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag               = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.BatchAgentsProtectionPaused()");
				try
				{
					var startCallTask = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Transfer.ITransferSchedulerManagement", "BatchAgentsProtectionPaused", callParameterList);
					startCallTask.ContinueWith(t =>
					{
						performanceLogger.EndMark(tag);
					});
					return startCallTask;
				}
				finally
				{
				}
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag               = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.BatchAgentsProtectionPaused()");
				try
				{
					var startCallTask = this.StartExecuteServiceCall<BatchAgentsProtectionChangedRequest>( uriTemplate.BindByName(this.Uri, parameters), request, "POST");
					startCallTask.ContinueWith(t =>
					{
						performanceLogger.EndMark(tag);
					});
					return startCallTask;
				}
				finally
				{
				}
			}
		}
		#endregion StartBatchAgentsProtectionPaused

		#region BatchAgentsProtectionResumed
		/// <summary>
		/// Mirror of BatchAgentsProtectionPaused that targets agentsResumed and the in-process
		/// BatchAgentsProtectionResumed, with an identical argument list.
		/// </summary>
		public void BatchAgentsProtectionResumed( BatchAgentsProtectionChangedRequest request )
		{
			var uriTemplate = new UriTemplate("agentsResumed");
			var parameters   = new NameValueCollection();
			var callParameterList = new List<object>();
			callParameterList.Add(request);

			if ( DoInMemoryCalls )
			{
				var logger = WebPerformanceLogger.Current;
				var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.BatchAgentsProtectionResumed()");
				this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Transfer.ITransferSchedulerManagement", "BatchAgentsProtectionResumed", callParameterList);
				logger.EndMark(tag);
			}
			else
			{
				var logger = WebPerformanceLogger.Current;
				var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.BatchAgentsProtectionResumed()");
				// Same overload and verb as the pause call; swapping the route string is the only
				// thing that turns a resume into a pause.
				this.ExecuteServiceCall<BatchAgentsProtectionChangedRequest>( uriTemplate.BindByName(this.Uri, parameters), request, "POST");
				logger.EndMark(tag);
			}
		}
		#endregion BatchAgentsProtectionResumed

		#region StartBatchAgentsProtectionResumed
		/// <summary>
		/// Starts the batch resume without waiting. The mark under the BatchAgentsProtectionResumed
		/// name closes when the task finishes.
		/// </summary>
		public Task StartBatchAgentsProtectionResumed( BatchAgentsProtectionChangedRequest request )
		{
			var uriTemplate = new UriTemplate("agentsResumed");
			var parameters   = new NameValueCollection();
			var callParameterList = new List<object>();
			callParameterList.Add(request);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag               = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.BatchAgentsProtectionResumed()");
				try
				{
					var startCallTask = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Transfer.ITransferSchedulerManagement", "BatchAgentsProtectionResumed", callParameterList);
					startCallTask.ContinueWith(t =>
					{
						performanceLogger.EndMark(tag);
					});
					return startCallTask;
				}
				finally
				{
				}
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag               = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.BatchAgentsProtectionResumed()");
				try
				{
					var startCallTask = this.StartExecuteServiceCall<BatchAgentsProtectionChangedRequest>( uriTemplate.BindByName(this.Uri, parameters), request, "POST");
					startCallTask.ContinueWith(t =>
					{
						performanceLogger.EndMark(tag);
					});
					return startCallTask;
				}
				finally
				{
				}
			}
		}
		#endregion StartBatchAgentsProtectionResumed

		#region ResumeProtectionAfterUpgrade
		/// <summary>
		/// POSTs with an empty body to {agentId}/resumeAfterUpgrade, or calls the in-process method
		/// with the agent identifier. On the HTTP path the agent is named only in the URL.
		/// </summary>
		public void ResumeProtectionAfterUpgrade( string agentId )
		{
			var uriTemplate = new UriTemplate("{agentId}/resumeAfterUpgrade");
			var parameters   = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			var callParameterList = new List<object>();
			callParameterList.Add(agentId);

			if ( DoInMemoryCalls )
			{
				var logger = WebPerformanceLogger.Current;
				var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.ResumeProtectionAfterUpgrade()");
				this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Transfer.ITransferSchedulerManagement", "ResumeProtectionAfterUpgrade", callParameterList);
				logger.EndMark(tag);
			}
			else
			{
				var logger = WebPerformanceLogger.Current;
				var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.ResumeProtectionAfterUpgrade()");
				// Non-generic POST: nothing is sent as a body and nothing is read from the
				// response.
				this.ExecuteServiceCall( uriTemplate.BindByName(this.Uri, parameters), "POST");
				logger.EndMark(tag);
			}
		}
		#endregion ResumeProtectionAfterUpgrade

		#region StartResumeProtectionAfterUpgrade
		/// <summary>
		/// Task form of ResumeProtectionAfterUpgrade, using the same route and the same single
		/// argument.
		/// </summary>
		public Task StartResumeProtectionAfterUpgrade( string agentId )
		{
			var uriTemplate = new UriTemplate("{agentId}/resumeAfterUpgrade");
			var parameters   = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			var callParameterList = new List<object>();
			callParameterList.Add(agentId);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag               = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.ResumeProtectionAfterUpgrade()");
				try
				{
					var startCallTask = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Transfer.ITransferSchedulerManagement", "ResumeProtectionAfterUpgrade", callParameterList);
					startCallTask.ContinueWith(t =>
					{
						performanceLogger.EndMark(tag);
					});
					return startCallTask;
				}
				finally
				{
				}
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag               = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.ResumeProtectionAfterUpgrade()");
				try
				{
					var startCallTask = this.StartExecuteServiceCall( uriTemplate.BindByName(this.Uri, parameters), "POST");
					startCallTask.ContinueWith(t =>
					{
						performanceLogger.EndMark(tag);
					});
					return startCallTask;
				}
				finally
				{
				}
			}
		}
		#endregion StartResumeProtectionAfterUpgrade

		#region GetScheduleTemplates
		/// <summary>
		/// Lists all schedule templates with GET on transferScheduleTemplates. The in-memory call
		/// receives an empty argument list, matching a contract method that takes no parameters.
		/// </summary>
		public TransferScheduleTemplatesCollection GetScheduleTemplates(  )
		{
			var uriTemplate = new UriTemplate("transferScheduleTemplates");
			var parameters   = new NameValueCollection();
			// Stays empty, so the in-process dispatch is made with zero arguments.
			var callParameterList = new List<object>();

			if ( DoInMemoryCalls )
			{
				var logger = WebPerformanceLogger.Current;
				var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.GetScheduleTemplates()");
				var retVal = this.ExecuteInMemoryServiceCall<TransferScheduleTemplatesCollection>("Replay.Core.Contracts.Transfer.ITransferSchedulerManagement", "GetScheduleTemplates", callParameterList);
				logger.EndMark(tag);
				return retVal;
			}
			else
			{
				var logger = WebPerformanceLogger.Current;
				var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.GetScheduleTemplates()");
				// Binding with an empty collection leaves the URL as this.Uri plus
				// transferScheduleTemplates.
				var retVal = this.ExecuteServiceCall<TransferScheduleTemplatesCollection>( uriTemplate.BindByName(this.Uri, parameters), "GET");
				logger.EndMark(tag);
				return retVal;
			}
		}
		#endregion GetScheduleTemplates

		#region StartGetScheduleTemplates
		/// <summary>
		/// Asynchronous list read. The task yields the whole TransferScheduleTemplatesCollection
		/// when the GET or in-process call completes.
		/// </summary>
		public Task<TransferScheduleTemplatesCollection> StartGetScheduleTemplates(  )
		{
			var uriTemplate = new UriTemplate("transferScheduleTemplates");
			var parameters   = new NameValueCollection();
			var callParameterList = new List<object>();

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag               = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.GetScheduleTemplates()");
				try
				{
					var startCallTask = this.StartExecuteInMemoryServiceCall<TransferScheduleTemplatesCollection>("Replay.Core.Contracts.Transfer.ITransferSchedulerManagement", "GetScheduleTemplates", callParameterList);
					startCallTask.ContinueWith(t =>
					{
						performanceLogger.EndMark(tag);
					});
					return startCallTask;
				}
				finally
				{
				}
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag               = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.GetScheduleTemplates()");
				try
				{
					var startCallTask = this.StartExecuteServiceCall<TransferScheduleTemplatesCollection>( uriTemplate.BindByName(this.Uri, parameters), "GET");
					startCallTask.ContinueWith(t =>
					{
						performanceLogger.EndMark(tag);
					});
					return startCallTask;
				}
				finally
				{
				}
			}
		}
		#endregion StartGetScheduleTemplates

		#region CachedGetScheduleTemplates
		/// <summary>
		/// Conditional list read. Only knownETag is needed because the route has no placeholders,
		/// and the call goes over HTTP whatever DoInMemoryCalls holds.
		/// </summary>
		public CachedResponse<TransferScheduleTemplatesCollection> CachedGetScheduleTemplates( string knownETag )
		{
			var uriTemplate = new UriTemplate("transferScheduleTemplates");
			var parameters   = new NameValueCollection();
			var callParameterList = new List<object>();

			var logger = WebPerformanceLogger.Current;
			var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.GetScheduleTemplates()");
			var retVal = this.ExecuteServiceCall<TransferScheduleTemplatesCollection>( uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
			logger.EndMark(tag);
			return retVal;
		}
		#endregion CachedGetScheduleTemplates

		#region StartCachedGetScheduleTemplates
		/// <summary>
		/// Task form of the ETag-aware list read, with the mark named after the plain
		/// GetScheduleTemplates operation.
		/// </summary>
		public Task<CachedResponse<TransferScheduleTemplatesCollection>> StartCachedGetScheduleTemplates( string knownETag )
		{
			var uriTemplate = new UriTemplate("transferScheduleTemplates");
			var parameters   = new NameValueCollection();
			var callParameterList = new List<object>();

			var performanceLogger = WebPerformanceLogger.Current;
			var tag               = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.GetScheduleTemplates()");
			try
			{
				var startCallTask = this.StartExecuteServiceCall<TransferScheduleTemplatesCollection>( uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
				startCallTask.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return startCallTask;
			}
			finally
			{
			}
		}
		#endregion StartCachedGetScheduleTemplates

		#region GetScheduleTemplate
		/// <summary>
		/// Fetches one template by identifier from transferScheduleTemplates/{templateId}.
		/// UpdateScheduleTemplate uses the same path with PUT, and DeleteScheduleTemplate with
		/// DELETE.
		/// </summary>
		public TransferScheduleTemplate GetScheduleTemplate( string templateId )
		{
			var uriTemplate = new UriTemplate("transferScheduleTemplates/{templateId}");
			var parameters   = new NameValueCollection();
			// The identifier is encoded for the URL, but the raw value goes to the in-memory call,
			// as in the agent-based routes.
			parameters.Add("templateId", ParameterEncoder.Encode(templateId));
			var callParameterList = new List<object>();
			callParameterList.Add(templateId);

			if ( DoInMemoryCalls )
			{
				var logger = WebPerformanceLogger.Current;
				var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.GetScheduleTemplate()");
				var retVal = this.ExecuteInMemoryServiceCall<TransferScheduleTemplate>("Replay.Core.Contracts.Transfer.ITransferSchedulerManagement", "GetScheduleTemplate", callParameterList);
				logger.EndMark(tag);
				return retVal;
			}
			else
			{
				var logger = WebPerformanceLogger.Current;
				var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.GetScheduleTemplate()");
				var retVal = this.ExecuteServiceCall<TransferScheduleTemplate>( uriTemplate.BindByName(this.Uri, parameters), "GET");
				logger.EndMark(tag);
				return retVal;
			}
		}
		#endregion GetScheduleTemplate

		#region StartGetScheduleTemplate
		/// <summary>
		/// Asynchronous single-template read, returning the underlying
		/// Task&lt;TransferScheduleTemplate&gt; so its result and exceptions pass straight through.
		/// </summary>
		public Task<TransferScheduleTemplate> StartGetScheduleTemplate( string templateId )
		{
			var uriTemplate = new UriTemplate("transferScheduleTemplates/{templateId}");
			var parameters   = new NameValueCollection();
			parameters.Add("templateId", ParameterEncoder.Encode(templateId));
			var callParameterList = new List<object>();
			callParameterList.Add(templateId);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag               = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.GetScheduleTemplate()");
				try
				{
					var startCallTask = this.StartExecuteInMemoryServiceCall<TransferScheduleTemplate>("Replay.Core.Contracts.Transfer.ITransferSchedulerManagement", "GetScheduleTemplate", callParameterList);
					startCallTask.ContinueWith(t =>
					{
						performanceLogger.EndMark(tag);
					});
					return startCallTask;
				}
				finally
				{
				}
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag               = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.GetScheduleTemplate()");
				try
				{
					var startCallTask = this.StartExecuteServiceCall<TransferScheduleTemplate>( uriTemplate.BindByName(this.Uri, parameters), "GET");
					startCallTask.ContinueWith(t =>
					{
						performanceLogger.EndMark(tag);
					});
					return startCallTask;
				}
				finally
				{
				}
			}
		}
		#endregion StartGetScheduleTemplate

		#region CachedGetScheduleTemplate
		/// <summary>
		/// ETag-aware read of one template, always over HTTP, with the result wrapped in
		/// CachedResponse.
		/// </summary>
		public CachedResponse<TransferScheduleTemplate> CachedGetScheduleTemplate( string templateId, string knownETag )
		{
			var uriTemplate = new UriTemplate("transferScheduleTemplates/{templateId}");
			var parameters   = new NameValueCollection();
			parameters.Add("templateId", ParameterEncoder.Encode(templateId));
			var callParameterList = new List<object>();
			callParameterList.Add(templateId);

			var logger = WebPerformanceLogger.Current;
			var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.GetScheduleTemplate()");
			var retVal = this.ExecuteServiceCall<TransferScheduleTemplate>( uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
			logger.EndMark(tag);
			return retVal;
		}
		#endregion CachedGetScheduleTemplate

		#region StartCachedGetScheduleTemplate
		/// <summary>
		/// Starts the conditional single-template read; the mark opens before the request and
		/// closes when the task settles.
		/// </summary>
		public Task<CachedResponse<TransferScheduleTemplate>> StartCachedGetScheduleTemplate( string templateId, string knownETag )
		{
			var uriTemplate = new UriTemplate("transferScheduleTemplates/{templateId}");
			var parameters   = new NameValueCollection();
			parameters.Add("templateId", ParameterEncoder.Encode(templateId));
			var callParameterList = new List<object>();
			callParameterList.Add(templateId);

			var performanceLogger = WebPerformanceLogger.Current;
			var tag               = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.GetScheduleTemplate()");
			try
			{
				var startCallTask = this.StartExecuteServiceCall<TransferScheduleTemplate>( uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
				startCallTask.ContinueWith(t =>
				{
					performanceLogger.EndMark(tag);
				});
				return startCallTask;
			}
			finally
			{
			}
		}
		#endregion StartCachedGetScheduleTemplate

		#region AddScheduleTemplate
		/// <summary>
		/// Creates a template by POSTing it to transferScheduleTemplates, the same path
		/// GetScheduleTemplates reads with GET. The URL carries no identifier, so only the body
		/// describes the template.
		/// </summary>
		public void AddScheduleTemplate( TransferScheduleTemplate transferScheduleTemplate )
		{
			var uriTemplate = new UriTemplate("transferScheduleTemplates");
			var parameters   = new NameValueCollection();
			var callParameterList = new List<object>();
			callParameterList.Add(transferScheduleTemplate);

			if ( DoInMemoryCalls )
			{
				var logger = WebPerformanceLogger.Current;
				var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.AddScheduleTemplate()");
				this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Transfer.ITransferSchedulerManagement", "AddScheduleTemplate", callParameterList);
				logger.EndMark(tag);
			}
			else
			{
				var logger = WebPerformanceLogger.Current;
				var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.AddScheduleTemplate()");
				// The template is the body, and the single type argument names its type; any
				// response content is not read here.
				this.ExecuteServiceCall<TransferScheduleTemplate>( uriTemplate.BindByName(this.Uri, parameters), transferScheduleTemplate, "POST");
				logger.EndMark(tag);
			}
		}
		#endregion AddScheduleTemplate

		#region StartAddScheduleTemplate
		/// <summary>
		/// Task form of AddScheduleTemplate. The returned Task reports only completion or failure,
		/// with no created value.
		/// </summary>
		public Task StartAddScheduleTemplate( TransferScheduleTemplate transferScheduleTemplate )
		{
			var uriTemplate = new UriTemplate("transferScheduleTemplates");
			var parameters   = new NameValueCollection();
			var callParameterList = new List<object>();
			callParameterList.Add(transferScheduleTemplate);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag               = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.AddScheduleTemplate()");
				try
				{
					var startCallTask = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Transfer.ITransferSchedulerManagement", "AddScheduleTemplate", callParameterList);
					startCallTask.ContinueWith(t =>
					{
						performanceLogger.EndMark(tag);
					});
					return startCallTask;
				}
				finally
				{
				}
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag               = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.AddScheduleTemplate()");
				try
				{
					var startCallTask = this.StartExecuteServiceCall<TransferScheduleTemplate>( uriTemplate.BindByName(this.Uri, parameters), transferScheduleTemplate, "POST");
					startCallTask.ContinueWith(t =>
					{
						performanceLogger.EndMark(tag);
					});
					return startCallTask;
				}
				finally
				{
				}
			}
		}
		#endregion StartAddScheduleTemplate

		#region UpdateScheduleTemplate
		/// <summary>
		/// Replaces the template named by templateId with a PUT whose body is the new template. In
		/// memory both values are passed, identifier first.
		/// </summary>
		public void UpdateScheduleTemplate( string templateId, TransferScheduleTemplate transferScheduleTemplate )
		{
			var uriTemplate = new UriTemplate("transferScheduleTemplates/{templateId}");
			var parameters   = new NameValueCollection();
			parameters.Add("templateId", ParameterEncoder.Encode(templateId));
			var callParameterList = new List<object>();
			callParameterList.Add(templateId);
			callParameterList.Add(transferScheduleTemplate);

			if ( DoInMemoryCalls )
			{
				var logger = WebPerformanceLogger.Current;
				var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.UpdateScheduleTemplate()");
				this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Transfer.ITransferSchedulerManagement", "UpdateScheduleTemplate", callParameterList);
				logger.EndMark(tag);
			}
			else
			{
				var logger = WebPerformanceLogger.Current;
				var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.UpdateScheduleTemplate()");
				// Over HTTP the identifier reaches the service only through the URL. Nothing in
				// this method compares it with any identifier held inside the template.
				this.ExecuteServiceCall<TransferScheduleTemplate>( uriTemplate.BindByName(this.Uri, parameters), transferScheduleTemplate, "PUT");
				logger.EndMark(tag);
			}
		}
		#endregion UpdateScheduleTemplate

		#region StartUpdateScheduleTemplate
		/// <summary>
		/// Asynchronous update. It uses the same route, body and argument order as the blocking
		/// form, and ends the mark in a continuation.
		/// </summary>
		public Task StartUpdateScheduleTemplate( string templateId, TransferScheduleTemplate transferScheduleTemplate )
		{
			var uriTemplate = new UriTemplate("transferScheduleTemplates/{templateId}");
			var parameters   = new NameValueCollection();
			parameters.Add("templateId", ParameterEncoder.Encode(templateId));
			var callParameterList = new List<object>();
			callParameterList.Add(templateId);
			callParameterList.Add(transferScheduleTemplate);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag               = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.UpdateScheduleTemplate()");
				try
				{
					var startCallTask = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Transfer.ITransferSchedulerManagement", "UpdateScheduleTemplate", callParameterList);
					startCallTask.ContinueWith(t =>
					{
						performanceLogger.EndMark(tag);
					});
					return startCallTask;
				}
				finally
				{
				}
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag               = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.UpdateScheduleTemplate()");
				try
				{
					var startCallTask = this.StartExecuteServiceCall<TransferScheduleTemplate>( uriTemplate.BindByName(this.Uri, parameters), transferScheduleTemplate, "PUT");
					startCallTask.ContinueWith(t =>
					{
						performanceLogger.EndMark(tag);
					});
					return startCallTask;
				}
				finally
				{
				}
			}
		}
		#endregion StartUpdateScheduleTemplate

		#region DeleteScheduleTemplate
		/// <summary>
		/// Deletes the template named by templateId with a body-less DELETE on its route, or
		/// through the in-process method with the raw identifier.
		/// </summary>
		public void DeleteScheduleTemplate( string templateId )
		{
			var uriTemplate = new UriTemplate("transferScheduleTemplates/{templateId}");
			var parameters   = new NameValueCollection();
			parameters.Add("templateId", ParameterEncoder.Encode(templateId));
			var callParameterList = new List<object>();
			callParameterList.Add(templateId);

			if ( DoInMemoryCalls )
			{
				var logger = WebPerformanceLogger.Current;
				var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.DeleteScheduleTemplate()");
				this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Transfer.ITransferSchedulerManagement", "DeleteScheduleTemplate", callParameterList);
				logger.EndMark(tag);
			}
			else
			{
				var logger = WebPerformanceLogger.Current;
				var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.DeleteScheduleTemplate()");
				// Same non-generic DELETE overload used for repository removal: no body and no
				// result.
				this.ExecuteServiceCall( uriTemplate.BindByName(this.Uri, parameters), "DELETE");
				logger.EndMark(tag);
			}
		}
		#endregion DeleteScheduleTemplate

		#region StartDeleteScheduleTemplate
		/// <summary>
		/// Asynchronous delete, returning a plain Task whose completion marks the end of the DELETE
		/// or in-process call.
		/// </summary>
		public Task StartDeleteScheduleTemplate( string templateId )
		{
			var uriTemplate = new UriTemplate("transferScheduleTemplates/{templateId}");
			var parameters   = new NameValueCollection();
			parameters.Add("templateId", ParameterEncoder.Encode(templateId));
			var callParameterList = new List<object>();
			callParameterList.Add(templateId);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag               = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.DeleteScheduleTemplate()");
				try
				{
					var startCallTask = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Transfer.ITransferSchedulerManagement", "DeleteScheduleTemplate", callParameterList);
					startCallTask.ContinueWith(t =>
					{
						performanceLogger.EndMark(tag);
					});
					return startCallTask;
				}
				finally
				{
				}
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag               = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Transfer.ITransferSchedulerManagement.DeleteScheduleTemplate()");
				try
				{
					// Started without waiting. The continuation attached below closes the
					// DeleteScheduleTemplate mark whatever the outcome.
					var startCallTask = this.StartExecuteServiceCall( uriTemplate.BindByName(this.Uri, parameters), "DELETE");
					startCallTask.ContinueWith(t =>
					{
						performanceLogger.EndMark(tag);
					});
					return startCallTask;
				}
				finally
				{
				}
			}
		}
		#endregion StartDeleteScheduleTemplate

	}
}
