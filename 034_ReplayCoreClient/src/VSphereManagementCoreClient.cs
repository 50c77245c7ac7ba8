/*
 * Forwards the vSphere management operations of a core service to either an in-process service
 * dispatcher or an HTTP endpoint. These operations cover ESX server summaries, virtual machine
 * protection, auto-protected objects, and proxy or protection configuration. Each operation comes
 * as a blocking method and a Start method that returns a Task, and several reads also have Cached
 * variants that send a known ETag. Every request method except the Cached ones reads
 * DoInMemoryCalls at call time. When it is true, the method dispatches by interface name, method
 * name and an ordered argument list; otherwise it binds a UriTemplate against the client's Uri and
 * sends a verb and an optional body. All calls are bracketed by StartMark and EndMark on
 * WebPerformanceLogger.Current.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading.Tasks;
using Microsoft.Http;
using Replay.Common.Contracts.Virtualization.ESXi;
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.VSphere;
using Replay.Profiling;
using WCFClientBase;
using Replay.Core.Contracts.Transfer;
using Replay.Core.Contracts.Transfer.TransferSchedule;
using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Core.Client
{
	/// <summary>
	/// Every public operation here repeats the same steps in the same order: build the route
	/// template and its placeholder values, build the argument list for in-process dispatch, take
	/// the current performance logger, open a mark, run the call, close the mark. Route strings,
	/// verbs and timing labels are literals copied into each method. Changing them in a blocking
	/// method without also changing its Start twin, and its Cached twins where they exist, makes
	/// the paths reach different endpoints or report under different names.
	/// </summary>
	public class VSphereManagementCoreClient : ClientBase, IVSphereManagementCoreClient
	{
		#region Constructor

		/// <summary>
		/// Resolves "vsphere/" against the given base with System.Uri relative rules, so a trailing
		/// slash on the base matters. A base path ending in core/ becomes core/vsphere/, while one
		/// ending in core with no slash has core replaced and becomes just vsphere/. The route
		/// templates below bind against the Uri property, not against the uri argument given here.
		/// </summary>
		internal VSphereManagementCoreClient (IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest) : base(clientProxy, new Uri(uri, "vsphere/"))
		{
			// The flag stored here is read at call time by every non-Cached request method to
			// choose between in-process dispatch and HTTP; the Cached methods never consult it.
			DoInMemoryCalls = doInMemoryCalls;
			IncludeTimestampIntoRequest = includeTimestampIntoRequest;
		}

		#endregion

		/// <summary>
		/// Asks the base class to reset its connection for this client's Uri property, the same
		/// value every route template below binds against. It sends no request of its own and
		/// touches no other state in this class.
		/// </summary>
		public void ResetConnection()
		{
			ResetConnection(Uri);
		}

		/// <summary>
		/// Posts the request object to the summary route or, in-process, passes it as the only
		/// argument of GetEsxServerSummary. This is the pattern the other blocking methods follow:
		/// the result is captured, the timing mark is closed, and only then is the result returned,
		/// so the mark spans the call itself and not the return to the caller.
		/// </summary>
		public EsxServerSummary GetEsxServerSummary(EsxServerSummaryRequest info)
		{
			// The route has no placeholders, so the empty parameter collection below is enough,
			// and binding only adds the summary segment under the client's Uri.
			var urlTemplate = new UriTemplate("summary");
			var parameters = new NameValueCollection();
			// Arguments for in-process dispatch, in the same order as this method's parameters.
			// The HTTP branch does not read this list; it sends the request object as the body
			// instead.
			var args = new List<object>
			{
				info
			};
			
			// The flag is read here, on each call, rather than captured when the method or client
			// was set up.
			if (DoInMemoryCalls)
			{
				var webLogger = WebPerformanceLogger.Current;
				// A fresh GUID string is made only when the current logger is a
				// WebPerformanceLoggerImplementation, giving each timed call its own token to pair
				// StartMark with EndMark; any other logger receives an empty token.
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				// The category is WCF and the label is the fully qualified contract method name.
				// Both branches use the same label, so in-process and HTTP timings of one
				// operation are reported under one name.
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetEsxServerSummary()");
				// Dispatches by interface name and method name with the args list; the type
				// argument is the expected result. Both names are plain strings, so a renamed
				// contract method or a changed parameter order is not caught at compile time.
				var response = ExecuteInMemoryServiceCall<EsxServerSummary>("Replay.Core.Contracts.VSphere.IVSphereManagement", "GetEsxServerSummary", args);
				// Reached only if the call returns normally. An exception from the call propagates
				// out of this method, and this EndMark is then skipped.
				webLogger.EndMark(wMarkToken);
				return response;
			}
			else
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetEsxServerSummary()");
				// Binding the empty collection yields the summary route under Uri. The first type
				// argument is the result and the second is the body type, and the request object
				// is sent with POST.
				var response = ExecuteServiceCall<EsxServerSummary, EsxServerSummaryRequest>(urlTemplate.BindByName(Uri, parameters), info, "POST");
				webLogger.EndMark(wMarkToken);
				return response;
			}
		}
        
		/// <summary>
		/// Non-blocking twin of GetEsxServerSummary that builds the same route and argument list
		/// and opens the mark at once. It returns the in-flight task, and a continuation closes the
		/// mark, so the recorded span runs from before the request starts until the task finishes.
		/// </summary>
		public Task<EsxServerSummary> StartGetEsxServerSummary(EsxServerSummaryRequest info)
		{
			var urlTemplate = new UriTemplate("summary");
			var parameters = new NameValueCollection();
			var args = new List<object>
			{
				info
			};
			
			// Assigned in exactly one of the two branches below; the method returns whichever task
			// that branch started.
			Task<EsxServerSummary> response;			
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetEsxServerSummary()");
				response = StartExecuteInMemoryServiceCall<EsxServerSummary>("Replay.Core.Contracts.VSphere.IVSphereManagement", "GetEsxServerSummary", args);
				// ContinueWith with no options runs after the task finishes in any state,
				// including faulted and canceled, so the mark is closed even when the request
				// fails. The continuation itself is discarded: callers await the original task,
				// which may complete before EndMark has run.
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetEsxServerSummary()");
				// StartMark is issued before this line because the returned task may already be
				// running by the time it comes back.
				response = StartExecuteServiceCall<EsxServerSummary, EsxServerSummaryRequest>(urlTemplate.BindByName(Uri, parameters), info, "POST");
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}

			// The original task is returned, not the continuation, so its result or exception
			// reaches the caller unchanged.
			return response;
		}

		/// <summary>
		/// Takes the same request type as GetEsxServerSummary but posts it to the protectionSummary
		/// route and expects an EsxServerProtectionSummary, so one request object can drive both
		/// calls.
		/// </summary>
		public EsxServerProtectionSummary GetEsxServerProtectionSummary(EsxServerSummaryRequest summaryRequest)
		{
			var urlTemplate = new UriTemplate("protectionSummary");
			var parameters = new NameValueCollection();
			var args = new List<object>
			{
				summaryRequest
			};
			
			if (DoInMemoryCalls)
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetEsxServerProtectionSummary()");
				var response = ExecuteInMemoryServiceCall<EsxServerProtectionSummary>("Replay.Core.Contracts.VSphere.IVSphereManagement", "GetEsxServerProtectionSummary", args);
				webLogger.EndMark(wMarkToken);
				return response;
			}
			else
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetEsxServerProtectionSummary()");
				// Same POST-with-body shape as the summary call; only the route segment and the
				// result type differ.
				var response = ExecuteServiceCall<EsxServerProtectionSummary, EsxServerSummaryRequest>(urlTemplate.BindByName(Uri, parameters), summaryRequest, "POST");
				webLogger.EndMark(wMarkToken);
				return response;
			}
		}
        
		/// <summary>
		/// Task twin of GetEsxServerProtectionSummary, with the same route, body and label. EndMark
		/// runs in a continuation once the task completes in any state.
		/// </summary>
		public Task<EsxServerProtectionSummary> StartGetEsxServerProtectionSummary(EsxServerSummaryRequest summaryRequest)
		{
			var urlTemplate = new UriTemplate("protectionSummary");
			var parameters = new NameValueCollection();
			var args = new List<object>
			{
				summaryRequest
			};
			
			Task<EsxServerProtectionSummary > response;			
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetEsxServerProtectionSummary()");
				response = StartExecuteInMemoryServiceCall<EsxServerProtectionSummary>("Replay.Core.Contracts.VSphere.IVSphereManagement", "GetEsxServerProtectionSummary", args);
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetEsxServerProtectionSummary()");
				response = StartExecuteServiceCall<EsxServerProtectionSummary, EsxServerSummaryRequest>(urlTemplate.BindByName(Uri, parameters), summaryRequest, "POST");
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}

			return response;
		}

		/// <summary>
		/// Reads per-virtual-machine protection summaries for one ESX server agent. Unlike the POST
		/// operations above, the identifier travels in the URL path and the HTTP branch sends a GET
		/// with no body. The in-process branch passes the raw identifier as its only argument.
		/// </summary>
		public EsxVirtualMachineProtectionSummaryCollection GetEsxVirtualMachinesProtectionSummary(string esxServerAgentId)
		{
			// The {esxServerAgentId} placeholder is filled by name from the parameter collection,
			// so the key added below must match it exactly. With an identifier whose encoded form
			// is abc, the bound route is abc/virtualMachinesProtectionSummaries under the client's
			// Uri.
			var urlTemplate = new UriTemplate("{esxServerAgentId}/virtualMachinesProtectionSummaries");
			var parameters = new NameValueCollection();
			// The URL receives the value after ParameterEncoder.Encode, while the args list below
			// keeps the original string for in-process dispatch.
			parameters.Add("esxServerAgentId", ParameterEncoder.Encode(esxServerAgentId));
			var args = new List<object>
			{
				esxServerAgentId
			};
			
			if (DoInMemoryCalls)
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetEsxVirtualMachinesProtectionSummary()");
				var response = ExecuteInMemoryServiceCall<EsxVirtualMachineProtectionSummaryCollection>("Replay.Core.Contracts.VSphere.IVSphereManagement", "GetEsxVirtualMachinesProtectionSummary", args);
				webLogger.EndMark(wMarkToken);
				return response;
			}
			else
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetEsxVirtualMachinesProtectionSummary()");
				// This overload takes only the bound Uri and the verb. Its type argument is the
				// result, and there is no request body.
				var response = ExecuteServiceCall<EsxVirtualMachineProtectionSummaryCollection>(urlTemplate.BindByName(Uri, parameters), "GET");
				webLogger.EndMark(wMarkToken);
				return response;
			}
		}
        
		/// <summary>
		/// Task twin of the GET above, with the same route and placeholder value. The mark is
		/// closed in a continuation whenever the task completes.
		/// </summary>
		public Task<EsxVirtualMachineProtectionSummaryCollection> StartGetEsxVirtualMachinesProtectionSummary(string esxServerAgentId)
		{
			var urlTemplate = new UriTemplate("{esxServerAgentId}/virtualMachinesProtectionSummaries");
			var parameters = new NameValueCollection();
			parameters.Add("esxServerAgentId", ParameterEncoder.Encode(esxServerAgentId));
			var args = new List<object>
			{
				esxServerAgentId
			};
			
			Task<EsxVirtualMachineProtectionSummaryCollection> response;			
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetEsxVirtualMachinesProtectionSummary()");
				response = StartExecuteInMemoryServiceCall<EsxVirtualMachineProtectionSummaryCollection>("Replay.Core.Contracts.VSphere.IVSphereManagement", "GetEsxVirtualMachinesProtectionSummary", args);
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetEsxVirtualMachinesProtectionSummary()");
				response = StartExecuteServiceCall<EsxVirtualMachineProtectionSummaryCollection>(urlTemplate.BindByName(Uri, parameters), "GET");
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}

			return response;
		}

		/// <summary>
		/// Sends the same GET as GetEsxVirtualMachinesProtectionSummary along with the caller's
		/// knownETag and returns a CachedResponse wrapper instead of the bare collection. There is
		/// no DoInMemoryCalls branch, so this method goes over HTTP even when the client is set for
		/// in-process calls. The timing label is the non-cached operation name, so cached and
		/// uncached reads are reported together.
		/// </summary>
		public CachedResponse<EsxVirtualMachineProtectionSummaryCollection> CachedGetEsxVirtualMachinesProtectionSummary(string esxServerAgentId, string knownETag)
		{
			var urlTemplate = new UriTemplate("{esxServerAgentId}/virtualMachinesProtectionSummaries");
			var parameters = new NameValueCollection();
			parameters.Add("esxServerAgentId", ParameterEncoder.Encode(esxServerAgentId));
			var args = new List<object>
			{
				esxServerAgentId
			};
						var webLogger = WebPerformanceLogger.Current;
			string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetEsxVirtualMachinesProtectionSummary()");
			// The ETag is handed to the base call as given. How a match, a mismatch or a null
			// value is treated is decided there, and the outcome comes back inside the
			// CachedResponse.
			var response = ExecuteServiceCall<EsxVirtualMachineProtectionSummaryCollection>(urlTemplate.BindByName(Uri, parameters), "GET", knownETag);
			webLogger.EndMark(wMarkToken);
			return response;
		}
        
		/// <summary>
		/// Task twin of the cached read: HTTP only, with the same route, ETag and label. The mark
		/// is closed in a continuation after the task completes.
		/// </summary>
		public Task<CachedResponse<EsxVirtualMachineProtectionSummaryCollection>> StartCachedGetEsxVirtualMachinesProtectionSummary(string esxServerAgentId, string knownETag)
		{
			var urlTemplate = new UriTemplate("{esxServerAgentId}/virtualMachinesProtectionSummaries");
			var parameters = new NameValueCollection();
			parameters.Add("esxServerAgentId", ParameterEncoder.Encode(esxServerAgentId));
			var args = new List<object>
			{
				esxServerAgentId
			};
			
			Task<CachedResponse<EsxVirtualMachineProtectionSummaryCollection > > response;			
			var performanceLogger = WebPerformanceLogger.Current;
			string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetEsxVirtualMachinesProtectionSummary()");
			response = StartExecuteServiceCall<EsxVirtualMachineProtectionSummaryCollection>(urlTemplate.BindByName(Uri, parameters), "GET", knownETag);
			// The continuation closes the mark whether the conditional GET succeeds, fails or is
			// canceled. The caller still receives the original task.
			response.ContinueWith((t) => performanceLogger.EndMark(tag));
			return response;
		}

		/// <summary>
		/// Posts an object-descendants request to the descendants route and returns the matching
		/// tree items. In-process, the request object is the only argument.
		/// </summary>
		public EsxObjectTreeItemCollection GetEsxServerObjectDescendants(EsxServerObjectDescendantsRequest request)
		{
			var urlTemplate = new UriTemplate("descendants");
			var parameters = new NameValueCollection();
			var args = new List<object>
			{
				request
			};
			
			if (DoInMemoryCalls)
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetEsxServerObjectDescendants()");
				var response = ExecuteInMemoryServiceCall<EsxObjectTreeItemCollection>("Replay.Core.Contracts.VSphere.IVSphereManagement", "GetEsxServerObjectDescendants", args);
				webLogger.EndMark(wMarkToken);
				return response;
			}
			else
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetEsxServerObjectDescendants()");
				var response = ExecuteServiceCall<EsxObjectTreeItemCollection, EsxServerObjectDescendantsRequest>(urlTemplate.BindByName(Uri, parameters), request, "POST");
				webLogger.EndMark(wMarkToken);
				return response;
			}
		}
        
		/// <summary>
		/// Task twin of GetEsxServerObjectDescendants, with the same route, POST body and timing
		/// label, returning the running task.
		/// </summary>
		public Task<EsxObjectTreeItemCollection> StartGetEsxServerObjectDescendants(EsxServerObjectDescendantsRequest request)
		{
			var urlTemplate = new UriTemplate("descendants");
			var parameters = new NameValueCollection();
			var args = new List<object>
			{
				request
			};
			
			Task<EsxObjectTreeItemCollection> response;			
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetEsxServerObjectDescendants()");
				response = StartExecuteInMemoryServiceCall<EsxObjectTreeItemCollection>("Replay.Core.Contracts.VSphere.IVSphereManagement", "GetEsxServerObjectDescendants", args);
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetEsxServerObjectDescendants()");
				response = StartExecuteServiceCall<EsxObjectTreeItemCollection, EsxServerObjectDescendantsRequest>(urlTemplate.BindByName(Uri, parameters), request, "POST");
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}

			return response;
		}

		/// <summary>
		/// Posts a summaries request to virtualMachineSummaries and returns the collection. The
		/// route is fixed, so nothing from the request shapes the URL; everything the server
		/// receives is in the body.
		/// </summary>
		public EsxVirtualMachineSummaryCollection GetVirtualMachineSummaries(EsxVirtualMachinesSummaryRequest request)
		{
			var urlTemplate = new UriTemplate("virtualMachineSummaries");
			var parameters = new NameValueCollection();
			var args = new List<object>
			{
				request
			};
			
			if (DoInMemoryCalls)
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetVirtualMachineSummaries()");
				var response = ExecuteInMemoryServiceCall<EsxVirtualMachineSummaryCollection>("Replay.Core.Contracts.VSphere.IVSphereManagement", "GetVirtualMachineSummaries", args);
				webLogger.EndMark(wMarkToken);
				return response;
			}
			else
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetVirtualMachineSummaries()");
				var response = ExecuteServiceCall<EsxVirtualMachineSummaryCollection, EsxVirtualMachinesSummaryRequest>(urlTemplate.BindByName(Uri, parameters), request, "POST");
				webLogger.EndMark(wMarkToken);
				return response;
			}
		}
        
		/// <summary>
		/// Task twin of GetVirtualMachineSummaries, with the same fixed route and POST body.
		/// EndMark runs after the task finishes.
		/// </summary>
		public Task<EsxVirtualMachineSummaryCollection> StartGetVirtualMachineSummaries(EsxVirtualMachinesSummaryRequest request)
		{
			var urlTemplate = new UriTemplate("virtualMachineSummaries");
			var parameters = new NameValueCollection();
			var args = new List<object>
			{
				request
			};
			
			Task<EsxVirtualMachineSummaryCollection> response;			
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetVirtualMachineSummaries()");
				response = StartExecuteInMemoryServiceCall<EsxVirtualMachineSummaryCollection>("Replay.Core.Contracts.VSphere.IVSphereManagement", "GetVirtualMachineSummaries", args);
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetVirtualMachineSummaries()");
				response = StartExecuteServiceCall<EsxVirtualMachineSummaryCollection, EsxVirtualMachinesSummaryRequest>(urlTemplate.BindByName(Uri, parameters), request, "POST");
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}

			return response;
		}

		/// <summary>
		/// Registers an ESX server by sending the request to the new route with PUT rather than
		/// POST, and returns an AddEsxServerAgentResult. In-process, the request is the only
		/// argument.
		/// </summary>
		public AddEsxServerAgentResult AddEsxServerAgent(AddEsxServerRequest request)
		{
			var urlTemplate = new UriTemplate("new");
			var parameters = new NameValueCollection();
			var args = new List<object>
			{
				request
			};
			
			if (DoInMemoryCalls)
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.AddEsxServerAgent()");
				var response = ExecuteInMemoryServiceCall<AddEsxServerAgentResult>("Replay.Core.Contracts.VSphere.IVSphereManagement", "AddEsxServerAgent", args);
				webLogger.EndMark(wMarkToken);
				return response;
			}
			else
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.AddEsxServerAgent()");
				// PUT is used here, while the virtual machine add operations below use POST; verbs
				// are set per operation and have to match the server route.
				var response = ExecuteServiceCall<AddEsxServerAgentResult, AddEsxServerRequest>(urlTemplate.BindByName(Uri, parameters), request, "PUT");
				webLogger.EndMark(wMarkToken);
				return response;
			}
		}
        
		/// <summary>
		/// Task twin of AddEsxServerAgent, keeping the same PUT verb and new route and returning
		/// the running task.
		/// </summary>
		public Task<AddEsxServerAgentResult> StartAddEsxServerAgent(AddEsxServerRequest request)
		{
			var urlTemplate = new UriTemplate("new");
			var parameters = new NameValueCollection();
			var args = new List<object>
			{
				request
			};
			
			Task<AddEsxServerAgentResult> response;			
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.AddEsxServerAgent()");
				response = StartExecuteInMemoryServiceCall<AddEsxServerAgentResult>("Replay.Core.Contracts.VSphere.IVSphereManagement", "AddEsxServerAgent", args);
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.AddEsxServerAgent()");
				response = StartExecuteServiceCall<AddEsxServerAgentResult, AddEsxServerRequest>(urlTemplate.BindByName(Uri, parameters), request, "PUT");
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}

			return response;
		}

		/// <summary>
		/// Adds one virtual machine under the ESX server agent named in the path. The two
		/// transports carry the identifier differently: HTTP puts it in the route and sends only
		/// the AddAgentRequest as the POST body, while in-process dispatch passes both values as
		/// arguments.
		/// </summary>
		public AgentInfoSummary AddEsxVirtualMachineAgent(string esxServerAgentId, AddAgentRequest virtualMachineRequest)
		{
			var urlTemplate = new UriTemplate("{esxServerAgentId}/virtualMachine/new");
			var parameters = new NameValueCollection();
			parameters.Add("esxServerAgentId", ParameterEncoder.Encode(esxServerAgentId));
			// Order matters for in-process dispatch: the identifier comes first and the request
			// second, matching this method's parameter order.
			var args = new List<object>
			{
				esxServerAgentId,
				virtualMachineRequest
			};
			
			if (DoInMemoryCalls)
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.AddEsxVirtualMachineAgent()");
				var response = ExecuteInMemoryServiceCall<AgentInfoSummary>("Replay.Core.Contracts.VSphere.IVSphereManagement", "AddEsxVirtualMachineAgent", args);
				webLogger.EndMark(wMarkToken);
				return response;
			}
			else
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.AddEsxVirtualMachineAgent()");
				var response = ExecuteServiceCall<AgentInfoSummary, AddAgentRequest>(urlTemplate.BindByName(Uri, parameters), virtualMachineRequest, "POST");
				webLogger.EndMark(wMarkToken);
				return response;
			}
		}
        
		/// <summary>
		/// Task twin of AddEsxVirtualMachineAgent. It uses the same route with the identifier in
		/// the path and the same body, and passes the two in-process arguments in the same order.
		/// </summary>
		public Task<AgentInfoSummary> StartAddEsxVirtualMachineAgent(string esxServerAgentId, AddAgentRequest virtualMachineRequest)
		{
			var urlTemplate = new UriTemplate("{esxServerAgentId}/virtualMachine/new");
			var parameters = new NameValueCollection();
			parameters.Add("esxServerAgentId", ParameterEncoder.Encode(esxServerAgentId));
			var args = new List<object>
			{
				esxServerAgentId,
				virtualMachineRequest
			};
			
			Task<AgentInfoSummary> response;			
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.AddEsxVirtualMachineAgent()");
				response = StartExecuteInMemoryServiceCall<AgentInfoSummary>("Replay.Core.Contracts.VSphere.IVSphereManagement", "AddEsxVirtualMachineAgent", args);
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.AddEsxVirtualMachineAgent()");
				response = StartExecuteServiceCall<AgentInfoSummary, AddAgentRequest>(urlTemplate.BindByName(Uri, parameters), virtualMachineRequest, "POST");
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}

			return response;
		}

		/// <summary>
		/// Adds several virtual machines in one call under one ESX server agent and returns a Guid
		/// instead of per-machine summaries. The route uses the plural virtualMachines segment,
		/// beside the singular virtualMachine route used by AddEsxVirtualMachineAgent.
		/// </summary>
		public Guid AddEsxVirtualMachineAgents(string esxServerAgentId, AddVirtualMachinesRequest addVirtualMachinesRequest)
		{
			var urlTemplate = new UriTemplate("{esxServerAgentId}/virtualMachines/new");
			var parameters = new NameValueCollection();
			parameters.Add("esxServerAgentId", ParameterEncoder.Encode(esxServerAgentId));
			var args = new List<object>
			{
				esxServerAgentId,
				addVirtualMachinesRequest
			};
			
			if (DoInMemoryCalls)
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.AddEsxVirtualMachineAgents()");
				var response = ExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.VSphere.IVSphereManagement", "AddEsxVirtualMachineAgents", args);
				webLogger.EndMark(wMarkToken);
				return response;
			}
			else
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.AddEsxVirtualMachineAgents()");
				// The Guid is the declared result type of this POST, and the whole
				// AddVirtualMachinesRequest is the body.
				var response = ExecuteServiceCall<Guid, AddVirtualMachinesRequest>(urlTemplate.BindByName(Uri, parameters), addVirtualMachinesRequest, "POST");
				webLogger.EndMark(wMarkToken);
				return response;
			}
		}
        
		/// <summary>
		/// Task twin of AddEsxVirtualMachineAgents, yielding the same Guid when awaited.
		/// </summary>
		public Task<Guid> StartAddEsxVirtualMachineAgents(string esxServerAgentId, AddVirtualMachinesRequest addVirtualMachinesRequest)
		{
			var urlTemplate = new UriTemplate("{esxServerAgentId}/virtualMachines/new");
			var parameters = new NameValueCollection();
			parameters.Add("esxServerAgentId", ParameterEncoder.Encode(esxServerAgentId));
			var args = new List<object>
			{
				esxServerAgentId,
				addVirtualMachinesRequest
			};
			
			Task<Guid> response;			
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.AddEsxVirtualMachineAgents()");
				response = StartExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.VSphere.IVSphereManagement", "AddEsxVirtualMachineAgents", args);
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.AddEsxVirtualMachineAgents()");
				response = StartExecuteServiceCall<Guid, AddVirtualMachinesRequest>(urlTemplate.BindByName(Uri, parameters), addVirtualMachinesRequest, "POST");
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}

			return response;
		}

		/// <summary>
		/// Adds auto-protected objects for one ESX server agent and returns nothing. The identifier
		/// goes in the route and the collection goes as the POST body; in-process, both values are
		/// passed in parameter order.
		/// </summary>
		public void AddEsxAutoProtectedObjects(string esxServerAgentId, EsxAutoProtectedObjectsCollection esxAutoProtectedObjects)
		{
			var urlTemplate = new UriTemplate("{esxServerAgentId}/autoProtectedObjects/new");
			var parameters = new NameValueCollection();
			parameters.Add("esxServerAgentId", ParameterEncoder.Encode(esxServerAgentId));
			var args = new List<object>
			{
				esxServerAgentId,
				esxAutoProtectedObjects
			};
			
			if (DoInMemoryCalls)
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.AddEsxAutoProtectedObjects()");
				 // The non-generic in-process overload is used because this operation has no
				 // result.
				 ExecuteInMemoryServiceCall("Replay.Core.Contracts.VSphere.IVSphereManagement", "AddEsxAutoProtectedObjects", args);
				webLogger.EndMark(wMarkToken);
			}
			else
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.AddEsxAutoProtectedObjects()");
				 // In this overload the single type argument names the body type, not a result,
				 // and any value the call returns is discarded.
				 ExecuteServiceCall<EsxAutoProtectedObjectsCollection>(urlTemplate.BindByName(Uri, parameters), esxAutoProtectedObjects, "POST");
				webLogger.EndMark(wMarkToken);
			}
		}
        
		/// <summary>
		/// Non-generic Task twin of AddEsxAutoProtectedObjects; the caller can await completion or
		/// failure but receives no value.
		/// </summary>
		public Task StartAddEsxAutoProtectedObjects(string esxServerAgentId, EsxAutoProtectedObjectsCollection esxAutoProtectedObjects)
		{
			var urlTemplate = new UriTemplate("{esxServerAgentId}/autoProtectedObjects/new");
			var parameters = new NameValueCollection();
			parameters.Add("esxServerAgentId", ParameterEncoder.Encode(esxServerAgentId));
			var args = new List<object>
			{
				esxServerAgentId,
				esxAutoProtectedObjects
			};
			
			Task response;			
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.AddEsxAutoProtectedObjects()");
				response = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.VSphere.IVSphereManagement", "AddEsxAutoProtectedObjects", args);
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.AddEsxAutoProtectedObjects()");
				response = StartExecuteServiceCall<EsxAutoProtectedObjectsCollection>(urlTemplate.BindByName(Uri, parameters), esxAutoProtectedObjects, "POST");
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}

			return response;
		}

		/// <summary>
		/// Asks the server to add all auto-protected objects for the agent in the path. No body is
		/// sent: the POST carries only the identifier in the URL, and the in-process branch passes
		/// just that identifier.
		/// </summary>
		public void AddAllEsxAutoProtectedObjects(string esxServerAgentId)
		{
			var urlTemplate = new UriTemplate("{esxServerAgentId}/autoProtectedObjects/addAll");
			var parameters = new NameValueCollection();
			parameters.Add("esxServerAgentId", ParameterEncoder.Encode(esxServerAgentId));
			var args = new List<object>
			{
				esxServerAgentId
			};
			
			if (DoInMemoryCalls)
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.AddAllEsxAutoProtectedObjects()");
				 ExecuteInMemoryServiceCall("Replay.Core.Contracts.VSphere.IVSphereManagement", "AddAllEsxAutoProtectedObjects", args);
				webLogger.EndMark(wMarkToken);
			}
			else
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.AddAllEsxAutoProtectedObjects()");
				 // This overload takes no type argument because neither a body nor a result is
				 // involved; only the bound Uri and the verb are passed.
				 ExecuteServiceCall(urlTemplate.BindByName(Uri, parameters), "POST");
				webLogger.EndMark(wMarkToken);
			}
		}
        
		/// <summary>
		/// Task twin of AddAllEsxAutoProtectedObjects, with the same body-less POST and a plain
		/// Task the caller can await.
		/// </summary>
		public Task StartAddAllEsxAutoProtectedObjects(string esxServerAgentId)
		{
			var urlTemplate = new UriTemplate("{esxServerAgentId}/autoProtectedObjects/addAll");
			var parameters = new NameValueCollection();
			parameters.Add("esxServerAgentId", ParameterEncoder.Encode(esxServerAgentId));
			var args = new List<object>
			{
				esxServerAgentId
			};
			
			Task response;			
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.AddAllEsxAutoProtectedObjects()");
				response = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.VSphere.IVSphereManagement", "AddAllEsxAutoProtectedObjects", args);
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.AddAllEsxAutoProtectedObjects()");
				response = StartExecuteServiceCall(urlTemplate.BindByName(Uri, parameters), "POST");
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}

			return response;
		}

		/// <summary>
		/// Removes all auto-protected objects for the agent in the path with an HTTP DELETE and no
		/// body. In-process, the identifier is the only argument.
		/// </summary>
		public void RemoveAllEsxAutoProtectedObjects(string esxServerAgentId)
		{
			var urlTemplate = new UriTemplate("{esxServerAgentId}/autoProtectedObjects/deleteAll");
			var parameters = new NameValueCollection();
			parameters.Add("esxServerAgentId", ParameterEncoder.Encode(esxServerAgentId));
			var args = new List<object>
			{
				esxServerAgentId
			};
			
			if (DoInMemoryCalls)
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.RemoveAllEsxAutoProtectedObjects()");
				 ExecuteInMemoryServiceCall("Replay.Core.Contracts.VSphere.IVSphereManagement", "RemoveAllEsxAutoProtectedObjects", args);
				webLogger.EndMark(wMarkToken);
			}
			else
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.RemoveAllEsxAutoProtectedObjects()");
				 ExecuteServiceCall(urlTemplate.BindByName(Uri, parameters), "DELETE");
				webLogger.EndMark(wMarkToken);
			}
		}
        
		/// <summary>
		/// Task twin of RemoveAllEsxAutoProtectedObjects, keeping the DELETE verb and the deleteAll
		/// route.
		/// </summary>
		public Task StartRemoveAllEsxAutoProtectedObjects(string esxServerAgentId)
		{
			var urlTemplate = new UriTemplate("{esxServerAgentId}/autoProtectedObjects/deleteAll");
			var parameters = new NameValueCollection();
			parameters.Add("esxServerAgentId", ParameterEncoder.Encode(esxServerAgentId));
			var args = new List<object>
			{
				esxServerAgentId
			};
			
			Task response;			
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.RemoveAllEsxAutoProtectedObjects()");
				response = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.VSphere.IVSphereManagement", "RemoveAllEsxAutoProtectedObjects", args);
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.RemoveAllEsxAutoProtectedObjects()");
				response = StartExecuteServiceCall(urlTemplate.BindByName(Uri, parameters), "DELETE");
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}

			return response;
		}

		/// <summary>
		/// Removes the given auto-protected objects for one agent. The remove-all call sends DELETE
		/// with no body, but this one sends POST to the delete route with the collection as body,
		/// so the two removals differ in verb as well as route.
		/// </summary>
		public void RemoveEsxAutoProtectedObjects(string esxServerAgentId, EsxAutoProtectedObjectsCollection esxAutoProtectedObjects)
		{
			var urlTemplate = new UriTemplate("{esxServerAgentId}/autoProtectedObjects/delete");
			var parameters = new NameValueCollection();
			parameters.Add("esxServerAgentId", ParameterEncoder.Encode(esxServerAgentId));
			var args = new List<object>
			{
				esxServerAgentId,
				esxAutoProtectedObjects
			};
			
			if (DoInMemoryCalls)
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.RemoveEsxAutoProtectedObjects()");
				 ExecuteInMemoryServiceCall("Replay.Core.Contracts.VSphere.IVSphereManagement", "RemoveEsxAutoProtectedObjects", args);
				webLogger.EndMark(wMarkToken);
			}
			else
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.RemoveEsxAutoProtectedObjects()");
				 ExecuteServiceCall<EsxAutoProtectedObjectsCollection>(urlTemplate.BindByName(Uri, parameters), esxAutoProtectedObjects, "POST");
				webLogger.EndMark(wMarkToken);
			}
		}
        
		/// <summary>
		/// Task twin of RemoveEsxAutoProtectedObjects, with the same POST to the delete route and
		/// the same collection body.
		/// </summary>
		public Task StartRemoveEsxAutoProtectedObjects(string esxServerAgentId, EsxAutoProtectedObjectsCollection esxAutoProtectedObjects)
		{
			var urlTemplate = new UriTemplate("{esxServerAgentId}/autoProtectedObjects/delete");
			var parameters = new NameValueCollection();
			parameters.Add("esxServerAgentId", ParameterEncoder.Encode(esxServerAgentId));
			var args = new List<object>
			{
				esxServerAgentId,
				esxAutoProtectedObjects
			};
			
			Task response;			
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.RemoveEsxAutoProtectedObjects()");
				response = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.VSphere.IVSphereManagement", "RemoveEsxAutoProtectedObjects", args);
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.RemoveEsxAutoProtectedObjects()");
				response = StartExecuteServiceCall<EsxAutoProtectedObjectsCollection>(urlTemplate.BindByName(Uri, parameters), esxAutoProtectedObjects, "POST");
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}

			return response;
		}

		/// <summary>
		/// Applies a transfer schedule to the agent's auto-protected objects. The identifier goes
		/// in the route and the TransferScheduleConfiguration as the POST body, and both values
		/// become in-process arguments in parameter order.
		/// </summary>
		public void SetEsxAutoProtectedTransferSchedule(string esxServerAgentId, TransferScheduleConfiguration scheduleConfiguration)
		{
			var urlTemplate = new UriTemplate("{esxServerAgentId}/autoProtectedObjects/setSchedule");
			var parameters = new NameValueCollection();
			parameters.Add("esxServerAgentId", ParameterEncoder.Encode(esxServerAgentId));
			var args = new List<object>
			{
				esxServerAgentId,
				scheduleConfiguration
			};
			
			if (DoInMemoryCalls)
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.SetEsxAutoProtectedTransferSchedule()");
				 ExecuteInMemoryServiceCall("Replay.Core.Contracts.VSphere.IVSphereManagement", "SetEsxAutoProtectedTransferSchedule", args);
				webLogger.EndMark(wMarkToken);
			}
			else
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.SetEsxAutoProtectedTransferSchedule()");
				 ExecuteServiceCall<TransferScheduleConfiguration>(urlTemplate.BindByName(Uri, parameters), scheduleConfiguration, "POST");
				webLogger.EndMark(wMarkToken);
			}
		}
        
		/// <summary>
		/// Task twin of SetEsxAutoProtectedTransferSchedule, with the same route, body and timing
		/// label.
		/// </summary>
		public Task StartSetEsxAutoProtectedTransferSchedule(string esxServerAgentId, TransferScheduleConfiguration scheduleConfiguration)
		{
			var urlTemplate = new UriTemplate("{esxServerAgentId}/autoProtectedObjects/setSchedule");
			var parameters = new NameValueCollection();
			parameters.Add("esxServerAgentId", ParameterEncoder.Encode(esxServerAgentId));
			var args = new List<object>
			{
				esxServerAgentId,
				scheduleConfiguration
			};
			
			Task response;			
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.SetEsxAutoProtectedTransferSchedule()");
				response = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.VSphere.IVSphereManagement", "SetEsxAutoProtectedTransferSchedule", args);
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.SetEsxAutoProtectedTransferSchedule()");
				response = StartExecuteServiceCall<TransferScheduleConfiguration>(urlTemplate.BindByName(Uri, parameters), scheduleConfiguration, "POST");
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}

			return response;
		}

		/// <summary>
		/// Same shape as SetEsxAutoProtectedTransferSchedule, but it sends a
		/// ProtectionPauseConfiguration body to the setPauseConfiguration route.
		/// </summary>
		public void SetEsxAutoProtectedPauseConfiguration(string esxServerAgentId, ProtectionPauseConfiguration pauseConfiguration)
		{
			var urlTemplate = new UriTemplate("{esxServerAgentId}/autoProtectedObjects/setPauseConfiguration");
			var parameters = new NameValueCollection();
			parameters.Add("esxServerAgentId", ParameterEncoder.Encode(esxServerAgentId));
			var args = new List<object>
			{
				esxServerAgentId,
				pauseConfiguration
			};
			
			if (DoInMemoryCalls)
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.SetEsxAutoProtectedPauseConfiguration()");
				 ExecuteInMemoryServiceCall("Replay.Core.Contracts.VSphere.IVSphereManagement", "SetEsxAutoProtectedPauseConfiguration", args);
				webLogger.EndMark(wMarkToken);
			}
			else
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.SetEsxAutoProtectedPauseConfiguration()");
				 ExecuteServiceCall<ProtectionPauseConfiguration>(urlTemplate.BindByName(Uri, parameters), pauseConfiguration, "POST");
				webLogger.EndMark(wMarkToken);
			}
		}
        
		/// <summary>
		/// Task twin of SetEsxAutoProtectedPauseConfiguration; the mark is closed in a continuation
		/// once the POST completes.
		/// </summary>
		public Task StartSetEsxAutoProtectedPauseConfiguration(string esxServerAgentId, ProtectionPauseConfiguration pauseConfiguration)
		{
			var urlTemplate = new UriTemplate("{esxServerAgentId}/autoProtectedObjects/setPauseConfiguration");
			var parameters = new NameValueCollection();
			parameters.Add("esxServerAgentId", ParameterEncoder.Encode(esxServerAgentId));
			var args = new List<object>
			{
				esxServerAgentId,
				pauseConfiguration
			};
			
			Task response;			
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.SetEsxAutoProtectedPauseConfiguration()");
				response = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.VSphere.IVSphereManagement", "SetEsxAutoProtectedPauseConfiguration", args);
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.SetEsxAutoProtectedPauseConfiguration()");
				response = StartExecuteServiceCall<ProtectionPauseConfiguration>(urlTemplate.BindByName(Uri, parameters), pauseConfiguration, "POST");
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}

			return response;
		}

		/// <summary>
		/// Reads protection settings for one ESX server agent by GET with the identifier in the
		/// route. This is one of the reads that also has ETag-aware Cached variants below.
		/// </summary>
		public AgentEsxServerProtectionSettings GetAgentEsxServerProtectionSettings(string esxServerAgentId)
		{
			var urlTemplate = new UriTemplate("{esxServerAgentId}/agentEsxServerProtectionSettings");
			var parameters = new NameValueCollection();
			parameters.Add("esxServerAgentId", ParameterEncoder.Encode(esxServerAgentId));
			var args = new List<object>
			{
				esxServerAgentId
			};
			
			if (DoInMemoryCalls)
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetAgentEsxServerProtectionSettings()");
				var response = ExecuteInMemoryServiceCall<AgentEsxServerProtectionSettings>("Replay.Core.Contracts.VSphere.IVSphereManagement", "GetAgentEsxServerProtectionSettings", args);
				webLogger.EndMark(wMarkToken);
				return response;
			}
			else
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetAgentEsxServerProtectionSettings()");
				var response = ExecuteServiceCall<AgentEsxServerProtectionSettings>(urlTemplate.BindByName(Uri, parameters), "GET");
				webLogger.EndMark(wMarkToken);
				return response;
			}
		}
        
		/// <summary>
		/// Task twin of GetAgentEsxServerProtectionSettings, using the same GET route and the
		/// in-process argument list.
		/// </summary>
		public Task<AgentEsxServerProtectionSettings> StartGetAgentEsxServerProtectionSettings(string esxServerAgentId)
		{
			var urlTemplate = new UriTemplate("{esxServerAgentId}/agentEsxServerProtectionSettings");
			var parameters = new NameValueCollection();
			parameters.Add("esxServerAgentId", ParameterEncoder.Encode(esxServerAgentId));
			var args = new List<object>
			{
				esxServerAgentId
			};
			
			Task<AgentEsxServerProtectionSettings> response;			
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetAgentEsxServerProtectionSettings()");
				response = StartExecuteInMemoryServiceCall<AgentEsxServerProtectionSettings>("Replay.Core.Contracts.VSphere.IVSphereManagement", "GetAgentEsxServerProtectionSettings", args);
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetAgentEsxServerProtectionSettings()");
				response = StartExecuteServiceCall<AgentEsxServerProtectionSettings>(urlTemplate.BindByName(Uri, parameters), "GET");
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}

			return response;
		}

		/// <summary>
		/// ETag-aware read of the agentEsxServerProtectionSettings route. It goes over HTTP
		/// whatever DoInMemoryCalls says and is timed under the GetAgentEsxServerProtectionSettings
		/// label.
		/// </summary>
		public CachedResponse<AgentEsxServerProtectionSettings> CachedGetAgentEsxServerProtectionSettings(string esxServerAgentId, string knownETag)
		{
			var urlTemplate = new UriTemplate("{esxServerAgentId}/agentEsxServerProtectionSettings");
			var parameters = new NameValueCollection();
			parameters.Add("esxServerAgentId", ParameterEncoder.Encode(esxServerAgentId));
			var args = new List<object>
			{
				esxServerAgentId
			};
						var webLogger = WebPerformanceLogger.Current;
			string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetAgentEsxServerProtectionSettings()");
			var response = ExecuteServiceCall<AgentEsxServerProtectionSettings>(urlTemplate.BindByName(Uri, parameters), "GET", knownETag);
			webLogger.EndMark(wMarkToken);
			return response;
		}
        
		/// <summary>
		/// Task twin of the cached settings read. It is HTTP only and returns a task of
		/// CachedResponse that the caller awaits.
		/// </summary>
		public Task<CachedResponse<AgentEsxServerProtectionSettings>> StartCachedGetAgentEsxServerProtectionSettings(string esxServerAgentId, string knownETag)
		{
			var urlTemplate = new UriTemplate("{esxServerAgentId}/agentEsxServerProtectionSettings");
			var parameters = new NameValueCollection();
			parameters.Add("esxServerAgentId", ParameterEncoder.Encode(esxServerAgentId));
			var args = new List<object>
			{
				esxServerAgentId
			};
			
			Task<CachedResponse<AgentEsxServerProtectionSettings > > response;			
			var performanceLogger = WebPerformanceLogger.Current;
			string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetAgentEsxServerProtectionSettings()");
			response = StartExecuteServiceCall<AgentEsxServerProtectionSettings>(urlTemplate.BindByName(Uri, parameters), "GET", knownETag);
			response.ContinueWith((t) => performanceLogger.EndMark(tag));
			return response;
		}

		/// <summary>
		/// Looks up one vSphere object by posting a FindEsxServerObjectRequest to findSummary and
		/// returns the object's base summary type. In-process, the request is the only argument.
		/// </summary>
		public EsxObjectBaseSummary FindEsxServerObjectSummary(FindEsxServerObjectRequest request)
		{
			var urlTemplate = new UriTemplate("findSummary");
			var parameters = new NameValueCollection();
			var args = new List<object>
			{
				request
			};
			
			if (DoInMemoryCalls)
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.FindEsxServerObjectSummary()");
				var response = ExecuteInMemoryServiceCall<EsxObjectBaseSummary>("Replay.Core.Contracts.VSphere.IVSphereManagement", "FindEsxServerObjectSummary", args);
				webLogger.EndMark(wMarkToken);
				return response;
			}
			else
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.FindEsxServerObjectSummary()");
				var response = ExecuteServiceCall<EsxObjectBaseSummary, FindEsxServerObjectRequest>(urlTemplate.BindByName(Uri, parameters), request, "POST");
				webLogger.EndMark(wMarkToken);
				return response;
			}
		}
        
		/// <summary>
		/// Task twin of FindEsxServerObjectSummary, with the same findSummary route and POST body.
		/// </summary>
		public Task<EsxObjectBaseSummary> StartFindEsxServerObjectSummary(FindEsxServerObjectRequest request)
		{
			var urlTemplate = new UriTemplate("findSummary");
			var parameters = new NameValueCollection();
			var args = new List<object>
			{
				request
			};
			
			Task<EsxObjectBaseSummary> response;			
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.FindEsxServerObjectSummary()");
				response = StartExecuteInMemoryServiceCall<EsxObjectBaseSummary>("Replay.Core.Contracts.VSphere.IVSphereManagement", "FindEsxServerObjectSummary", args);
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.FindEsxServerObjectSummary()");
				response = StartExecuteServiceCall<EsxObjectBaseSummary, FindEsxServerObjectRequest>(urlTemplate.BindByName(Uri, parameters), request, "POST");
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}

			return response;
		}

		/// <summary>
		/// Posts a FindEsxFolderRequest to the findFolderSummary route, whose name differs from
		/// this method's name. It returns the same EsxObjectBaseSummary type as
		/// FindEsxServerObjectSummary.
		/// </summary>
		public EsxObjectBaseSummary FindFolderForDatacenter(FindEsxFolderRequest request)
		{
			var urlTemplate = new UriTemplate("findFolderSummary");
			var parameters = new NameValueCollection();
			var args = new List<object>
			{
				request
			};
			
			if (DoInMemoryCalls)
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.FindFolderForDatacenter()");
				var response = ExecuteInMemoryServiceCall<EsxObjectBaseSummary>("Replay.Core.Contracts.VSphere.IVSphereManagement", "FindFolderForDatacenter", args);
				webLogger.EndMark(wMarkToken);
				return response;
			}
			else
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.FindFolderForDatacenter()");
				var response = ExecuteServiceCall<EsxObjectBaseSummary, FindEsxFolderRequest>(urlTemplate.BindByName(Uri, parameters), request, "POST");
				webLogger.EndMark(wMarkToken);
				return response;
			}
		}
        
		/// <summary>
		/// Task twin of FindFolderForDatacenter, with the same findFolderSummary route and request
		/// body.
		/// </summary>
		public Task<EsxObjectBaseSummary> StartFindFolderForDatacenter(FindEsxFolderRequest request)
		{
			var urlTemplate = new UriTemplate("findFolderSummary");
			var parameters = new NameValueCollection();
			var args = new List<object>
			{
				request
			};
			
			Task<EsxObjectBaseSummary> response;			
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.FindFolderForDatacenter()");
				response = StartExecuteInMemoryServiceCall<EsxObjectBaseSummary>("Replay.Core.Contracts.VSphere.IVSphereManagement", "FindFolderForDatacenter", args);
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.FindFolderForDatacenter()");
				response = StartExecuteServiceCall<EsxObjectBaseSummary, FindEsxFolderRequest>(urlTemplate.BindByName(Uri, parameters), request, "POST");
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}

			return response;
		}

		/// <summary>
		/// Sends an AddAgentRequest to validateEsxVirtualMachineRequest and returns nothing, so the
		/// caller learns the outcome only from whether the call returns or throws. The same request
		/// type is the body of AddEsxVirtualMachineAgent.
		/// </summary>
		public void ValidateEsxVirtualMachineRequest(AddAgentRequest request)
		{
			var urlTemplate = new UriTemplate("validateEsxVirtualMachineRequest");
			var parameters = new NameValueCollection();
			var args = new List<object>
			{
				request
			};
			
			if (DoInMemoryCalls)
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.ValidateEsxVirtualMachineRequest()");
				 ExecuteInMemoryServiceCall("Replay.Core.Contracts.VSphere.IVSphereManagement", "ValidateEsxVirtualMachineRequest", args);
				webLogger.EndMark(wMarkToken);
			}
			else
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.ValidateEsxVirtualMachineRequest()");
				 ExecuteServiceCall<AddAgentRequest>(urlTemplate.BindByName(Uri, parameters), request, "POST");
				webLogger.EndMark(wMarkToken);
			}
		}
        
		/// <summary>
		/// Task twin of ValidateEsxVirtualMachineRequest; await the returned task to observe
		/// whether the validation call completed or failed.
		/// </summary>
		public Task StartValidateEsxVirtualMachineRequest(AddAgentRequest request)
		{
			var urlTemplate = new UriTemplate("validateEsxVirtualMachineRequest");
			var parameters = new NameValueCollection();
			var args = new List<object>
			{
				request
			};
			
			Task response;			
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.ValidateEsxVirtualMachineRequest()");
				response = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.VSphere.IVSphereManagement", "ValidateEsxVirtualMachineRequest", args);
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.ValidateEsxVirtualMachineRequest()");
				response = StartExecuteServiceCall<AddAgentRequest>(urlTemplate.BindByName(Uri, parameters), request, "POST");
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}

			return response;
		}

		/// <summary>
		/// Sends a collection of agent identifiers to forceConsolidation with POST and returns
		/// nothing. The identifiers travel in the body rather than in the URL.
		/// </summary>
		public void ForceVirtualMachinesSnapshotsConsolidation(AgentIdsCollection agentIds)
		{
			var urlTemplate = new UriTemplate("forceConsolidation");
			var parameters = new NameValueCollection();
			var args = new List<object>
			{
				agentIds
			};
			
			if (DoInMemoryCalls)
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.ForceVirtualMachinesSnapshotsConsolidation()");
				 ExecuteInMemoryServiceCall("Replay.Core.Contracts.VSphere.IVSphereManagement", "ForceVirtualMachinesSnapshotsConsolidation", args);
				webLogger.EndMark(wMarkToken);
			}
			else
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.ForceVirtualMachinesSnapshotsConsolidation()");
				 ExecuteServiceCall<AgentIdsCollection>(urlTemplate.BindByName(Uri, parameters), agentIds, "POST");
				webLogger.EndMark(wMarkToken);
			}
		}
        
		/// <summary>
		/// Task twin of ForceVirtualMachinesSnapshotsConsolidation, with the same body of agent
		/// identifiers and POST verb.
		/// </summary>
		public Task StartForceVirtualMachinesSnapshotsConsolidation(AgentIdsCollection agentIds)
		{
			var urlTemplate = new UriTemplate("forceConsolidation");
			var parameters = new NameValueCollection();
			var args = new List<object>
			{
				agentIds
			};
			
			Task response;			
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.ForceVirtualMachinesSnapshotsConsolidation()");
				response = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.VSphere.IVSphereManagement", "ForceVirtualMachinesSnapshotsConsolidation", args);
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.ForceVirtualMachinesSnapshotsConsolidation()");
				response = StartExecuteServiceCall<AgentIdsCollection>(urlTemplate.BindByName(Uri, parameters), agentIds, "POST");
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}

			return response;
		}

		/// <summary>
		/// Reads the vSphere configuration with GET from a route that has no placeholders.
		/// </summary>
		public VSphereConfiguration GetVSphereConfiguration()
		{
			var urlTemplate = new UriTemplate("vsphereConfiguration");
			var parameters = new NameValueCollection();
			// The list is empty, so in-process dispatch calls the contract method with zero
			// arguments.
			var args = new List<object>
			{
			};
			
			if (DoInMemoryCalls)
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetVSphereConfiguration()");
				var response = ExecuteInMemoryServiceCall<VSphereConfiguration>("Replay.Core.Contracts.VSphere.IVSphereManagement", "GetVSphereConfiguration", args);
				webLogger.EndMark(wMarkToken);
				return response;
			}
			else
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetVSphereConfiguration()");
				var response = ExecuteServiceCall<VSphereConfiguration>(urlTemplate.BindByName(Uri, parameters), "GET");
				webLogger.EndMark(wMarkToken);
				return response;
			}
		}
        
		/// <summary>
		/// Task twin of GetVSphereConfiguration, using the same parameterless route and empty
		/// argument list.
		/// </summary>
		public Task<VSphereConfiguration> StartGetVSphereConfiguration()
		{
			var urlTemplate = new UriTemplate("vsphereConfiguration");
			var parameters = new NameValueCollection();
			var args = new List<object>
			{
			};
			
			Task<VSphereConfiguration> response;			
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetVSphereConfiguration()");
				response = StartExecuteInMemoryServiceCall<VSphereConfiguration>("Replay.Core.Contracts.VSphere.IVSphereManagement", "GetVSphereConfiguration", args);
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetVSphereConfiguration()");
				response = StartExecuteServiceCall<VSphereConfiguration>(urlTemplate.BindByName(Uri, parameters), "GET");
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}

			return response;
		}

		/// <summary>
		/// ETag-aware read of the vsphereConfiguration route. It is HTTP only, timed under the
		/// GetVSphereConfiguration label, and binds no identifier because the route has none.
		/// </summary>
		public CachedResponse<VSphereConfiguration> CachedGetVSphereConfiguration(string knownETag)
		{
			var urlTemplate = new UriTemplate("vsphereConfiguration");
			var parameters = new NameValueCollection();
			var args = new List<object>
			{
			};
						var webLogger = WebPerformanceLogger.Current;
			string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetVSphereConfiguration()");
			var response = ExecuteServiceCall<VSphereConfiguration>(urlTemplate.BindByName(Uri, parameters), "GET", knownETag);
			webLogger.EndMark(wMarkToken);
			return response;
		}
        
		/// <summary>
		/// Task twin of CachedGetVSphereConfiguration; the mark closes in a continuation after the
		/// conditional GET finishes.
		/// </summary>
		public Task<CachedResponse<VSphereConfiguration>> StartCachedGetVSphereConfiguration(string knownETag)
		{
			var urlTemplate = new UriTemplate("vsphereConfiguration");
			var parameters = new NameValueCollection();
			var args = new List<object>
			{
			};
			
			Task<CachedResponse<VSphereConfiguration > > response;			
			var performanceLogger = WebPerformanceLogger.Current;
			string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetVSphereConfiguration()");
			response = StartExecuteServiceCall<VSphereConfiguration>(urlTemplate.BindByName(Uri, parameters), "GET", knownETag);
			response.ContinueWith((t) => performanceLogger.EndMark(tag));
			return response;
		}

		/// <summary>
		/// Writes the configuration back to the same vsphereConfiguration route that the Get and
		/// Cached reads use. It is told apart from them only by the PUT verb and the body.
		/// </summary>
		public void SetVSphereConfiguration(VSphereConfiguration configuration)
		{
			var urlTemplate = new UriTemplate("vsphereConfiguration");
			var parameters = new NameValueCollection();
			var args = new List<object>
			{
				configuration
			};
			
			if (DoInMemoryCalls)
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.SetVSphereConfiguration()");
				 ExecuteInMemoryServiceCall("Replay.Core.Contracts.VSphere.IVSphereManagement", "SetVSphereConfiguration", args);
				webLogger.EndMark(wMarkToken);
			}
			else
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.SetVSphereConfiguration()");
				 ExecuteServiceCall<VSphereConfiguration>(urlTemplate.BindByName(Uri, parameters), configuration, "PUT");
				webLogger.EndMark(wMarkToken);
			}
		}
        
		/// <summary>
		/// Task twin of SetVSphereConfiguration, with the same PUT to the shared configuration
		/// route.
		/// </summary>
		public Task StartSetVSphereConfiguration(VSphereConfiguration configuration)
		{
			var urlTemplate = new UriTemplate("vsphereConfiguration");
			var parameters = new NameValueCollection();
			var args = new List<object>
			{
				configuration
			};
			
			Task response;			
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.SetVSphereConfiguration()");
				response = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.VSphere.IVSphereManagement", "SetVSphereConfiguration", args);
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.SetVSphereConfiguration()");
				response = StartExecuteServiceCall<VSphereConfiguration>(urlTemplate.BindByName(Uri, parameters), configuration, "PUT");
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}

			return response;
		}

		/// <summary>
		/// Posts agent identifiers to fixEsxVirtualMachineAllocatedBlocks and returns nothing. This
		/// is the same body-only shape as ForceVirtualMachinesSnapshotsConsolidation.
		/// </summary>
		public void FixEsxVirtualMachineAllocatedBlocks(AgentIdsCollection esxAgentIds)
		{
			var urlTemplate = new UriTemplate("fixEsxVirtualMachineAllocatedBlocks");
			var parameters = new NameValueCollection();
			var args = new List<object>
			{
				esxAgentIds
			};
			
			if (DoInMemoryCalls)
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.FixEsxVirtualMachineAllocatedBlocks()");
				 ExecuteInMemoryServiceCall("Replay.Core.Contracts.VSphere.IVSphereManagement", "FixEsxVirtualMachineAllocatedBlocks", args);
				webLogger.EndMark(wMarkToken);
			}
			else
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.FixEsxVirtualMachineAllocatedBlocks()");
				 ExecuteServiceCall<AgentIdsCollection>(urlTemplate.BindByName(Uri, parameters), esxAgentIds, "POST");
				webLogger.EndMark(wMarkToken);
			}
		}
        
		/// <summary>
		/// Task twin of FixEsxVirtualMachineAllocatedBlocks, with the same identifier collection
		/// body and POST.
		/// </summary>
		public Task StartFixEsxVirtualMachineAllocatedBlocks(AgentIdsCollection esxAgentIds)
		{
			var urlTemplate = new UriTemplate("fixEsxVirtualMachineAllocatedBlocks");
			var parameters = new NameValueCollection();
			var args = new List<object>
			{
				esxAgentIds
			};
			
			Task response;			
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.FixEsxVirtualMachineAllocatedBlocks()");
				response = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.VSphere.IVSphereManagement", "FixEsxVirtualMachineAllocatedBlocks", args);
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.FixEsxVirtualMachineAllocatedBlocks()");
				response = StartExecuteServiceCall<AgentIdsCollection>(urlTemplate.BindByName(Uri, parameters), esxAgentIds, "POST");
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}

			return response;
		}

		/// <summary>
		/// Posts agent identifiers to enableChangeBlockTracking with no result, the same shape as
		/// the allocated-blocks call. On the HTTP path, the route segment is all that tells these
		/// two operations apart.
		/// </summary>
		public void EnableChangeBlockTracking(AgentIdsCollection esxAgentIds)
		{
			var urlTemplate = new UriTemplate("enableChangeBlockTracking");
			var parameters = new NameValueCollection();
			var args = new List<object>
			{
				esxAgentIds
			};
			
			if (DoInMemoryCalls)
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.EnableChangeBlockTracking()");
				 ExecuteInMemoryServiceCall("Replay.Core.Contracts.VSphere.IVSphereManagement", "EnableChangeBlockTracking", args);
				webLogger.EndMark(wMarkToken);
			}
			else
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.EnableChangeBlockTracking()");
				 ExecuteServiceCall<AgentIdsCollection>(urlTemplate.BindByName(Uri, parameters), esxAgentIds, "POST");
				webLogger.EndMark(wMarkToken);
			}
		}
        
		/// <summary>
		/// Task twin of EnableChangeBlockTracking, returning a plain Task that completes when the
		/// POST does.
		/// </summary>
		public Task StartEnableChangeBlockTracking(AgentIdsCollection esxAgentIds)
		{
			var urlTemplate = new UriTemplate("enableChangeBlockTracking");
			var parameters = new NameValueCollection();
			var args = new List<object>
			{
				esxAgentIds
			};
			
			Task response;			
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.EnableChangeBlockTracking()");
				response = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.VSphere.IVSphereManagement", "EnableChangeBlockTracking", args);
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.EnableChangeBlockTracking()");
				response = StartExecuteServiceCall<AgentIdsCollection>(urlTemplate.BindByName(Uri, parameters), esxAgentIds, "POST");
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}

			return response;
		}

		/// <summary>
		/// Reads settings for a single virtual machine agent. The placeholder here is {esxAgentId},
		/// not {esxServerAgentId}, so the key added to the parameter collection has to be
		/// esxAgentId for the template to bind.
		/// </summary>
		public EsxVirtualMachineAgentSettings GetEsxVirtualMachineAgentSettings(string esxAgentId)
		{
			var urlTemplate = new UriTemplate("{esxAgentId}/esxVirtualMachineAgentSettings");
			var parameters = new NameValueCollection();
			parameters.Add("esxAgentId", ParameterEncoder.Encode(esxAgentId));
			var args = new List<object>
			{
				esxAgentId
			};
			
			if (DoInMemoryCalls)
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetEsxVirtualMachineAgentSettings()");
				var response = ExecuteInMemoryServiceCall<EsxVirtualMachineAgentSettings>("Replay.Core.Contracts.VSphere.IVSphereManagement", "GetEsxVirtualMachineAgentSettings", args);
				webLogger.EndMark(wMarkToken);
				return response;
			}
			else
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetEsxVirtualMachineAgentSettings()");
				var response = ExecuteServiceCall<EsxVirtualMachineAgentSettings>(urlTemplate.BindByName(Uri, parameters), "GET");
				webLogger.EndMark(wMarkToken);
				return response;
			}
		}
        
		/// <summary>
		/// Task twin of GetEsxVirtualMachineAgentSettings, with the same esxAgentId placeholder and
		/// GET.
		/// </summary>
		public Task<EsxVirtualMachineAgentSettings> StartGetEsxVirtualMachineAgentSettings(string esxAgentId)
		{
			var urlTemplate = new UriTemplate("{esxAgentId}/esxVirtualMachineAgentSettings");
			var parameters = new NameValueCollection();
			parameters.Add("esxAgentId", ParameterEncoder.Encode(esxAgentId));
			var args = new List<object>
			{
				esxAgentId
			};
			
			Task<EsxVirtualMachineAgentSettings> response;			
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetEsxVirtualMachineAgentSettings()");
				response = StartExecuteInMemoryServiceCall<EsxVirtualMachineAgentSettings>("Replay.Core.Contracts.VSphere.IVSphereManagement", "GetEsxVirtualMachineAgentSettings", args);
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetEsxVirtualMachineAgentSettings()");
				response = StartExecuteServiceCall<EsxVirtualMachineAgentSettings>(urlTemplate.BindByName(Uri, parameters), "GET");
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}

			return response;
		}

		/// <summary>
		/// ETag-aware read of one virtual machine agent's settings. It is HTTP only and timed under
		/// the non-cached GetEsxVirtualMachineAgentSettings label.
		/// </summary>
		public CachedResponse<EsxVirtualMachineAgentSettings> CachedGetEsxVirtualMachineAgentSettings(string esxAgentId, string knownETag)
		{
			var urlTemplate = new UriTemplate("{esxAgentId}/esxVirtualMachineAgentSettings");
			var parameters = new NameValueCollection();
			parameters.Add("esxAgentId", ParameterEncoder.Encode(esxAgentId));
			var args = new List<object>
			{
				esxAgentId
			};
						var webLogger = WebPerformanceLogger.Current;
			string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetEsxVirtualMachineAgentSettings()");
			var response = ExecuteServiceCall<EsxVirtualMachineAgentSettings>(urlTemplate.BindByName(Uri, parameters), "GET", knownETag);
			webLogger.EndMark(wMarkToken);
			return response;
		}
        
		/// <summary>
		/// Task twin of the cached single-agent settings read, returning a task of CachedResponse.
		/// </summary>
		public Task<CachedResponse<EsxVirtualMachineAgentSettings>> StartCachedGetEsxVirtualMachineAgentSettings(string esxAgentId, string knownETag)
		{
			var urlTemplate = new UriTemplate("{esxAgentId}/esxVirtualMachineAgentSettings");
			var parameters = new NameValueCollection();
			parameters.Add("esxAgentId", ParameterEncoder.Encode(esxAgentId));
			var args = new List<object>
			{
				esxAgentId
			};
			
			Task<CachedResponse<EsxVirtualMachineAgentSettings > > response;			
			var performanceLogger = WebPerformanceLogger.Current;
			string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetEsxVirtualMachineAgentSettings()");
			response = StartExecuteServiceCall<EsxVirtualMachineAgentSettings>(urlTemplate.BindByName(Uri, parameters), "GET", knownETag);
			response.ContinueWith((t) => performanceLogger.EndMark(tag));
			return response;
		}

		/// <summary>
		/// Reads the settings of all virtual machine agents under one ESX server agent as a
		/// collection. The route segment esxVirtualMachineAgentsSettings differs from the
		/// single-agent route only by the s after Agent, so mixing the two up changes what is
		/// fetched.
		/// </summary>
		public EsxVirtualMachineAgentSettingsCollection GetEsxVirtualMachineAgentsSettings(string esxServerAgentId)
		{
			var urlTemplate = new UriTemplate("{esxServerAgentId}/esxVirtualMachineAgentsSettings");
			var parameters = new NameValueCollection();
			parameters.Add("esxServerAgentId", ParameterEncoder.Encode(esxServerAgentId));
			var args = new List<object>
			{
				esxServerAgentId
			};
			
			if (DoInMemoryCalls)
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetEsxVirtualMachineAgentsSettings()");
				var response = ExecuteInMemoryServiceCall<EsxVirtualMachineAgentSettingsCollection>("Replay.Core.Contracts.VSphere.IVSphereManagement", "GetEsxVirtualMachineAgentsSettings", args);
				webLogger.EndMark(wMarkToken);
				return response;
			}
			else
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetEsxVirtualMachineAgentsSettings()");
				var response = ExecuteServiceCall<EsxVirtualMachineAgentSettingsCollection>(urlTemplate.BindByName(Uri, parameters), "GET");
				webLogger.EndMark(wMarkToken);
				return response;
			}
		}
        
		/// <summary>
		/// Task twin of GetEsxVirtualMachineAgentsSettings, with the same server-level route and
		/// GET.
		/// </summary>
		public Task<EsxVirtualMachineAgentSettingsCollection> StartGetEsxVirtualMachineAgentsSettings(string esxServerAgentId)
		{
			var urlTemplate = new UriTemplate("{esxServerAgentId}/esxVirtualMachineAgentsSettings");
			var parameters = new NameValueCollection();
			parameters.Add("esxServerAgentId", ParameterEncoder.Encode(esxServerAgentId));
			var args = new List<object>
			{
				esxServerAgentId
			};
			
			Task<EsxVirtualMachineAgentSettingsCollection> response;			
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetEsxVirtualMachineAgentsSettings()");
				response = StartExecuteInMemoryServiceCall<EsxVirtualMachineAgentSettingsCollection>("Replay.Core.Contracts.VSphere.IVSphereManagement", "GetEsxVirtualMachineAgentsSettings", args);
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetEsxVirtualMachineAgentsSettings()");
				response = StartExecuteServiceCall<EsxVirtualMachineAgentSettingsCollection>(urlTemplate.BindByName(Uri, parameters), "GET");
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}

			return response;
		}

		/// <summary>
		/// ETag-aware read of the per-server settings collection. It is HTTP only and reported
		/// under the GetEsxVirtualMachineAgentsSettings label.
		/// </summary>
		public CachedResponse<EsxVirtualMachineAgentSettingsCollection> CachedGetEsxVirtualMachineAgentsSettings(string esxServerAgentId, string knownETag)
		{
			var urlTemplate = new UriTemplate("{esxServerAgentId}/esxVirtualMachineAgentsSettings");
			var parameters = new NameValueCollection();
			parameters.Add("esxServerAgentId", ParameterEncoder.Encode(esxServerAgentId));
			var args = new List<object>
			{
				esxServerAgentId
			};
						var webLogger = WebPerformanceLogger.Current;
			string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetEsxVirtualMachineAgentsSettings()");
			var response = ExecuteServiceCall<EsxVirtualMachineAgentSettingsCollection>(urlTemplate.BindByName(Uri, parameters), "GET", knownETag);
			webLogger.EndMark(wMarkToken);
			return response;
		}
        
		/// <summary>
		/// Task twin of the cached per-server settings read; the continuation closes the mark once
		/// the GET finishes.
		/// </summary>
		public Task<CachedResponse<EsxVirtualMachineAgentSettingsCollection>> StartCachedGetEsxVirtualMachineAgentsSettings(string esxServerAgentId, string knownETag)
		{
			var urlTemplate = new UriTemplate("{esxServerAgentId}/esxVirtualMachineAgentsSettings");
			var parameters = new NameValueCollection();
			parameters.Add("esxServerAgentId", ParameterEncoder.Encode(esxServerAgentId));
			var args = new List<object>
			{
				esxServerAgentId
			};
			
			Task<CachedResponse<EsxVirtualMachineAgentSettingsCollection > > response;			
			var performanceLogger = WebPerformanceLogger.Current;
			string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetEsxVirtualMachineAgentsSettings()");
			response = StartExecuteServiceCall<EsxVirtualMachineAgentSettingsCollection>(urlTemplate.BindByName(Uri, parameters), "GET", knownETag);
			response.ContinueWith((t) => performanceLogger.EndMark(tag));
			return response;
		}

		/// <summary>
		/// Writes a whole collection of virtual machine agent settings with POST to a route that
		/// has no placeholder, so no agent identifier travels in the URL. The body type matches
		/// what GetEsxVirtualMachineAgentsSettings returns.
		/// </summary>
		public void SetEsxVirtualMachineAgentSettings(EsxVirtualMachineAgentSettingsCollection settings)
		{
			var urlTemplate = new UriTemplate("setEsxVirtualMachineAgentSettings");
			var parameters = new NameValueCollection();
			var args = new List<object>
			{
				settings
			};
			
			if (DoInMemoryCalls)
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.SetEsxVirtualMachineAgentSettings()");
				 ExecuteInMemoryServiceCall("Replay.Core.Contracts.VSphere.IVSphereManagement", "SetEsxVirtualMachineAgentSettings", args);
				webLogger.EndMark(wMarkToken);
			}
			else
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.SetEsxVirtualMachineAgentSettings()");
				 ExecuteServiceCall<EsxVirtualMachineAgentSettingsCollection>(urlTemplate.BindByName(Uri, parameters), settings, "POST");
				webLogger.EndMark(wMarkToken);
			}
		}
        
		/// <summary>
		/// Task twin of SetEsxVirtualMachineAgentSettings, with the same fixed route and collection
		/// body.
		/// </summary>
		public Task StartSetEsxVirtualMachineAgentSettings(EsxVirtualMachineAgentSettingsCollection settings)
		{
			var urlTemplate = new UriTemplate("setEsxVirtualMachineAgentSettings");
			var parameters = new NameValueCollection();
			var args = new List<object>
			{
				settings
			};
			
			Task response;			
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.SetEsxVirtualMachineAgentSettings()");
				response = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.VSphere.IVSphereManagement", "SetEsxVirtualMachineAgentSettings", args);
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.SetEsxVirtualMachineAgentSettings()");
				response = StartExecuteServiceCall<EsxVirtualMachineAgentSettingsCollection>(urlTemplate.BindByName(Uri, parameters), settings, "POST");
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}

			return response;
		}

		/// <summary>
		/// Returns the volume names from the volumesWithInvalidUsedCapacity route for one agent.
		/// The HTTP branch uses POST but sends no body; the identifier is only in the route.
		/// </summary>
		public VolumeNameCollection GetVolumesWithInvalidUsedCapacity(string esxAgentId)
		{
			var urlTemplate = new UriTemplate("{esxAgentId}/volumesWithInvalidUsedCapacity");
			var parameters = new NameValueCollection();
			parameters.Add("esxAgentId", ParameterEncoder.Encode(esxAgentId));
			var args = new List<object>
			{
				esxAgentId
			};
			
			if (DoInMemoryCalls)
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetVolumesWithInvalidUsedCapacity()");
				var response = ExecuteInMemoryServiceCall<VolumeNameCollection>("Replay.Core.Contracts.VSphere.IVSphereManagement", "GetVolumesWithInvalidUsedCapacity", args);
				webLogger.EndMark(wMarkToken);
				return response;
			}
			else
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetVolumesWithInvalidUsedCapacity()");
				// POST through the no-body overload, so the type argument here is the result, not
				// a body.
				var response = ExecuteServiceCall<VolumeNameCollection>(urlTemplate.BindByName(Uri, parameters), "POST");
				webLogger.EndMark(wMarkToken);
				return response;
			}
		}
        
		/// <summary>
		/// Task twin of GetVolumesWithInvalidUsedCapacity, with the same body-less POST.
		/// </summary>
		public Task<VolumeNameCollection> StartGetVolumesWithInvalidUsedCapacity(string esxAgentId)
		{
			var urlTemplate = new UriTemplate("{esxAgentId}/volumesWithInvalidUsedCapacity");
			var parameters = new NameValueCollection();
			parameters.Add("esxAgentId", ParameterEncoder.Encode(esxAgentId));
			var args = new List<object>
			{
				esxAgentId
			};
			
			Task<VolumeNameCollection> response;			
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetVolumesWithInvalidUsedCapacity()");
				response = StartExecuteInMemoryServiceCall<VolumeNameCollection>("Replay.Core.Contracts.VSphere.IVSphereManagement", "GetVolumesWithInvalidUsedCapacity", args);
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetVolumesWithInvalidUsedCapacity()");
				response = StartExecuteServiceCall<VolumeNameCollection>(urlTemplate.BindByName(Uri, parameters), "POST");
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}

			return response;
		}

		/// <summary>
		/// Same shape as GetVolumesWithInvalidUsedCapacity, but keyed by an ESX server agent and
		/// returning agent identifiers instead of volume names.
		/// </summary>
		public AgentIdsCollection GetAgentIdsWithInvalidUsedCapacity(string esxServerAgentId)
		{
			var urlTemplate = new UriTemplate("{esxServerAgentId}/agentIdsWithInvalidUsedCapacity");
			var parameters = new NameValueCollection();
			parameters.Add("esxServerAgentId", ParameterEncoder.Encode(esxServerAgentId));
			var args = new List<object>
			{
				esxServerAgentId
			};
			
			if (DoInMemoryCalls)
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetAgentIdsWithInvalidUsedCapacity()");
				var response = ExecuteInMemoryServiceCall<AgentIdsCollection>("Replay.Core.Contracts.VSphere.IVSphereManagement", "GetAgentIdsWithInvalidUsedCapacity", args);
				webLogger.EndMark(wMarkToken);
				return response;
			}
			else
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetAgentIdsWithInvalidUsedCapacity()");
				var response = ExecuteServiceCall<AgentIdsCollection>(urlTemplate.BindByName(Uri, parameters), "POST");
				webLogger.EndMark(wMarkToken);
				return response;
			}
		}
        
		/// <summary>
		/// Task twin of GetAgentIdsWithInvalidUsedCapacity, keeping the body-less POST and the
		/// esxServerAgentId placeholder.
		/// </summary>
		public Task<AgentIdsCollection> StartGetAgentIdsWithInvalidUsedCapacity(string esxServerAgentId)
		{
			var urlTemplate = new UriTemplate("{esxServerAgentId}/agentIdsWithInvalidUsedCapacity");
			var parameters = new NameValueCollection();
			parameters.Add("esxServerAgentId", ParameterEncoder.Encode(esxServerAgentId));
			var args = new List<object>
			{
				esxServerAgentId
			};
			
			Task<AgentIdsCollection> response;			
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetAgentIdsWithInvalidUsedCapacity()");
				response = StartExecuteInMemoryServiceCall<AgentIdsCollection>("Replay.Core.Contracts.VSphere.IVSphereManagement", "GetAgentIdsWithInvalidUsedCapacity", args);
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetAgentIdsWithInvalidUsedCapacity()");
				response = StartExecuteServiceCall<AgentIdsCollection>(urlTemplate.BindByName(Uri, parameters), "POST");
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}

			return response;
		}

		/// <summary>
		/// Reads the VMware proxy service configuration. The type name
		/// Common.Contracts.Virtualization.VddkApi resolves through the enclosing Replay namespace,
		/// because no using directive imports VddkApi.
		/// </summary>
		public Common.Contracts.Virtualization.VddkApi.VMwareProxyServiceConfiguration GetVMWareProxyConfiguration()
		{
			// The route is spelled vMWareProxyConfiguration with this exact casing, and each
			// method on this resource repeats the same string.
			var urlTemplate = new UriTemplate("vMWareProxyConfiguration");
			var parameters = new NameValueCollection();
			var args = new List<object>
			{
			};
			
			if (DoInMemoryCalls)
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetVMWareProxyConfiguration()");
				var response = ExecuteInMemoryServiceCall<Common.Contracts.Virtualization.VddkApi.VMwareProxyServiceConfiguration>("Replay.Core.Contracts.VSphere.IVSphereManagement", "GetVMWareProxyConfiguration", args);
				webLogger.EndMark(wMarkToken);
				return response;
			}
			else
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetVMWareProxyConfiguration()");
				var response = ExecuteServiceCall<Common.Contracts.Virtualization.VddkApi.VMwareProxyServiceConfiguration>(urlTemplate.BindByName(Uri, parameters), "GET");
				webLogger.EndMark(wMarkToken);
				return response;
			}
		}
        
		/// <summary>
		/// Task twin of GetVMWareProxyConfiguration, with the same route and GET.
		/// </summary>
		public Task<Common.Contracts.Virtualization.VddkApi.VMwareProxyServiceConfiguration> StartGetVMWareProxyConfiguration()
		{
			var urlTemplate = new UriTemplate("vMWareProxyConfiguration");
			var parameters = new NameValueCollection();
			var args = new List<object>
			{
			};
			
			Task<Common.Contracts.Virtualization.VddkApi.VMwareProxyServiceConfiguration> response;			
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetVMWareProxyConfiguration()");
				response = StartExecuteInMemoryServiceCall<Common.Contracts.Virtualization.VddkApi.VMwareProxyServiceConfiguration>("Replay.Core.Contracts.VSphere.IVSphereManagement", "GetVMWareProxyConfiguration", args);
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetVMWareProxyConfiguration()");
				response = StartExecuteServiceCall<Common.Contracts.Virtualization.VddkApi.VMwareProxyServiceConfiguration>(urlTemplate.BindByName(Uri, parameters), "GET");
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}

			return response;
		}

		/// <summary>
		/// ETag-aware read of the proxy configuration. It is HTTP only and timed under the
		/// GetVMWareProxyConfiguration label.
		/// </summary>
		public CachedResponse<Common.Contracts.Virtualization.VddkApi.VMwareProxyServiceConfiguration> CachedGetVMWareProxyConfiguration(string knownETag)
		{
			var urlTemplate = new UriTemplate("vMWareProxyConfiguration");
			var parameters = new NameValueCollection();
			var args = new List<object>
			{
			};
						var webLogger = WebPerformanceLogger.Current;
			string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetVMWareProxyConfiguration()");
			var response = ExecuteServiceCall<Common.Contracts.Virtualization.VddkApi.VMwareProxyServiceConfiguration>(urlTemplate.BindByName(Uri, parameters), "GET", knownETag);
			webLogger.EndMark(wMarkToken);
			return response;
		}
        
		/// <summary>
		/// Task twin of the cached proxy configuration read, returning a task of CachedResponse.
		/// </summary>
		public Task<CachedResponse<Common.Contracts.Virtualization.VddkApi.VMwareProxyServiceConfiguration>> StartCachedGetVMWareProxyConfiguration(string knownETag)
		{
			var urlTemplate = new UriTemplate("vMWareProxyConfiguration");
			var parameters = new NameValueCollection();
			var args = new List<object>
			{
			};
			
			Task<CachedResponse<Common.Contracts.Virtualization.VddkApi.VMwareProxyServiceConfiguration > > response;			
			var performanceLogger = WebPerformanceLogger.Current;
			string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.GetVMWareProxyConfiguration()");
			response = StartExecuteServiceCall<Common.Contracts.Virtualization.VddkApi.VMwareProxyServiceConfiguration>(urlTemplate.BindByName(Uri, parameters), "GET", knownETag);
			response.ContinueWith((t) => performanceLogger.EndMark(tag));
			return response;
		}

		/// <summary>
		/// Writes the proxy configuration with PUT to the same route the reads use, mirroring how
		/// SetVSphereConfiguration pairs with its Get.
		/// </summary>
		public void SetVMWareProxyConfiguration(Common.Contracts.Virtualization.VddkApi.VMwareProxyServiceConfiguration configuration)
		{
			var urlTemplate = new UriTemplate("vMWareProxyConfiguration");
			var parameters = new NameValueCollection();
			var args = new List<object>
			{
				configuration
			};
			
			if (DoInMemoryCalls)
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.SetVMWareProxyConfiguration()");
				 ExecuteInMemoryServiceCall("Replay.Core.Contracts.VSphere.IVSphereManagement", "SetVMWareProxyConfiguration", args);
				webLogger.EndMark(wMarkToken);
			}
			else
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.SetVMWareProxyConfiguration()");
				 ExecuteServiceCall<Common.Contracts.Virtualization.VddkApi.VMwareProxyServiceConfiguration>(urlTemplate.BindByName(Uri, parameters), configuration, "PUT");
				webLogger.EndMark(wMarkToken);
			}
		}
        
		/// <summary>
		/// Task twin of SetVMWareProxyConfiguration, with the same PUT and body.
		/// </summary>
		public Task StartSetVMWareProxyConfiguration(Common.Contracts.Virtualization.VddkApi.VMwareProxyServiceConfiguration configuration)
		{
			var urlTemplate = new UriTemplate("vMWareProxyConfiguration");
			var parameters = new NameValueCollection();
			var args = new List<object>
			{
				configuration
			};
			
			Task response;			
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.SetVMWareProxyConfiguration()");
				response = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.VSphere.IVSphereManagement", "SetVMWareProxyConfiguration", args);
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.SetVMWareProxyConfiguration()");
				response = StartExecuteServiceCall<Common.Contracts.Virtualization.VddkApi.VMwareProxyServiceConfiguration>(urlTemplate.BindByName(Uri, parameters), configuration, "PUT");
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}

			return response;
		}

		/// <summary>
		/// Replaces the protection rules for one ESX server agent with PUT, sending the identifier
		/// in the route and the rules as the body. The rules type is qualified as
		/// Replay.Core.Contracts.Protection because that namespace is not imported here.
		/// </summary>
		public void SetEsxProtectionRules(string esxServerAgentId, Replay.Core.Contracts.Protection.EsxProtectionRules protectionRules)
		{
			var urlTemplate = new UriTemplate("{esxServerAgentId}/esxProtectionRules");
			var parameters = new NameValueCollection();
			parameters.Add("esxServerAgentId", ParameterEncoder.Encode(esxServerAgentId));
			var args = new List<object>
			{
				esxServerAgentId,
				protectionRules
			};
			
			if (DoInMemoryCalls)
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.SetEsxProtectionRules()");
				 ExecuteInMemoryServiceCall("Replay.Core.Contracts.VSphere.IVSphereManagement", "SetEsxProtectionRules", args);
				webLogger.EndMark(wMarkToken);
			}
			else
			{
				var webLogger = WebPerformanceLogger.Current;
				string wMarkToken = webLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				webLogger.StartMark(wMarkToken, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.SetEsxProtectionRules()");
				 ExecuteServiceCall<Replay.Core.Contracts.Protection.EsxProtectionRules>(urlTemplate.BindByName(Uri, parameters), protectionRules, "PUT");
				webLogger.EndMark(wMarkToken);
			}
		}
        
		/// <summary>
		/// Task twin of SetEsxProtectionRules. It keeps the PUT, the identifier in the path and the
		/// in-process argument order of identifier then rules.
		/// </summary>
		public Task StartSetEsxProtectionRules(string esxServerAgentId, Replay.Core.Contracts.Protection.EsxProtectionRules protectionRules)
		{
			var urlTemplate = new UriTemplate("{esxServerAgentId}/esxProtectionRules");
			var parameters = new NameValueCollection();
			parameters.Add("esxServerAgentId", ParameterEncoder.Encode(esxServerAgentId));
			var args = new List<object>
			{
				esxServerAgentId,
				protectionRules
			};
			
			Task response;			
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.SetEsxProtectionRules()");
				response = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.VSphere.IVSphereManagement", "SetEsxProtectionRules", args);
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.VSphere.IVSphereManagement.SetEsxProtectionRules()");
				response = StartExecuteServiceCall<Replay.Core.Contracts.Protection.EsxProtectionRules>(urlTemplate.BindByName(Uri, parameters), protectionRules, "PUT");
				response.ContinueWith((t) => performanceLogger.EndMark(tag));
			}

			return response;
		}
	}
}
