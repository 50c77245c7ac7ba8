/*
 * Client-side proxy for a remote agent's Hyper-V transfer service, covering snapshot sets, their
 * volumes, driver metadata, change logs, bitmaps, shadow copies and virtual-machine files. Each
 * operation fills a relative URI template rooted at the "hypervMachineTransfer/" address with
 * encoded path values. It then either dispatches in-process by contract and operation name, or
 * sends an HTTP request through the base class helpers with a verb and an optional body. Most
 * operations come as a blocking call and a task-returning Start variant, and a few reads add
 * Cached variants that carry a known ETag. Every operation except the four block-stream ones is
 * bracketed by a performance mark. No mutable state is shared between calls beyond the two flags
 * and the base address, since each call builds its own template, parameter collections and log
 * tag.
 */
namespace Replay.Agent.Client
{
	using System;
	using System.IO;
	using System.Net.Http;
	using System.Net.Http.Headers;
	using System.ServiceModel.Web;
	using System.Collections.Generic;
	using System.Collections.Specialized;
	using System.Threading.Tasks;
	using Microsoft.Http;
	using Replay.Profiling;
	using Replay.Common.Contracts;
	using Replay.Common.Contracts.CollectionDataContracts;
	using Replay.Common.Contracts.Transfer;
	using Replay.Common.Contracts.Virtualization;
	using Replay.Common.Contracts.Virtualization.HyperV;
	using Replay.Agent.Contracts;
	using Replay.Agent.Contracts.HyperV.Protection;
	using Replay.Agent.Contracts.HyperV.Transfer;
	using Replay.Agent.Contracts.Transfer;
	using WCFClient.Contracts;
	using WCFClientBase;
	using StringCollection = Replay.Common.Contracts.CollectionDataContracts.StringCollection;

	/// <summary>
	/// Typed client for the agent's Hyper-V transfer endpoints, implementing the client interface
	/// on top of ClientBase so that it can reuse the base class's in-memory, HTTP, cached and
	/// streaming call helpers. Instances can only be created from inside this assembly because the
	/// constructor is internal.
	/// </summary>
	public class HyperVTransferManagementAgentClient : ClientBase, IHyperVTransferManagementAgentClient
	{
		internal HyperVTransferManagementAgentClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
			: base(clientProxy, new Uri(uri, "hypervMachineTransfer/"))
		{
			// Read by every synchronous and Start operation below that has an in-memory branch.
			// The stream, Cached and StartCached operations never consult it and always go through
			// the HTTP helpers.
			DoInMemoryCalls = doInMemoryCalls;
			IncludeTimestampIntoRequest = includeTimestampIntoRequest;
		}

		/// <summary>
		/// Hands the client's own base address to the base class's reset routine, so the connection
		/// is re-established against the same "hypervMachineTransfer/" root that the constructor
		/// resolved.
		/// </summary>
		public void ResetConnection()
		{
			base.ResetConnection(Uri);
		}

		/// <summary>
		/// Requests a snapshot for the described Hyper-V workload and returns the agent's response,
		/// either by dispatching in-process or by POSTing the request. The request object is both
		/// the only in-memory argument and the HTTP body.
		/// </summary>
		public TakeSnapshotHyperVResponse TakeSnapshot(TakeSnapshotHyperVRequest request)
		{
			// The template has no variables, so the empty parameter collection below is enough and
			// binding simply appends "snapshotsHyperv" to the client's base address.
			var uriTemplate = new UriTemplate("snapshotsHyperv");
			var parameters = new NameValueCollection();
			var serviceCallParameters = new List<object>();
			// This positional argument list is consumed only by the in-memory branch. The HTTP
			// branch sends the request object directly as the body instead.
			serviceCallParameters.Add(request);

			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				// When the current logger is the concrete WebPerformanceLoggerImplementation, a
				// fresh GUID string becomes the tag, so that overlapping calls get distinct marks.
				// Any other logger receives an empty tag.
				var logTag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(logTag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.TakeSnapshot()");
				// The in-memory call names the service by its contract's full type name and the
				// operation by plain string. Renaming either on the service side means these
				// literals must change too, since nothing here checks them at compile time.
				var result = ExecuteInMemoryServiceCall<TakeSnapshotHyperVResponse>("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement", "TakeSnapshot", serviceCallParameters);
				// The mark is closed only after a normal return. If the call throws, execution
				// never reaches this line, and the exception propagates to the caller with the
				// mark still open.
				performanceLogger.EndMark(logTag);
				return result;
			}

			// Reached only when DoInMemoryCalls is false, because the in-memory branch above
			// returns early. A second logger lookup and tag are made here rather than reusing the
			// ones from that branch.
			var actualPerformanceLogger = WebPerformanceLogger.Current;
			var actualLogTag = (actualPerformanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
			actualPerformanceLogger.StartMark(actualLogTag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.TakeSnapshot()");
			// The first type argument is the expected response type and the second is the body
			// type. BindByName merges the named parameters into the template under the base
			// address, and the request is POSTed as the body.
			var actualResult = ExecuteServiceCall<TakeSnapshotHyperVResponse, TakeSnapshotHyperVRequest>(uriTemplate.BindByName(Uri, parameters), request, "POST");
			actualPerformanceLogger.EndMark(actualLogTag);
			return actualResult;
		}

		/// <summary>
		/// Task-returning form of TakeSnapshot that uses the same route and verb. The caller
		/// receives the underlying call task itself, not the logging continuation.
		/// </summary>
		public Task<TakeSnapshotHyperVResponse> StartTakeSnapshot(TakeSnapshotHyperVRequest request)
		{
			var uriTemplate = new UriTemplate("snapshotsHyperv");
			var parameters = new NameValueCollection();
			var serviceCallParameters = new List<object>();
			serviceCallParameters.Add(request);

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.TakeSnapshot()");
				var result = StartExecuteInMemoryServiceCall<TakeSnapshotHyperVResponse>("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement", "TakeSnapshot", serviceCallParameters);
				// ContinueWith with default options runs the continuation whether the task
				// succeeds, faults or is cancelled, so the mark is closed in all three cases. The
				// logger and tag are captured at start time, so the mark is closed on the same
				// logger even if Current later changes.
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.TakeSnapshot()");
				var result = StartExecuteServiceCall<TakeSnapshotHyperVResponse, TakeSnapshotHyperVRequest>(uriTemplate.BindByName(Uri, parameters), request, "POST");
				// The returned task is the service call itself. Awaiting it does not wait for
				// EndMark, which runs as a separate continuation and may finish slightly later.
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
			}
		}

		/// <summary>
		/// Deletes a snapshot set on the agent. The set id goes into the path, and the
		/// DeleteSnapshotRequest travels as a POST body, not as an HTTP DELETE.
		/// </summary>
		public void DeleteSnapshot(string snapshotSetId, DeleteSnapshotRequest request)
		{
			var uriTemplate = new UriTemplate("snapshots/{snapshotSetId}");
			var parameters = new NameValueCollection();
			// The URI gets the encoded id, while the in-memory list below gets the raw string. The
			// two transports therefore see different forms of the same value.
			parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
			var serviceCallParameters = new List<object>();
			serviceCallParameters.Add(snapshotSetId);
			// The arguments keep the method's parameter order, id first and request second.
			// Reordering them changes what the in-memory operation receives positionally.
			serviceCallParameters.Add(request);

			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				var logTag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(logTag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.DeleteSnapshot()");
				ExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement", "DeleteSnapshot", serviceCallParameters);
				performanceLogger.EndMark(logTag);
			}
			else
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				var logTag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(logTag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.DeleteSnapshot()");
				// The single type argument is the body type. No response is read back, matching
				// the void return.
				ExecuteServiceCall<DeleteSnapshotRequest>(uriTemplate.BindByName(Uri, parameters), request, "POST");
				performanceLogger.EndMark(logTag);
			}
		}

		/// <summary>
		/// Task form of DeleteSnapshot with the same route, body and verb. The logging continuation
		/// is attached to the returned task rather than replacing it.
		/// </summary>
		public Task StartDeleteSnapshot(string snapshotSetId, DeleteSnapshotRequest request)
		{
			var uriTemplate = new UriTemplate("snapshots/{snapshotSetId}");
			var parameters = new NameValueCollection();
			parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
			var serviceCallParameters = new List<object>();
			serviceCallParameters.Add(snapshotSetId);
			serviceCallParameters.Add(request);

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.DeleteSnapshot()");
				var result = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement", "DeleteSnapshot", serviceCallParameters);
				// The logger and tag are captured in the lambda, so the mark opened just above is
				// the one closed when the task completes in any state.
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.DeleteSnapshot()");
				var result = StartExecuteServiceCall<DeleteSnapshotRequest>(uriTemplate.BindByName(Uri, parameters), request, "POST");
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
			}
		}

