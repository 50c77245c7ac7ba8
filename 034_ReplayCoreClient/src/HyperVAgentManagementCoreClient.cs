/*
 * Exposes the Hyper-V agent management operations as client calls against a service root made by
 * adding "hypervagent/" to the base URI given at construction. Each operation prepares two
 * argument sets: encoded values for a URI template on the HTTP route, and raw values in parameter
 * order for the in-process route. The DoInMemoryCalls flag set in the constructor then chooses
 * between dispatch by contract interface and method name, and an HTTP request with a fixed verb.
 * Each operation that has a synchronous or Start form, except the data-transfer pair, sits between
 * StartMark and EndMark on the current WebPerformanceLogger. Each service operation has a blocking
 * form and a Start form that returns a Task. Every GET operation also has Cached forms that take a
 * known ETag and always use HTTP.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using Microsoft.Http;
using Replay.Common.Contracts.Virtualization;
using Replay.Common.Contracts.Virtualization.HyperV;
using Replay.Profiling;
using Replay.Common.Contracts.Appliance.Virtual.StorageMetadata;
using WCFClientBase;

namespace Replay.Core.Client
{
	/// <summary>
	/// One instance implements both the core-side and the agent-side Hyper-V management client
	/// interfaces, so callers of either share one route table and one set of dispatch rules. No
	/// method stores anything in fields. Each builds its template, its value collection and its
	/// argument list as locals. Concurrent calls on one instance therefore share only the base
	/// client's state and the DoInMemoryCalls flag.
	/// </summary>
	public class HyperVAgentManagementCoreClient : WCFClientBase.ClientBase, IHyperVAgentManagementCoreClient, Replay.Agent.Client.IHyperVAgentManagementAgentClient
	{
		/// <summary>
		/// The constructor is internal, so instances are created from inside this assembly. The
		/// base receives new Uri(uri, "hypervagent/"), which resolves the relative segment against
		/// uri by standard Uri rules. If uri's path ends in /core/, the result ends in
		/// /core/hypervagent/. If it ends in /core with no trailing slash, the last segment is
		/// replaced and the result ends in /hypervagent/. Callers must therefore pass a base whose
		/// path ends with a slash if its last segment is to be kept.
		/// </summary>
		internal HyperVAgentManagementCoreClient(WCFClientBase.IClientAuthentication clientProxy, Uri uri,
												bool doInMemoryCalls, bool includeTimestampIntoRequest)
			: base(clientProxy, new Uri(uri, "hypervagent/"))
		{
			// The blocking and Start methods read this flag on every call. The Cached methods and
			// the TransferData pair never read it, so they always use HTTP, even on a client built
			// for in-memory calls.
			this.DoInMemoryCalls = doInMemoryCalls;
			// Nothing in this class reads this setting again. It is stored on the base for the
			// base's request helpers to apply.
			base.IncludeTimestampIntoRequest = includeTimestampIntoRequest;
		}

		#region IHyperVAgentManagementCoreClient Implementation

		/// <summary>
		/// Rebuilds the connection for this client's root. This overload takes no argument and
		/// forwards to the base overload that takes a Uri.
		/// </summary>
		public void ResetConnection()
		{
			// Passes the same Uri property that every method below uses as the base address when
			// it binds a template, so the reset and the calls target one root.
			ResetConnection(Uri);
		}

		#region IHyperVAgentManagement Members

		#region VerifyConnection

		/// <summary>
		/// Returns the service's boolean answer unchanged and does no local checking of its own. On
		/// HTTP this is a GET to "connect". In memory it is the contract's VerifyConnection with no
		/// arguments.
		/// </summary>
		public bool VerifyConnection()
		{
		    bool result;

			// Each method prepares both routes before the flag check: the template plus named
			// values for HTTP, and a positional list for in-memory dispatch. Only one of them is
			// used afterwards. Here both are empty, because "connect" has no placeholders and the
			// operation takes no parameters.
			UriTemplate uriTemplate = new UriTemplate("connect");
			NameValueCollection templateValues = new NameValueCollection();
			List<object> paramsValues = new List<object>();

			// The flag is chosen per call. This branch returns early, so the HTTP code after it
			// runs only when DoInMemoryCalls is false.
			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				// The tag pairs this StartMark with its EndMark. A fresh GUID string is created
				// only when the current logger is a WebPerformanceLoggerImplementation. For any
				// other logger, string.Empty is passed and no GUID is created.
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				// The mark category is "WCF" and the label is the contract interface's full name
				// plus the method name. Both branches use the same label, so timings from
				// in-memory and HTTP dispatch are recorded under one label.
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.VerifyConnection()");
			    // Dispatches by the contract interface's full name and the method name, passing
			    // the positional list. No URI, verb or encoding is involved on this route.
			    result = ExecuteInMemoryServiceCall<bool>("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "VerifyConnection", paramsValues);
				// EndMark follows the call directly, so it runs only when the call returns. An
				// exception from the call propagates before the mark is closed.
				performanceLogger.EndMark(tag);
				return result;
			}

			// The HTTP path repeats the logger setup under names that start with an underscore.
			// Reusing the names declared inside the if block would not compile, because C# forbids
			// one name having two meanings in nested and enclosing scopes.
			var _performanceLogger = WebPerformanceLogger.Current;
			string _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.VerifyConnection()");
			// BindByName substitutes templateValues into the template and resolves the result
			// against Uri. With no placeholders it yields the "connect" path under the client
			// root. A GET carries no body.
			result = ExecuteServiceCall<bool>(uriTemplate.BindByName(Uri, templateValues), "GET");
			_performanceLogger.EndMark(_tag);

		    return result;
		}

	    /// <summary>
	    /// Non-blocking twin of VerifyConnection with the same routes. StartMark is recorded before
	    /// the call starts, and EndMark is chained to run after the returned task finishes.
	    /// </summary>
	    public System.Threading.Tasks.Task<bool> StartVerifyConnection()
		{
			UriTemplate uriTemplate = new UriTemplate("connect");
			NameValueCollection templateValues = new NameValueCollection();
			List<object> paramsValues = new List<object>();

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.VerifyConnection()");

				var task = StartExecuteInMemoryServiceCall<bool>("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "VerifyConnection", paramsValues);
				// ContinueWith is given no options, so the continuation runs when the task
				// completes in any state: success, fault or cancellation. The continuation's own
				// task is discarded and the original task is returned, so callers see the service
				// result or its exception, not the logging step.
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}

			var _performanceLogger = WebPerformanceLogger.Current;
			string _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.VerifyConnection()");

			var _task = StartExecuteServiceCall<bool>(uriTemplate.BindByName(Uri, templateValues), "GET");
			_task.ContinueWith(t => _performanceLogger.EndMark(_tag));
			return _task;
		}

		/// <summary>
		/// Always uses HTTP, because there is no DoInMemoryCalls check. knownETag is passed
		/// unchanged to the ExecuteServiceCall overload that returns CachedResponse&lt;bool&gt;, so
		/// the caller gets that wrapper rather than a bare bool.
		/// </summary>
		public CachedResponse<bool> CachedVerifyConnection(string knownETag)
		{
			UriTemplate uriTemplate = new UriTemplate("connect");
			NameValueCollection templateValues = new NameValueCollection();
			List<object> paramsValues = new List<object>();

			var performanceLogger = WebPerformanceLogger.Current;
			string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.VerifyConnection()");
			// This is the three-argument overload (URI, verb, ETag). Its return type,
			// CachedResponse<bool>, differs from the two-argument GET overload used in
			// VerifyConnection.
			CachedResponse<bool> result = ExecuteServiceCall<bool>(uriTemplate.BindByName(Uri, templateValues), "GET", knownETag);
			performanceLogger.EndMark(tag);

			return result;
		}

		/// <summary>
		/// Task form of the cached call. Like its blocking twin it ignores DoInMemoryCalls. EndMark
		/// is chained as a continuation and runs whatever the outcome.
		/// </summary>
		public System.Threading.Tasks.Task<CachedResponse<bool>> StartCachedVerifyConnection(string knownETag)
		{
			UriTemplate uriTemplate = new UriTemplate("connect");
			NameValueCollection templateValues = new NameValueCollection();
			List<object> paramsValues = new List<object>();

			var performanceLogger = WebPerformanceLogger.Current;
			string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.VerifyConnection()");

			// The task handed back is the one from StartExecuteServiceCall, so awaiting it yields
			// the CachedResponse<bool> directly.
			var task = StartExecuteServiceCall<bool>(uriTemplate.BindByName(Uri, templateValues), "GET", knownETag);
			task.ContinueWith(t => performanceLogger.EndMark(tag));
			return task;
		}

		#endregion VerifyConnection

		#region GetAvailableVirtualNetworks

		/// <summary>
		/// Lists the virtual networks available to one virtual machine. The id appears twice:
		/// encoded in templateValues for the HTTP route, and raw in paramsValues for in-memory
		/// dispatch.
		/// </summary>
		public VirtualNetworksCollection GetAvailableVirtualNetworks(string virtualMachineId)
		{
		    VirtualNetworksCollection result;

			// BindByName fills placeholders by name, so each key added below must match the text
			// inside the braces exactly. For an id V, the template
			// "{virtualMachineId}/availablevirtualnetworks" binds to Encode(V) followed by
			// "/availablevirtualnetworks" under Uri.
			UriTemplate uriTemplate = new UriTemplate("{virtualMachineId}/availablevirtualnetworks");
			NameValueCollection templateValues = new NameValueCollection();
			// Only the URL copy goes through ParameterEncoder.Encode. The in-memory copy below
			// stays as the caller passed it.
			templateValues.Add("virtualMachineId", ParameterEncoder.Encode(virtualMachineId));
			List<object> paramsValues = new List<object>();
			// The positional list follows this method's parameter order. With a single parameter
			// it holds just the id.
			paramsValues.Add(virtualMachineId);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.GetAvailableVirtualNetworks()");
				// The generic type argument sets the declared result type of the in-memory call to
				// the same VirtualNetworksCollection that the HTTP branch returns.
				result = ExecuteInMemoryServiceCall<VirtualNetworksCollection>("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "GetAvailableVirtualNetworks", paramsValues);
				performanceLogger.EndMark(tag);
				return result;
			}

			var _performanceLogger = WebPerformanceLogger.Current;
			string _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.GetAvailableVirtualNetworks()");
			// A GET with the id in the path and no body. The result is returned typed as
			// VirtualNetworksCollection.
			result = ExecuteServiceCall<VirtualNetworksCollection>(uriTemplate.BindByName(Uri, templateValues), "GET");
			_performanceLogger.EndMark(_tag);

		    return result;
		}

	    /// <summary>
	    /// Task form of GetAvailableVirtualNetworks. It builds the same template and arguments, and
	    /// chooses the route from the same flag.
	    /// </summary>
	    public System.Threading.Tasks.Task<VirtualNetworksCollection> StartGetAvailableVirtualNetworks(string virtualMachineId)
		{
			UriTemplate uriTemplate = new UriTemplate("{virtualMachineId}/availablevirtualnetworks");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("virtualMachineId", ParameterEncoder.Encode(virtualMachineId));
			List<object> paramsValues = new List<object>();
			paramsValues.Add(virtualMachineId);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.GetAvailableVirtualNetworks()");

				// Same contract and method name as the blocking form, so both forms reach the same
				// in-memory operation.
				var task = StartExecuteInMemoryServiceCall<VirtualNetworksCollection>("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "GetAvailableVirtualNetworks", paramsValues);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}

			var _performanceLogger = WebPerformanceLogger.Current;
			string _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.GetAvailableVirtualNetworks()");

			var _task = StartExecuteServiceCall<VirtualNetworksCollection>(uriTemplate.BindByName(Uri, templateValues), "GET");
			_task.ContinueWith(t => _performanceLogger.EndMark(_tag));
			return _task;
		}

		/// <summary>
		/// Always uses HTTP. The id is encoded into the path as in the uncached form, and knownETag
		/// is passed through unchanged. The result comes back as
		/// CachedResponse&lt;VirtualNetworksCollection&gt;.
		/// </summary>
		public CachedResponse<VirtualNetworksCollection> CachedGetAvailableVirtualNetworks(string virtualMachineId, string knownETag)
		{
			UriTemplate uriTemplate = new UriTemplate("{virtualMachineId}/availablevirtualnetworks");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("virtualMachineId", ParameterEncoder.Encode(virtualMachineId));
			List<object> paramsValues = new List<object>();
			paramsValues.Add(virtualMachineId);

			var performanceLogger = WebPerformanceLogger.Current;
			string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.GetAvailableVirtualNetworks()");
			CachedResponse<VirtualNetworksCollection> result = ExecuteServiceCall<VirtualNetworksCollection>(uriTemplate.BindByName(Uri, templateValues), "GET", knownETag);
			performanceLogger.EndMark(tag);

			return result;
		}

		/// <summary>
		/// Task form of the cached network lookup. There is no in-memory branch, and EndMark runs
		/// in a continuation that fires on any completion.
		/// </summary>
		public System.Threading.Tasks.Task<CachedResponse<VirtualNetworksCollection>> StartCachedGetAvailableVirtualNetworks(string virtualMachineId, string knownETag)
		{
			UriTemplate uriTemplate = new UriTemplate("{virtualMachineId}/availablevirtualnetworks");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("virtualMachineId", ParameterEncoder.Encode(virtualMachineId));
			List<object> paramsValues = new List<object>();
			paramsValues.Add(virtualMachineId);

			var performanceLogger = WebPerformanceLogger.Current;
			string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.GetAvailableVirtualNetworks()");

			var task = StartExecuteServiceCall<VirtualNetworksCollection>(uriTemplate.BindByName(Uri, templateValues), "GET", knownETag);
			task.ContinueWith(t => performanceLogger.EndMark(tag));
			return task;
		}

		#endregion GetAvailableVirtualNetworks

		#region GetOrCreateVirtualMachineAndAttach

		/// <summary>
		/// Sends the whole request object. The route "getOrCreate" has no placeholders, so
		/// templateValues stays empty and all input travels in the POST body. The in-memory route
		/// gets the same object as its single positional argument.
		/// </summary>
		public HyperVVirtualMachineResponse GetOrCreateVirtualMachineAndAttach(HyperVVirtualMachineRequest hyperVVirtualMachineRequest)
		{
		    HyperVVirtualMachineResponse result;

			UriTemplate uriTemplate = new UriTemplate("getOrCreate");
			NameValueCollection templateValues = new NameValueCollection();
			List<object> paramsValues = new List<object>();
			paramsValues.Add(hyperVVirtualMachineRequest);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.GetOrCreateVirtualMachineAndAttach()");
				// The object reference is placed in the list as is. On this route there is no
				// serialization step in this class between caller and target.
				result = ExecuteInMemoryServiceCall<HyperVVirtualMachineResponse>("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "GetOrCreateVirtualMachineAndAttach", paramsValues);
				performanceLogger.EndMark(tag);
				return result;
			}

			var _performanceLogger = WebPerformanceLogger.Current;
			string _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.GetOrCreateVirtualMachineAndAttach()");
			// The first type argument matches the result variable's type (the response). The
			// second matches the body argument (the request). The verb is POST because a body is
			// sent.
			result = ExecuteServiceCall<HyperVVirtualMachineResponse, HyperVVirtualMachineRequest>(uriTemplate.BindByName(Uri, templateValues), hyperVVirtualMachineRequest, "POST");
			_performanceLogger.EndMark(_tag);

		    return result;
		}

	    /// <summary>
	    /// Task form of GetOrCreateVirtualMachineAndAttach with the same body, route and verb. The
	    /// logging continuation runs once the task has finished.
	    /// </summary>
	    public System.Threading.Tasks.Task<HyperVVirtualMachineResponse> StartGetOrCreateVirtualMachineAndAttach(HyperVVirtualMachineRequest hyperVVirtualMachineRequest)
		{
			UriTemplate uriTemplate = new UriTemplate("getOrCreate");
			NameValueCollection templateValues = new NameValueCollection();
			List<object> paramsValues = new List<object>();
			paramsValues.Add(hyperVVirtualMachineRequest);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.GetOrCreateVirtualMachineAndAttach()");

				var task = StartExecuteInMemoryServiceCall<HyperVVirtualMachineResponse>("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "GetOrCreateVirtualMachineAndAttach", paramsValues);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}

			var _performanceLogger = WebPerformanceLogger.Current;
			string _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.GetOrCreateVirtualMachineAndAttach()");

			// The two-type-argument Start overload mirrors the blocking call, so the request is
			// sent as the body here as well.
			var _task = StartExecuteServiceCall<HyperVVirtualMachineResponse, HyperVVirtualMachineRequest>(uriTemplate.BindByName(Uri, templateValues), hyperVVirtualMachineRequest, "POST");
			_task.ContinueWith(t => _performanceLogger.EndMark(_tag));
			return _task;
		}

		#endregion GetOrCreateVirtualMachineAndAttach

		#region AttachToExistingVirtualMachine

		/// <summary>
		/// Same shape as GetOrCreateVirtualMachineAndAttach: the request object goes as a POST body
		/// to a fixed route. It differs only in the route "attachToExistingVirtualMachine" and in
		/// the contract method name, so the two need the same changes when the request type
		/// changes.
		/// </summary>
		public HyperVVirtualMachineResponse AttachToExistingVirtualMachine(HyperVVirtualMachineRequest hyperVVirtualMachineRequest)
		{
		    HyperVVirtualMachineResponse result;

			UriTemplate uriTemplate = new UriTemplate("attachToExistingVirtualMachine");
			NameValueCollection templateValues = new NameValueCollection();
			List<object> paramsValues = new List<object>();
			paramsValues.Add(hyperVVirtualMachineRequest);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.AttachToExistingVirtualMachine()");
				result = ExecuteInMemoryServiceCall<HyperVVirtualMachineResponse>("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "AttachToExistingVirtualMachine", paramsValues);
				performanceLogger.EndMark(tag);
				return result;
			}

			var _performanceLogger = WebPerformanceLogger.Current;
			string _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.AttachToExistingVirtualMachine()");
			// Response type first, then request type, with the request object as the body, as in
			// GetOrCreateVirtualMachineAndAttach.
			result = ExecuteServiceCall<HyperVVirtualMachineResponse, HyperVVirtualMachineRequest>(uriTemplate.BindByName(Uri, templateValues), hyperVVirtualMachineRequest, "POST");
			_performanceLogger.EndMark(_tag);

		    return result;
		}

	    /// <summary>
	    /// Task form of AttachToExistingVirtualMachine. The returned task carries the
	    /// HyperVVirtualMachineResponse or the failure.
	    /// </summary>
	    public System.Threading.Tasks.Task<HyperVVirtualMachineResponse> StartAttachToExistingVirtualMachine(HyperVVirtualMachineRequest hyperVVirtualMachineRequest)
		{
			UriTemplate uriTemplate = new UriTemplate("attachToExistingVirtualMachine");
			NameValueCollection templateValues = new NameValueCollection();
			List<object> paramsValues = new List<object>();
			paramsValues.Add(hyperVVirtualMachineRequest);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.AttachToExistingVirtualMachine()");

				var task = StartExecuteInMemoryServiceCall<HyperVVirtualMachineResponse>("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "AttachToExistingVirtualMachine", paramsValues);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}

			var _performanceLogger = WebPerformanceLogger.Current;
			string _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.AttachToExistingVirtualMachine()");

			var _task = StartExecuteServiceCall<HyperVVirtualMachineResponse, HyperVVirtualMachineRequest>(uriTemplate.BindByName(Uri, templateValues), hyperVVirtualMachineRequest, "POST");
			_task.ContinueWith(t => _performanceLogger.EndMark(_tag));
			return _task;
		}

		#endregion AttachToExistingVirtualMachine

		#region DeleteVirtualMachine

		/// <summary>
		/// Void operation, so the branches form an if/else with nothing returned, rather than the
		/// early-return shape of the value-returning methods. On HTTP it is a DELETE to
		/// "existent/{virtualMachineId}". This route starts with a literal segment, whereas most VM
		/// routes here start with the id.
		/// </summary>
		public void DeleteVirtualMachine(string virtualMachineId)
		{
			UriTemplate uriTemplate = new UriTemplate("existent/{virtualMachineId}");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("virtualMachineId", ParameterEncoder.Encode(virtualMachineId));
			List<object> paramsValues = new List<object>();
			paramsValues.Add(virtualMachineId);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.DeleteVirtualMachine()");
				// This non-generic in-memory overload is used because there is no result to
				// receive.
				ExecuteInMemoryServiceCall("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "DeleteVirtualMachine", paramsValues);
				performanceLogger.EndMark(tag);
			}
			else
			{
				var _performanceLogger = WebPerformanceLogger.Current;
				var _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.DeleteVirtualMachine()");
				// The non-generic ExecuteServiceCall with only a URI and a verb: no body is sent
				// and no result is read back.
				ExecuteServiceCall(uriTemplate.BindByName(Uri, templateValues), "DELETE");
				_performanceLogger.EndMark(_tag);
			}
		}

		/// <summary>
		/// Returns a plain Task. Callers can only await completion or observe a fault. The logging
		/// continuation is attached the same way as in the generic forms.
		/// </summary>
		public System.Threading.Tasks.Task StartDeleteVirtualMachine(string virtualMachineId)
		{
			UriTemplate uriTemplate = new UriTemplate("existent/{virtualMachineId}");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("virtualMachineId", ParameterEncoder.Encode(virtualMachineId));
			List<object> paramsValues = new List<object>();
			paramsValues.Add(virtualMachineId);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.DeleteVirtualMachine()");

				// The non-generic Start overload gives a Task with no result, which matches this
				// method's return type.
				var task = StartExecuteInMemoryServiceCall("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "DeleteVirtualMachine", paramsValues);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}

			var _performanceLogger = WebPerformanceLogger.Current;
			var _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.DeleteVirtualMachine()");

			var _task = StartExecuteServiceCall(uriTemplate.BindByName(Uri, templateValues), "DELETE");
			_task.ContinueWith(t => _performanceLogger.EndMark(_tag));
			return _task;
		}

		#endregion DeleteVirtualMachine

		#region RenameVirtualMachine

		/// <summary>
		/// A PUT with both values in the path and no body. Each value is encoded on its own. For
		/// encoded values A and B, the template
		/// "{virtualMachineId}/newname/{newVirtualMachineName}" binds to A/newname/B under Uri.
		/// </summary>
		public void RenameVirtualMachine(string virtualMachineId, string newVirtualMachineName)
		{
			UriTemplate uriTemplate = new UriTemplate("{virtualMachineId}/newname/{newVirtualMachineName}");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("virtualMachineId", ParameterEncoder.Encode(virtualMachineId));
			templateValues.Add("newVirtualMachineName", ParameterEncoder.Encode(newVirtualMachineName));
			List<object> paramsValues = new List<object>();
			// The list order is the id, then the new name, mirroring this method's signature.
			paramsValues.Add(virtualMachineId);
			paramsValues.Add(newVirtualMachineName);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.RenameVirtualMachine()");
				ExecuteInMemoryServiceCall("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "RenameVirtualMachine", paramsValues);
				performanceLogger.EndMark(tag);
			}
			else
			{
				var _performanceLogger = WebPerformanceLogger.Current;
				var _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.RenameVirtualMachine()");
				// PUT without a body: the route carries everything this operation needs.
				ExecuteServiceCall(uriTemplate.BindByName(Uri, templateValues), "PUT");
				_performanceLogger.EndMark(_tag);
			}
		}

		/// <summary>
		/// Task form of RenameVirtualMachine. Both values are bound into the route before the flag
		/// decides the route.
		/// </summary>
		public System.Threading.Tasks.Task StartRenameVirtualMachine(string virtualMachineId, string newVirtualMachineName)
		{
			UriTemplate uriTemplate = new UriTemplate("{virtualMachineId}/newname/{newVirtualMachineName}");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("virtualMachineId", ParameterEncoder.Encode(virtualMachineId));
			templateValues.Add("newVirtualMachineName", ParameterEncoder.Encode(newVirtualMachineName));
			List<object> paramsValues = new List<object>();
			paramsValues.Add(virtualMachineId);
			paramsValues.Add(newVirtualMachineName);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.RenameVirtualMachine()");

				var task = StartExecuteInMemoryServiceCall("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "RenameVirtualMachine", paramsValues);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}

			var _performanceLogger = WebPerformanceLogger.Current;
			var _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.RenameVirtualMachine()");

			var _task = StartExecuteServiceCall(uriTemplate.BindByName(Uri, templateValues), "PUT");
			_task.ContinueWith(t => _performanceLogger.EndMark(_tag));
			return _task;
		}

		#endregion RenameVirtualMachine

		#region GetVirtualMachineName

		/// <summary>
		/// Returns the name string from the service as it comes back. On HTTP it is a GET to
		/// "{virtualMachineId}/name".
		/// </summary>
		public string GetVirtualMachineName(string virtualMachineId)
		{
		    string result;

			UriTemplate uriTemplate = new UriTemplate("{virtualMachineId}/name");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("virtualMachineId", ParameterEncoder.Encode(virtualMachineId));
			List<object> paramsValues = new List<object>();
			paramsValues.Add(virtualMachineId);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.GetVirtualMachineName()");
				result = ExecuteInMemoryServiceCall<string>("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "GetVirtualMachineName", paramsValues);
				performanceLogger.EndMark(tag);
				return result;
			}

			var _performanceLogger = WebPerformanceLogger.Current;
			string _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.GetVirtualMachineName()");
			// The generic parameter string sets the result type. No body is sent.
			result = ExecuteServiceCall<string>(uriTemplate.BindByName(Uri, templateValues), "GET");
			_performanceLogger.EndMark(_tag);

		    return result;
		}

	    /// <summary>
	    /// Task form of GetVirtualMachineName. The returned Task&lt;string&gt; completes with the
	    /// name, or faults with the error from the call.
	    /// </summary>
	    public System.Threading.Tasks.Task<string> StartGetVirtualMachineName(string virtualMachineId)
		{
			UriTemplate uriTemplate = new UriTemplate("{virtualMachineId}/name");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("virtualMachineId", ParameterEncoder.Encode(virtualMachineId));
			List<object> paramsValues = new List<object>();
			paramsValues.Add(virtualMachineId);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.GetVirtualMachineName()");

				var task = StartExecuteInMemoryServiceCall<string>("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "GetVirtualMachineName", paramsValues);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}

			var _performanceLogger = WebPerformanceLogger.Current;
			string _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.GetVirtualMachineName()");

			var _task = StartExecuteServiceCall<string>(uriTemplate.BindByName(Uri, templateValues), "GET");
			_task.ContinueWith(t => _performanceLogger.EndMark(_tag));
			return _task;
		}

		/// <summary>
		/// Always uses HTTP. It binds the same "{virtualMachineId}/name" route and passes knownETag
		/// through. The name comes back inside a CachedResponse&lt;string&gt;.
		/// </summary>
		public CachedResponse<string> CachedGetVirtualMachineName(string virtualMachineId, string knownETag)
		{
			UriTemplate uriTemplate = new UriTemplate("{virtualMachineId}/name");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("virtualMachineId", ParameterEncoder.Encode(virtualMachineId));
			List<object> paramsValues = new List<object>();
			paramsValues.Add(virtualMachineId);

			var performanceLogger = WebPerformanceLogger.Current;
			string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.GetVirtualMachineName()");
			CachedResponse<string> result = ExecuteServiceCall<string>(uriTemplate.BindByName(Uri, templateValues), "GET", knownETag);
			performanceLogger.EndMark(tag);

			return result;
		}

		/// <summary>
		/// Task form of the cached name lookup. Like every Cached form it has no in-memory branch.
		/// </summary>
		public System.Threading.Tasks.Task<CachedResponse<string>> StartCachedGetVirtualMachineName(string virtualMachineId, string knownETag)
		{
			UriTemplate uriTemplate = new UriTemplate("{virtualMachineId}/name");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("virtualMachineId", ParameterEncoder.Encode(virtualMachineId));
			List<object> paramsValues = new List<object>();
			paramsValues.Add(virtualMachineId);

			var performanceLogger = WebPerformanceLogger.Current;
			string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.GetVirtualMachineName()");

			var task = StartExecuteServiceCall<string>(uriTemplate.BindByName(Uri, templateValues), "GET", knownETag);
			task.ContinueWith(t => performanceLogger.EndMark(tag));
			return task;
		}

		#endregion GetVirtualMachineName

		#region SetRamMegabytes

		/// <summary>
		/// ramValue arrives as a string and goes into the path after encoding. This client does no
		/// numeric parsing or range checking. For example, "4096" fills the {ramValue} segment of
		/// "{virtualMachineId}/ram/{ramValue}" with Encode("4096").
		/// </summary>
		public void SetRamMegabytes(string virtualMachineId, string ramValue)
		{
			UriTemplate uriTemplate = new UriTemplate("{virtualMachineId}/ram/{ramValue}");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("virtualMachineId", ParameterEncoder.Encode(virtualMachineId));
			templateValues.Add("ramValue", ParameterEncoder.Encode(ramValue));
			List<object> paramsValues = new List<object>();
			// The id comes first and ramValue second, following the signature.
			paramsValues.Add(virtualMachineId);
			paramsValues.Add(ramValue);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.SetRamMegabytes()");
				ExecuteInMemoryServiceCall("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "SetRamMegabytes", paramsValues);
				performanceLogger.EndMark(tag);
			}
			else
			{
				var _performanceLogger = WebPerformanceLogger.Current;
				var _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.SetRamMegabytes()");
				// PUT with no body; the amount travels only in the URL.
				ExecuteServiceCall(uriTemplate.BindByName(Uri, templateValues), "PUT");
				_performanceLogger.EndMark(_tag);
			}
		}

		/// <summary>
		/// Task form of SetRamMegabytes. The returned Task has no result.
		/// </summary>
		public System.Threading.Tasks.Task StartSetRamMegabytes(string virtualMachineId, string ramValue)
		{
			UriTemplate uriTemplate = new UriTemplate("{virtualMachineId}/ram/{ramValue}");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("virtualMachineId", ParameterEncoder.Encode(virtualMachineId));
			templateValues.Add("ramValue", ParameterEncoder.Encode(ramValue));
			List<object> paramsValues = new List<object>();
			paramsValues.Add(virtualMachineId);
			paramsValues.Add(ramValue);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.SetRamMegabytes()");

				var task = StartExecuteInMemoryServiceCall("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "SetRamMegabytes", paramsValues);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}

			var _performanceLogger = WebPerformanceLogger.Current;
			var _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.SetRamMegabytes()");

			var _task = StartExecuteServiceCall(uriTemplate.BindByName(Uri, templateValues), "PUT");
			_task.ContinueWith(t => _performanceLogger.EndMark(_tag));
			return _task;
		}

		#endregion SetRamMegabytes

		#region SetProcessorCount

		/// <summary>
		/// processorCount is a string placed in the "cpu" segment of the VM's route. This client
		/// does not parse it or compare it with GetMaximumProcessorCount.
		/// </summary>
		public void SetProcessorCount(string virtualMachineId, string processorCount)
		{
			UriTemplate uriTemplate = new UriTemplate("{virtualMachineId}/cpu/{processorCount}");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("virtualMachineId", ParameterEncoder.Encode(virtualMachineId));
			templateValues.Add("processorCount", ParameterEncoder.Encode(processorCount));
			List<object> paramsValues = new List<object>();
			paramsValues.Add(virtualMachineId);
			paramsValues.Add(processorCount);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.SetProcessorCount()");
				ExecuteInMemoryServiceCall("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "SetProcessorCount", paramsValues);
				performanceLogger.EndMark(tag);
			}
			else
			{
				var _performanceLogger = WebPerformanceLogger.Current;
				var _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.SetProcessorCount()");
				// PUT, with both values in the path, the same shape as the other setters in this
				// class.
				ExecuteServiceCall(uriTemplate.BindByName(Uri, templateValues), "PUT");
				_performanceLogger.EndMark(_tag);
			}
		}

		/// <summary>
		/// Task form of SetProcessorCount. The logging continuation fires whether the task succeeds
		/// or fails.
		/// </summary>
		public System.Threading.Tasks.Task StartSetProcessorCount(string virtualMachineId, string processorCount)
		{
			UriTemplate uriTemplate = new UriTemplate("{virtualMachineId}/cpu/{processorCount}");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("virtualMachineId", ParameterEncoder.Encode(virtualMachineId));
			templateValues.Add("processorCount", ParameterEncoder.Encode(processorCount));
			List<object> paramsValues = new List<object>();
			paramsValues.Add(virtualMachineId);
			paramsValues.Add(processorCount);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.SetProcessorCount()");

				var task = StartExecuteInMemoryServiceCall("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "SetProcessorCount", paramsValues);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}

			var _performanceLogger = WebPerformanceLogger.Current;
			var _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.SetProcessorCount()");

			var _task = StartExecuteServiceCall(uriTemplate.BindByName(Uri, templateValues), "PUT");
			_task.ContinueWith(t => _performanceLogger.EndMark(_tag));
			return _task;
		}

		#endregion SetProcessorCount

		#region SetAssetTag

		/// <summary>
		/// String and string are the same type, so assetTag is handled exactly like the other
		/// string arguments: it is encoded into the route for HTTP and passed raw for in-memory
		/// dispatch.
		/// </summary>
		public void SetAssetTag(string virtualMachineId, String assetTag)
		{
			UriTemplate uriTemplate = new UriTemplate("{virtualMachineId}/assetTag/{assetTag}");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("virtualMachineId", ParameterEncoder.Encode(virtualMachineId));
			templateValues.Add("assetTag", ParameterEncoder.Encode(assetTag));
			List<object> paramsValues = new List<object>();
			paramsValues.Add(virtualMachineId);
			paramsValues.Add(assetTag);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.SetAssetTag()");
				ExecuteInMemoryServiceCall("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "SetAssetTag", paramsValues);
				performanceLogger.EndMark(tag);
			}
			else
			{
				var _performanceLogger = WebPerformanceLogger.Current;
				var _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.SetAssetTag()");
				// PUT to "{virtualMachineId}/assetTag/{assetTag}" with no body.
				ExecuteServiceCall(uriTemplate.BindByName(Uri, templateValues), "PUT");
				_performanceLogger.EndMark(_tag);
			}
		}

		/// <summary>
		/// Task form of SetAssetTag, built the same way and returning a result-less Task.
		/// </summary>
		public System.Threading.Tasks.Task StartSetAssetTag(string virtualMachineId, String assetTag)
		{
			UriTemplate uriTemplate = new UriTemplate("{virtualMachineId}/assetTag/{assetTag}");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("virtualMachineId", ParameterEncoder.Encode(virtualMachineId));
			templateValues.Add("assetTag", ParameterEncoder.Encode(assetTag));
			List<object> paramsValues = new List<object>();
			paramsValues.Add(virtualMachineId);
			paramsValues.Add(assetTag);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.SetAssetTag()");

				var task = StartExecuteInMemoryServiceCall("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "SetAssetTag", paramsValues);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}

			var _performanceLogger = WebPerformanceLogger.Current;
			var _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.SetAssetTag()");

			var _task = StartExecuteServiceCall(uriTemplate.BindByName(Uri, templateValues), "PUT");
			_task.ContinueWith(t => _performanceLogger.EndMark(_tag));
			return _task;
		}

		#endregion SetAssetTag

		#region GetMaximumProcessorCount

		/// <summary>
		/// Not tied to a virtual machine. The route "cpu/{operatingSystemFamily}" starts with a
		/// literal segment and takes only the OS family, so the service answers per family. The int
		/// it returns is passed back as is.
		/// </summary>
		public int GetMaximumProcessorCount(string operatingSystemFamily)
		{
		    int result;

			UriTemplate uriTemplate = new UriTemplate("cpu/{operatingSystemFamily}");
			NameValueCollection templateValues = new NameValueCollection();
			// operatingSystemFamily is an arbitrary string. Whatever it holds is encoded into the
			// single placeholder.
			templateValues.Add("operatingSystemFamily", ParameterEncoder.Encode(operatingSystemFamily));
			List<object> paramsValues = new List<object>();
			paramsValues.Add(operatingSystemFamily);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.GetMaximumProcessorCount()");
				result = ExecuteInMemoryServiceCall<int>("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "GetMaximumProcessorCount", paramsValues);
				performanceLogger.EndMark(tag);
				return result;
			}

			var _performanceLogger = WebPerformanceLogger.Current;
			string _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.GetMaximumProcessorCount()");
			result = ExecuteServiceCall<int>(uriTemplate.BindByName(Uri, templateValues), "GET");
			_performanceLogger.EndMark(_tag);

		    return result;
		}

	    /// <summary>
	    /// Task form of GetMaximumProcessorCount, completing with the int from the service.
	    /// </summary>
	    public System.Threading.Tasks.Task<int> StartGetMaximumProcessorCount(string operatingSystemFamily)
		{
			UriTemplate uriTemplate = new UriTemplate("cpu/{operatingSystemFamily}");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("operatingSystemFamily", ParameterEncoder.Encode(operatingSystemFamily));
			List<object> paramsValues = new List<object>();
			paramsValues.Add(operatingSystemFamily);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.GetMaximumProcessorCount()");

				var task = StartExecuteInMemoryServiceCall<int>("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "GetMaximumProcessorCount", paramsValues);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}

			var _performanceLogger = WebPerformanceLogger.Current;
			string _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.GetMaximumProcessorCount()");

			var _task = StartExecuteServiceCall<int>(uriTemplate.BindByName(Uri, templateValues), "GET");
			_task.ContinueWith(t => _performanceLogger.EndMark(_tag));
			return _task;
		}

		/// <summary>
		/// Always uses HTTP. knownETag is passed to the cached GET overload, so the caller receives
		/// a CachedResponse&lt;int&gt; rather than the bare count.
		/// </summary>
		public CachedResponse<int> CachedGetMaximumProcessorCount(string operatingSystemFamily, string knownETag)
		{
			UriTemplate uriTemplate = new UriTemplate("cpu/{operatingSystemFamily}");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("operatingSystemFamily", ParameterEncoder.Encode(operatingSystemFamily));
			List<object> paramsValues = new List<object>();
			paramsValues.Add(operatingSystemFamily);

			var performanceLogger = WebPerformanceLogger.Current;
			string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.GetMaximumProcessorCount()");
			CachedResponse<int> result = ExecuteServiceCall<int>(uriTemplate.BindByName(Uri, templateValues), "GET", knownETag);
			performanceLogger.EndMark(tag);

			return result;
		}

		/// <summary>
		/// Task form of the cached processor-limit lookup. EndMark is chained as in the other Start
		/// forms.
		/// </summary>
		public System.Threading.Tasks.Task<CachedResponse<int>> StartCachedGetMaximumProcessorCount(string operatingSystemFamily, string knownETag)
		{
			UriTemplate uriTemplate = new UriTemplate("cpu/{operatingSystemFamily}");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("operatingSystemFamily", ParameterEncoder.Encode(operatingSystemFamily));
			List<object> paramsValues = new List<object>();
			paramsValues.Add(operatingSystemFamily);

			var performanceLogger = WebPerformanceLogger.Current;
			string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.GetMaximumProcessorCount()");

			var task = StartExecuteServiceCall<int>(uriTemplate.BindByName(Uri, templateValues), "GET", knownETag);
			task.ContinueWith(t => performanceLogger.EndMark(tag));
			return task;
		}

		#endregion GetMaximumProcessorCount

		#region AddNetworkAdapter

		/// <summary>
		/// Adds an adapter named by networkAdapterName. The name is encoded into
		/// "{virtualMachineId}/nic/{networkAdapterName}" and sent with PUT and no body.
		/// </summary>
		public void AddNetworkAdapter(string virtualMachineId, string networkAdapterName)
		{
			UriTemplate uriTemplate = new UriTemplate("{virtualMachineId}/nic/{networkAdapterName}");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("virtualMachineId", ParameterEncoder.Encode(virtualMachineId));
			templateValues.Add("networkAdapterName", ParameterEncoder.Encode(networkAdapterName));
			List<object> paramsValues = new List<object>();
			// Raw values for in-memory dispatch: the id, then the adapter name.
			paramsValues.Add(virtualMachineId);
			paramsValues.Add(networkAdapterName);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.AddNetworkAdapter()");
				ExecuteInMemoryServiceCall("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "AddNetworkAdapter", paramsValues);
				performanceLogger.EndMark(tag);
			}
			else
			{
				var _performanceLogger = WebPerformanceLogger.Current;
				var _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.AddNetworkAdapter()");
				ExecuteServiceCall(uriTemplate.BindByName(Uri, templateValues), "PUT");
				_performanceLogger.EndMark(_tag);
			}
		}

		/// <summary>
		/// Task form of AddNetworkAdapter with the same route and verb.
		/// </summary>
		public System.Threading.Tasks.Task StartAddNetworkAdapter(string virtualMachineId, string networkAdapterName)
		{
			UriTemplate uriTemplate = new UriTemplate("{virtualMachineId}/nic/{networkAdapterName}");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("virtualMachineId", ParameterEncoder.Encode(virtualMachineId));
			templateValues.Add("networkAdapterName", ParameterEncoder.Encode(networkAdapterName));
			List<object> paramsValues = new List<object>();
			paramsValues.Add(virtualMachineId);
			paramsValues.Add(networkAdapterName);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.AddNetworkAdapter()");

				var task = StartExecuteInMemoryServiceCall("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "AddNetworkAdapter", paramsValues);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}

			var _performanceLogger = WebPerformanceLogger.Current;
			var _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.AddNetworkAdapter()");

			var _task = StartExecuteServiceCall(uriTemplate.BindByName(Uri, templateValues), "PUT");
			_task.ContinueWith(t => _performanceLogger.EndMark(_tag));
			return _task;
		}

		#endregion AddNetworkAdapter

		#region AddDvdDrive

		/// <summary>
		/// Takes only the id. The route "{virtualMachineId}/dvd" receives a PUT with no body, so
		/// the service receives no drive details from this client.
		/// </summary>
		public void AddDvdDrive(string virtualMachineId)
		{
			UriTemplate uriTemplate = new UriTemplate("{virtualMachineId}/dvd");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("virtualMachineId", ParameterEncoder.Encode(virtualMachineId));
			List<object> paramsValues = new List<object>();
			paramsValues.Add(virtualMachineId);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.AddDvdDrive()");
				ExecuteInMemoryServiceCall("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "AddDvdDrive", paramsValues);
				performanceLogger.EndMark(tag);
			}
			else
			{
				var _performanceLogger = WebPerformanceLogger.Current;
				var _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.AddDvdDrive()");
				ExecuteServiceCall(uriTemplate.BindByName(Uri, templateValues), "PUT");
				_performanceLogger.EndMark(_tag);
			}
		}

		/// <summary>
		/// Task form of AddDvdDrive.
		/// </summary>
		public System.Threading.Tasks.Task StartAddDvdDrive(string virtualMachineId)
		{
			UriTemplate uriTemplate = new UriTemplate("{virtualMachineId}/dvd");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("virtualMachineId", ParameterEncoder.Encode(virtualMachineId));
			List<object> paramsValues = new List<object>();
			paramsValues.Add(virtualMachineId);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.AddDvdDrive()");

				var task = StartExecuteInMemoryServiceCall("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "AddDvdDrive", paramsValues);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}

			var _performanceLogger = WebPerformanceLogger.Current;
			var _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.AddDvdDrive()");

			var _task = StartExecuteServiceCall(uriTemplate.BindByName(Uri, templateValues), "PUT");
			_task.ContinueWith(t => _performanceLogger.EndMark(_tag));
			return _task;
		}

		#endregion AddDvdDrive

		#region AddIsoImage

		/// <summary>
		/// isoPath is a file path, yet it fills a single template segment in
		/// "{virtualMachineId}/iso/{isoPath}". Whatever separators it holds reach the URL only in
		/// the form ParameterEncoder.Encode gives them.
		/// </summary>
		public void AddIsoImage(string virtualMachineId, string isoPath)
		{
			UriTemplate uriTemplate = new UriTemplate("{virtualMachineId}/iso/{isoPath}");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("virtualMachineId", ParameterEncoder.Encode(virtualMachineId));
			templateValues.Add("isoPath", ParameterEncoder.Encode(isoPath));
			List<object> paramsValues = new List<object>();
			paramsValues.Add(virtualMachineId);
			paramsValues.Add(isoPath);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.AddIsoImage()");
				ExecuteInMemoryServiceCall("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "AddIsoImage", paramsValues);
				performanceLogger.EndMark(tag);
			}
			else
			{
				var _performanceLogger = WebPerformanceLogger.Current;
				var _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.AddIsoImage()");
				// PUT with both values in the route and no body.
				ExecuteServiceCall(uriTemplate.BindByName(Uri, templateValues), "PUT");
				_performanceLogger.EndMark(_tag);
			}
		}

		/// <summary>
		/// Task form of AddIsoImage. The in-memory list again holds the raw path, not the encoded
		/// one.
		/// </summary>
		public System.Threading.Tasks.Task StartAddIsoImage(string virtualMachineId, string isoPath)
		{
			UriTemplate uriTemplate = new UriTemplate("{virtualMachineId}/iso/{isoPath}");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("virtualMachineId", ParameterEncoder.Encode(virtualMachineId));
			templateValues.Add("isoPath", ParameterEncoder.Encode(isoPath));
			List<object> paramsValues = new List<object>();
			paramsValues.Add(virtualMachineId);
			paramsValues.Add(isoPath);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.AddIsoImage()");

				var task = StartExecuteInMemoryServiceCall("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "AddIsoImage", paramsValues);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}

			var _performanceLogger = WebPerformanceLogger.Current;
			var _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.AddIsoImage()");

			var _task = StartExecuteServiceCall(uriTemplate.BindByName(Uri, templateValues), "PUT");
			_task.ContinueWith(t => _performanceLogger.EndMark(_tag));
			return _task;
		}

		#endregion AddIsoImage

		#region InsertIntegrationServices

		/// <summary>
		/// Takes only the virtual machine id. HTTP is a PUT to
		/// "{virtualMachineId}/integrationservices" with no body.
		/// </summary>
		public void InsertIntegrationServices(string virtualMachineId)
		{
			UriTemplate uriTemplate = new UriTemplate("{virtualMachineId}/integrationservices");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("virtualMachineId", ParameterEncoder.Encode(virtualMachineId));
			List<object> paramsValues = new List<object>();
			paramsValues.Add(virtualMachineId);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.InsertIntegrationServices()");
				ExecuteInMemoryServiceCall("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "InsertIntegrationServices", paramsValues);
				performanceLogger.EndMark(tag);
			}
			else
			{
				var _performanceLogger = WebPerformanceLogger.Current;
				var _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.InsertIntegrationServices()");
				ExecuteServiceCall(uriTemplate.BindByName(Uri, templateValues), "PUT");
				_performanceLogger.EndMark(_tag);
			}
		}

		/// <summary>
		/// Task form of InsertIntegrationServices.
		/// </summary>
		public System.Threading.Tasks.Task StartInsertIntegrationServices(string virtualMachineId)
		{
			UriTemplate uriTemplate = new UriTemplate("{virtualMachineId}/integrationservices");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("virtualMachineId", ParameterEncoder.Encode(virtualMachineId));
			List<object> paramsValues = new List<object>();
			paramsValues.Add(virtualMachineId);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.InsertIntegrationServices()");

				var task = StartExecuteInMemoryServiceCall("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "InsertIntegrationServices", paramsValues);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}

			var _performanceLogger = WebPerformanceLogger.Current;
			var _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.InsertIntegrationServices()");

			var _task = StartExecuteServiceCall(uriTemplate.BindByName(Uri, templateValues), "PUT");
			_task.ContinueWith(t => _performanceLogger.EndMark(_tag));
			return _task;
		}

		#endregion InsertIntegrationServices

		#region GetVirtualDisks

		/// <summary>
		/// "{virtualMachineId}/disks" is shared with the attach and detach routes. They are told
		/// apart by verb and segment count: GET here with no extra segment, PUT with disk path and
		/// controller in AttachVirtualDisk, DELETE with the disk path in DetachVirtualDisk.
		/// </summary>
		public VirtualDiskCollection GetVirtualDisks(string virtualMachineId)
		{
		    VirtualDiskCollection result;

			UriTemplate uriTemplate = new UriTemplate("{virtualMachineId}/disks");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("virtualMachineId", ParameterEncoder.Encode(virtualMachineId));
			List<object> paramsValues = new List<object>();
			paramsValues.Add(virtualMachineId);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.GetVirtualDisks()");
				result = ExecuteInMemoryServiceCall<VirtualDiskCollection>("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "GetVirtualDisks", paramsValues);
				performanceLogger.EndMark(tag);
				return result;
			}

			var _performanceLogger = WebPerformanceLogger.Current;
			string _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.GetVirtualDisks()");
			// GET, returning a VirtualDiskCollection for the given machine.
			result = ExecuteServiceCall<VirtualDiskCollection>(uriTemplate.BindByName(Uri, templateValues), "GET");
			_performanceLogger.EndMark(_tag);

		    return result;
		}

	    /// <summary>
	    /// Task form of GetVirtualDisks, completing with the collection.
	    /// </summary>
	    public System.Threading.Tasks.Task<VirtualDiskCollection> StartGetVirtualDisks(string virtualMachineId)
		{
			UriTemplate uriTemplate = new UriTemplate("{virtualMachineId}/disks");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("virtualMachineId", ParameterEncoder.Encode(virtualMachineId));
			List<object> paramsValues = new List<object>();
			paramsValues.Add(virtualMachineId);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.GetVirtualDisks()");

				var task = StartExecuteInMemoryServiceCall<VirtualDiskCollection>("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "GetVirtualDisks", paramsValues);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}

			var _performanceLogger = WebPerformanceLogger.Current;
			string _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.GetVirtualDisks()");

			var _task = StartExecuteServiceCall<VirtualDiskCollection>(uriTemplate.BindByName(Uri, templateValues), "GET");
			_task.ContinueWith(t => _performanceLogger.EndMark(_tag));
			return _task;
		}

		/// <summary>
		/// Always uses HTTP. The disks route is bound as in the uncached form, and knownETag is
		/// passed through. The collection comes back inside a CachedResponse.
		/// </summary>
		public CachedResponse<VirtualDiskCollection> CachedGetVirtualDisks(string virtualMachineId, string knownETag)
		{
			UriTemplate uriTemplate = new UriTemplate("{virtualMachineId}/disks");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("virtualMachineId", ParameterEncoder.Encode(virtualMachineId));
			List<object> paramsValues = new List<object>();
			paramsValues.Add(virtualMachineId);

			var performanceLogger = WebPerformanceLogger.Current;
			string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.GetVirtualDisks()");
			CachedResponse<VirtualDiskCollection> result = ExecuteServiceCall<VirtualDiskCollection>(uriTemplate.BindByName(Uri, templateValues), "GET", knownETag);
			performanceLogger.EndMark(tag);

			return result;
		}

		/// <summary>
		/// Task form of the cached disk list, without an in-memory branch.
		/// </summary>
		public System.Threading.Tasks.Task<CachedResponse<VirtualDiskCollection>> StartCachedGetVirtualDisks(string virtualMachineId, string knownETag)
		{
			UriTemplate uriTemplate = new UriTemplate("{virtualMachineId}/disks");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("virtualMachineId", ParameterEncoder.Encode(virtualMachineId));
			List<object> paramsValues = new List<object>();
			paramsValues.Add(virtualMachineId);

			var performanceLogger = WebPerformanceLogger.Current;
			string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.GetVirtualDisks()");

			var task = StartExecuteServiceCall<VirtualDiskCollection>(uriTemplate.BindByName(Uri, templateValues), "GET", knownETag);
			task.ContinueWith(t => performanceLogger.EndMark(tag));
			return task;
		}

		#endregion GetVirtualDisks

		#region AttachVirtualDisk

		/// <summary>
		/// Three values, each encoded into its own segment: id, disk path, controller. For encoded
		/// values A, B and C the route binds to A/disks/B/C under Uri. diskPath being a file path
		/// means its separators reach the URL only through the encoder.
		/// </summary>
		public void AttachVirtualDisk(string virtualMachineId, string diskPath, string storageController)
		{
			UriTemplate uriTemplate = new UriTemplate("{virtualMachineId}/disks/{diskPath}/{storageController}");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("virtualMachineId", ParameterEncoder.Encode(virtualMachineId));
			templateValues.Add("diskPath", ParameterEncoder.Encode(diskPath));
			templateValues.Add("storageController", ParameterEncoder.Encode(storageController));
			List<object> paramsValues = new List<object>();
			// The in-memory list keeps the signature's order: id, diskPath, storageController.
			paramsValues.Add(virtualMachineId);
			paramsValues.Add(diskPath);
			paramsValues.Add(storageController);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.AttachVirtualDisk()");
				ExecuteInMemoryServiceCall("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "AttachVirtualDisk", paramsValues);
				performanceLogger.EndMark(tag);
			}
			else
			{
				var _performanceLogger = WebPerformanceLogger.Current;
				var _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.AttachVirtualDisk()");
				// PUT with everything in the path; no body carries the disk details.
				ExecuteServiceCall(uriTemplate.BindByName(Uri, templateValues), "PUT");
				_performanceLogger.EndMark(_tag);
			}
		}

		/// <summary>
		/// Task form of AttachVirtualDisk with the same three-segment route.
		/// </summary>
		public System.Threading.Tasks.Task StartAttachVirtualDisk(string virtualMachineId, string diskPath, string storageController)
		{
			UriTemplate uriTemplate = new UriTemplate("{virtualMachineId}/disks/{diskPath}/{storageController}");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("virtualMachineId", ParameterEncoder.Encode(virtualMachineId));
			templateValues.Add("diskPath", ParameterEncoder.Encode(diskPath));
			templateValues.Add("storageController", ParameterEncoder.Encode(storageController));
			List<object> paramsValues = new List<object>();
			paramsValues.Add(virtualMachineId);
			paramsValues.Add(diskPath);
			paramsValues.Add(storageController);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.AttachVirtualDisk()");

				var task = StartExecuteInMemoryServiceCall("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "AttachVirtualDisk", paramsValues);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}

			var _performanceLogger = WebPerformanceLogger.Current;
			var _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.AttachVirtualDisk()");

			var _task = StartExecuteServiceCall(uriTemplate.BindByName(Uri, templateValues), "PUT");
			_task.ContinueWith(t => _performanceLogger.EndMark(_tag));
			return _task;
		}

		#endregion AttachVirtualDisk

		#region DetachVirtualDisk

		/// <summary>
		/// Removes a disk by path. The route "{virtualMachineId}/disks/{diskPath}" has one segment
		/// fewer than the attach route, and the verb is DELETE rather than PUT.
		/// </summary>
		public void DetachVirtualDisk(string virtualMachineId, string diskPath)
		{
			UriTemplate uriTemplate = new UriTemplate("{virtualMachineId}/disks/{diskPath}");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("virtualMachineId", ParameterEncoder.Encode(virtualMachineId));
			templateValues.Add("diskPath", ParameterEncoder.Encode(diskPath));
			List<object> paramsValues = new List<object>();
			paramsValues.Add(virtualMachineId);
			paramsValues.Add(diskPath);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.DetachVirtualDisk()");
				ExecuteInMemoryServiceCall("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "DetachVirtualDisk", paramsValues);
				performanceLogger.EndMark(tag);
			}
			else
			{
				var _performanceLogger = WebPerformanceLogger.Current;
				var _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.DetachVirtualDisk()");
				// DELETE with no body, through the non-generic overload.
				ExecuteServiceCall(uriTemplate.BindByName(Uri, templateValues), "DELETE");
				_performanceLogger.EndMark(_tag);
			}
		}

		/// <summary>
		/// Task form of DetachVirtualDisk.
		/// </summary>
		public System.Threading.Tasks.Task StartDetachVirtualDisk(string virtualMachineId, string diskPath)
		{
			UriTemplate uriTemplate = new UriTemplate("{virtualMachineId}/disks/{diskPath}");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("virtualMachineId", ParameterEncoder.Encode(virtualMachineId));
			templateValues.Add("diskPath", ParameterEncoder.Encode(diskPath));
			List<object> paramsValues = new List<object>();
			paramsValues.Add(virtualMachineId);
			paramsValues.Add(diskPath);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.DetachVirtualDisk()");

				var task = StartExecuteInMemoryServiceCall("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "DetachVirtualDisk", paramsValues);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}

			var _performanceLogger = WebPerformanceLogger.Current;
			var _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.DetachVirtualDisk()");

			var _task = StartExecuteServiceCall(uriTemplate.BindByName(Uri, templateValues), "DELETE");
			_task.ContinueWith(t => _performanceLogger.EndMark(_tag));
			return _task;
		}

		#endregion DetachVirtualDisk

		#region EndSession

		/// <summary>
		/// Returns a bool from a DELETE. Unlike the other DELETE routes, this one reads a result,
		/// so it uses the generic ExecuteServiceCall&lt;bool&gt; with the DELETE verb.
		/// </summary>
		public bool EndSession(string virtualMachineId)
		{
		    bool result;

			UriTemplate uriTemplate = new UriTemplate("{virtualMachineId}/endsession");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("virtualMachineId", ParameterEncoder.Encode(virtualMachineId));
			List<object> paramsValues = new List<object>();
			paramsValues.Add(virtualMachineId);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.EndSession()");
				result = ExecuteInMemoryServiceCall<bool>("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "EndSession", paramsValues);
				performanceLogger.EndMark(tag);
				return result;
			}

			var _performanceLogger = WebPerformanceLogger.Current;
			string _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.EndSession()");
			// The generic overload with DELETE: the id travels in the path, and the bool returned
			// by the service becomes this method's result.
			result = ExecuteServiceCall<bool>(uriTemplate.BindByName(Uri, templateValues), "DELETE");
			_performanceLogger.EndMark(_tag);

		    return result;
		}

	    /// <summary>
	    /// Task form of EndSession, completing with the bool from the service.
	    /// </summary>
	    public System.Threading.Tasks.Task<bool> StartEndSession(string virtualMachineId)
		{
			UriTemplate uriTemplate = new UriTemplate("{virtualMachineId}/endsession");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("virtualMachineId", ParameterEncoder.Encode(virtualMachineId));
			List<object> paramsValues = new List<object>();
			paramsValues.Add(virtualMachineId);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.EndSession()");

				var task = StartExecuteInMemoryServiceCall<bool>("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "EndSession", paramsValues);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}

			var _performanceLogger = WebPerformanceLogger.Current;
			string _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.EndSession()");

			var _task = StartExecuteServiceCall<bool>(uriTemplate.BindByName(Uri, templateValues), "DELETE");
			_task.ContinueWith(t => _performanceLogger.EndMark(_tag));
			return _task;
		}

		#endregion EndSession

		#region GetSnapshotsCount

		/// <summary>
		/// Returns the service's snapshot count for one machine. On HTTP it is a GET to
		/// "{virtualMachineId}/getSnapshotsCount".
		/// </summary>
		public int GetSnapshotsCount(string virtualMachineId)
		{
		    int result;

			UriTemplate uriTemplate = new UriTemplate("{virtualMachineId}/getSnapshotsCount");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("virtualMachineId", ParameterEncoder.Encode(virtualMachineId));
			List<object> paramsValues = new List<object>();
			paramsValues.Add(virtualMachineId);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.GetSnapshotsCount()");
				result = ExecuteInMemoryServiceCall<int>("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "GetSnapshotsCount", paramsValues);
				performanceLogger.EndMark(tag);
				return result;
			}

			var _performanceLogger = WebPerformanceLogger.Current;
			string _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.GetSnapshotsCount()");
			result = ExecuteServiceCall<int>(uriTemplate.BindByName(Uri, templateValues), "GET");
			_performanceLogger.EndMark(_tag);

		    return result;
		}

	    /// <summary>
	    /// Task form of GetSnapshotsCount.
	    /// </summary>
	    public System.Threading.Tasks.Task<int> StartGetSnapshotsCount(string virtualMachineId)
		{
			UriTemplate uriTemplate = new UriTemplate("{virtualMachineId}/getSnapshotsCount");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("virtualMachineId", ParameterEncoder.Encode(virtualMachineId));
			List<object> paramsValues = new List<object>();
			paramsValues.Add(virtualMachineId);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.GetSnapshotsCount()");

				var task = StartExecuteInMemoryServiceCall<int>("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "GetSnapshotsCount", paramsValues);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}

			var _performanceLogger = WebPerformanceLogger.Current;
			string _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.GetSnapshotsCount()");

			var _task = StartExecuteServiceCall<int>(uriTemplate.BindByName(Uri, templateValues), "GET");
			_task.ContinueWith(t => _performanceLogger.EndMark(_tag));
			return _task;
		}

		/// <summary>
		/// Always uses HTTP, with knownETag passed through. The count comes back inside a
		/// CachedResponse&lt;int&gt;.
		/// </summary>
		public CachedResponse<int> CachedGetSnapshotsCount(string virtualMachineId, string knownETag)
		{
			UriTemplate uriTemplate = new UriTemplate("{virtualMachineId}/getSnapshotsCount");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("virtualMachineId", ParameterEncoder.Encode(virtualMachineId));
			List<object> paramsValues = new List<object>();
			paramsValues.Add(virtualMachineId);

			var performanceLogger = WebPerformanceLogger.Current;
			string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.GetSnapshotsCount()");
			CachedResponse<int> result = ExecuteServiceCall<int>(uriTemplate.BindByName(Uri, templateValues), "GET", knownETag);
			performanceLogger.EndMark(tag);

			return result;
		}

		/// <summary>
		/// Task form of the cached snapshot count.
		/// </summary>
		public System.Threading.Tasks.Task<CachedResponse<int>> StartCachedGetSnapshotsCount(string virtualMachineId, string knownETag)
		{
			UriTemplate uriTemplate = new UriTemplate("{virtualMachineId}/getSnapshotsCount");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("virtualMachineId", ParameterEncoder.Encode(virtualMachineId));
			List<object> paramsValues = new List<object>();
			paramsValues.Add(virtualMachineId);

			var performanceLogger = WebPerformanceLogger.Current;
			string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.GetSnapshotsCount()");

			var task = StartExecuteServiceCall<int>(uriTemplate.BindByName(Uri, templateValues), "GET", knownETag);
			task.ContinueWith(t => performanceLogger.EndMark(tag));
			return task;
		}

		#endregion GetSnapshotsCount

		#region PingSession

		/// <summary>
		/// Void PUT to "{virtualMachineId}/pingSession" with no body. Only completion or an
		/// exception comes back to the caller.
		/// </summary>
		public void PingSession(string virtualMachineId)
		{
			UriTemplate uriTemplate = new UriTemplate("{virtualMachineId}/pingSession");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("virtualMachineId", ParameterEncoder.Encode(virtualMachineId));
			List<object> paramsValues = new List<object>();
			paramsValues.Add(virtualMachineId);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.PingSession()");
				ExecuteInMemoryServiceCall("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "PingSession", paramsValues);
				performanceLogger.EndMark(tag);
			}
			else
			{
				var _performanceLogger = WebPerformanceLogger.Current;
				var _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.PingSession()");
				ExecuteServiceCall(uriTemplate.BindByName(Uri, templateValues), "PUT");
				_performanceLogger.EndMark(_tag);
			}
		}

		/// <summary>
		/// Task form of PingSession. Its result-less Task completes when the call does.
		/// </summary>
		public System.Threading.Tasks.Task StartPingSession(string virtualMachineId)
		{
			UriTemplate uriTemplate = new UriTemplate("{virtualMachineId}/pingSession");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("virtualMachineId", ParameterEncoder.Encode(virtualMachineId));
			List<object> paramsValues = new List<object>();
			paramsValues.Add(virtualMachineId);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.PingSession()");

				var task = StartExecuteInMemoryServiceCall("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "PingSession", paramsValues);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}

			var _performanceLogger = WebPerformanceLogger.Current;
			var _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.PingSession()");

			var _task = StartExecuteServiceCall(uriTemplate.BindByName(Uri, templateValues), "PUT");
			_task.ContinueWith(t => _performanceLogger.EndMark(_tag));
			return _task;
		}

		#endregion PingSession

		#region GetVersion

		/// <summary>
		/// Takes no arguments: the route "getVersion" has no placeholders and the in-memory list is
		/// empty. The service's answer is returned typed as Version.
		/// </summary>
		public Version GetVersion()
		{
		    Version result;

			UriTemplate uriTemplate = new UriTemplate("getVersion");
			NameValueCollection templateValues = new NameValueCollection();
			List<object> paramsValues = new List<object>();

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.GetVersion()");
				result = ExecuteInMemoryServiceCall<Version>("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "GetVersion", paramsValues);
				performanceLogger.EndMark(tag);
				return result;
			}

			var _performanceLogger = WebPerformanceLogger.Current;
			string _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.GetVersion()");
			// GET, returning the Version from the service.
			result = ExecuteServiceCall<Version>(uriTemplate.BindByName(Uri, templateValues), "GET");
			_performanceLogger.EndMark(_tag);

		    return result;
		}

	    /// <summary>
	    /// Task form of GetVersion.
	    /// </summary>
	    public System.Threading.Tasks.Task<Version> StartGetVersion()
		{
			UriTemplate uriTemplate = new UriTemplate("getVersion");
			NameValueCollection templateValues = new NameValueCollection();
			List<object> paramsValues = new List<object>();

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.GetVersion()");

				var task = StartExecuteInMemoryServiceCall<Version>("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "GetVersion", paramsValues);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}

			var _performanceLogger = WebPerformanceLogger.Current;
			string _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.GetVersion()");

			var _task = StartExecuteServiceCall<Version>(uriTemplate.BindByName(Uri, templateValues), "GET");
			_task.ContinueWith(t => _performanceLogger.EndMark(_tag));
			return _task;
		}

		/// <summary>
		/// Always uses HTTP, with knownETag passed through. The version comes back inside a
		/// CachedResponse&lt;Version&gt;.
		/// </summary>
		public CachedResponse<Version> CachedGetVersion(string knownETag)
		{
			UriTemplate uriTemplate = new UriTemplate("getVersion");
			NameValueCollection templateValues = new NameValueCollection();
			List<object> paramsValues = new List<object>();

			var performanceLogger = WebPerformanceLogger.Current;
			string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.GetVersion()");
			CachedResponse<Version> result = ExecuteServiceCall<Version>(uriTemplate.BindByName(Uri, templateValues), "GET", knownETag);
			performanceLogger.EndMark(tag);

			return result;
		}

		/// <summary>
		/// Task form of the cached version lookup.
		/// </summary>
		public System.Threading.Tasks.Task<CachedResponse<Version>> StartCachedGetVersion(string knownETag)
		{
			UriTemplate uriTemplate = new UriTemplate("getVersion");
			NameValueCollection templateValues = new NameValueCollection();
			List<object> paramsValues = new List<object>();

			var performanceLogger = WebPerformanceLogger.Current;
			string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.GetVersion()");

			var task = StartExecuteServiceCall<Version>(uriTemplate.BindByName(Uri, templateValues), "GET", knownETag);
			task.ContinueWith(t => performanceLogger.EndMark(tag));
			return task;
		}

		#endregion GetVersion

		#region ExistFile

		/// <summary>
		/// The path fills the only placeholder of "existFile/{path}", so any separators in it reach
		/// the URL only through ParameterEncoder.Encode. The bool comes from the service, not from
		/// a local file check.
		/// </summary>
		public bool ExistFile(string path)
		{
		    bool result;

			UriTemplate uriTemplate = new UriTemplate("existFile/{path}");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("path", ParameterEncoder.Encode(path));
			List<object> paramsValues = new List<object>();
			paramsValues.Add(path);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.ExistFile()");
				result = ExecuteInMemoryServiceCall<bool>("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "ExistFile", paramsValues);
				performanceLogger.EndMark(tag);
				return result;
			}

			var _performanceLogger = WebPerformanceLogger.Current;
			string _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.ExistFile()");
			// GET with the encoded path in the route, returning the service's bool.
			result = ExecuteServiceCall<bool>(uriTemplate.BindByName(Uri, templateValues), "GET");
			_performanceLogger.EndMark(_tag);

		    return result;
		}

	    /// <summary>
	    /// Task form of ExistFile.
	    /// </summary>
	    public System.Threading.Tasks.Task<bool> StartExistFile(string path)
		{
			UriTemplate uriTemplate = new UriTemplate("existFile/{path}");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("path", ParameterEncoder.Encode(path));
			List<object> paramsValues = new List<object>();
			paramsValues.Add(path);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.ExistFile()");

				var task = StartExecuteInMemoryServiceCall<bool>("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "ExistFile", paramsValues);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}

			var _performanceLogger = WebPerformanceLogger.Current;
			string _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.ExistFile()");

			var _task = StartExecuteServiceCall<bool>(uriTemplate.BindByName(Uri, templateValues), "GET");
			_task.ContinueWith(t => _performanceLogger.EndMark(_tag));
			return _task;
		}

		/// <summary>
		/// Always uses HTTP. It binds the same route as ExistFile and passes knownETag through to
		/// the cached overload.
		/// </summary>
		public CachedResponse<bool> CachedExistFile(string path, string knownETag)
		{
			UriTemplate uriTemplate = new UriTemplate("existFile/{path}");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("path", ParameterEncoder.Encode(path));
			List<object> paramsValues = new List<object>();
			paramsValues.Add(path);

			var performanceLogger = WebPerformanceLogger.Current;
			string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.ExistFile()");
			CachedResponse<bool> result = ExecuteServiceCall<bool>(uriTemplate.BindByName(Uri, templateValues), "GET", knownETag);
			performanceLogger.EndMark(tag);

			return result;
		}

		/// <summary>
		/// Task form of the cached existence check.
		/// </summary>
		public System.Threading.Tasks.Task<CachedResponse<bool>> StartCachedExistFile(string path, string knownETag)
		{
			UriTemplate uriTemplate = new UriTemplate("existFile/{path}");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("path", ParameterEncoder.Encode(path));
			List<object> paramsValues = new List<object>();
			paramsValues.Add(path);

			var performanceLogger = WebPerformanceLogger.Current;
			string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.ExistFile()");

			var task = StartExecuteServiceCall<bool>(uriTemplate.BindByName(Uri, templateValues), "GET", knownETag);
			task.ContinueWith(t => performanceLogger.EndMark(tag));
			return task;
		}

		#endregion ExistFile

		#region DeleteFile

		/// <summary>
		/// Sends a DELETE to "deleteFile/{path}" with the encoded path in the route. Like
		/// ExistFile, it names the file in the URL rather than in a body.
		/// </summary>
		public void DeleteFile(string path)
		{
			UriTemplate uriTemplate = new UriTemplate("deleteFile/{path}");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("path", ParameterEncoder.Encode(path));
			List<object> paramsValues = new List<object>();
			paramsValues.Add(path);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.DeleteFile()");
				ExecuteInMemoryServiceCall("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "DeleteFile", paramsValues);
				performanceLogger.EndMark(tag);
			}
			else
			{
				var _performanceLogger = WebPerformanceLogger.Current;
				var _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.DeleteFile()");
				ExecuteServiceCall(uriTemplate.BindByName(Uri, templateValues), "DELETE");
				_performanceLogger.EndMark(_tag);
			}
		}

		/// <summary>
		/// Task form of DeleteFile.
		/// </summary>
		public System.Threading.Tasks.Task StartDeleteFile(string path)
		{
			UriTemplate uriTemplate = new UriTemplate("deleteFile/{path}");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("path", ParameterEncoder.Encode(path));
			List<object> paramsValues = new List<object>();
			paramsValues.Add(path);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.DeleteFile()");

				var task = StartExecuteInMemoryServiceCall("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "DeleteFile", paramsValues);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}

			var _performanceLogger = WebPerformanceLogger.Current;
			var _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.DeleteFile()");

			var _task = StartExecuteServiceCall(uriTemplate.BindByName(Uri, templateValues), "DELETE");
			_task.ContinueWith(t => _performanceLogger.EndMark(_tag));
			return _task;
		}

		#endregion DeleteFile

		#region GetVirtualApplianceDisksSummary

		/// <summary>
		/// A read-style operation that sends its request object as a POST body to
		/// "getVirtualApplianceDisksSummary", so the route carries no values. Because it is not a
		/// GET, it has no Cached form.
		/// </summary>
		public VirtualApplianceDisksInformationSummary GetVirtualApplianceDisksSummary(VirtualApplianceDisksInStorageLocationsRequest request)
		{
		    VirtualApplianceDisksInformationSummary result;

			UriTemplate uriTemplate = new UriTemplate("getVirtualApplianceDisksSummary");
			NameValueCollection templateValues = new NameValueCollection();
			List<object> paramsValues = new List<object>();
			paramsValues.Add(request);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.GetVirtualApplianceDisksSummary()");
				result = ExecuteInMemoryServiceCall<VirtualApplianceDisksInformationSummary>("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "GetVirtualApplianceDisksSummary", paramsValues);
				performanceLogger.EndMark(tag);
				return result;
			}

			var _performanceLogger = WebPerformanceLogger.Current;
			string _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.GetVirtualApplianceDisksSummary()");
			// Response type first, then request type. The request object is the body, and the
			// summary is the result.
			result = ExecuteServiceCall<VirtualApplianceDisksInformationSummary, VirtualApplianceDisksInStorageLocationsRequest>(uriTemplate.BindByName(Uri, templateValues), request, "POST");
			_performanceLogger.EndMark(_tag);

		    return result;
		}

	    /// <summary>
	    /// Task form of GetVirtualApplianceDisksSummary, sending the same body.
	    /// </summary>
	    public System.Threading.Tasks.Task<VirtualApplianceDisksInformationSummary> StartGetVirtualApplianceDisksSummary(VirtualApplianceDisksInStorageLocationsRequest request)
		{
			UriTemplate uriTemplate = new UriTemplate("getVirtualApplianceDisksSummary");
			NameValueCollection templateValues = new NameValueCollection();
			List<object> paramsValues = new List<object>();
			paramsValues.Add(request);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.GetVirtualApplianceDisksSummary()");

				var task = StartExecuteInMemoryServiceCall<VirtualApplianceDisksInformationSummary>("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "GetVirtualApplianceDisksSummary", paramsValues);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}

			var _performanceLogger = WebPerformanceLogger.Current;
			string _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.GetVirtualApplianceDisksSummary()");

			var _task = StartExecuteServiceCall<VirtualApplianceDisksInformationSummary, VirtualApplianceDisksInStorageLocationsRequest>(uriTemplate.BindByName(Uri, templateValues), request, "POST");
			_task.ContinueWith(t => _performanceLogger.EndMark(_tag));
			return _task;
		}

		#endregion GetVirtualApplianceDisksSummary

		#region GetFreeSpace

		/// <summary>
		/// The path is sent as the POST body to the placeholder-free route "getFreeSpace", not in
		/// the URL. This differs from ExistFile and DeleteFile, so the path is never passed through
		/// ParameterEncoder.Encode. The result is an unsigned 64-bit value.
		/// </summary>
		public UInt64 GetFreeSpace(string path)
		{
		    UInt64 result;

			UriTemplate uriTemplate = new UriTemplate("getFreeSpace");
			NameValueCollection templateValues = new NameValueCollection();
			List<object> paramsValues = new List<object>();
			paramsValues.Add(path);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.GetFreeSpace()");
				result = ExecuteInMemoryServiceCall<UInt64>("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "GetFreeSpace", paramsValues);
				performanceLogger.EndMark(tag);
				return result;
			}

			var _performanceLogger = WebPerformanceLogger.Current;
			string _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.GetFreeSpace()");
			// <UInt64, String> names the result type and then the body type. The raw path string
			// is the body.
			result = ExecuteServiceCall<UInt64, String>(uriTemplate.BindByName(Uri, templateValues), path, "POST");
			_performanceLogger.EndMark(_tag);

		    return result;
		}

	    /// <summary>
	    /// Task form of GetFreeSpace, completing with the UInt64 from the service.
	    /// </summary>
	    public System.Threading.Tasks.Task<UInt64> StartGetFreeSpace(string path)
		{
			UriTemplate uriTemplate = new UriTemplate("getFreeSpace");
			NameValueCollection templateValues = new NameValueCollection();
			List<object> paramsValues = new List<object>();
			paramsValues.Add(path);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.GetFreeSpace()");

				var task = StartExecuteInMemoryServiceCall<UInt64>("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "GetFreeSpace", paramsValues);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}

			var _performanceLogger = WebPerformanceLogger.Current;
			string _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.GetFreeSpace()");

			var _task = StartExecuteServiceCall<UInt64, String>(uriTemplate.BindByName(Uri, templateValues), path, "POST");
			_task.ContinueWith(t => _performanceLogger.EndMark(_tag));
			return _task;
		}

		#endregion GetFreeSpace

		#region InitializeDataTransferSession

		/// <summary>
		/// Sends a POST with no body. target goes encoded into
		/// "initializeDataTransferSession/{target}", and the service returns a Guid. TransferData
		/// and FinalizeDataTransferSession take their id as a String, not a Guid.
		/// </summary>
		public Guid InitializeDataTransferSession(String target)
		{
		    Guid result;

			UriTemplate uriTemplate = new UriTemplate("initializeDataTransferSession/{target}");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("target", ParameterEncoder.Encode(target));
			List<object> paramsValues = new List<object>();
			paramsValues.Add(target);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.InitializeDataTransferSession()");
				result = ExecuteInMemoryServiceCall<Guid>("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "InitializeDataTransferSession", paramsValues);
				performanceLogger.EndMark(tag);
				return result;
			}

			var _performanceLogger = WebPerformanceLogger.Current;
			string _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.InitializeDataTransferSession()");
			// POST through the overload without a body type: only the route carries data, and the
			// Guid is the typed result.
			result = ExecuteServiceCall<Guid>(uriTemplate.BindByName(Uri, templateValues), "POST");
			_performanceLogger.EndMark(_tag);

		    return result;
		}

	    /// <summary>
	    /// Task form of InitializeDataTransferSession, completing with the Guid.
	    /// </summary>
	    public System.Threading.Tasks.Task<Guid> StartInitializeDataTransferSession(String target)
		{
			UriTemplate uriTemplate = new UriTemplate("initializeDataTransferSession/{target}");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("target", ParameterEncoder.Encode(target));
			List<object> paramsValues = new List<object>();
			paramsValues.Add(target);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.InitializeDataTransferSession()");

				var task = StartExecuteInMemoryServiceCall<Guid>("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "InitializeDataTransferSession", paramsValues);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}

			var _performanceLogger = WebPerformanceLogger.Current;
			string _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.InitializeDataTransferSession()");

			var _task = StartExecuteServiceCall<Guid>(uriTemplate.BindByName(Uri, templateValues), "POST");
			_task.ContinueWith(t => _performanceLogger.EndMark(_tag));
			return _task;
		}

		#endregion InitializeDataTransferSession

		#region FinalizeDataTransferSession

		/// <summary>
		/// Both arguments are strings placed in the route
		/// "finalizeDataTransferSession/{id}/{deleteData}". deleteData is not a bool here, and this
		/// client forwards its text without parsing it.
		/// </summary>
		public void FinalizeDataTransferSession(String id, String deleteData)
		{
			UriTemplate uriTemplate = new UriTemplate("finalizeDataTransferSession/{id}/{deleteData}");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("id", ParameterEncoder.Encode(id));
			templateValues.Add("deleteData", ParameterEncoder.Encode(deleteData));
			List<object> paramsValues = new List<object>();
			paramsValues.Add(id);
			paramsValues.Add(deleteData);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.FinalizeDataTransferSession()");
				ExecuteInMemoryServiceCall("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "FinalizeDataTransferSession", paramsValues);
				performanceLogger.EndMark(tag);
			}
			else
			{
				var _performanceLogger = WebPerformanceLogger.Current;
				var _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.FinalizeDataTransferSession()");
				// POST with no body and no result read back.
				ExecuteServiceCall(uriTemplate.BindByName(Uri, templateValues), "POST");
				_performanceLogger.EndMark(_tag);
			}
		}

		/// <summary>
		/// Task form of FinalizeDataTransferSession.
		/// </summary>
		public System.Threading.Tasks.Task StartFinalizeDataTransferSession(String id, String deleteData)
		{
			UriTemplate uriTemplate = new UriTemplate("finalizeDataTransferSession/{id}/{deleteData}");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("id", ParameterEncoder.Encode(id));
			templateValues.Add("deleteData", ParameterEncoder.Encode(deleteData));
			List<object> paramsValues = new List<object>();
			paramsValues.Add(id);
			paramsValues.Add(deleteData);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.FinalizeDataTransferSession()");

				var task = StartExecuteInMemoryServiceCall("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "FinalizeDataTransferSession", paramsValues);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}

			var _performanceLogger = WebPerformanceLogger.Current;
			var _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.FinalizeDataTransferSession()");

			var _task = StartExecuteServiceCall(uriTemplate.BindByName(Uri, templateValues), "POST");
			_task.ContinueWith(t => _performanceLogger.EndMark(_tag));
			return _task;
		}

		#endregion FinalizeDataTransferSession

		#region TransferData

		/// <summary>
		/// Streams the given HttpContent as a POST body to "transferData/{id}/{count}". Unlike
		/// every other operation here it neither checks DoInMemoryCalls nor records performance
		/// marks, so it always uses HTTP. count travels in the path as a string, and this client
		/// does not compare it with the content.
		/// </summary>
		public void TransferData(String id, String count, HttpContent content)
		{
			UriTemplate uriTemplate = new UriTemplate("transferData/{id}/{count}");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("id", ParameterEncoder.Encode(id));
			templateValues.Add("count", ParameterEncoder.Encode(count));
			List<object> paramsValues = new List<object>();
			paramsValues.Add(id);
			paramsValues.Add(count);

			// A separate streaming helper carries the content, rather than the typed body
			// overloads the other POST calls use.
			StreamExecuteServiceCall(uriTemplate.BindByName(Uri, templateValues), "POST", content);
		}

		/// <summary>
		/// Task form of TransferData, also HTTP-only and without marks.
		/// </summary>
		public System.Threading.Tasks.Task StartTransferData(String id, String count, HttpContent content)
		{
			UriTemplate uriTemplate = new UriTemplate("transferData/{id}/{count}");
			NameValueCollection templateValues = new NameValueCollection();
			templateValues.Add("id", ParameterEncoder.Encode(id));
			templateValues.Add("count", ParameterEncoder.Encode(count));
			List<object> paramsValues = new List<object>();
			paramsValues.Add(id);
			paramsValues.Add(count);

			// The helper's task is returned directly with no continuation attached, since no mark
			// was started.
			return StartStreamExecuteServiceCall(uriTemplate.BindByName(Uri, templateValues), "POST", content);
		}

		#endregion TransferData

		#region RearrangeBootOrder

		/// <summary>
		/// The id is sent as the POST body to the placeholder-free route "rearrangeBootOrder", so
		/// it is not encoded, unlike the many VM calls here that put the id in the path. The
		/// in-memory route gets it as the single positional argument.
		/// </summary>
		public void RearrangeBootOrder(string virtualMachineId)
		{
			UriTemplate uriTemplate = new UriTemplate("rearrangeBootOrder");
			NameValueCollection templateValues = new NameValueCollection();
			List<object> paramsValues = new List<object>();
			paramsValues.Add(virtualMachineId);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.RearrangeBootOrder()");
				ExecuteInMemoryServiceCall("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "RearrangeBootOrder", paramsValues);
				performanceLogger.EndMark(tag);
			}
			else
			{
				var _performanceLogger = WebPerformanceLogger.Current;
				var _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.RearrangeBootOrder()");
				// One type argument, the id as body, and POST. This method does not use any return
				// value.
				ExecuteServiceCall<String>(uriTemplate.BindByName(Uri, templateValues), virtualMachineId, "POST");
				_performanceLogger.EndMark(_tag);
			}
		}

		/// <summary>
		/// Task form of RearrangeBootOrder. The returned Task has no result.
		/// </summary>
		public System.Threading.Tasks.Task StartRearrangeBootOrder(string virtualMachineId)
		{
			UriTemplate uriTemplate = new UriTemplate("rearrangeBootOrder");
			NameValueCollection templateValues = new NameValueCollection();
			List<object> paramsValues = new List<object>();
			paramsValues.Add(virtualMachineId);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.RearrangeBootOrder()");

				var task = StartExecuteInMemoryServiceCall("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "RearrangeBootOrder", paramsValues);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}

			var _performanceLogger = WebPerformanceLogger.Current;
			var _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.RearrangeBootOrder()");

			// The Start overload with one type argument mirrors the blocking call, sending the id
			// as the body.
			var _task = StartExecuteServiceCall<String>(uriTemplate.BindByName(Uri, templateValues), virtualMachineId, "POST");
			_task.ContinueWith(t => _performanceLogger.EndMark(_tag));
			return _task;
		}

		#endregion RearrangeBootOrder

		#region GetConfigurationSetupStatus

		/// <summary>
		/// Like RearrangeBootOrder, it sends the id as a raw POST body to a route with no
		/// placeholders, and it returns the ConfigurationSetupStatus from the service. Because it
		/// is not a GET, it has no Cached form.
		/// </summary>
		public ConfigurationSetupStatus GetConfigurationSetupStatus(String virtualMachineId)
		{
		    ConfigurationSetupStatus result;

			UriTemplate uriTemplate = new UriTemplate("getConfigurationSetupStatus");
			NameValueCollection templateValues = new NameValueCollection();
			List<object> paramsValues = new List<object>();
			paramsValues.Add(virtualMachineId);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.GetConfigurationSetupStatus()");
				result = ExecuteInMemoryServiceCall<ConfigurationSetupStatus>("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "GetConfigurationSetupStatus", paramsValues);
				performanceLogger.EndMark(tag);
				return result;
			}

			var _performanceLogger = WebPerformanceLogger.Current;
			string _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.GetConfigurationSetupStatus()");
			// The result type comes first and the body type (String) second; the id is the body.
			result = ExecuteServiceCall<ConfigurationSetupStatus, String>(uriTemplate.BindByName(Uri, templateValues), virtualMachineId, "POST");
			_performanceLogger.EndMark(_tag);

		    return result;
		}

	    /// <summary>
	    /// Task form of GetConfigurationSetupStatus, completing with the status object or faulting
	    /// with the call's error.
	    /// </summary>
	    public System.Threading.Tasks.Task<ConfigurationSetupStatus> StartGetConfigurationSetupStatus(String virtualMachineId)
		{
			UriTemplate uriTemplate = new UriTemplate("getConfigurationSetupStatus");
			NameValueCollection templateValues = new NameValueCollection();
			List<object> paramsValues = new List<object>();
			paramsValues.Add(virtualMachineId);

			if ( DoInMemoryCalls )
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.GetConfigurationSetupStatus()");

				var task = StartExecuteInMemoryServiceCall<ConfigurationSetupStatus>("Replay.Common.Contracts.Virtualization.IHyperVAgentManagement", "GetConfigurationSetupStatus", paramsValues);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}

			var _performanceLogger = WebPerformanceLogger.Current;
			string _tag = _performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			_performanceLogger.StartMark(_tag, "WCF", "Replay.Common.Contracts.Virtualization.IHyperVAgentManagement.GetConfigurationSetupStatus()");

			var _task = StartExecuteServiceCall<ConfigurationSetupStatus, String>(uriTemplate.BindByName(Uri, templateValues), virtualMachineId, "POST");
			_task.ContinueWith(t => _performanceLogger.EndMark(_tag));
			return _task;
		}

		#endregion GetConfigurationSetupStatus

		#endregion

		#endregion IHyperVAgentManagementCoreClient Implementation
	}
}
