/*
 * Wraps the core's seed drive management operations: listing outstanding and consumed seed drives,
 * starting copy and consume jobs, abandoning a drive, reading a seed drive manifest and verifying
 * consistency. Each operation has a blocking form and a Task-returning "Start" form, and the two
 * list reads also have ETag-aware "Cached" forms. Each method builds a relative UriTemplate with
 * encoded values for the HTTP route and a list of raw arguments for the in-memory route.
 * DoInMemoryCalls, fixed in the constructor, picks the route in the non-cached methods, and the
 * Cached methods go over HTTP only. Each call sits between a performance logger start mark and end
 * mark that share one tag.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading.Tasks;
using Replay.Core.Contracts.Backup;
using Replay.Core.Contracts.Backup.Locations;
using Replay.Core.Contracts.Replication.SeedDrive;
using Replay.Profiling;
using WCFClientBase;

namespace Replay.Core.Client
{
	/// <summary>
	/// SeedDriveManagement client - performs calls against a core
	/// </summary>
	public class SeedDriveManagementCoreClient : ClientBase, ISeedDriveManagementCoreClient
	{
		/// <summary>
		/// SeedDriveManagement constructor
		/// </summary>
		/// <param name="clientProxy">Object to pass the base (WSA) authentication information</param>
		/// <param name="uri">Root uri of the service</param>
		/// <param name="doInMemoryCalls">Value indicating that all client calls should be made in memory - this is for use in the Installer ONLY</param>
		/// <param name="includeTimestampIntoRequest">Set to true if you want to add a timestamp when making a call to the backend</param>
		internal SeedDriveManagementCoreClient(IClientAuthentication clientProxy, Uri uri,
			bool doInMemoryCalls, bool includeTimestampIntoRequest)
			:
				base(clientProxy, new Uri(uri, "seedDrive/"))
		{
			DoInMemoryCalls = doInMemoryCalls;
			IncludeTimestampIntoRequest = includeTimestampIntoRequest;
		}

		/// <summary>
		/// Resets the connection to the service root
		/// </summary>
		public void ResetConnection()
		{
			// Passes this client's own Uri property back to the base reset, so the reconnect
			// targets the same address the templates below are bound against.
			base.ResetConnection(Uri);
		}

		/// <summary>
		/// Gets the list of outstanding seed drives. This is anything not in the InfiniteReady archive
		/// </summary>
		/// <returns>The list of outstanding seed drive</returns>
		public SeedDrivesSummaryCollection GetOutstandingSeedDrives()
		{
			// The template has no placeholders, so binding it with the empty parameter collection
			// below just appends "outstandingSeedDrives" to the base address.
			UriTemplate uriTemplate = new UriTemplate("outstandingSeedDrives");
			NameValueCollection parameters = new NameValueCollection();

			// Empty because the in-memory call for this operation is made with no arguments; in
			// the other methods the order of this list mirrors the argument order handed to the
			// in-memory dispatcher.
			List<Object> wcfArgs = new List<Object>();

			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				// A fresh GUID is made only when the current logger is the real implementation;
				// any other logger gets an empty string. The same tag is passed to StartMark and
				// EndMark, which pairs them per call.
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				// The label names the contract operation, not this client method, so the blocking,
				// Start and Cached variants of one operation are logged under the same text.
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.SeedDrive.ISeedDriveManagement.GetOutstandingSeedDrives()");
				// The in-memory call is found by the full interface name and method name as
				// strings. Renaming the contract method still compiles but no longer matches here,
				// so these strings must be kept in step by hand.
				SeedDrivesSummaryCollection result = ExecuteInMemoryServiceCall<SeedDrivesSummaryCollection>("Replay.Core.Contracts.Replication.SeedDrive.ISeedDriveManagement", "GetOutstandingSeedDrives", wcfArgs);
				// Reached only when the call returns normally; an exception from the call
				// propagates out of the method before EndMark runs.
				performanceLogger.EndMark(tag);
				return result;
			}
			else
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.SeedDrive.ISeedDriveManagement.GetOutstandingSeedDrives()");
				// Binds the template against the base Uri and issues a GET, deserializing the
				// response as the summary collection.
				SeedDrivesSummaryCollection result = ExecuteServiceCall<SeedDrivesSummaryCollection>(uriTemplate.BindByName(Uri, parameters), "GET");
				performanceLogger.EndMark(tag);
				return result;
			}
		}

		/// <summary>
		/// Task form of GetOutstandingSeedDrives: same routing and mark label, but the mark is
		/// closed from a continuation instead of after a blocking return.
		/// </summary>
		public Task<SeedDrivesSummaryCollection> StartGetOutstandingSeedDrives()
		{
			UriTemplate uriTemplate = new UriTemplate("outstandingSeedDrives");
			NameValueCollection parameters = new NameValueCollection();

			List<Object> wcfArgs = new List<Object>();

			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.SeedDrive.ISeedDriveManagement.GetOutstandingSeedDrives()");
				var task = StartExecuteInMemoryServiceCall<SeedDrivesSummaryCollection>("Replay.Core.Contracts.Replication.SeedDrive.ISeedDriveManagement", "GetOutstandingSeedDrives", wcfArgs);
				// ContinueWith with default options runs after success, fault or cancellation
				// alike, so the mark is closed in each case. The continuation task is discarded
				// and the original task is returned, so callers observe the call's own result or
				// exception.
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
			else
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.SeedDrive.ISeedDriveManagement.GetOutstandingSeedDrives()");
				var task = StartExecuteServiceCall<SeedDrivesSummaryCollection>(uriTemplate.BindByName(Uri, parameters), "GET");
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
		}

		/// <summary>
		/// Has no DoInMemoryCalls branch, so it goes over HTTP even on a client built for in-memory
		/// calls. The caller's knownETag is handed to the base call, and the result comes back
		/// wrapped in CachedResponse.
		/// </summary>
		public CachedResponse<SeedDrivesSummaryCollection> CachedGetOutstandingSeedDrives(
			string knownETag)
		{
			UriTemplate uriTemplate = new UriTemplate("outstandingSeedDrives");
			NameValueCollection parameters = new NameValueCollection();

			List<Object> wcfArgs = new List<Object>();

			WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
			string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.SeedDrive.ISeedDriveManagement.GetOutstandingSeedDrives()");
			// The three-argument overload with the ETag returns a CachedResponse rather than the
			// bare collection returned by the two-argument form.
			CachedResponse<SeedDrivesSummaryCollection> result = ExecuteServiceCall<SeedDrivesSummaryCollection>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);
			performanceLogger.EndMark(tag);
			return result;
		}

		/// <summary>
		/// Task form of CachedGetOutstandingSeedDrives; like it, it only uses HTTP and ends the
		/// mark in a continuation that runs whatever the outcome.
		/// </summary>
		public Task<CachedResponse<SeedDrivesSummaryCollection>> StartCachedGetOutstandingSeedDrives(
			string knownETag)
		{
			UriTemplate uriTemplate = new UriTemplate("outstandingSeedDrives");
			NameValueCollection parameters = new NameValueCollection();

			List<Object> wcfArgs = new List<Object>();

			WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
			string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.SeedDrive.ISeedDriveManagement.GetOutstandingSeedDrives()");
			var task = StartExecuteServiceCall<SeedDrivesSummaryCollection>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);
			task.ContinueWith(t => performanceLogger.EndMark(tag));
			return task;
		}

		/// <summary>
		/// Starts a copy seed drive asynchronously.
		/// </summary>
		/// <param name="request">Specification of seed drive copy job</param>
		/// <returns>Operation ID for monitoring progress</returns>
		public Guid StartCopySeedDrive(Contracts.Backup.BackupJobRequest request)
		{
			// Posted to "copy" under the seedDrive base; the request object travels as the POST
			// body, not in the URI, so the parameter collection stays empty.
			UriTemplate uriTemplate = new UriTemplate("copy");
			NameValueCollection parameters = new NameValueCollection();

			List<Object> wcfArgs = new List<Object>();
			// The in-memory route receives the same request instance as its single argument.
			wcfArgs.Add(request);

			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.SeedDrive.ISeedDriveManagement.StartCopySeedDrive()");
				// The in-memory route returns the operation Guid directly from the dispatched
				// contract method.
				Guid result = ExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.Replication.SeedDrive.ISeedDriveManagement", "StartCopySeedDrive", wcfArgs);
				performanceLogger.EndMark(tag);
				return result;
			}
			else
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.SeedDrive.ISeedDriveManagement.StartCopySeedDrive()");
				// The first type argument is the deserialized result (the operation Guid), the
				// second is the body type serialized from request.
				Guid result = ExecuteServiceCall<Guid, Contracts.Backup.BackupJobRequest>(uriTemplate.BindByName(Uri, parameters), request, "POST");
				performanceLogger.EndMark(tag);
				return result;
			}
		}

		/// <summary>
		/// The extra "Start" prefix marks the Task form of the StartCopySeedDrive operation; it
		/// uses the same route, body and mark label as the blocking form.
		/// </summary>
		public Task<Guid> StartStartCopySeedDrive(Contracts.Backup.BackupJobRequest request)
		{
			UriTemplate uriTemplate = new UriTemplate("copy");
			NameValueCollection parameters = new NameValueCollection();

			List<Object> wcfArgs = new List<Object>();
			wcfArgs.Add(request);

			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.SeedDrive.ISeedDriveManagement.StartCopySeedDrive()");
				var task = StartExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.Replication.SeedDrive.ISeedDriveManagement", "StartCopySeedDrive", wcfArgs);
				// The mark is ended when the copy call's task completes, not when the copy job
				// itself finishes; the returned Guid is what identifies the job afterwards.
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
			else
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.SeedDrive.ISeedDriveManagement.StartCopySeedDrive()");
				var task = StartExecuteServiceCall<Guid, Contracts.Backup.BackupJobRequest>(uriTemplate.BindByName(Uri, parameters), request, "POST");
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
		}

		/// <summary>
		/// Starts a consume seed drive asynchronously.
		/// </summary>
		/// <param name="request">Specification of seed drive consume job</param>
		/// <returns>Operation ID for monitoring progress</returns>
		public Guid StartConsumeSeedDrive(Contracts.Backup.RestoreJobRequest request)
		{
			// Same shape as the copy operation, but posts a RestoreJobRequest to "consume".
			UriTemplate uriTemplate = new UriTemplate("consume");
			NameValueCollection parameters = new NameValueCollection();

			List<Object> wcfArgs = new List<Object>();
			wcfArgs.Add(request);

			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.SeedDrive.ISeedDriveManagement.StartConsumeSeedDrive()");
				Guid result = ExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.Replication.SeedDrive.ISeedDriveManagement", "StartConsumeSeedDrive", wcfArgs);
				performanceLogger.EndMark(tag);
				return result;
			}
			else
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.SeedDrive.ISeedDriveManagement.StartConsumeSeedDrive()");
				// The body type here is RestoreJobRequest; the result is again the operation Guid.
				Guid result = ExecuteServiceCall<Guid, Contracts.Backup.RestoreJobRequest>(uriTemplate.BindByName(Uri, parameters), request, "POST");
				performanceLogger.EndMark(tag);
				return result;
			}
		}

		/// <summary>
		/// Task form of StartConsumeSeedDrive, with the same "consume" route and POST body.
		/// </summary>
		public Task<Guid> StartStartConsumeSeedDrive(Contracts.Backup.RestoreJobRequest request)
		{
			UriTemplate uriTemplate = new UriTemplate("consume");
			NameValueCollection parameters = new NameValueCollection();

			List<Object> wcfArgs = new List<Object>();
			wcfArgs.Add(request);

			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.SeedDrive.ISeedDriveManagement.StartConsumeSeedDrive()");
				var task = StartExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.Replication.SeedDrive.ISeedDriveManagement", "StartConsumeSeedDrive", wcfArgs);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
			else
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.SeedDrive.ISeedDriveManagement.StartConsumeSeedDrive()");
				// Returns the original HTTP task; the continuation only closes the performance
				// mark.
				var task = StartExecuteServiceCall<Guid, Contracts.Backup.RestoreJobRequest>(uriTemplate.BindByName(Uri, parameters), request, "POST");
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
		}

		/// <summary>
		/// Abandons an outstanding seed drive. This forces HSA to generate a new seed drive on next copy.
		/// </summary>
		/// <param name="seedDriveId">ID of the seed drive.</param>
		public void AbandonOutstandingSeedDrive(string seedDriveId)
		{
			// The id fills a path placeholder, so it goes through ParameterEncoder before binding.
			// The in-memory route below receives the raw, unencoded string.
			UriTemplate uriTemplate = new UriTemplate("outstandingSeedDrives/{seedDriveId}");
			NameValueCollection parameters = new NameValueCollection();
			parameters.Add("seedDriveId", ParameterEncoder.Encode(seedDriveId));

			List<Object> wcfArgs = new List<Object>();
			wcfArgs.Add(seedDriveId);

			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.SeedDrive.ISeedDriveManagement.AbandonOutstandingSeedDrive()");
				// Non-generic overload: the operation returns nothing, so there is no result to
				// hand back.
				ExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.SeedDrive.ISeedDriveManagement", "AbandonOutstandingSeedDrive", wcfArgs);
				performanceLogger.EndMark(tag);
			}
			else
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.SeedDrive.ISeedDriveManagement.AbandonOutstandingSeedDrive()");
				// Uses DELETE on the drive-specific address "outstandingSeedDrives/{id}" with no
				// body.
				ExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), "DELETE");
				performanceLogger.EndMark(tag);
			}
		}

		/// <summary>
		/// Task form of AbandonOutstandingSeedDrive; the returned Task carries no value, only
		/// completion or failure.
		/// </summary>
		public Task StartAbandonOutstandingSeedDrive(string seedDriveId)
		{
			UriTemplate uriTemplate = new UriTemplate("outstandingSeedDrives/{seedDriveId}");
			NameValueCollection parameters = new NameValueCollection();
			parameters.Add("seedDriveId", ParameterEncoder.Encode(seedDriveId));

			List<Object> wcfArgs = new List<Object>();
			wcfArgs.Add(seedDriveId);

			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.SeedDrive.ISeedDriveManagement.AbandonOutstandingSeedDrive()");
				var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.SeedDrive.ISeedDriveManagement", "AbandonOutstandingSeedDrive", wcfArgs);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
			else
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.SeedDrive.ISeedDriveManagement.AbandonOutstandingSeedDrive()");
				// Non-generic task overload that issues the DELETE without a body or result.
				var task = StartExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), "DELETE");
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
		}
		/// <summary>
		/// Gets the list of consumed seed drives.
		/// </summary>
		/// <param name="agentId">ID of the agent.</param>
		public ConsumedSeedDrivesCollection GetConsumedSeedDrives(string agentId)
		{
			// The agent id fills a path placeholder and is encoded for HTTP, while wcfArgs keeps
			// the raw value.
			UriTemplate uriTemplate = new UriTemplate("consumedSeedDrives/{agentId}");
			NameValueCollection parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));

			List<Object> wcfArgs = new List<Object>();
			wcfArgs.Add(agentId);

			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.SeedDrive.ISeedDriveManagement.GetConsumedSeedDrives()");
				ConsumedSeedDrivesCollection result = ExecuteInMemoryServiceCall<ConsumedSeedDrivesCollection>("Replay.Core.Contracts.Replication.SeedDrive.ISeedDriveManagement", "GetConsumedSeedDrives", wcfArgs);
				performanceLogger.EndMark(tag);
				return result;
			}
			else
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.SeedDrive.ISeedDriveManagement.GetConsumedSeedDrives()");
				// GET on "consumedSeedDrives/{agentId}" with the encoded id, deserialized as
				// ConsumedSeedDrivesCollection.
				ConsumedSeedDrivesCollection result = ExecuteServiceCall<ConsumedSeedDrivesCollection>(uriTemplate.BindByName(Uri, parameters), "GET");
				performanceLogger.EndMark(tag);
				return result;
			}
		}

		/// <summary>
		/// Task form of GetConsumedSeedDrives, with the same route choice and mark label.
		/// </summary>
		public Task<ConsumedSeedDrivesCollection> StartGetConsumedSeedDrives(string agentId)
		{
			UriTemplate uriTemplate = new UriTemplate("consumedSeedDrives/{agentId}");
			NameValueCollection parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));

			List<Object> wcfArgs = new List<Object>();
			wcfArgs.Add(agentId);

			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.SeedDrive.ISeedDriveManagement.GetConsumedSeedDrives()");
				var task = StartExecuteInMemoryServiceCall<ConsumedSeedDrivesCollection>("Replay.Core.Contracts.Replication.SeedDrive.ISeedDriveManagement", "GetConsumedSeedDrives", wcfArgs);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
			else
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.SeedDrive.ISeedDriveManagement.GetConsumedSeedDrives()");
				var task = StartExecuteServiceCall<ConsumedSeedDrivesCollection>(uriTemplate.BindByName(Uri, parameters), "GET");
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
		}

		/// <summary>
		/// HTTP-only even when DoInMemoryCalls is set. The agent id still feeds the URI, and
		/// knownETag is passed through to the cached base call.
		/// </summary>
		public CachedResponse<ConsumedSeedDrivesCollection> CachedGetConsumedSeedDrives(string agentId,
			string knownETag)
		{
			UriTemplate uriTemplate = new UriTemplate("consumedSeedDrives/{agentId}");
			NameValueCollection parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));

			List<Object> wcfArgs = new List<Object>();
			wcfArgs.Add(agentId);

			WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
			string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.SeedDrive.ISeedDriveManagement.GetConsumedSeedDrives()");
			// Same address as the uncached GET, plus the caller's ETag; the result is wrapped in
			// CachedResponse.
			CachedResponse<ConsumedSeedDrivesCollection> result = ExecuteServiceCall<ConsumedSeedDrivesCollection>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);
			performanceLogger.EndMark(tag);
			return result;
		}

		/// <summary>
		/// Task form of CachedGetConsumedSeedDrives; HTTP only, mark closed in a continuation.
		/// </summary>
		public Task<CachedResponse<ConsumedSeedDrivesCollection>> StartCachedGetConsumedSeedDrives(string agentId,
			string knownETag)
		{
			UriTemplate uriTemplate = new UriTemplate("consumedSeedDrives/{agentId}");
			NameValueCollection parameters = new NameValueCollection();
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));

			List<Object> wcfArgs = new List<Object>();
			wcfArgs.Add(agentId);

			WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
			string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.SeedDrive.ISeedDriveManagement.GetConsumedSeedDrives()");
			var task = StartExecuteServiceCall<ConsumedSeedDrivesCollection>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);
			task.ContinueWith(t => performanceLogger.EndMark(tag));
			return task;
		}

		/// <summary>
		/// Gets the manifest of the seed drive.
		/// </summary>
		/// <param name="coreId">ID of the replication core</param>
		/// <param name="location">The location to check</param>
		/// <param name="ignoreArchiveErrors">If true, archive errors will be ignored.</param>
		public BackupManifest GetSeedDriveManifest(string coreId, string ignoreArchiveErrors,
			BackupLocation location)
		{
			// Binds one path placeholder and one query placeholder. With coreId "c1" and
			// ignoreArchiveErrors "true", the bound address is the base plus
			// "metadataByCore/c1?ignoreArchiveErrors=true", with each value in the form
			// ParameterEncoder gives it.
			UriTemplate uriTemplate = new UriTemplate("metadataByCore/{coreId}?ignoreArchiveErrors={ignoreArchiveErrors}");
			NameValueCollection parameters = new NameValueCollection();
			parameters.Add("coreId", ParameterEncoder.Encode(coreId));
			// ignoreArchiveErrors is a string, not a bool, so the caller supplies its text form
			// and it is encoded like any other path or query value.
			parameters.Add("ignoreArchiveErrors", ParameterEncoder.Encode(ignoreArchiveErrors));

			List<Object> wcfArgs = new List<Object>();
			wcfArgs.Add(coreId);
			wcfArgs.Add(ignoreArchiveErrors);
			// The location is not part of the URI; it goes third into the in-memory arguments and
			// is the POST body on the HTTP route. The order coreId, ignoreArchiveErrors, location
			// follows the wcfArgs order rule.
			wcfArgs.Add(location);

			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.SeedDrive.ISeedDriveManagement.GetSeedDriveManifest()");
				BackupManifest result = ExecuteInMemoryServiceCall<BackupManifest>("Replay.Core.Contracts.Replication.SeedDrive.ISeedDriveManagement", "GetSeedDriveManifest", wcfArgs);
				performanceLogger.EndMark(tag);
				return result;
			}
			else
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.SeedDrive.ISeedDriveManagement.GetSeedDriveManifest()");
				// This read is a POST rather than a GET because the BackupLocation has to travel
				// in the request body.
				BackupManifest result = ExecuteServiceCall<BackupManifest, BackupLocation>(uriTemplate.BindByName(Uri, parameters), location, "POST");
				performanceLogger.EndMark(tag);
				return result;
			}
		}

		/// <summary>
		/// Task form of GetSeedDriveManifest; the same three arguments feed the same URI, body and
		/// in-memory list.
		/// </summary>
		public Task<BackupManifest> StartGetSeedDriveManifest(string coreId, string ignoreArchiveErrors,
			BackupLocation location)
		{
			UriTemplate uriTemplate = new UriTemplate("metadataByCore/{coreId}?ignoreArchiveErrors={ignoreArchiveErrors}");
			NameValueCollection parameters = new NameValueCollection();
			parameters.Add("coreId", ParameterEncoder.Encode(coreId));
			parameters.Add("ignoreArchiveErrors", ParameterEncoder.Encode(ignoreArchiveErrors));

			List<Object> wcfArgs = new List<Object>();
			wcfArgs.Add(coreId);
			wcfArgs.Add(ignoreArchiveErrors);
			wcfArgs.Add(location);

			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.SeedDrive.ISeedDriveManagement.GetSeedDriveManifest()");
				var task = StartExecuteInMemoryServiceCall<BackupManifest>("Replay.Core.Contracts.Replication.SeedDrive.ISeedDriveManagement", "GetSeedDriveManifest", wcfArgs);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
			else
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.SeedDrive.ISeedDriveManagement.GetSeedDriveManifest()");
				// The result type is BackupManifest and the body type is BackupLocation, the same
				// pair as the blocking form.
				var task = StartExecuteServiceCall<BackupManifest, BackupLocation>(uriTemplate.BindByName(Uri, parameters), location, "POST");
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
		}

		/// <summary>
		/// Verifies the seed drive consistency.
		/// </summary>
		/// <param name="timeout">The timeout.</param>
		/// <param name="location">The location to check</param>
		public void VerifySeedDriveConsistency(string timeout, BackupLocation location)
		{
			// The timeout is bound into the path segment after the literal text "timeout=", not
			// into a query string. For timeout "30", the address is the base plus
			// "verify/timeout=30", with the value in its encoded form.
			UriTemplate uriTemplate = new UriTemplate("verify/timeout={timeout}");
			NameValueCollection parameters = new NameValueCollection();
			parameters.Add("timeout", ParameterEncoder.Encode(timeout));

			List<Object> wcfArgs = new List<Object>();
			wcfArgs.Add(timeout);
			// The in-memory route gets timeout then location in that order, while HTTP carries
			// timeout in the path and location in the body.
			wcfArgs.Add(location);

			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.SeedDrive.ISeedDriveManagement.VerifySeedDriveConsistency()");
				// Non-generic in-memory call: verification returns no value, so completion without
				// an exception is the only outcome reported.
				ExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.SeedDrive.ISeedDriveManagement", "VerifySeedDriveConsistency", wcfArgs);
				performanceLogger.EndMark(tag);
			}
			else
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.SeedDrive.ISeedDriveManagement.VerifySeedDriveConsistency()");
				// The single type argument is the body type; no response body is deserialized.
				ExecuteServiceCall<BackupLocation>(uriTemplate.BindByName(Uri, parameters), location, "POST");
				performanceLogger.EndMark(tag);
			}
		}

		/// <summary>
		/// Task form of VerifySeedDriveConsistency; the Task carries only completion or failure.
		/// </summary>
		public Task StartVerifySeedDriveConsistency(string timeout, BackupLocation location)
		{
			UriTemplate uriTemplate = new UriTemplate("verify/timeout={timeout}");
			NameValueCollection parameters = new NameValueCollection();
			parameters.Add("timeout", ParameterEncoder.Encode(timeout));

			List<Object> wcfArgs = new List<Object>();
			wcfArgs.Add(timeout);
			wcfArgs.Add(location);

			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.SeedDrive.ISeedDriveManagement.VerifySeedDriveConsistency()");
				var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Replication.SeedDrive.ISeedDriveManagement", "VerifySeedDriveConsistency", wcfArgs);
				// The mark is ended whether the in-memory verification completes, faults or is
				// cancelled.
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
			else
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Replication.SeedDrive.ISeedDriveManagement.VerifySeedDriveConsistency()");
				// Posts the location to the bound verify address and returns the original task,
				// not the continuation that closes the mark.
				var task = StartExecuteServiceCall<BackupLocation>(uriTemplate.BindByName(Uri, parameters), location, "POST");
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
		}
	}
}