		/// <summary>
		/// Tells the agent to keep the session for the given snapshot set alive by POSTing to
		/// "session/retention/{snapshotSetId}" with no body. A caller that needs to hold a session
		/// open would repeat this call.
		/// </summary>
		public void KeepSessionAlive(string snapshotSetId)
		{
			var uriTemplate = new UriTemplate("session/retention/{snapshotSetId}");
			var parameters = new NameValueCollection();
			parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
			var serviceCallParameters = new List<object>();
			serviceCallParameters.Add(snapshotSetId);

			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				var logTag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(logTag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.KeepSessionAlive()");
				ExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement", "KeepSessionAlive", serviceCallParameters);
				performanceLogger.EndMark(logTag);
			}
			else
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				var logTag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(logTag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.KeepSessionAlive()");
				// This overload takes only a URI and a verb, so the POST carries no body. The
				// snapshot set id travels only in the path.
				ExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), "POST");
				performanceLogger.EndMark(logTag);
			}
		}

		/// <summary>
		/// Task form of KeepSessionAlive. Failures surface through the returned task, not as a
		/// synchronous exception from the HTTP branch's call site.
		/// </summary>
		public Task StartKeepSessionAlive(string snapshotSetId)
		{
			var uriTemplate = new UriTemplate("session/retention/{snapshotSetId}");
			var parameters = new NameValueCollection();
			parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
			var serviceCallParameters = new List<object>();
			serviceCallParameters.Add(snapshotSetId);

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.KeepSessionAlive()");
				var result = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement", "KeepSessionAlive", serviceCallParameters);
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.KeepSessionAlive()");
				var result = StartExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), "POST");
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
			}
		}

		/// <summary>
		/// Lists the physical disks behind one volume of a snapshot set with a GET. For example,
		/// set "S" and volume "V" bind to "…/hypervMachineTransfer/snapshots/S/volumes/V/disks",
		/// after both values pass through ParameterEncoder.
		/// </summary>
		public VolumePhysicalDisksCollection GetVolumePhysicalDisks(string snapshotSetId, string volumeName)
		{
			var uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/disks");
			var parameters = new NameValueCollection();
			parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
			// The volume name is encoded separately because volume names can carry characters that
			// would otherwise break a single path segment. The in-memory path still receives it
			// unencoded.
			parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
			var serviceCallParameters = new List<object>();
			serviceCallParameters.Add(snapshotSetId);
			serviceCallParameters.Add(volumeName);

			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				var logTag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(logTag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.GetVolumePhysicalDisks()");
				var result = ExecuteInMemoryServiceCall<VolumePhysicalDisksCollection>("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement", "GetVolumePhysicalDisks", serviceCallParameters);
				performanceLogger.EndMark(logTag);
				return result;
			}

			var actualPerformanceLogger = WebPerformanceLogger.Current;
			var actualLogTag = (actualPerformanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
			actualPerformanceLogger.StartMark(actualLogTag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.GetVolumePhysicalDisks()");
			// GET with no body. The single type argument is the response type that the helper
			// deserialises into.
			var actualResult = ExecuteServiceCall<VolumePhysicalDisksCollection>(uriTemplate.BindByName(Uri, parameters), "GET");
			actualPerformanceLogger.EndMark(actualLogTag);
			return actualResult;
		}

		/// <summary>
		/// Task form of GetVolumePhysicalDisks. It hits the same GET route and attaches the
		/// mark-closing continuation to the returned task.
		/// </summary>
		public Task<VolumePhysicalDisksCollection> StartGetVolumePhysicalDisks(string snapshotSetId, string volumeName)
		{
			var uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/disks");
			var parameters = new NameValueCollection();
			parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
			parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
			var serviceCallParameters = new List<object>();
			serviceCallParameters.Add(snapshotSetId);
			serviceCallParameters.Add(volumeName);

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.GetVolumePhysicalDisks()");
				var result = StartExecuteInMemoryServiceCall<VolumePhysicalDisksCollection>("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement", "GetVolumePhysicalDisks", serviceCallParameters);
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.GetVolumePhysicalDisks()");
				var result = StartExecuteServiceCall<VolumePhysicalDisksCollection>(uriTemplate.BindByName(Uri, parameters), "GET");
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
			}
		}

		/// <summary>
		/// ETag-aware read of the same disks route. The caller passes the ETag it already holds,
		/// and the result comes back wrapped in CachedResponse instead of as a bare collection.
		/// </summary>
		public CachedResponse<VolumePhysicalDisksCollection> CachedGetVolumePhysicalDisks(string snapshotSetId, string volumeName, string knownETag)
		{
			var uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/disks");
			var parameters = new NameValueCollection();
			parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
			parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
			// This list is never passed to any call in this method, because the Cached form has no
			// in-memory branch.
			var serviceCallParameters = new List<object>();
			serviceCallParameters.Add(snapshotSetId);
			serviceCallParameters.Add(volumeName);

			// No DoInMemoryCalls check here, so this method always issues an HTTP GET even when
			// the client is configured for in-memory calls.
			WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
			var logTag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
			// The mark uses the same operation label as the uncached GetVolumePhysicalDisks, so
			// cached and uncached reads of this route are recorded under one name.
			performanceLogger.StartMark(logTag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.GetVolumePhysicalDisks()");
			// The extra knownETag argument selects the base helper overload that sends the ETag
			// and yields a CachedResponse.
			var result = ExecuteServiceCall<VolumePhysicalDisksCollection>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);
			performanceLogger.EndMark(logTag);
			return result;
		}

		/// <summary>
		/// Task form of CachedGetVolumePhysicalDisks. It also skips the in-memory branch and always
		/// goes over HTTP.
		/// </summary>
		public Task<CachedResponse<VolumePhysicalDisksCollection>> StartCachedGetVolumePhysicalDisks(string snapshotSetId, string volumeName, string knownETag)
		{
			var uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/disks");
			var parameters = new NameValueCollection();
			parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
			parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
			var serviceCallParameters = new List<object>();
			serviceCallParameters.Add(snapshotSetId);
			serviceCallParameters.Add(volumeName);

			var performanceLogger = WebPerformanceLogger.Current;
			var tag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
			performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.GetVolumePhysicalDisks()");
			var result = StartExecuteServiceCall<VolumePhysicalDisksCollection>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);
			// The continuation is attached to the task that produces the CachedResponse, so the
			// mark closes once the cached read has finished.
			result.ContinueWith(t => performanceLogger.EndMark(tag));
			return result;
		}

		/// <summary>
		/// Reads the shadow-copy file information for one volume of a snapshot set with a GET on
		/// ".../shadowCopyFile". The in-memory branch returns early, and the HTTP branch follows.
		/// </summary>
		public ShadowCopyFilesCollection GetShadowCopyFile(string snapshotSetId, string volumeName)
		{
			var uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/shadowCopyFile");
			var parameters = new NameValueCollection();
			parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
			parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
			var serviceCallParameters = new List<object>();
			serviceCallParameters.Add(snapshotSetId);
			serviceCallParameters.Add(volumeName);

			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				var logTag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(logTag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.GetShadowCopyFile()");
				// In-memory dispatch passes the raw snapshot set id and volume name positionally,
				// in that order.
				var result = ExecuteInMemoryServiceCall<ShadowCopyFilesCollection>("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement", "GetShadowCopyFile", serviceCallParameters);
				performanceLogger.EndMark(logTag);
				return result;
			}

			var actualPerformanceLogger = WebPerformanceLogger.Current;
			var actualLogTag = (actualPerformanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
			actualPerformanceLogger.StartMark(actualLogTag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.GetShadowCopyFile()");
			// The route is built from the encoded id and volume name, and the response is
			// deserialised as a ShadowCopyFilesCollection.
			var actualResult = ExecuteServiceCall<ShadowCopyFilesCollection>(uriTemplate.BindByName(Uri, parameters), "GET");
			actualPerformanceLogger.EndMark(actualLogTag);
			return actualResult;
		}

		/// <summary>
		/// Task form of GetShadowCopyFile with the same template, verb and response type.
		/// </summary>
		public Task<ShadowCopyFilesCollection> StartGetShadowCopyFile(string snapshotSetId, string volumeName)
		{
			var uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/shadowCopyFile");
			var parameters = new NameValueCollection();
			parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
			parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
			var serviceCallParameters = new List<object>();
			serviceCallParameters.Add(snapshotSetId);
			serviceCallParameters.Add(volumeName);

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.GetShadowCopyFile()");
				var result = StartExecuteInMemoryServiceCall<ShadowCopyFilesCollection>("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement", "GetShadowCopyFile", serviceCallParameters);
				// The continuation closes the mark on any completion state and is not itself
				// returned to the caller.
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.GetShadowCopyFile()");
				var result = StartExecuteServiceCall<ShadowCopyFilesCollection>(uriTemplate.BindByName(Uri, parameters), "GET");
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
			}
		}

		/// <summary>
		/// ETag-aware read of the shadow-copy route. It always goes over HTTP, whatever
		/// DoInMemoryCalls is set to.
		/// </summary>
		public CachedResponse<ShadowCopyFilesCollection> CachedGetShadowCopyFile(string snapshotSetId, string volumeName, string knownETag)
		{
			var uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/shadowCopyFile");
			var parameters = new NameValueCollection();
			parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
			parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
			var serviceCallParameters = new List<object>();
			serviceCallParameters.Add(snapshotSetId);
			serviceCallParameters.Add(volumeName);

			WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
			var logTag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
			// The label matches GetShadowCopyFile, so the timing data of the cached and plain
			// reads is grouped together.
			performanceLogger.StartMark(logTag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.GetShadowCopyFile()");
			var result = ExecuteServiceCall<ShadowCopyFilesCollection>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);
			performanceLogger.EndMark(logTag);
			return result;
		}

		/// <summary>
		/// Task form of CachedGetShadowCopyFile. The knownETag is forwarded unchanged to the base
		/// helper.
		/// </summary>
		public Task<CachedResponse<ShadowCopyFilesCollection>> StartCachedGetShadowCopyFile(string snapshotSetId, string volumeName, string knownETag)
		{
			var uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/shadowCopyFile");
			var parameters = new NameValueCollection();
			parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
			parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
			var serviceCallParameters = new List<object>();
			serviceCallParameters.Add(snapshotSetId);
			serviceCallParameters.Add(volumeName);

			var performanceLogger = WebPerformanceLogger.Current;
			var tag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
			performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.GetShadowCopyFile()");
			var result = StartExecuteServiceCall<ShadowCopyFilesCollection>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);
			result.ContinueWith(t => performanceLogger.EndMark(tag));
			return result;
		}

		/// <summary>
		/// Despite the Get name, this sends a POST, because the volume file list must travel in the
		/// body. Its route is ".../driverMetadata", which is distinct from SetDriverMetadata's
		/// ".../driver".
		/// </summary>
		public DriverMetadata GetDriverMetadata(string snapshotSetId, string volumeName, VolumeFilesCollection volumeFiles)
		{
			var uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/driverMetadata");
			var parameters = new NameValueCollection();
			parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
			parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
			var serviceCallParameters = new List<object>();
			serviceCallParameters.Add(snapshotSetId);
			serviceCallParameters.Add(volumeName);
			// The volume files are added after the two path values, so the in-memory operation
			// receives them as its third argument.
			serviceCallParameters.Add(volumeFiles);

			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				var logTag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(logTag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.GetDriverMetadata()");
				var result = ExecuteInMemoryServiceCall<DriverMetadata>("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement", "GetDriverMetadata", serviceCallParameters);
				performanceLogger.EndMark(logTag);
				return result;
			}

			var actualPerformanceLogger = WebPerformanceLogger.Current;
			var actualLogTag = (actualPerformanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
			actualPerformanceLogger.StartMark(actualLogTag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.GetDriverMetadata()");
			// Only volumeFiles goes in the body. The snapshot set id and volume name travel solely
			// in the bound URI on this path.
			var actualResult = ExecuteServiceCall<DriverMetadata, VolumeFilesCollection>(uriTemplate.BindByName(Uri, parameters), volumeFiles, "POST");
			actualPerformanceLogger.EndMark(actualLogTag);
			return actualResult;
		}

		/// <summary>
		/// Task form of GetDriverMetadata with the same POST route, the volumeFiles body and the
		/// DriverMetadata response type.
		/// </summary>
		public Task<DriverMetadata> StartGetDriverMetadata(string snapshotSetId, string volumeName, VolumeFilesCollection volumeFiles)
		{
			var uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/driverMetadata");
			var parameters = new NameValueCollection();
			parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
			parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
			var serviceCallParameters = new List<object>();
			serviceCallParameters.Add(snapshotSetId);
			serviceCallParameters.Add(volumeName);
			serviceCallParameters.Add(volumeFiles);

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.GetDriverMetadata()");
				var result = StartExecuteInMemoryServiceCall<DriverMetadata>("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement", "GetDriverMetadata", serviceCallParameters);
				// The mark is closed whenever the task ends, including when the POST faults.
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.GetDriverMetadata()");
				var result = StartExecuteServiceCall<DriverMetadata, VolumeFilesCollection>(uriTemplate.BindByName(Uri, parameters), volumeFiles, "POST");
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
			}
		}

		/// <summary>
		/// Returns the changed-block data for a volume as a raw stream from a POST carrying the
		/// volume file list. This method has no performance mark and no in-memory branch.
		/// </summary>
		public Stream GetVolumeChangedBlocks(string snapshotSetId, string volumeName, VolumeFilesCollection volumeFiles)
		{
			var uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/blocks/changed");
			var parameters = new NameValueCollection();
			parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
			parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
			var serviceCallParameters = new List<object>();
			serviceCallParameters.Add(snapshotSetId);
			serviceCallParameters.Add(volumeName);
			// This list is never passed to any call in this method, because streaming calls have
			// no in-memory route here.
			serviceCallParameters.Add(volumeFiles);

			// The stream produced by the base helper is returned directly, with no buffering or
			// wrapping in this class.
			return StreamExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), volumeFiles, "POST");
		}

		/// <summary>
		/// Task form of GetVolumeChangedBlocks. It calls the base helper's Start streaming variant
		/// with the same route, body and verb.
		/// </summary>
		public Task<Stream> StartGetVolumeChangedBlocks(string snapshotSetId, string volumeName, VolumeFilesCollection volumeFiles)
		{
			var uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/blocks/changed");
			var parameters = new NameValueCollection();
			parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
			parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
			var serviceCallParameters = new List<object>();
			serviceCallParameters.Add(snapshotSetId);
			serviceCallParameters.Add(volumeName);
			serviceCallParameters.Add(volumeFiles);

			// The returned task yields the stream once the helper provides it. No continuation or
			// mark is attached.
			return StartStreamExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), volumeFiles, "POST");
		}

		/// <summary>
		/// Returns the allocated-block data for a volume as a stream from a GET with no body. Like
		/// the changed-blocks call, it is never routed in-memory and never timed.
		/// </summary>
		public Stream GetVolumeAllocatedBlocks(string snapshotSetId, string volumeName)
		{
			var uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/blocks/allocated");
			var parameters = new NameValueCollection();
			parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
			parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
			var serviceCallParameters = new List<object>();
			serviceCallParameters.Add(snapshotSetId);
			serviceCallParameters.Add(volumeName);

			// This is the URI-and-verb overload of the streaming helper, so no request body is
			// sent.
			return StreamExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), "GET");
		}

		/// <summary>
		/// Task form of GetVolumeAllocatedBlocks, returning the base helper's task without adding a
		/// continuation.
		/// </summary>
		public Task<Stream> StartGetVolumeAllocatedBlocks(string snapshotSetId, string volumeName)
		{
			var uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/blocks/allocated");
			var parameters = new NameValueCollection();
			parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
			parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
			var serviceCallParameters = new List<object>();
			serviceCallParameters.Add(snapshotSetId);
			serviceCallParameters.Add(volumeName);

			return StartStreamExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), "GET");
		}

		/// <summary>
		/// POSTs driver metadata for a volume to the ".../driver" route. It is the write
		/// counterpart to GetDriverMetadata but goes to a different path segment.
		/// </summary>
		public void SetDriverMetadata(string snapshotSetId, string volumeName, DriverMetadata driverMetadata)
		{
			var uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/driver");
			var parameters = new NameValueCollection();
			parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
			parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
			var serviceCallParameters = new List<object>();
			serviceCallParameters.Add(snapshotSetId);
			serviceCallParameters.Add(volumeName);
			// The metadata object is appended last, so it becomes the third positional argument
			// for the in-memory operation.
			serviceCallParameters.Add(driverMetadata);

			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				var logTag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(logTag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.SetDriverMetadata()");
				ExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement", "SetDriverMetadata", serviceCallParameters);
				performanceLogger.EndMark(logTag);
			}
			else
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				var logTag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(logTag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.SetDriverMetadata()");
				// The metadata is the POST body, and the type argument names the body type, not a
				// response.
				ExecuteServiceCall<DriverMetadata>(uriTemplate.BindByName(Uri, parameters), driverMetadata, "POST");
				performanceLogger.EndMark(logTag);
			}
		}

		/// <summary>
		/// Task form of SetDriverMetadata with the same route, body and verb.
		/// </summary>
		public Task StartSetDriverMetadata(string snapshotSetId, string volumeName, DriverMetadata driverMetadata)
		{
			var uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/driver");
			var parameters = new NameValueCollection();
			parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
			parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
			var serviceCallParameters = new List<object>();
			serviceCallParameters.Add(snapshotSetId);
			serviceCallParameters.Add(volumeName);
			serviceCallParameters.Add(driverMetadata);

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.SetDriverMetadata()");
				var result = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement", "SetDriverMetadata", serviceCallParameters);
				// The mark is closed in a separate continuation. The caller's task completes
				// independently of the logging.
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.SetDriverMetadata()");
				var result = StartExecuteServiceCall<DriverMetadata>(uriTemplate.BindByName(Uri, parameters), driverMetadata, "POST");
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
			}
		}

		/// <summary>
		/// POSTs a VolumeEnablement value for one volume within a specific snapshot set. Compare
		/// SetGlobalVolumeEnablement, which applies to a volume without a snapshot set in the path.
		/// </summary>
		public void SetVolumeEnablement(string snapshotSetId, string volumeName, VolumeEnablement enablement)
		{
			var uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/enablement");
			var parameters = new NameValueCollection();
			parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
			parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
			var serviceCallParameters = new List<object>();
			serviceCallParameters.Add(snapshotSetId);
			serviceCallParameters.Add(volumeName);
			serviceCallParameters.Add(enablement);

			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				var logTag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(logTag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.SetVolumeEnablement()");
				ExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement", "SetVolumeEnablement", serviceCallParameters);
				performanceLogger.EndMark(logTag);
			}
			else
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				var logTag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(logTag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.SetVolumeEnablement()");
				// The enablement value is sent as the body, while the route carries the encoded
				// set id and volume name.
				ExecuteServiceCall<VolumeEnablement>(uriTemplate.BindByName(Uri, parameters), enablement, "POST");
				performanceLogger.EndMark(logTag);
			}
		}

		/// <summary>
		/// Task form of SetVolumeEnablement with the same route and body.
		/// </summary>
		public Task StartSetVolumeEnablement(string snapshotSetId, string volumeName, VolumeEnablement enablement)
		{
			var uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/enablement");
			var parameters = new NameValueCollection();
			parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
			parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
			var serviceCallParameters = new List<object>();
			serviceCallParameters.Add(snapshotSetId);
			serviceCallParameters.Add(volumeName);
			serviceCallParameters.Add(enablement);

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.SetVolumeEnablement()");
				var result = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement", "SetVolumeEnablement", serviceCallParameters);
				// As in the other Start methods, the logger captured at start is the one that
				// closes the mark.
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.SetVolumeEnablement()");
				var result = StartExecuteServiceCall<VolumeEnablement>(uriTemplate.BindByName(Uri, parameters), enablement, "POST");
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
			}
		}

		/// <summary>
		/// POSTs a VolumeEnablement for a volume at "volumes/{volumeName}/enablement". No snapshot
		/// set is involved, so the in-memory call receives only the volume name and the enablement.
		/// </summary>
		public void SetGlobalVolumeEnablement(string volumeName, VolumeEnablement enablement)
		{
			var uriTemplate = new UriTemplate("volumes/{volumeName}/enablement");
			var parameters = new NameValueCollection();
			parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
			var serviceCallParameters = new List<object>();
			// This list has two entries, volume name and enablement, in that order, which is one
			// fewer than the per-snapshot variant.
			serviceCallParameters.Add(volumeName);
			serviceCallParameters.Add(enablement);

			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				var logTag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(logTag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.SetGlobalVolumeEnablement()");
				ExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement", "SetGlobalVolumeEnablement", serviceCallParameters);
				performanceLogger.EndMark(logTag);
			}
			else
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				var logTag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(logTag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.SetGlobalVolumeEnablement()");
				// This POST has the same shape as SetVolumeEnablement, but the bound URI omits any
				// snapshot set segment.
				ExecuteServiceCall<VolumeEnablement>(uriTemplate.BindByName(Uri, parameters), enablement, "POST");
				performanceLogger.EndMark(logTag);
			}
		}

		/// <summary>
		/// Task form of SetGlobalVolumeEnablement with the same route, body and verb.
		/// </summary>
		public Task StartSetGlobalVolumeEnablement(string volumeName, VolumeEnablement enablement)
		{
			var uriTemplate = new UriTemplate("volumes/{volumeName}/enablement");
			var parameters = new NameValueCollection();
			parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
			var serviceCallParameters = new List<object>();
			serviceCallParameters.Add(volumeName);
			serviceCallParameters.Add(enablement);

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.SetGlobalVolumeEnablement()");
				var result = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement", "SetGlobalVolumeEnablement", serviceCallParameters);
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.SetGlobalVolumeEnablement()");
				var result = StartExecuteServiceCall<VolumeEnablement>(uriTemplate.BindByName(Uri, parameters), enablement, "POST");
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
			}
		}

		/// <summary>
		/// Issues an HTTP DELETE on ".../logs" for one volume of a snapshot set. Among this
		/// client's operations it is the only one using that verb, and it sends no body.
		/// </summary>
		public void DeleteChangeLogsAndMarkClean(string snapshotSetId, string volumeName)
		{
			var uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/logs");
			var parameters = new NameValueCollection();
			parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
			parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
			var serviceCallParameters = new List<object>();
			serviceCallParameters.Add(snapshotSetId);
			serviceCallParameters.Add(volumeName);

			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				var logTag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(logTag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.DeleteChangeLogsAndMarkClean()");
				ExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement", "DeleteChangeLogsAndMarkClean", serviceCallParameters);
				performanceLogger.EndMark(logTag);
			}
			else
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				var logTag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(logTag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.DeleteChangeLogsAndMarkClean()");
				// The verb-only overload is used because DELETE here carries nothing but the bound
				// path.
				ExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), "DELETE");
				performanceLogger.EndMark(logTag);
			}
		}

		/// <summary>
		/// Task form of DeleteChangeLogsAndMarkClean, also using DELETE with no body.
		/// </summary>
		public Task StartDeleteChangeLogsAndMarkClean(string snapshotSetId, string volumeName)
		{
			var uriTemplate = new UriTemplate("snapshots/{snapshotSetId}/volumes/{volumeName}/logs");
			var parameters = new NameValueCollection();
			parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
			parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
			var serviceCallParameters = new List<object>();
			serviceCallParameters.Add(snapshotSetId);
			serviceCallParameters.Add(volumeName);

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.DeleteChangeLogsAndMarkClean()");
				var result = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement", "DeleteChangeLogsAndMarkClean", serviceCallParameters);
				// The mark closes on task completion, including cancellation.
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.DeleteChangeLogsAndMarkClean()");
				var result = StartExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), "DELETE");
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
			}
		}

		/// <summary>
		/// POSTs the caller's known incompatible products and receives an
		/// IncompatibleProductCollection back. The request and response use the same collection
		/// type.
		/// </summary>
		public IncompatibleProductCollection FindIncompatibleProducts(IncompatibleProductCollection knownIncompatibleProducts)
		{
			var uriTemplate = new UriTemplate("incompatibleProducts");
			var parameters = new NameValueCollection();
			var serviceCallParameters = new List<object>();
			// The known-products collection is the only argument for both transports: positionally
			// in-memory and as the body over HTTP.
			serviceCallParameters.Add(knownIncompatibleProducts);

			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				var logTag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(logTag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.FindIncompatibleProducts()");
				var result = ExecuteInMemoryServiceCall<IncompatibleProductCollection>("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement", "FindIncompatibleProducts", serviceCallParameters);
				performanceLogger.EndMark(logTag);
				return result;
			}

			var actualPerformanceLogger = WebPerformanceLogger.Current;
			var actualLogTag = (actualPerformanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
			actualPerformanceLogger.StartMark(actualLogTag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.FindIncompatibleProducts()");
			// Both type arguments are IncompatibleProductCollection, the first for the response
			// and the second for the body.
			var actualResult = ExecuteServiceCall<IncompatibleProductCollection, IncompatibleProductCollection>(uriTemplate.BindByName(Uri, parameters), knownIncompatibleProducts, "POST");
			actualPerformanceLogger.EndMark(actualLogTag);
			return actualResult;
		}

		/// <summary>
		/// Task form of FindIncompatibleProducts with the same POST route and types.
		/// </summary>
		public Task<IncompatibleProductCollection> StartFindIncompatibleProducts(IncompatibleProductCollection knownIncompatibleProducts)
		{
			var uriTemplate = new UriTemplate("incompatibleProducts");
			var parameters = new NameValueCollection();
			var serviceCallParameters = new List<object>();
			serviceCallParameters.Add(knownIncompatibleProducts);

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.FindIncompatibleProducts()");
				var result = StartExecuteInMemoryServiceCall<IncompatibleProductCollection>("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement", "FindIncompatibleProducts", serviceCallParameters);
				// The continuation only closes the mark. The product collection is read from the
				// returned task itself.
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.FindIncompatibleProducts()");
				var result = StartExecuteServiceCall<IncompatibleProductCollection, IncompatibleProductCollection>(uriTemplate.BindByName(Uri, parameters), knownIncompatibleProducts, "POST");
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
			}
		}

		/// <summary>
		/// POSTs a VolumesProtectionRequest for a snapshot set and returns the resulting
		/// ProtectedVolumesCollection. The template ends in a slash, so the bound URI does too.
		/// </summary>
		public ProtectedVolumesCollection UpdateProtectedVolumeFiles(string snapshotSetId, VolumesProtectionRequest request)
		{
			var uriTemplate = new UriTemplate("updateProtectedVolumeFiles/{snapshotSetId}/");
			var parameters = new NameValueCollection();
			parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
			var serviceCallParameters = new List<object>();
			serviceCallParameters.Add(snapshotSetId);
			serviceCallParameters.Add(request);

			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				var logTag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(logTag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.UpdateProtectedVolumeFiles()");
				var result = ExecuteInMemoryServiceCall<ProtectedVolumesCollection>("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement", "UpdateProtectedVolumeFiles", serviceCallParameters);
				performanceLogger.EndMark(logTag);
				return result;
			}

			var actualPerformanceLogger = WebPerformanceLogger.Current;
			var actualLogTag = (actualPerformanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
			actualPerformanceLogger.StartMark(actualLogTag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.UpdateProtectedVolumeFiles()");
			// The response type comes first and the body type second. Only the request goes in the
			// body, and the id stays in the path.
			var actualResult = ExecuteServiceCall<ProtectedVolumesCollection, VolumesProtectionRequest>(uriTemplate.BindByName(Uri, parameters), request, "POST");
			actualPerformanceLogger.EndMark(actualLogTag);
			return actualResult;
		}

		/// <summary>
		/// Task form of UpdateProtectedVolumeFiles with the same route, body and types.
		/// </summary>
		public Task<ProtectedVolumesCollection> StartUpdateProtectedVolumeFiles(string snapshotSetId, VolumesProtectionRequest request)
		{
			var uriTemplate = new UriTemplate("updateProtectedVolumeFiles/{snapshotSetId}/");
			var parameters = new NameValueCollection();
			parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
			var serviceCallParameters = new List<object>();
			serviceCallParameters.Add(snapshotSetId);
			serviceCallParameters.Add(request);

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.UpdateProtectedVolumeFiles()");
				var result = StartExecuteInMemoryServiceCall<ProtectedVolumesCollection>("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement", "UpdateProtectedVolumeFiles", serviceCallParameters);
				// The mark is closed after the update task ends, whatever the outcome.
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.UpdateProtectedVolumeFiles()");
				var result = StartExecuteServiceCall<ProtectedVolumesCollection, VolumesProtectionRequest>(uriTemplate.BindByName(Uri, parameters), request, "POST");
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
			}
		}

		/// <summary>
		/// POSTs with no body to "clearBitmaps/{snapshotSetId}/". The snapshot set id is the only
		/// input on either transport.
		/// </summary>
		public void ClearBitmaps(string snapshotSetId)
		{
			var uriTemplate = new UriTemplate("clearBitmaps/{snapshotSetId}/");
			var parameters = new NameValueCollection();
			parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
			var serviceCallParameters = new List<object>();
			serviceCallParameters.Add(snapshotSetId);

			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				var logTag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(logTag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.ClearBitmaps()");
				ExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement", "ClearBitmaps", serviceCallParameters);
				performanceLogger.EndMark(logTag);
			}
			else
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				var logTag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(logTag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.ClearBitmaps()");
				// No body is sent, and the void return means no response is read.
				ExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), "POST");
				performanceLogger.EndMark(logTag);
			}
		}

		/// <summary>
		/// Task form of ClearBitmaps with the same bodiless POST.
		/// </summary>
		public Task StartClearBitmaps(string snapshotSetId)
		{
			var uriTemplate = new UriTemplate("clearBitmaps/{snapshotSetId}/");
			var parameters = new NameValueCollection();
			parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
			var serviceCallParameters = new List<object>();
			serviceCallParameters.Add(snapshotSetId);

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.ClearBitmaps()");
				var result = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement", "ClearBitmaps", serviceCallParameters);
				// The continuation runs after completion and never blocks the returned task.
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.ClearBitmaps()");
				var result = StartExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), "POST");
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
			}
		}

		/// <summary>
		/// POSTs a HyperVClusterMetadataRequest for a snapshot set and returns DriverMetadata. It
		/// shares its response type with GetDriverMetadata and GetSharedFolderDriverMetadata but
		/// uses the "clusterDriverMetadata" route.
		/// </summary>
		public DriverMetadata GetClusterDriverMetadata(string snapshotSetId, HyperVClusterMetadataRequest request)
		{
			var uriTemplate = new UriTemplate("clusterDriverMetadata/{snapshotSetId}/");
			var parameters = new NameValueCollection();
			parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
			var serviceCallParameters = new List<object>();
			serviceCallParameters.Add(snapshotSetId);
			serviceCallParameters.Add(request);

			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				var logTag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(logTag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.GetClusterDriverMetadata()");
				var result = ExecuteInMemoryServiceCall<DriverMetadata>("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement", "GetClusterDriverMetadata", serviceCallParameters);
				performanceLogger.EndMark(logTag);
				return result;
			}

			var actualPerformanceLogger = WebPerformanceLogger.Current;
			var actualLogTag = (actualPerformanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
			actualPerformanceLogger.StartMark(actualLogTag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.GetClusterDriverMetadata()");
			// The request body and the DriverMetadata response are named by the two type
			// arguments, with the response first.
			var actualResult = ExecuteServiceCall<DriverMetadata, HyperVClusterMetadataRequest>(uriTemplate.BindByName(Uri, parameters), request, "POST");
			actualPerformanceLogger.EndMark(actualLogTag);
			return actualResult;
		}

		/// <summary>
		/// Task form of GetClusterDriverMetadata with the same POST route.
		/// </summary>
		public Task<DriverMetadata> StartGetClusterDriverMetadata(string snapshotSetId, HyperVClusterMetadataRequest request)
		{
			var uriTemplate = new UriTemplate("clusterDriverMetadata/{snapshotSetId}/");
			var parameters = new NameValueCollection();
			parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
			var serviceCallParameters = new List<object>();
			serviceCallParameters.Add(snapshotSetId);
			serviceCallParameters.Add(request);

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.GetClusterDriverMetadata()");
				var result = StartExecuteInMemoryServiceCall<DriverMetadata>("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement", "GetClusterDriverMetadata", serviceCallParameters);
				// The mark is closed by a continuation that captures the start-time logger and
				// tag.
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.GetClusterDriverMetadata()");
				var result = StartExecuteServiceCall<DriverMetadata, HyperVClusterMetadataRequest>(uriTemplate.BindByName(Uri, parameters), request, "POST");
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
			}
		}

		/// <summary>
		/// POSTs a HyperVSharedFolderMetadataRequest for a snapshot set and returns DriverMetadata.
		/// The HTTP route segment is "smbDriverMetadata", while the in-memory operation name is
		/// GetSharedFolderDriverMetadata.
		/// </summary>
		public DriverMetadata GetSharedFolderDriverMetadata(string snapshotSetId, HyperVSharedFolderMetadataRequest request)
		{
			// The route name and the method name differ, so searching for one will not find the
			// other.
			var uriTemplate = new UriTemplate("smbDriverMetadata/{snapshotSetId}/");
			var parameters = new NameValueCollection();
			parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
			var serviceCallParameters = new List<object>();
			serviceCallParameters.Add(snapshotSetId);
			serviceCallParameters.Add(request);

			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				var logTag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(logTag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.GetSharedFolderDriverMetadata()");
				var result = ExecuteInMemoryServiceCall<DriverMetadata>("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement", "GetSharedFolderDriverMetadata", serviceCallParameters);
				performanceLogger.EndMark(logTag);
				return result;
			}

			var actualPerformanceLogger = WebPerformanceLogger.Current;
			var actualLogTag = (actualPerformanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
			actualPerformanceLogger.StartMark(actualLogTag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.GetSharedFolderDriverMetadata()");
			// Only the request goes in the body, and the snapshot set id is in the bound path.
			var actualResult = ExecuteServiceCall<DriverMetadata, HyperVSharedFolderMetadataRequest>(uriTemplate.BindByName(Uri, parameters), request, "POST");
			actualPerformanceLogger.EndMark(actualLogTag);
			return actualResult;
		}

		/// <summary>
		/// Task form of GetSharedFolderDriverMetadata with the same route and types.
		/// </summary>
		public Task<DriverMetadata> StartGetSharedFolderDriverMetadata(string snapshotSetId, HyperVSharedFolderMetadataRequest request)
		{
			var uriTemplate = new UriTemplate("smbDriverMetadata/{snapshotSetId}/");
			var parameters = new NameValueCollection();
			parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
			var serviceCallParameters = new List<object>();
			serviceCallParameters.Add(snapshotSetId);
			serviceCallParameters.Add(request);

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.GetSharedFolderDriverMetadata()");
				var result = StartExecuteInMemoryServiceCall<DriverMetadata>("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement", "GetSharedFolderDriverMetadata", serviceCallParameters);
				// The mark closes once the metadata task ends in any state.
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.GetSharedFolderDriverMetadata()");
				var result = StartExecuteServiceCall<DriverMetadata, HyperVSharedFolderMetadataRequest>(uriTemplate.BindByName(Uri, parameters), request, "POST");
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
			}
		}

		/// <summary>
		/// Asks the agent with a GET whether the transfer for this snapshot set hit a VSS error.
		/// The answer is a plain bool from either transport.
		/// </summary>
		public bool IsAnyVssErrorDuringTransfer(string snapshotSetId)
		{
			var uriTemplate = new UriTemplate("isAnyVssErrorDuringTransfer/{snapshotSetId}/");
			var parameters = new NameValueCollection();
			parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
			var serviceCallParameters = new List<object>();
			serviceCallParameters.Add(snapshotSetId);

			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				var logTag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(logTag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.IsAnyVssErrorDuringTransfer()");
				// The generic argument makes the in-memory helper return a bool directly.
				var result = ExecuteInMemoryServiceCall<bool>("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement", "IsAnyVssErrorDuringTransfer", serviceCallParameters);
				performanceLogger.EndMark(logTag);
				return result;
			}

			var actualPerformanceLogger = WebPerformanceLogger.Current;
			var actualLogTag = (actualPerformanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
			actualPerformanceLogger.StartMark(actualLogTag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.IsAnyVssErrorDuringTransfer()");
			// The response is deserialised as bool from the GET at
			// "isAnyVssErrorDuringTransfer/{snapshotSetId}/".
			var actualResult = ExecuteServiceCall<bool>(uriTemplate.BindByName(Uri, parameters), "GET");
			actualPerformanceLogger.EndMark(actualLogTag);
			return actualResult;
		}

		/// <summary>
		/// Task form of IsAnyVssErrorDuringTransfer that yields the bool through the returned task.
		/// </summary>
		public Task<bool> StartIsAnyVssErrorDuringTransfer(string snapshotSetId)
		{
			var uriTemplate = new UriTemplate("isAnyVssErrorDuringTransfer/{snapshotSetId}/");
			var parameters = new NameValueCollection();
			parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
			var serviceCallParameters = new List<object>();
			serviceCallParameters.Add(snapshotSetId);

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.IsAnyVssErrorDuringTransfer()");
				var result = StartExecuteInMemoryServiceCall<bool>("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement", "IsAnyVssErrorDuringTransfer", serviceCallParameters);
				// The continuation only closes the mark. The bool comes from the original task.
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.IsAnyVssErrorDuringTransfer()");
				var result = StartExecuteServiceCall<bool>(uriTemplate.BindByName(Uri, parameters), "GET");
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
			}
		}

		/// <summary>
		/// ETag-aware form of the VSS error check, returning CachedResponse of bool. It always uses
		/// HTTP, even when in-memory calls are enabled.
		/// </summary>
		public CachedResponse<bool> CachedIsAnyVssErrorDuringTransfer(string snapshotSetId, string knownETag)
		{
			var uriTemplate = new UriTemplate("isAnyVssErrorDuringTransfer/{snapshotSetId}/");
			var parameters = new NameValueCollection();
			parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
			var serviceCallParameters = new List<object>();
			serviceCallParameters.Add(snapshotSetId);

			WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
			var logTag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
			performanceLogger.StartMark(logTag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.IsAnyVssErrorDuringTransfer()");
			// The knownETag overload is used, so the helper can report a cached result rather than
			// the bare bool.
			var result = ExecuteServiceCall<bool>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);
			performanceLogger.EndMark(logTag);
			return result;
		}

		/// <summary>
		/// Task form of CachedIsAnyVssErrorDuringTransfer, always over HTTP.
		/// </summary>
		public Task<CachedResponse<bool>> StartCachedIsAnyVssErrorDuringTransfer(string snapshotSetId, string knownETag)
		{
			var uriTemplate = new UriTemplate("isAnyVssErrorDuringTransfer/{snapshotSetId}/");
			var parameters = new NameValueCollection();
			parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
			var serviceCallParameters = new List<object>();
			serviceCallParameters.Add(snapshotSetId);

			var performanceLogger = WebPerformanceLogger.Current;
			var tag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
			performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.IsAnyVssErrorDuringTransfer()");
			var result = StartExecuteServiceCall<bool>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);
			// The mark uses the uncached operation's label, so the timings of both forms are
			// grouped together.
			result.ContinueWith(t => performanceLogger.EndMark(tag));
			return result;
		}

		/// <summary>
		/// POSTs with no body to delete the shadow copy of a snapshot set. The success flag is
		/// passed as a string and placed in the path as its own segment.
		/// </summary>
		public void DeleteShadowCopy(string snapshotSetId, string isBackupSucceeded)
		{
			var uriTemplate = new UriTemplate("deleteShadowCopy/{snapshotSetId}/{isBackupSucceeded}/");
			var parameters = new NameValueCollection();
			parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
			// The flag string is encoded like any other path value. For example, set "S" with flag
			// "true" binds to "deleteShadowCopy/S/true/" under the base address.
			parameters.Add("isBackupSucceeded", ParameterEncoder.Encode(isBackupSucceeded));
			var serviceCallParameters = new List<object>();
			serviceCallParameters.Add(snapshotSetId);
			// Both strings are passed raw and in order to the in-memory operation.
			serviceCallParameters.Add(isBackupSucceeded);

			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				var logTag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(logTag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.DeleteShadowCopy()");
				ExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement", "DeleteShadowCopy", serviceCallParameters);
				performanceLogger.EndMark(logTag);
			}
			else
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				var logTag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(logTag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.DeleteShadowCopy()");
				// Everything the agent needs is in the path, so the POST carries no body.
				ExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), "POST");
				performanceLogger.EndMark(logTag);
			}
		}

		/// <summary>
		/// Task form of DeleteShadowCopy with the same bodiless POST.
		/// </summary>
		public Task StartDeleteShadowCopy(string snapshotSetId, string isBackupSucceeded)
		{
			var uriTemplate = new UriTemplate("deleteShadowCopy/{snapshotSetId}/{isBackupSucceeded}/");
			var parameters = new NameValueCollection();
			parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
			parameters.Add("isBackupSucceeded", ParameterEncoder.Encode(isBackupSucceeded));
			var serviceCallParameters = new List<object>();
			serviceCallParameters.Add(snapshotSetId);
			serviceCallParameters.Add(isBackupSucceeded);

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.DeleteShadowCopy()");
				var result = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement", "DeleteShadowCopy", serviceCallParameters);
				// The mark is closed when the deletion task finishes, whether it succeeds or not.
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.DeleteShadowCopy()");
				var result = StartExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), "POST");
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
			}
		}

		/// <summary>
		/// GETs the virtual disk paths that back a volume, identified by its GUID name within a
		/// snapshot set. The result is a collection of strings.
		/// </summary>
		public StringCollection GetVirtualDiskPaths(string snapshotSetId, string volumeGuidName)
		{
			// Unlike the other snapshot routes in this class, this template has no trailing slash.
			// The bound URI therefore ends in the encoded volume GUID name.
			var uriTemplate = new UriTemplate("getVirtualDiskPaths/{snapshotSetId}/{volumeGuidName}");
			var parameters = new NameValueCollection();
			parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
			parameters.Add("volumeGuidName", ParameterEncoder.Encode(volumeGuidName));
			var serviceCallParameters = new List<object>();
			serviceCallParameters.Add(snapshotSetId);
			serviceCallParameters.Add(volumeGuidName);

			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				var logTag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(logTag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.GetVirtualDiskPaths()");
				var result = ExecuteInMemoryServiceCall<StringCollection>("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement", "GetVirtualDiskPaths", serviceCallParameters);
				performanceLogger.EndMark(logTag);
				return result;
			}

			var actualPerformanceLogger = WebPerformanceLogger.Current;
			var actualLogTag = (actualPerformanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
			actualPerformanceLogger.StartMark(actualLogTag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.GetVirtualDiskPaths()");
			// The StringCollection used here is the contracts collection type aliased in the using
			// block, not the one from System.Collections.Specialized.
			var actualResult = ExecuteServiceCall<StringCollection>(uriTemplate.BindByName(Uri, parameters), "GET");
			actualPerformanceLogger.EndMark(actualLogTag);
			return actualResult;
		}

		/// <summary>
		/// Task form of GetVirtualDiskPaths with the same GET route.
		/// </summary>
		public Task<StringCollection> StartGetVirtualDiskPaths(string snapshotSetId, string volumeGuidName)
		{
			var uriTemplate = new UriTemplate("getVirtualDiskPaths/{snapshotSetId}/{volumeGuidName}");
			var parameters = new NameValueCollection();
			parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
			parameters.Add("volumeGuidName", ParameterEncoder.Encode(volumeGuidName));
			var serviceCallParameters = new List<object>();
			serviceCallParameters.Add(snapshotSetId);
			serviceCallParameters.Add(volumeGuidName);

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.GetVirtualDiskPaths()");
				var result = StartExecuteInMemoryServiceCall<StringCollection>("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement", "GetVirtualDiskPaths", serviceCallParameters);
				// The continuation closes the mark without altering the StringCollection result.
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.GetVirtualDiskPaths()");
				var result = StartExecuteServiceCall<StringCollection>(uriTemplate.BindByName(Uri, parameters), "GET");
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
			}
		}

		/// <summary>
		/// ETag-aware form of GetVirtualDiskPaths. It has no in-memory branch and always uses HTTP
		/// GET.
		/// </summary>
		public CachedResponse<StringCollection> CachedGetVirtualDiskPaths(string snapshotSetId, string volumeGuidName, string knownETag)
		{
			var uriTemplate = new UriTemplate("getVirtualDiskPaths/{snapshotSetId}/{volumeGuidName}");
			var parameters = new NameValueCollection();
			parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
			parameters.Add("volumeGuidName", ParameterEncoder.Encode(volumeGuidName));
			var serviceCallParameters = new List<object>();
			serviceCallParameters.Add(snapshotSetId);
			serviceCallParameters.Add(volumeGuidName);

			WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
			var logTag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
			performanceLogger.StartMark(logTag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.GetVirtualDiskPaths()");
			// The known ETag is forwarded so that the helper can return a CachedResponse over
			// StringCollection.
			var result = ExecuteServiceCall<StringCollection>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);
			performanceLogger.EndMark(logTag);
			return result;
		}

		/// <summary>
		/// Task form of CachedGetVirtualDiskPaths.
		/// </summary>
		public Task<CachedResponse<StringCollection>> StartCachedGetVirtualDiskPaths(string snapshotSetId, string volumeGuidName, string knownETag)
		{
			var uriTemplate = new UriTemplate("getVirtualDiskPaths/{snapshotSetId}/{volumeGuidName}");
			var parameters = new NameValueCollection();
			parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
			parameters.Add("volumeGuidName", ParameterEncoder.Encode(volumeGuidName));
			var serviceCallParameters = new List<object>();
			serviceCallParameters.Add(snapshotSetId);
			serviceCallParameters.Add(volumeGuidName);

			var performanceLogger = WebPerformanceLogger.Current;
			var tag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
			performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.GetVirtualDiskPaths()");
			var result = StartExecuteServiceCall<StringCollection>(uriTemplate.BindByName(Uri, parameters), "GET", knownETag);
			// Logging is grouped under the GetVirtualDiskPaths label, the same as in the uncached
			// forms.
			result.ContinueWith(t => performanceLogger.EndMark(tag));
			return result;
		}

		/// <summary>
		/// POSTs with no body to cancel a snapshot. It is keyed by a virtual machine id rather than
		/// a snapshot set id, unlike the other snapshot operations.
		/// </summary>
		public void CancelSnapshot(string virtualMachineId)
		{
			// The literal "cancel" segment sits in front of the variable, so the route reads
			// "snapshots/cancel/{id}" and is distinct from DeleteSnapshot's
			// "snapshots/{snapshotSetId}".
			var uriTemplate = new UriTemplate("snapshots/cancel/{virtualMachineId}");
			var parameters = new NameValueCollection();
			parameters.Add("virtualMachineId", ParameterEncoder.Encode(virtualMachineId));
			var serviceCallParameters = new List<object>();
			serviceCallParameters.Add(virtualMachineId);

			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				var logTag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(logTag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.CancelSnapshot()");
				ExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement", "CancelSnapshot", serviceCallParameters);
				performanceLogger.EndMark(logTag);
			}
			else
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				var logTag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(logTag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.CancelSnapshot()");
				// The machine id is carried only in the path, and nothing is sent in the body.
				ExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), "POST");
				performanceLogger.EndMark(logTag);
			}
		}

		/// <summary>
		/// Task form of CancelSnapshot with the same bodiless POST.
		/// </summary>
		public Task StartCancelSnapshot(string virtualMachineId)
		{
			var uriTemplate = new UriTemplate("snapshots/cancel/{virtualMachineId}");
			var parameters = new NameValueCollection();
			parameters.Add("virtualMachineId", ParameterEncoder.Encode(virtualMachineId));
			var serviceCallParameters = new List<object>();
			serviceCallParameters.Add(virtualMachineId);

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.CancelSnapshot()");
				var result = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement", "CancelSnapshot", serviceCallParameters);
				// The mark closes when the cancel request's task completes.
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.CancelSnapshot()");
				var result = StartExecuteServiceCall(uriTemplate.BindByName(Uri, parameters), "POST");
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
			}
		}

		/// <summary>
		/// GETs the configuration file locations of the virtual machines in a snapshot set. Its
		/// template begins with a slash, whereas most templates here do not.
		/// </summary>
		public VirtualMachineConfigurationFileCollection GetVirtualMachineConfigurationFiles(string snapshotSetId)
		{
			var uriTemplate = new UriTemplate("/configurationFileLocations/{snapshotSetId}");
			var parameters = new NameValueCollection();
			parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
			var serviceCallParameters = new List<object>();
			serviceCallParameters.Add(snapshotSetId);

			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				var logTag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(logTag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.GetVirtualMachineConfigurationFiles()");
				var result = ExecuteInMemoryServiceCall<VirtualMachineConfigurationFileCollection>("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement", "GetVirtualMachineConfigurationFiles", serviceCallParameters);
				performanceLogger.EndMark(logTag);
				return result;
			}

			var actualPerformanceLogger = WebPerformanceLogger.Current;
			var actualLogTag = (actualPerformanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
			actualPerformanceLogger.StartMark(actualLogTag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.GetVirtualMachineConfigurationFiles()");
			// The response is deserialised as a VirtualMachineConfigurationFileCollection.
			var actualResult = ExecuteServiceCall<VirtualMachineConfigurationFileCollection>(uriTemplate.BindByName(Uri, parameters), "GET");
			actualPerformanceLogger.EndMark(actualLogTag);
			return actualResult;
		}

		/// <summary>
		/// Task form of GetVirtualMachineConfigurationFiles with the same GET route.
		/// </summary>
		public Task<VirtualMachineConfigurationFileCollection> StartGetVirtualMachineConfigurationFiles(string snapshotSetId)
		{
			var uriTemplate = new UriTemplate("/configurationFileLocations/{snapshotSetId}");
			var parameters = new NameValueCollection();
			parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
			var serviceCallParameters = new List<object>();
			serviceCallParameters.Add(snapshotSetId);

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.GetVirtualMachineConfigurationFiles()");
				var result = StartExecuteInMemoryServiceCall<VirtualMachineConfigurationFileCollection>("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement", "GetVirtualMachineConfigurationFiles", serviceCallParameters);
				// The continuation closes the mark once the configuration-file task completes in
				// any state.
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.GetVirtualMachineConfigurationFiles()");
				var result = StartExecuteServiceCall<VirtualMachineConfigurationFileCollection>(uriTemplate.BindByName(Uri, parameters), "GET");
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
			}
		}

		/// <summary>
		/// GETs the files excluded for a snapshot set. Like the configuration-file read, it binds a
		/// template that starts with a slash.
		/// </summary>
		public ExcludedFilesCollection GetExcludedFiles(string snapshotSetId)
		{
			var uriTemplate = new UriTemplate("/excludedFiles/{snapshotSetId}");
			var parameters = new NameValueCollection();
			parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
			var serviceCallParameters = new List<object>();
			serviceCallParameters.Add(snapshotSetId);

			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				var logTag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(logTag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.GetExcludedFiles()");
				var result = ExecuteInMemoryServiceCall<ExcludedFilesCollection>("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement", "GetExcludedFiles", serviceCallParameters);
				performanceLogger.EndMark(logTag);
				return result;
			}

			var actualPerformanceLogger = WebPerformanceLogger.Current;
			var actualLogTag = (actualPerformanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
			actualPerformanceLogger.StartMark(actualLogTag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.GetExcludedFiles()");
			// The response is read as an ExcludedFilesCollection. The id is the only input and
			// travels in the path.
			var actualResult = ExecuteServiceCall<ExcludedFilesCollection>(uriTemplate.BindByName(Uri, parameters), "GET");
			actualPerformanceLogger.EndMark(actualLogTag);
			return actualResult;
		}

		/// <summary>
		/// Task form of GetExcludedFiles. It is the last operation here and follows the same
		/// in-memory-or-HTTP split with a mark-closing continuation.
		/// </summary>
		public Task<ExcludedFilesCollection> StartGetExcludedFiles(string snapshotSetId)
		{
			var uriTemplate = new UriTemplate("/excludedFiles/{snapshotSetId}");
			var parameters = new NameValueCollection();
			parameters.Add("snapshotSetId", ParameterEncoder.Encode(snapshotSetId));
			var serviceCallParameters = new List<object>();
			serviceCallParameters.Add(snapshotSetId);

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.GetExcludedFiles()");
				var result = StartExecuteInMemoryServiceCall<ExcludedFilesCollection>("Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement", "GetExcludedFiles", serviceCallParameters);
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = (performanceLogger as WebPerformanceLoggerImplementation) == null ? string.Empty : Guid.NewGuid().ToString();
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.HyperV.Transfer.IHyperVTransferManagement.GetExcludedFiles()");
				var result = StartExecuteServiceCall<ExcludedFilesCollection>(uriTemplate.BindByName(Uri, parameters), "GET");
				// The logger captured at start closes the mark, and the caller receives the
				// original request task.
				result.ContinueWith(t => performanceLogger.EndMark(tag));
				return result;
			}
		}

	}
}
