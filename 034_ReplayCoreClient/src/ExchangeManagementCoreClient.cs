/*
 * Gives callers typed access to the exchange management operations: agent exchange settings,
 * checksum and mountability check jobs, their queues and queue configuration, and credential
 * checks. Each operation comes as a blocking method and a Start method that returns a Task. Each
 * non-cached method reads the DoInMemoryCalls flag set in the constructor. When it is true, the
 * operation is dispatched by contract interface name and method name with an argument list. When
 * it is false, a UriTemplate is bound under this client's exchange-prefixed Uri and run with an
 * HTTP verb. The Cached variants skip the in-memory branch and pass a known ETag instead, and
 * every path brackets the call with a StartMark and EndMark on the current WebPerformanceLogger.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ServiceModel;
using System.Threading.Tasks;
using Replay.Common.Contracts.Metadata;
using Replay.Core.Contracts;
using Replay.Core.Contracts.Exchange;
using Replay.Core.Contracts.Exchange.ChecksumChecks;
using Replay.Core.Contracts.Exchange.MountabilityChecks;
using Replay.Profiling;
using WCFClientBase;

namespace Replay.Core.Client
{
	/// <summary>
	/// Client interface providing remote access to exchange management core services
	/// </summary>
	public class ExchangeManagementCoreClient : ClientBase, IExchangeManagementCoreClient
	{
		internal ExchangeManagementCoreClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
			: base(clientProxy, new Uri(uri, "exchange/"))	// all common client methods shared in ClientBase that do not deal with the contract Uri take a Uri in the constructor
		{
			// Every non-cached call method reads this flag on each call to choose between
			// dispatching to the contract by name and making a URI-based service call, so it must
			// be set before any of them run.
			DoInMemoryCalls = doInMemoryCalls;
			// Stored on the instance together with DoInMemoryCalls. No method in this class reads
			// it.
			IncludeTimestampIntoRequest = includeTimestampIntoRequest;
		}

		/// <summary>
		/// Passes the exchange-prefixed Uri from the constructor to the base ResetConnection
		/// overload, so the reset covers this client's endpoint rather than the caller's root
		/// address.
		/// </summary>
		public void ResetConnection()
		{
			ResetConnection(Uri);
		}
		
		#region GetAgentExchangeServerSettings
		#region GetAgentExchangeServerSettings
		/// <summary>
		///	<para>Returns exchange settings relating to a specific agent</para>
		/// </summary>  
		/// <remarks>
		/// <para>Gets an object with properties used to model exchange settings for a specific agent</para>
		/// </remarks>
		public Replay.Core.Contracts.Exchange.AgentExchangeServerSettings GetAgentExchangeServerSettings(string agentId)
		{
			// The {agentId} placeholder name must match the key added to the collection below, or
			// BindByName cannot fill the segment.
			var agentIdTemplate = new UriTemplate("agents/{agentId}/exchangeSettings");
			var agentIdTemplateParameters = new NameValueCollection();
			// The id is passed through ParameterEncoder before binding. The list below keeps the
			// raw value for the in-memory path.
			agentIdTemplateParameters.Add("agentId", ParameterEncoder.Encode(agentId));

			// The in-memory path uses this list as the call's arguments. Its entries follow the
			// order of this method's own parameters.
			var parameterValues = new List<object>() { agentId };

			// true sends the call to the contract method by name. false builds a request address
			// from the template and calls the service over it.
			if (DoInMemoryCalls)
			{
				// The logger is read once and kept in a local, so the same instance receives both
				// StartMark and EndMark for this call.
				var performanceLogger = WebPerformanceLogger.Current;
				// Only a WebPerformanceLoggerImplementation gets a new GUID string, a tag unique
				// to this call. Any other logger gets String.Empty for both the start and the end
				// mark.
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				// The label names the contract interface and method, and the same text appears in
				// the remote branch, so both modes are logged under one name.
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.GetAgentExchangeServerSettings()");

				// The generic argument fixes the result type, and the two strings name the
				// contract interface and its method. No URI or HTTP verb is involved on this path.
				var returnValue = ExecuteInMemoryServiceCall<Replay.Core.Contracts.Exchange.AgentExchangeServerSettings>("Replay.Core.Contracts.Exchange.IExchangeManagement", "GetAgentExchangeServerSettings", parameterValues);

				// EndMark runs only after the call has returned, so the mark spans the whole call.
				performanceLogger.EndMark(tag);

				return returnValue;	
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.GetAgentExchangeServerSettings()");

				var returnValue = ExecuteServiceCall<Replay.Core.Contracts.Exchange.AgentExchangeServerSettings>(agentIdTemplate.BindByName(Uri, agentIdTemplateParameters), "GET");

				performanceLogger.EndMark(tag);

				return returnValue;	
			}
		}

		/// <summary>
		/// Same routing and logging as GetAgentExchangeServerSettings, but it returns at once with
		/// a task for the result instead of blocking.
		/// </summary>
		public Task<Replay.Core.Contracts.Exchange.AgentExchangeServerSettings> StartGetAgentExchangeServerSettings(string agentId)
		{
			var agentIdTemplate = new UriTemplate("agents/{agentId}/exchangeSettings");
			var agentIdTemplateParameters = new NameValueCollection();
			agentIdTemplateParameters.Add("agentId", ParameterEncoder.Encode(agentId));

			var parameterValues = new List<object>() { agentId };

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				// The start mark is taken synchronously, before the task exists, so the time spent
				// setting up the call is measured too.
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.GetAgentExchangeServerSettings()");

				// Starts the in-memory dispatch with the same interface name, method name and
				// argument list as the blocking version.
				var task = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Exchange.AgentExchangeServerSettings>("Replay.Core.Contracts.Exchange.IExchangeManagement", "GetAgentExchangeServerSettings", parameterValues);
				// No TaskContinuationOptions are given, so the continuation ends the mark whether
				// the task completes, faults or is canceled. The continuation's own task is not
				// kept.
				task.ContinueWith(t => { performanceLogger.EndMark(tag); });

				// The caller receives the original task, so its result or exception comes straight
				// from the service call and not from the logging continuation.
				return task;	
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.GetAgentExchangeServerSettings()");

				// Binds the same agents/{agentId}/exchangeSettings address as the blocking method
				// and starts a GET without waiting for it.
				var task = StartExecuteServiceCall<Replay.Core.Contracts.Exchange.AgentExchangeServerSettings>(agentIdTemplate.BindByName(Uri, agentIdTemplateParameters), "GET");
				task.ContinueWith(t => { performanceLogger.EndMark(tag); });

				return task;	
			}
		}
		#endregion
		#region CachedGetAgentExchangeServerSettings
		/// <remarks>
		/// <para>Gets an object with properties used to model exchange settings for a specific agent</para>
		/// </remarks>
		public CachedResponse<Replay.Core.Contracts.Exchange.AgentExchangeServerSettings> CachedGetAgentExchangeServerSettings(string agentId, string knownETag)
		{
			// The cached variant has no DoInMemoryCalls branch and always makes the URI-based
			// call, even when the client was built for in-memory calls.
			var agentIdTemplate = new UriTemplate("agents/{agentId}/exchangeSettings");
			var agentIdTemplateParameters = new NameValueCollection();
			agentIdTemplateParameters.Add("agentId", ParameterEncoder.Encode(agentId));

			var parameterValues = new List<object>() { agentId };

			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			// The label matches the non-cached GetAgentExchangeServerSettings, so cached and
			// uncached reads are logged together.
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.GetAgentExchangeServerSettings()");

			// The extra knownETag argument picks the overload that returns a CachedResponse
			// wrapper instead of the bare settings object.
			var returnValue = ExecuteServiceCall<Replay.Core.Contracts.Exchange.AgentExchangeServerSettings>(agentIdTemplate.BindByName(Uri, agentIdTemplateParameters), "GET", knownETag);

			performanceLogger.EndMark(tag);

			return returnValue;
		}

		/// <summary>
		/// Task-returning form of the cached read. It always goes through the URI-based call and
		/// takes the same knownETag.
		/// </summary>
		public Task<CachedResponse<Replay.Core.Contracts.Exchange.AgentExchangeServerSettings>> StartCachedGetAgentExchangeServerSettings(string agentId, string knownETag)
		{
			var agentIdTemplate = new UriTemplate("agents/{agentId}/exchangeSettings");
			var agentIdTemplateParameters = new NameValueCollection();
			agentIdTemplateParameters.Add("agentId", ParameterEncoder.Encode(agentId));

			var parameterValues = new List<object>() { agentId };

			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.GetAgentExchangeServerSettings()");

			// Starts the GET with knownETag. The continuation that follows ends the mark when the
			// task finishes, in any outcome.
			var task = StartExecuteServiceCall<Replay.Core.Contracts.Exchange.AgentExchangeServerSettings>(agentIdTemplate.BindByName(Uri, agentIdTemplateParameters), "GET", knownETag);
			task.ContinueWith(t => { performanceLogger.EndMark(tag); });

			return task;
		}
		#endregion
		#region SetAgentExchangeServerSettings
		/// <summary>
		/// Writes settings for one agent. In-memory mode passes agentId and settings as arguments.
		/// Remote mode puts only settings in the request body, because the id is already in the
		/// path.
		/// </summary>
		public void SetAgentExchangeServerSettings(string agentId, Replay.Core.Contracts.Exchange.AgentExchangeServerSettings settings)
		{
			var agentIdTemplate = new UriTemplate("agents/{agentId}/exchangeSettings");
			var agentIdTemplateParameters = new NameValueCollection();
			agentIdTemplateParameters.Add("agentId", ParameterEncoder.Encode(agentId));

			// Two entries, in the order agentId then settings, matching this method's own
			// parameters.
			var parameterValues = new List<object>() { agentId, settings };

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.SetAgentExchangeServerSettings()");

				// The non-generic overload is used because the operation returns no value.
				ExecuteInMemoryServiceCall("Replay.Core.Contracts.Exchange.IExchangeManagement", "SetAgentExchangeServerSettings", parameterValues);

				performanceLogger.EndMark(tag);
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.SetAgentExchangeServerSettings()");

				// Sends settings as the body of a PUT to agents/{agentId}/exchangeSettings. The
				// generic argument is the body type, and any response value is discarded.
				ExecuteServiceCall<Replay.Core.Contracts.Exchange.AgentExchangeServerSettings>(agentIdTemplate.BindByName(Uri, agentIdTemplateParameters), settings, "PUT");

				performanceLogger.EndMark(tag);
			}
		}
		
		/// <summary>
		/// Asynchronous form of SetAgentExchangeServerSettings. It returns a plain Task that
		/// completes when the write does.
		/// </summary>
		public Task StartSetAgentExchangeServerSettings(string agentId, Replay.Core.Contracts.Exchange.AgentExchangeServerSettings settings)
		{
			var agentIdTemplate = new UriTemplate("agents/{agentId}/exchangeSettings");
			var agentIdTemplateParameters = new NameValueCollection();
			agentIdTemplateParameters.Add("agentId", ParameterEncoder.Encode(agentId));

			var parameterValues = new List<object>() { agentId, settings };

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.SetAgentExchangeServerSettings()");

				// The non-generic Start overload gives a plain Task, matching the void contract
				// method.
				var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Exchange.IExchangeManagement", "SetAgentExchangeServerSettings", parameterValues);
				task.ContinueWith(t => { performanceLogger.EndMark(tag); });

				return task;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.SetAgentExchangeServerSettings()");

				// Starts the same PUT as the blocking setter. The mark ends in the continuation on
				// the next line.
				var task = StartExecuteServiceCall<Replay.Core.Contracts.Exchange.AgentExchangeServerSettings>(agentIdTemplate.BindByName(Uri, agentIdTemplateParameters), settings, "PUT");
				task.ContinueWith(t => { performanceLogger.EndMark(tag); });

				return task;
			}
		}
		#endregion
		#endregion
		#region ForceChecksumCheck
		#region ForceChecksumCheck
		/// <remarks>
		/// <para>Initiates a checksum check for the specified recovery point and returns the new checksum check job</para>
		/// </remarks>
		public Guid ForceChecksumCheck(string recoveryPointId)
		{
			// The route has no placeholder. The recovery point id travels in the POST body, not in
			// the path.
			var recoveryPointIdTemplate = new UriTemplate("recoverypointchecksumcheck/force");
			// The parameter collection stays empty, but BindByName still needs it to produce the
			// address.
			var recoveryPointIdTemplateParameters = new NameValueCollection();

			var parameterValues = new List<object>() { recoveryPointId };

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.ForceChecksumCheck()");

				// The in-memory call returns the Guid directly. The remote call takes a Guid type
				// argument together with the string body.
				var returnValue = ExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.Exchange.IExchangeManagement", "ForceChecksumCheck", parameterValues);

				performanceLogger.EndMark(tag);

				return returnValue;	
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.ForceChecksumCheck()");

				// POSTs recoveryPointId as the body to recoverypointchecksumcheck/force and
				// returns the Guid the call yields.
				var returnValue = ExecuteServiceCall<Guid, string>(recoveryPointIdTemplate.BindByName(Uri, recoveryPointIdTemplateParameters), recoveryPointId, "POST");

				performanceLogger.EndMark(tag);

				return returnValue;	
			}
		}

		/// <summary>
		/// Task form of ForceChecksumCheck. The Guid is only available once the task completes.
		/// </summary>
		public Task<Guid> StartForceChecksumCheck(string recoveryPointId)
		{
			var recoveryPointIdTemplate = new UriTemplate("recoverypointchecksumcheck/force");
			var recoveryPointIdTemplateParameters = new NameValueCollection();

			var parameterValues = new List<object>() { recoveryPointId };

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.ForceChecksumCheck()");

				// The dispatch is the same as in the blocking method, but the result is a Task of
				// Guid.
				var task = StartExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.Exchange.IExchangeManagement", "ForceChecksumCheck", parameterValues);
				task.ContinueWith(t => { performanceLogger.EndMark(tag); });

				return task;	
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.ForceChecksumCheck()");

				// Starts the same POST with the id in the body. The end mark is attached below.
				var task = StartExecuteServiceCall<Guid, string>(recoveryPointIdTemplate.BindByName(Uri, recoveryPointIdTemplateParameters), recoveryPointId, "POST");
				task.ContinueWith(t => { performanceLogger.EndMark(tag); });

				return task;	
			}
		}
		#endregion
		#endregion
		#region GetChecksumCheckQueueContents
		#region GetChecksumCheckQueueContents
		/// <remarks>
		/// <para>Gets an object with a list of properties used to model the current checksum check job queue entries</para>
		/// </remarks>
		public ChecksumCheckQueueEntryInfoCollection GetChecksumCheckQueueContents()
		{
			// Reads the checksum check queue. The operation takes no input, so the template has no
			// placeholders.
			var checksumCacheTemplate = new UriTemplate("checksumcheckentries");
			var checksumCacheTemplateParameters = new NameValueCollection();

			// An empty list gives the in-memory call zero arguments, which matches a parameterless
			// contract method.
			var parameterValues = new List<object>() { };

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.GetChecksumCheckQueueContents()");

				// The whole queue comes back as one ChecksumCheckQueueEntryInfoCollection.
				var returnValue = ExecuteInMemoryServiceCall<ChecksumCheckQueueEntryInfoCollection>("Replay.Core.Contracts.Exchange.IExchangeManagement", "GetChecksumCheckQueueContents", parameterValues);

				performanceLogger.EndMark(tag);

				return returnValue;	
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.GetChecksumCheckQueueContents()");

				// Issues a GET to checksumcheckentries under the client Uri.
				var returnValue = ExecuteServiceCall<ChecksumCheckQueueEntryInfoCollection>(checksumCacheTemplate.BindByName(Uri, checksumCacheTemplateParameters), "GET");

				performanceLogger.EndMark(tag);

				return returnValue;	
			}
		}

		/// <summary>
		/// Non-blocking version of GetChecksumCheckQueueContents with the same routing.
		/// </summary>
		public Task<ChecksumCheckQueueEntryInfoCollection> StartGetChecksumCheckQueueContents()
		{
			var checksumCacheTemplate = new UriTemplate("checksumcheckentries");
			var checksumCacheTemplateParameters = new NameValueCollection();

			var parameterValues = new List<object>() { };

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.GetChecksumCheckQueueContents()");

				// Starts the parameterless in-memory call, and the continuation closes the mark
				// when it finishes.
				var task = StartExecuteInMemoryServiceCall<ChecksumCheckQueueEntryInfoCollection>("Replay.Core.Contracts.Exchange.IExchangeManagement", "GetChecksumCheckQueueContents", parameterValues);
				task.ContinueWith(t => { performanceLogger.EndMark(tag); });

				return task;	
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.GetChecksumCheckQueueContents()");

				// Starts the GET on checksumcheckentries. The caller awaits the returned task for
				// the collection.
				var task = StartExecuteServiceCall<ChecksumCheckQueueEntryInfoCollection>(checksumCacheTemplate.BindByName(Uri, checksumCacheTemplateParameters), "GET");
				task.ContinueWith(t => { performanceLogger.EndMark(tag); });

				return task;	
			}
		}
		#endregion
		#region CachedGetChecksumCheckQueueContents
		/// <remarks>
		/// <para>Gets an object with a list of properties used to model the current checksum check job queue entries</para>
		/// </remarks>
		public CachedResponse<ChecksumCheckQueueEntryInfoCollection> CachedGetChecksumCheckQueueContents(string knownETag)
		{
			// Cached read of the queue. It always takes the URI path and passes knownETag.
			var checksumCacheTemplate = new UriTemplate("checksumcheckentries");
			var checksumCacheTemplateParameters = new NameValueCollection();

			var parameterValues = new List<object>() { };

			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.GetChecksumCheckQueueContents()");

			// The knownETag overload wraps the collection in a CachedResponse.
			var returnValue = ExecuteServiceCall<ChecksumCheckQueueEntryInfoCollection>(checksumCacheTemplate.BindByName(Uri, checksumCacheTemplateParameters), "GET", knownETag);

			performanceLogger.EndMark(tag);

			return returnValue;
		}

		/// <summary>
		/// Async cached read of the checksum queue, bound to the same checksumcheckentries address.
		/// </summary>
		public Task<CachedResponse<ChecksumCheckQueueEntryInfoCollection>> StartCachedGetChecksumCheckQueueContents(string knownETag)
		{
			var checksumCacheTemplate = new UriTemplate("checksumcheckentries");
			var checksumCacheTemplateParameters = new NameValueCollection();

			var parameterValues = new List<object>() { };

			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.GetChecksumCheckQueueContents()");

			// The continuation ends the mark when the cached GET finishes, whatever the outcome.
			var task = StartExecuteServiceCall<ChecksumCheckQueueEntryInfoCollection>(checksumCacheTemplate.BindByName(Uri, checksumCacheTemplateParameters), "GET", knownETag);
			task.ContinueWith(t => { performanceLogger.EndMark(tag); });

			return task;
		}
		#endregion
		#endregion
		#region GetChecksumCheckQueueEntry
		#region GetChecksumCheckQueueEntry
		/// <remarks>
		/// <para>Gets an object with a list of properties used to model the current checksum check job queue entry</para>
		/// </remarks>
		public ChecksumCheckQueueEntryInfo GetChecksumCheckQueueEntry(string entryId)
		{
			// A single entry is addressed by appending its id as the {entryid} segment after
			// checksumcheckentries.
			var checksumCacheTemplate = new UriTemplate("checksumcheckentries/{entryid}");
			var checksumCacheTemplateParameters = new NameValueCollection();
			// The key entryid matches the placeholder name in the template above.
			checksumCacheTemplateParameters.Add("entryid", ParameterEncoder.Encode(entryId));

			// The in-memory path receives the raw entryId. Only the path value is encoded.
			var parameterValues = new List<object>() { entryId };

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.GetChecksumCheckQueueEntry()");

				// In-memory lookup of a single queue entry by its raw id.
				var returnValue = ExecuteInMemoryServiceCall<ChecksumCheckQueueEntryInfo>("Replay.Core.Contracts.Exchange.IExchangeManagement", "GetChecksumCheckQueueEntry", parameterValues);

				performanceLogger.EndMark(tag);

				return returnValue;	
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.GetChecksumCheckQueueEntry()");

				var returnValue = ExecuteServiceCall<ChecksumCheckQueueEntryInfo>(checksumCacheTemplate.BindByName(Uri, checksumCacheTemplateParameters), "GET");

				performanceLogger.EndMark(tag);

				return returnValue;	
			}
		}

		/// <summary>
		/// Async single-entry read. It builds the same template and encoded parameter as the
		/// blocking method.
		/// </summary>
		public Task<ChecksumCheckQueueEntryInfo> StartGetChecksumCheckQueueEntry(string entryId)
		{
			var checksumCacheTemplate = new UriTemplate("checksumcheckentries/{entryid}");
			var checksumCacheTemplateParameters = new NameValueCollection();
			checksumCacheTemplateParameters.Add("entryid", ParameterEncoder.Encode(entryId));

			var parameterValues = new List<object>() { entryId };
			
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.GetChecksumCheckQueueEntry()");

				// Starts the in-memory lookup, and the mark closes in the continuation.
				var task = StartExecuteInMemoryServiceCall<ChecksumCheckQueueEntryInfo>("Replay.Core.Contracts.Exchange.IExchangeManagement", "GetChecksumCheckQueueEntry", parameterValues);
				task.ContinueWith(t => { performanceLogger.EndMark(tag); });

				return task;	
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.GetChecksumCheckQueueEntry()");

				// Starts the GET on checksumcheckentries/{entryid}.
				var task = StartExecuteServiceCall<ChecksumCheckQueueEntryInfo>(checksumCacheTemplate.BindByName(Uri, checksumCacheTemplateParameters), "GET");
				task.ContinueWith(t => { performanceLogger.EndMark(tag); });

				return task;	
			}
		}
		#endregion
		#region CachedGetChecksumCheckQueueEntry
		/// <remarks>
		/// <para>Gets an object with a list of properties used to model the current checksum check job queue entry</para>
		/// </remarks>
		public CachedResponse<ChecksumCheckQueueEntryInfo> CachedGetChecksumCheckQueueEntry(string entryId, string knownETag)
		{
			// The cached single-entry read binds the same path and ignores DoInMemoryCalls.
			var checksumCacheTemplate = new UriTemplate("checksumcheckentries/{entryid}");
			var checksumCacheTemplateParameters = new NameValueCollection();
			checksumCacheTemplateParameters.Add("entryid", ParameterEncoder.Encode(entryId));

			var parameterValues = new List<object>() { entryId };

			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.GetChecksumCheckQueueEntry()");

			// Passing knownETag returns a CachedResponse around the entry.
			var returnValue = ExecuteServiceCall<ChecksumCheckQueueEntryInfo>(checksumCacheTemplate.BindByName(Uri, checksumCacheTemplateParameters), "GET", knownETag);

			performanceLogger.EndMark(tag);

			return returnValue;
		}

		/// <summary>
		/// Task form of the cached single-entry read.
		/// </summary>
		public Task<CachedResponse<ChecksumCheckQueueEntryInfo>> StartCachedGetChecksumCheckQueueEntry(string entryId, string knownETag)
		{
			var checksumCacheTemplate = new UriTemplate("checksumcheckentries/{entryid}");
			var checksumCacheTemplateParameters = new NameValueCollection();
			checksumCacheTemplateParameters.Add("entryid", ParameterEncoder.Encode(entryId));

			var parameterValues = new List<object>() { entryId };

			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.GetChecksumCheckQueueEntry()");

			// Starts the cached GET. The end mark follows through the continuation.
			var task = StartExecuteServiceCall<ChecksumCheckQueueEntryInfo>(checksumCacheTemplate.BindByName(Uri, checksumCacheTemplateParameters), "GET", knownETag);
			task.ContinueWith(t => { performanceLogger.EndMark(tag); });

			return task;
		}
		#endregion
		#endregion
		#region GetChecksumCheckQueueConfiguration
		#region GetChecksumCheckQueueConfiguration
		/// <summary>
		/// Reads the checksum check queue's configuration from the checksumcheckconfig route. No
		/// arguments are needed.
		/// </summary>
		public ChecksumCheckQueueServiceConfiguration GetChecksumCheckQueueConfiguration()
		{
			// The same checksumcheckconfig address also serves SetChecksumCheckConfiguration,
			// which uses POST instead of GET.
			var checksumCheckConfigTemplate = new UriTemplate("checksumcheckconfig");
			var checksumCheckConfigTemplateParameters = new NameValueCollection();

			var parameterValues = new List<object>() { };

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.GetChecksumCheckQueueConfiguration()");

				// The in-memory call returns the configuration object typed as
				// ChecksumCheckQueueServiceConfiguration.
				var returnValue = ExecuteInMemoryServiceCall<ChecksumCheckQueueServiceConfiguration>("Replay.Core.Contracts.Exchange.IExchangeManagement", "GetChecksumCheckQueueConfiguration", parameterValues);

				performanceLogger.EndMark(tag);

				return returnValue;	
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.GetChecksumCheckQueueConfiguration()");

				// Issues a GET to checksumcheckconfig and returns the deserialized configuration.
				var returnValue = ExecuteServiceCall<ChecksumCheckQueueServiceConfiguration>(checksumCheckConfigTemplate.BindByName(Uri, checksumCheckConfigTemplateParameters), "GET");

				performanceLogger.EndMark(tag);

				return returnValue;	
			}
		}

		/// <summary>
		/// Asynchronous read of the checksum check configuration.
		/// </summary>
		public Task<ChecksumCheckQueueServiceConfiguration> StartGetChecksumCheckQueueConfiguration()
		{
			var checksumCheckConfigTemplate = new UriTemplate("checksumcheckconfig");
			var checksumCheckConfigTemplateParameters = new NameValueCollection();

			var parameterValues = new List<object>() { };

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.GetChecksumCheckQueueConfiguration()");

				// Starts the parameterless in-memory dispatch for the configuration.
				var task = StartExecuteInMemoryServiceCall<ChecksumCheckQueueServiceConfiguration>("Replay.Core.Contracts.Exchange.IExchangeManagement", "GetChecksumCheckQueueConfiguration", parameterValues);
				task.ContinueWith(t => { performanceLogger.EndMark(tag); });

				return task;	
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.GetChecksumCheckQueueConfiguration()");

				// Starts the GET to checksumcheckconfig, and the continuation ends the mark.
				var task = StartExecuteServiceCall<ChecksumCheckQueueServiceConfiguration>(checksumCheckConfigTemplate.BindByName(Uri, checksumCheckConfigTemplateParameters), "GET");
				task.ContinueWith(t => { performanceLogger.EndMark(tag); });

				return task;	
			}
		}
		#endregion
		#region CachedGetChecksumCheckQueueConfiguration
		/// <summary>
		/// Cached configuration read. It always uses the URI path with knownETag.
		/// </summary>
		public CachedResponse<ChecksumCheckQueueServiceConfiguration> CachedGetChecksumCheckQueueConfiguration(string knownETag)
		{
			var checksumCheckConfigTemplate = new UriTemplate("checksumcheckconfig");
			var checksumCheckConfigTemplateParameters = new NameValueCollection();

			var parameterValues = new List<object>() { };

			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.GetChecksumCheckQueueConfiguration()");

			// Returns the configuration wrapped in a CachedResponse for the given knownETag.
			var returnValue = ExecuteServiceCall<ChecksumCheckQueueServiceConfiguration>(checksumCheckConfigTemplate.BindByName(Uri, checksumCheckConfigTemplateParameters), "GET", knownETag);

			performanceLogger.EndMark(tag);

			return returnValue;
		}

		/// <summary>
		/// Task form of the cached configuration read.
		/// </summary>
		public Task<CachedResponse<ChecksumCheckQueueServiceConfiguration>> StartCachedGetChecksumCheckQueueConfiguration(string knownETag)
		{
			var checksumCheckConfigTemplate = new UriTemplate("checksumcheckconfig");
			var checksumCheckConfigTemplateParameters = new NameValueCollection();

			var parameterValues = new List<object>() { };

			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.GetChecksumCheckQueueConfiguration()");

			// Starts the cached GET. The mark is closed on completion by the next line.
			var task = StartExecuteServiceCall<ChecksumCheckQueueServiceConfiguration>(checksumCheckConfigTemplate.BindByName(Uri, checksumCheckConfigTemplateParameters), "GET", knownETag);
			task.ContinueWith(t => { performanceLogger.EndMark(tag); });

			return task;
		}
		#endregion
		#endregion
		#region SetChecksumCheckQueueConfiguration
		/// <summary>
		/// Writes the checksum check configuration. The remote branch POSTs to the same
		/// checksumcheckconfig address that the getters read from.
		/// </summary>
		public void SetChecksumCheckConfiguration(ChecksumCheckQueueServiceConfiguration config)
		{
			var checksumCheckConfigTemplate = new UriTemplate("checksumcheckconfig");
			var checksumCheckConfigTemplateParameters = new NameValueCollection();

			// config is the only argument for the in-memory call.
			var parameterValues = new List<object>() { config };

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.SetChecksumCheckConfiguration()");

				// Void in-memory dispatch, so the non-generic overload is used.
				ExecuteInMemoryServiceCall("Replay.Core.Contracts.Exchange.IExchangeManagement", "SetChecksumCheckConfiguration", parameterValues);

				performanceLogger.EndMark(tag);
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.SetChecksumCheckConfiguration()");

				// POSTs config as the body. The generic argument names the body type, and the
				// method discards any result.
				ExecuteServiceCall<ChecksumCheckQueueServiceConfiguration>(checksumCheckConfigTemplate.BindByName(Uri, checksumCheckConfigTemplateParameters), config, "POST");

				performanceLogger.EndMark(tag);
			}
		}
		
		/// <summary>
		/// Asynchronous form of SetChecksumCheckConfiguration, returning a Task with no result.
		/// </summary>
		public Task StartSetChecksumCheckConfiguration(ChecksumCheckQueueServiceConfiguration config)
		{
			var checksumCheckConfigTemplate = new UriTemplate("checksumcheckconfig");
			var checksumCheckConfigTemplateParameters = new NameValueCollection();

			var parameterValues = new List<object>() { config };

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.SetChecksumCheckConfiguration()");

				// Starts the void in-memory call and returns the plain Task.
				var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Exchange.IExchangeManagement", "SetChecksumCheckConfiguration", parameterValues);
				task.ContinueWith(t => { performanceLogger.EndMark(tag); });

				return task;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.SetChecksumCheckConfiguration()");

				// Starts the POST with config in the body, and the continuation ends the mark.
				var task = StartExecuteServiceCall<ChecksumCheckQueueServiceConfiguration>(checksumCheckConfigTemplate.BindByName(Uri, checksumCheckConfigTemplateParameters), config, "POST");
				task.ContinueWith(t => { performanceLogger.EndMark(tag); });

				return task;
			}
		}
		#endregion
		#region ForceMountabilityCheck
		#region ForceMountabilityCheck
		/// <remarks>
		/// <para>Initiates a mountability check for the specified recovery point and returns the new mountability check job</para>
		/// </remarks>
		public Guid ForceMountabilityCheck(string recoveryPointId)
		{
			// Same pattern as ForceChecksumCheck but on recoverypointmountabilitycheck/force. The
			// id goes in the POST body.
			var recoveryPointIdTemplate = new UriTemplate("recoverypointmountabilitycheck/force");
			var recoveryPointIdTemplateParameters = new NameValueCollection();

			var parameterValues = new List<object>() { recoveryPointId };

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.ForceMountabilityCheck()");

				// The in-memory call yields the Guid returned by the contract method.
				var returnValue = ExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.Exchange.IExchangeManagement", "ForceMountabilityCheck", parameterValues);

				performanceLogger.EndMark(tag);

				return returnValue;	
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.ForceMountabilityCheck()");

				// POSTs recoveryPointId to recoverypointmountabilitycheck/force and returns the
				// Guid.
				var returnValue = ExecuteServiceCall<Guid, string>(recoveryPointIdTemplate.BindByName(Uri, recoveryPointIdTemplateParameters), recoveryPointId, "POST");

				performanceLogger.EndMark(tag);

				return returnValue;	
			}
		}

		/// <summary>
		/// Non-blocking form of ForceMountabilityCheck. The Guid arrives with the task.
		/// </summary>
		public Task<Guid> StartForceMountabilityCheck(string recoveryPointId)
		{
			var recoveryPointIdTemplate = new UriTemplate("recoverypointmountabilitycheck/force");
			var recoveryPointIdTemplateParameters = new NameValueCollection();

			var parameterValues = new List<object>() { recoveryPointId };

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.ForceMountabilityCheck()");

				// Starts the in-memory dispatch and returns a Task of Guid.
				var task = StartExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.Exchange.IExchangeManagement", "ForceMountabilityCheck", parameterValues);
				task.ContinueWith(t => { performanceLogger.EndMark(tag); });

				return task;	
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.ForceMountabilityCheck()");

				// Starts the POST with the id as body, and the continuation closes the mark.
				var task = StartExecuteServiceCall<Guid, string>(recoveryPointIdTemplate.BindByName(Uri, recoveryPointIdTemplateParameters), recoveryPointId, "POST");
				task.ContinueWith(t => { performanceLogger.EndMark(tag); });

				return task;	
			}
		}
		#endregion
		#endregion
		#region GetMountabilityQueueContents
		#region GetMountabilityQueueContents
		/// <remarks>
		/// <para>Gets an object with a list of properties used to model the current mountability check job queue entries</para>
		/// </remarks>
		public MountabilityCheckQueueEntryInfoCollection GetMountabilityQueueContents()
		{
			// Reads the mountability check queue from the mountabilityentries route, with no
			// parameters.
			var mountabilityCacheTemplate = new UriTemplate("mountabilityentries");
			var mountabilityCacheTemplateParameters = new NameValueCollection();

			// An empty argument list, matching the parameterless contract method for the in-memory
			// branch.
			var parameterValues = new List<object>() { };

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.GetMountabilityQueueContents()");

				// Returns the whole mountability queue as a
				// MountabilityCheckQueueEntryInfoCollection.
				var returnValue = ExecuteInMemoryServiceCall<MountabilityCheckQueueEntryInfoCollection>("Replay.Core.Contracts.Exchange.IExchangeManagement", "GetMountabilityQueueContents", parameterValues);

				performanceLogger.EndMark(tag);

				return returnValue;	
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.GetMountabilityQueueContents()");

				// Issues a GET to mountabilityentries under the client Uri.
				var returnValue = ExecuteServiceCall<MountabilityCheckQueueEntryInfoCollection>(mountabilityCacheTemplate.BindByName(Uri, mountabilityCacheTemplateParameters), "GET");

				performanceLogger.EndMark(tag);

				return returnValue;	
			}
		}

		/// <summary>
		/// Task form of GetMountabilityQueueContents with the same routing.
		/// </summary>
		public Task<MountabilityCheckQueueEntryInfoCollection> StartGetMountabilityQueueContents()
		{
			var mountabilityCacheTemplate = new UriTemplate("mountabilityentries");
			var mountabilityCacheTemplateParameters = new NameValueCollection();

			var parameterValues = new List<object>() { };

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.GetMountabilityQueueContents()");

				// Starts the in-memory queue read. The continuation ends the mark in any outcome.
				var task = StartExecuteInMemoryServiceCall<MountabilityCheckQueueEntryInfoCollection>("Replay.Core.Contracts.Exchange.IExchangeManagement", "GetMountabilityQueueContents", parameterValues);
				task.ContinueWith(t => { performanceLogger.EndMark(tag); });

				return task;	
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.GetMountabilityQueueContents()");

				// Starts the GET on mountabilityentries.
				var task = StartExecuteServiceCall<MountabilityCheckQueueEntryInfoCollection>(mountabilityCacheTemplate.BindByName(Uri, mountabilityCacheTemplateParameters), "GET");
				task.ContinueWith(t => { performanceLogger.EndMark(tag); });

				return task;	
			}
		}
		#endregion
		#region CachedGetMountabilityQueueContents
		/// <remarks>
		/// <para>Gets an object with a list of properties used to model the current mountability check job queue entries</para>
		/// </remarks>
		public CachedResponse<MountabilityCheckQueueEntryInfoCollection> CachedGetMountabilityQueueContents(string knownETag)
		{
			// The cached queue read always goes through the URI path with knownETag, whatever
			// DoInMemoryCalls holds.
			var mountabilityCacheTemplate = new UriTemplate("mountabilityentries");
			var mountabilityCacheTemplateParameters = new NameValueCollection();

			var parameterValues = new List<object>() { };

			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.GetMountabilityQueueContents()");

			// Returns a CachedResponse around the collection for the supplied knownETag.
			var returnValue = ExecuteServiceCall<MountabilityCheckQueueEntryInfoCollection>(mountabilityCacheTemplate.BindByName(Uri, mountabilityCacheTemplateParameters), "GET", knownETag);

			performanceLogger.EndMark(tag);

			return returnValue;
		}

		/// <summary>
		/// Async cached read of the mountability queue.
		/// </summary>
		public Task<CachedResponse<MountabilityCheckQueueEntryInfoCollection>> StartCachedGetMountabilityQueueContents(string knownETag)
		{
			var mountabilityCacheTemplate = new UriTemplate("mountabilityentries");
			var mountabilityCacheTemplateParameters = new NameValueCollection();

			var parameterValues = new List<object>() { };

			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.GetMountabilityQueueContents()");

			// Starts the cached GET, and the mark ends on completion.
			var task = StartExecuteServiceCall<MountabilityCheckQueueEntryInfoCollection>(mountabilityCacheTemplate.BindByName(Uri, mountabilityCacheTemplateParameters), "GET", knownETag);
			task.ContinueWith(t => { performanceLogger.EndMark(tag); });

			return task;
		}
		#endregion
		#endregion
		#region GetMountabilityQueueEntry
		#region GetMountabilityQueueEntry
		/// <remarks>
		/// <para>Gets an object with a list of properties used to model the current mountability check job queue entry</para>
		/// </remarks>
		public MountabilityCheckQueueEntryInfo GetMountabilityQueueEntry(string entryId)
		{
			// A single mountability entry is addressed as mountabilityentries/{entryid}.
			var mountabilityCacheTemplate = new UriTemplate("mountabilityentries/{entryid}");
			var mountabilityCacheTemplateParameters = new NameValueCollection();
			// The encoded entryId fills the entryid placeholder. The raw value goes to the
			// in-memory list.
			mountabilityCacheTemplateParameters.Add("entryid", ParameterEncoder.Encode(entryId));

			var parameterValues = new List<object>() { entryId };

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.GetMountabilityQueueEntry()");

				// In-memory lookup of one mountability queue entry by raw id.
				var returnValue = ExecuteInMemoryServiceCall<MountabilityCheckQueueEntryInfo>("Replay.Core.Contracts.Exchange.IExchangeManagement", "GetMountabilityQueueEntry", parameterValues);

				performanceLogger.EndMark(tag);

				return returnValue;	
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.GetMountabilityQueueEntry()");

				var returnValue = ExecuteServiceCall<MountabilityCheckQueueEntryInfo>(mountabilityCacheTemplate.BindByName(Uri, mountabilityCacheTemplateParameters), "GET");

				performanceLogger.EndMark(tag);

				return returnValue;	
			}
		}

		/// <summary>
		/// Async version of GetMountabilityQueueEntry with the same binding.
		/// </summary>
		public Task<MountabilityCheckQueueEntryInfo> StartGetMountabilityQueueEntry(string entryId)
		{
			var mountabilityCacheTemplate = new UriTemplate("mountabilityentries/{entryid}");
			var mountabilityCacheTemplateParameters = new NameValueCollection();
			mountabilityCacheTemplateParameters.Add("entryid", ParameterEncoder.Encode(entryId));

			var parameterValues = new List<object>() { entryId };
			
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.GetMountabilityQueueEntry()");

				// Starts the in-memory single-entry read.
				var task = StartExecuteInMemoryServiceCall<MountabilityCheckQueueEntryInfo>("Replay.Core.Contracts.Exchange.IExchangeManagement", "GetMountabilityQueueEntry", parameterValues);
				task.ContinueWith(t => { performanceLogger.EndMark(tag); });

				return task;	
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.GetMountabilityQueueEntry()");

				// Starts the GET on mountabilityentries/{entryid}, and the continuation closes the
				// mark.
				var task = StartExecuteServiceCall<MountabilityCheckQueueEntryInfo>(mountabilityCacheTemplate.BindByName(Uri, mountabilityCacheTemplateParameters), "GET");
				task.ContinueWith(t => { performanceLogger.EndMark(tag); });

				return task;	
			}
		}
		#endregion
		#region CachedGetMountabilityQueueEntry
		/// <remarks>
		/// <para>Gets an object with a list of properties used to model the current mountability check job queue entry</para>
		/// </remarks>
		public CachedResponse<MountabilityCheckQueueEntryInfo> CachedGetMountabilityQueueEntry(string entryId, string knownETag)
		{
			// The cached single-entry read has no in-memory branch and always binds the template.
			var mountabilityCacheTemplate = new UriTemplate("mountabilityentries/{entryid}");
			var mountabilityCacheTemplateParameters = new NameValueCollection();
			mountabilityCacheTemplateParameters.Add("entryid", ParameterEncoder.Encode(entryId));

			var parameterValues = new List<object>() { entryId };

			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.GetMountabilityQueueEntry()");

			// knownETag selects the overload that yields a CachedResponse of the entry.
			var returnValue = ExecuteServiceCall<MountabilityCheckQueueEntryInfo>(mountabilityCacheTemplate.BindByName(Uri, mountabilityCacheTemplateParameters), "GET", knownETag);

			performanceLogger.EndMark(tag);

			return returnValue;
		}

		/// <summary>
		/// Task form of the cached mountability entry read.
		/// </summary>
		public Task<CachedResponse<MountabilityCheckQueueEntryInfo>> StartCachedGetMountabilityQueueEntry(string entryId, string knownETag)
		{
			var mountabilityCacheTemplate = new UriTemplate("mountabilityentries/{entryid}");
			var mountabilityCacheTemplateParameters = new NameValueCollection();
			mountabilityCacheTemplateParameters.Add("entryid", ParameterEncoder.Encode(entryId));

			var parameterValues = new List<object>() { entryId };

			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.GetMountabilityQueueEntry()");

			// Starts the cached GET. EndMark runs from the continuation below.
			var task = StartExecuteServiceCall<MountabilityCheckQueueEntryInfo>(mountabilityCacheTemplate.BindByName(Uri, mountabilityCacheTemplateParameters), "GET", knownETag);
			task.ContinueWith(t => { performanceLogger.EndMark(tag); });

			return task;
		}
		#endregion
		#endregion
		#region GetMountabilityQueueConfiguration
		#region GetMountabilityQueueConfiguration
		/// <summary>
		/// Reads the mountability check configuration from the mountabilityConfig route.
		/// </summary>
		public MountabilityCheckQueueServiceConfiguration GetMountabilityQueueConfiguration()
		{
			// SetMountabilityConfiguration uses the same mountabilityConfig template, so reads and
			// writes share one address.
			var mountabilityCheckConfigTemplate = new UriTemplate("mountabilityConfig");
			var mountabilityCheckConfigTemplateParameters = new NameValueCollection();

			var parameterValues = new List<object>() { };

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.GetMountabilityQueueConfiguration()");

				// The in-memory call returns the MountabilityCheckQueueServiceConfiguration.
				var returnValue = ExecuteInMemoryServiceCall<MountabilityCheckQueueServiceConfiguration>("Replay.Core.Contracts.Exchange.IExchangeManagement", "GetMountabilityQueueConfiguration", parameterValues);

				performanceLogger.EndMark(tag);

				return returnValue;	
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.GetMountabilityQueueConfiguration()");

				// Issues a GET to mountabilityConfig and returns the configuration.
				var returnValue = ExecuteServiceCall<MountabilityCheckQueueServiceConfiguration>(mountabilityCheckConfigTemplate.BindByName(Uri, mountabilityCheckConfigTemplateParameters), "GET");

				performanceLogger.EndMark(tag);

				return returnValue;	
			}
		}

		/// <summary>
		/// Asynchronous read of the mountability configuration.
		/// </summary>
		public Task<MountabilityCheckQueueServiceConfiguration> StartGetMountabilityQueueConfiguration()
		{
			var mountabilityCheckConfigTemplate = new UriTemplate("mountabilityConfig");
			var mountabilityCheckConfigTemplateParameters = new NameValueCollection();

			var parameterValues = new List<object>() { };

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.GetMountabilityQueueConfiguration()");

				// Starts the parameterless in-memory call for the configuration.
				var task = StartExecuteInMemoryServiceCall<MountabilityCheckQueueServiceConfiguration>("Replay.Core.Contracts.Exchange.IExchangeManagement", "GetMountabilityQueueConfiguration", parameterValues);
				task.ContinueWith(t => { performanceLogger.EndMark(tag); });

				return task;	
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.GetMountabilityQueueConfiguration()");

				// Starts the GET on mountabilityConfig, and the continuation ends the mark.
				var task = StartExecuteServiceCall<MountabilityCheckQueueServiceConfiguration>(mountabilityCheckConfigTemplate.BindByName(Uri, mountabilityCheckConfigTemplateParameters), "GET");
				task.ContinueWith(t => { performanceLogger.EndMark(tag); });

				return task;	
			}
		}
		#endregion
		#region CachedGetMountabilityQueueConfiguration
		/// <summary>
		/// Cached configuration read. It ignores DoInMemoryCalls and passes knownETag.
		/// </summary>
		public CachedResponse<MountabilityCheckQueueServiceConfiguration> CachedGetMountabilityQueueConfiguration(string knownETag)
		{
			var mountabilityCheckConfigTemplate = new UriTemplate("mountabilityConfig");
			var mountabilityCheckConfigTemplateParameters = new NameValueCollection();

			var parameterValues = new List<object>() { };

			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.GetMountabilityQueueConfiguration()");

			// Returns the configuration wrapped in a CachedResponse.
			var returnValue = ExecuteServiceCall<MountabilityCheckQueueServiceConfiguration>(mountabilityCheckConfigTemplate.BindByName(Uri, mountabilityCheckConfigTemplateParameters), "GET", knownETag);

			performanceLogger.EndMark(tag);

			return returnValue;
		}

		/// <summary>
		/// Task form of the cached mountability configuration read.
		/// </summary>
		public Task<CachedResponse<MountabilityCheckQueueServiceConfiguration>> StartCachedGetMountabilityQueueConfiguration(string knownETag)
		{
			var mountabilityCheckConfigTemplate = new UriTemplate("mountabilityConfig");
			var mountabilityCheckConfigTemplateParameters = new NameValueCollection();

			var parameterValues = new List<object>() { };

			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.GetMountabilityQueueConfiguration()");

			// Starts the cached GET, and the mark closes when it finishes.
			var task = StartExecuteServiceCall<MountabilityCheckQueueServiceConfiguration>(mountabilityCheckConfigTemplate.BindByName(Uri, mountabilityCheckConfigTemplateParameters), "GET", knownETag);
			task.ContinueWith(t => { performanceLogger.EndMark(tag); });

			return task;
		}
		#endregion
		#endregion
		#region SetMountabilityQueueConfiguration
		/// <summary>
		/// Writes the mountability configuration. The remote branch POSTs config to
		/// mountabilityConfig.
		/// </summary>
		public void SetMountabilityConfiguration(MountabilityCheckQueueServiceConfiguration config)
		{
			var mountabilityCheckConfigTemplate = new UriTemplate("mountabilityConfig");
			var mountabilityCheckConfigTemplateParameters = new NameValueCollection();

			// config is the single in-memory argument.
			var parameterValues = new List<object>() { config };

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.SetMountabilityConfiguration()");

				// Void dispatch through the non-generic in-memory overload.
				ExecuteInMemoryServiceCall("Replay.Core.Contracts.Exchange.IExchangeManagement", "SetMountabilityConfiguration", parameterValues);

				performanceLogger.EndMark(tag);
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.SetMountabilityConfiguration()");

				// POSTs config as the body. The generic argument is its type, and no result is
				// kept.
				ExecuteServiceCall<MountabilityCheckQueueServiceConfiguration>(mountabilityCheckConfigTemplate.BindByName(Uri, mountabilityCheckConfigTemplateParameters), config, "POST");

				performanceLogger.EndMark(tag);
			}
		}
		
		/// <summary>
		/// Asynchronous form of SetMountabilityConfiguration, returning a plain Task.
		/// </summary>
		public Task StartSetMountabilityConfiguration(MountabilityCheckQueueServiceConfiguration config)
		{
			var mountabilityCheckConfigTemplate = new UriTemplate("mountabilityConfig");
			var mountabilityCheckConfigTemplateParameters = new NameValueCollection();

			var parameterValues = new List<object>() { config };

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.SetMountabilityConfiguration()");

				// Starts the void in-memory call.
				var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Exchange.IExchangeManagement", "SetMountabilityConfiguration", parameterValues);
				task.ContinueWith(t => { performanceLogger.EndMark(tag); });

				return task;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.SetMountabilityConfiguration()");

				// Starts the POST with config in the body, and the continuation ends the mark.
				var task = StartExecuteServiceCall<MountabilityCheckQueueServiceConfiguration>(mountabilityCheckConfigTemplate.BindByName(Uri, mountabilityCheckConfigTemplateParameters), config, "POST");
				task.ContinueWith(t => { performanceLogger.EndMark(tag); });

				return task;
			}
		}
		#endregion

		#region VerifyCredentials
		/// <summary>
		/// Checks exchange credentials for an agent. It returns nothing, so any failure has to come
		/// from the call itself rather than a return value.
		/// </summary>
		public void VerifyCredentials(string agentId, BaseCredentials credentials)
		{
			// This route starts with agent, singular, unlike the agents/{agentId}/exchangeSettings
			// route, and a maintainer must keep that exact text.
			var agentIdTemplate = new UriTemplate("agent/{agentId}/verifyExchangeCredentials");
			var agentIdTemplateParameters = new NameValueCollection();
			agentIdTemplateParameters.Add("agentId", ParameterEncoder.Encode(agentId));

			// In-memory arguments are agentId then credentials. Remote mode sends only credentials
			// in the body, because the id is in the path.
			var parameterValues = new List<object>() { agentId, credentials };

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.VerifyCredentials()");

				// Void in-memory dispatch of the credential check.
				ExecuteInMemoryServiceCall("Replay.Core.Contracts.Exchange.IExchangeManagement", "VerifyCredentials", parameterValues);

				performanceLogger.EndMark(tag);
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.VerifyCredentials()");

				// PUTs credentials as the body to agent/{agentId}/verifyExchangeCredentials. The
				// generic argument is BaseCredentials, the body type.
				ExecuteServiceCall<BaseCredentials>(agentIdTemplate.BindByName(Uri, agentIdTemplateParameters), credentials, "PUT");

				performanceLogger.EndMark(tag);
			}
		}
		
		/// <summary>
		/// Asynchronous credential check. The returned Task completes or faults with the underlying
		/// call.
		/// </summary>
		public Task StartVerifyCredentials(string agentId, BaseCredentials credentials)
		{
			var agentIdTemplate = new UriTemplate("agent/{agentId}/verifyExchangeCredentials");
			var agentIdTemplateParameters = new NameValueCollection();
			agentIdTemplateParameters.Add("agentId", ParameterEncoder.Encode(agentId));

			var parameterValues = new List<object>() { agentId, credentials };

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.VerifyCredentials()");

				// Starts the void in-memory credential check and returns its Task.
				var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Exchange.IExchangeManagement", "VerifyCredentials", parameterValues);
				task.ContinueWith(t => { performanceLogger.EndMark(tag); });

				return task;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Exchange.IExchangeManagement.VerifyCredentials()");

				// Starts the PUT with credentials in the body, and the continuation ends the mark
				// in any outcome.
				var task = StartExecuteServiceCall<BaseCredentials>(agentIdTemplate.BindByName(Uri, agentIdTemplateParameters), credentials, "PUT");
				task.ContinueWith(t => { performanceLogger.EndMark(tag); });

				return task;
			}
		}
		#endregion
	}
}
