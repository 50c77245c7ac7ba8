/*
 * Exposes the core service's virtual-appliance operations as methods. Each call either dispatches
 * in process or sends an HTTP request under the virtualAppliance/ path, depending on a flag set at
 * construction. Every method follows the same steps: build a UriTemplate plus a
 * NameValueCollection of template values for the HTTP route, build an argument list for the
 * in-process route, open a performance mark, make the call, and close the mark once the call
 * finishes. Each operation has a blocking method and a Task-returning Start method. Each read that
 * returns data over GET also has Cached and StartCached forms, which send a caller-held ETag and
 * always take the HTTP route. The instance state these methods read is the in-memory flag and the
 * client's Uri.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading.Tasks;
using Replay.Common.Contracts.Appliance.Virtual.HypervisorCredentials;
using Replay.Common.Contracts.Appliance.Virtual.StorageLocations;
using Replay.Common.Contracts.Appliance.Virtual.StorageMetadata;
using Replay.Core.Contracts.Appliance.Virtual;
using Replay.Common.Contracts.Virtualization.ESXi;
using Replay.Profiling;
using WCFClientBase;

namespace Replay.Core.Client
{
	/// 
	/// Client for the service (operation contracts) for Virtual Appliance Management
	/// 
	public class VirtualApplianceManagementCoreClient : WCFClientBase.ClientBase, IVirtualApplianceManagementCoreClient
	{
		/// <summary>
		/// The address is resolved relative to uri with standard Uri rules, so a trailing slash on
		/// uri decides the result. A base path ending in /core/ becomes /core/virtualAppliance/,
		/// while one ending in /core without the slash has that last segment replaced, giving
		/// /virtualAppliance/ one level up. The constructor is internal, so instances are created
		/// from inside this assembly.
		/// </summary>
		internal VirtualApplianceManagementCoreClient(IClientAuthentication clientProxy, Uri uri, Boolean doInMemoryCalls, Boolean includeTimestampIntoRequest) : base(clientProxy, new Uri(uri, "virtualAppliance/"))
		{
			// Read at the start of every non-Cached operation. True routes the call through the
			// in-memory helpers with the arguments list. False binds the UriTemplate and sends an
			// HTTP request instead.
			DoInMemoryCalls = doInMemoryCalls;
			// Kept for the base class; none of the operation methods below reads this value.
			IncludeTimestampIntoRequest = includeTimestampIntoRequest;
		}
		
		/// 
		/// Resets connection information
		/// 
		public void ResetConnection()
		{
			// Forwards the client's own Uri to the base overload, so the reset targets the same
			// address that every operation binds its template against.
			base.ResetConnection(Uri);
		}
		
		
		#region IVirtualApplianceManagementCoreClient Members
		
		/// 
		/// Setup the hypervisor account information for this host
		/// 
		public void SetupAccountInformation(HypervisorAccountInformation accountInformation)
		{
			// Route names are relative and joined to the client's Uri by BindByName.
			// StartSetupAccountInformation repeats this exact string, so both must be edited
			// together to keep the blocking and Task forms on one endpoint.
			UriTemplate template = new UriTemplate("setupAccountInformation");
			// Stays empty because this route has no {placeholders}; BindByName still needs a
			// collection to bind from.
			var parameters = new NameValueCollection();
			// Values for the in-process route, in the order they are added; here the single
			// element is the account information object.
			List<object> arguments = new List<object>();
			arguments.Add(accountInformation);
			// Both branches open and close a mark under the same label, so timings from the
			// in-process and HTTP routes are recorded together.
			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				// A fresh Guid string is made only when the current logger is a
				// WebPerformanceLoggerImplementation. It gives StartMark and EndMark a key unique
				// to this call, so overlapping calls keep separate marks. Any other logger type
				// receives String.Empty and no Guid is generated.
				String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.SetupAccountInformation()");
				{
					
                    // The operation is named by contract interface and method name rather than by
                    // route. Renaming the contract method needs a matching edit to this string and
                    // to the marker text above.
                    ExecuteInMemoryServiceCall("Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement", "SetupAccountInformation", arguments);                    
                    
                    // Reached only when the call returns normally; an exception from the call
                    // propagates to the caller before this line runs.
                    performanceLogger.EndMark(tag);
				}
			}
			else
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.SetupAccountInformation()");
				{
					
					// With a body and a single type argument, HypervisorAccountInformation is the
					// type of the POSTed body and no result is read back. The account information
					// travels in the request body, not in the URL.
					ExecuteServiceCall<HypervisorAccountInformation>(template.BindByName(Uri, parameters), accountInformation, "POST");
					

				    performanceLogger.EndMark(tag);
                    
                    
				}
			}
		}

		
		/// 
		/// Setup the hypervisor account information for this host
		/// 
		public Task StartSetupAccountInformation(HypervisorAccountInformation accountInformation)
		{
			// Task form of SetupAccountInformation: same route, same body and same marker label,
			// but the mark is closed from a continuation instead of inline.
			UriTemplate template = new UriTemplate("setupAccountInformation");
			var parameters = new NameValueCollection();
			List<object> arguments = new List<object>();
			arguments.Add(accountInformation);
			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.SetupAccountInformation()");
				{
					
					Task task =  StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement", "SetupAccountInformation", arguments);
					// ContinueWith without options runs whether the task succeeds, faults or is
					// cancelled, so EndMark happens on each outcome, unlike the blocking form. The
					// continuation task itself is not returned, so a caller's own continuations on
					// the returned task may run before or after EndMark.
					task.ContinueWith((t) =>  { performanceLogger.EndMark(tag); });
					return task;
				}
			}
			else
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.SetupAccountInformation()");
				{
					// Same type-argument role as the blocking overload: it names the body type,
					// and the returned Task carries no result.
					Task task = StartExecuteServiceCall<HypervisorAccountInformation>(template.BindByName(Uri, parameters), accountInformation, "POST");
                    task.ContinueWith((t) =>  { performanceLogger.EndMark(tag); });
					return task;
					
				}
			}
		}
		
		
		/// 
		/// Returns the hypervisor account information for this host
		/// 
		public HypervisorAccountInformation GetHypervisorAccountInformation()
		{
			// A read with no placeholders. The same route string appears in the Start, Cached and
			// StartCached forms, so all four must change together.
			UriTemplate template = new UriTemplate("hypervisoraccountinformation");
			var parameters = new NameValueCollection();
			// Left empty because this operation passes no values, on either route.
			List<object> arguments = new List<object>();
			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.GetHypervisorAccountInformation()");
				{
					// Here the type argument is the result type of the in-process call, returned
					// directly to the caller.
					HypervisorAccountInformation result = ExecuteInMemoryServiceCall<HypervisorAccountInformation>("Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement", "GetHypervisorAccountInformation", arguments);
					performanceLogger.EndMark(tag);
					return result;
				}
			}
			else
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.GetHypervisorAccountInformation()");
				{
					
					// With GET and no body, the single type argument names the response type, the
					// opposite role from the POST overload used in SetupAccountInformation.
					HypervisorAccountInformation result = ExecuteServiceCall<HypervisorAccountInformation>(template.BindByName(Uri, parameters), "GET");
					// EndMark runs before return, so the recorded span covers the call only and
					// not the caller's later use of the result.
					performanceLogger.EndMark(tag);
                    
                    return result;
				}
			}
		}
		
		/// 
		/// Returns the hypervisor account information for this host
		/// 
		public Task<HypervisorAccountInformation> StartGetHypervisorAccountInformation()
		{
			// Task form of GetHypervisorAccountInformation. The result flows through
			// Task<HypervisorAccountInformation>, and the mark is closed by a continuation instead
			// of before return.
			UriTemplate template = new UriTemplate("hypervisoraccountinformation");
			var parameters = new NameValueCollection();
			List<object> arguments = new List<object>();
			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.GetHypervisorAccountInformation()");
				{
					Task<HypervisorAccountInformation> task =  StartExecuteInMemoryServiceCall<HypervisorAccountInformation>("Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement", "GetHypervisorAccountInformation", arguments);
					// The continuation's own Task is discarded. Callers await the original task,
					// which yields the result whether or not EndMark has run yet.
					task.ContinueWith((t) =>  { performanceLogger.EndMark(tag); });
					return task;
				}
			}
			else
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.GetHypervisorAccountInformation()");
				{
					Task<HypervisorAccountInformation> task = StartExecuteServiceCall<HypervisorAccountInformation>(template.BindByName(Uri, parameters), "GET");
                    task.ContinueWith((t) =>  { performanceLogger.EndMark(tag); });
					return task;
					
				}
			}
		}
		
		/// 
		/// Returns the hypervisor account information for this host
		/// 
		public CachedResponse<HypervisorAccountInformation> CachedGetHypervisorAccountInformation(String knownETag)
		{
			// This cached read has no DoInMemoryCalls branch, so it always goes over HTTP, even
			// when the client is set for in-process calls.
			UriTemplate template = new UriTemplate("hypervisoraccountinformation");
			var parameters = new NameValueCollection();
			List<object> arguments = new List<object>();
			WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
			String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
			// Uses the same marker label as the uncached read, so cached and uncached timings for
			// this operation are recorded under one name.
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.GetHypervisorAccountInformation()");
			{
				// knownETag goes to the helper along with the GET. The reply comes back wrapped in
				// CachedResponse<HypervisorAccountInformation> rather than as the bare type, so
				// callers read the payload through the wrapper.
				CachedResponse<HypervisorAccountInformation> result = ExecuteServiceCall<HypervisorAccountInformation>(template.BindByName(Uri, parameters), "GET", knownETag);
				performanceLogger.EndMark(tag);
                
                return result;
			}
		}
		
		/// 
		/// Returns the hypervisor account information for this host
		/// 
		public Task<CachedResponse<HypervisorAccountInformation>> StartCachedGetHypervisorAccountInformation(String knownETag)
		{
			// Task form of the cached read. Like CachedGetHypervisorAccountInformation, it never
			// takes the in-process route, whatever the flag says.
			UriTemplate template = new UriTemplate("hypervisoraccountinformation");
			var parameters = new NameValueCollection();
			List<object> arguments = new List<object>();
			WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
			String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.GetHypervisorAccountInformation()");
			{
				Task<CachedResponse<HypervisorAccountInformation>> task = StartExecuteServiceCall<HypervisorAccountInformation>(template.BindByName(Uri, parameters), "GET", knownETag);
                // EndMark runs after the wrapped response task completes in any state; the caller
                // receives the original task, not this continuation.
                task.ContinueWith((t) =>  { performanceLogger.EndMark(tag); });
				return task;
				
			}
		}
		
		
		/// 
		/// Gets the virtual appliance storage information summary.
		/// 
		public VirtualApplianceDisksInformationSummary GetVirtualApplianceDisksSummary()
		{
			// The route string getVirtualApplianceDisksSummary is mixed-case and differs from the
			// plain noun routes used elsewhere. It must be copied exactly, since the four
			// disk-summary methods each carry their own copy.
			UriTemplate template = new UriTemplate("getVirtualApplianceDisksSummary");
			var parameters = new NameValueCollection();
			List<object> arguments = new List<object>();
			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.GetVirtualApplianceDisksSummary()");
				{
					// The in-process branch returns VirtualApplianceDisksInformationSummary
					// through the type argument, with an empty argument list.
					VirtualApplianceDisksInformationSummary result = ExecuteInMemoryServiceCall<VirtualApplianceDisksInformationSummary>("Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement", "GetVirtualApplianceDisksSummary", arguments);
					performanceLogger.EndMark(tag);
					return result;
				}
			}
			else
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.GetVirtualApplianceDisksSummary()");
				{
					
					// The HTTP branch reads the same summary type from a GET. Both branches
					// therefore hand the caller one type, whichever route the flag selects.
					VirtualApplianceDisksInformationSummary result = ExecuteServiceCall<VirtualApplianceDisksInformationSummary>(template.BindByName(Uri, parameters), "GET");
					performanceLogger.EndMark(tag);
                    
                    return result;
				}
			}
		}
		
		/// 
		/// Gets the virtual appliance storage information summary.
		/// 
		public Task<VirtualApplianceDisksInformationSummary> StartGetVirtualApplianceDisksSummary()
		{
			// Task form of GetVirtualApplianceDisksSummary, with the same route, the same marker
			// label and the same branch on DoInMemoryCalls.
			UriTemplate template = new UriTemplate("getVirtualApplianceDisksSummary");
			var parameters = new NameValueCollection();
			List<object> arguments = new List<object>();
			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.GetVirtualApplianceDisksSummary()");
				{
					// The in-process Task form uses the generic StartExecuteInMemoryServiceCall,
					// so the summary arrives as the task's result.
					Task<VirtualApplianceDisksInformationSummary> task =  StartExecuteInMemoryServiceCall<VirtualApplianceDisksInformationSummary>("Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement", "GetVirtualApplianceDisksSummary", arguments);
					task.ContinueWith((t) =>  { performanceLogger.EndMark(tag); });
					return task;
				}
			}
			else
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.GetVirtualApplianceDisksSummary()");
				{
					// Over HTTP the task resolves to the summary read from the GET; EndMark is
					// attached below without changing what the task returns.
					Task<VirtualApplianceDisksInformationSummary> task = StartExecuteServiceCall<VirtualApplianceDisksInformationSummary>(template.BindByName(Uri, parameters), "GET");
                    task.ContinueWith((t) =>  { performanceLogger.EndMark(tag); });
					return task;
					
				}
			}
		}
		
		/// 
		/// Gets the virtual appliance storage information summary.
		/// 
		public CachedResponse<VirtualApplianceDisksInformationSummary> CachedGetVirtualApplianceDisksSummary(String knownETag)
		{
			// Cached disk-summary read. It always uses HTTP and carries the caller's ETag, so it
			// ignores DoInMemoryCalls.
			UriTemplate template = new UriTemplate("getVirtualApplianceDisksSummary");
			var parameters = new NameValueCollection();
			List<object> arguments = new List<object>();
			WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
			String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.GetVirtualApplianceDisksSummary()");
			{
				// The response is wrapped in
				// CachedResponse<VirtualApplianceDisksInformationSummary>; pass the ETag that the
				// caller holds from an earlier reply for this same route.
				CachedResponse<VirtualApplianceDisksInformationSummary> result = ExecuteServiceCall<VirtualApplianceDisksInformationSummary>(template.BindByName(Uri, parameters), "GET", knownETag);
				performanceLogger.EndMark(tag);
                
                return result;
			}
		}
		
		/// 
		/// Gets the virtual appliance storage information summary.
		/// 
		public Task<CachedResponse<VirtualApplianceDisksInformationSummary>> StartCachedGetVirtualApplianceDisksSummary(String knownETag)
		{
			// Task form of the cached disk-summary read; it also always uses HTTP.
			UriTemplate template = new UriTemplate("getVirtualApplianceDisksSummary");
			var parameters = new NameValueCollection();
			List<object> arguments = new List<object>();
			WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
			String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.GetVirtualApplianceDisksSummary()");
			{
				// The returned task yields the CachedResponse wrapper; the marker is closed by the
				// continuation attached on the next line.
				Task<CachedResponse<VirtualApplianceDisksInformationSummary>> task = StartExecuteServiceCall<VirtualApplianceDisksInformationSummary>(template.BindByName(Uri, parameters), "GET", knownETag);
                task.ContinueWith((t) =>  { performanceLogger.EndMark(tag); });
				return task;
				
			}
		}
		
		
		/// 
		/// Retrieves the storage locations available to the virtual appliance.
		/// 
		public VirtualApplianceStorageLocationsCollection GetAvailableStorageLocations()
		{
			// Storage locations are read from a route with no placeholders and no arguments, so
			// both branches pass empty collections.
			UriTemplate template = new UriTemplate("storagelocations");
			var parameters = new NameValueCollection();
			List<object> arguments = new List<object>();
			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.GetAvailableStorageLocations()");
				{
					// In the in-process branch, the collection type is given as the type argument
					// and returned directly.
					VirtualApplianceStorageLocationsCollection result = ExecuteInMemoryServiceCall<VirtualApplianceStorageLocationsCollection>("Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement", "GetAvailableStorageLocations", arguments);
					performanceLogger.EndMark(tag);
					return result;
				}
			}
			else
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.GetAvailableStorageLocations()");
				{
					
					// In the HTTP branch, the same collection type is read from a GET on
					// storagelocations.
					VirtualApplianceStorageLocationsCollection result = ExecuteServiceCall<VirtualApplianceStorageLocationsCollection>(template.BindByName(Uri, parameters), "GET");
					performanceLogger.EndMark(tag);
                    
                    return result;
				}
			}
		}
		
		/// 
		/// Retrieves the storage locations available to the virtual appliance.
		/// 
		public Task<VirtualApplianceStorageLocationsCollection> StartGetAvailableStorageLocations()
		{
			// Task form of GetAvailableStorageLocations, branching on DoInMemoryCalls exactly as
			// the blocking form does.
			UriTemplate template = new UriTemplate("storagelocations");
			var parameters = new NameValueCollection();
			List<object> arguments = new List<object>();
			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.GetAvailableStorageLocations()");
				{
					// The task resolves to the storage-location collection; the mark is closed
					// when it completes in any state.
					Task<VirtualApplianceStorageLocationsCollection> task =  StartExecuteInMemoryServiceCall<VirtualApplianceStorageLocationsCollection>("Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement", "GetAvailableStorageLocations", arguments);
					task.ContinueWith((t) =>  { performanceLogger.EndMark(tag); });
					return task;
				}
			}
			else
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.GetAvailableStorageLocations()");
				{
					// The HTTP Task form binds the same route and reads the same collection type.
					Task<VirtualApplianceStorageLocationsCollection> task = StartExecuteServiceCall<VirtualApplianceStorageLocationsCollection>(template.BindByName(Uri, parameters), "GET");
                    task.ContinueWith((t) =>  { performanceLogger.EndMark(tag); });
					return task;
					
				}
			}
		}
		
		/// 
		/// Retrieves the storage locations available to the virtual appliance.
		/// 
		public CachedResponse<VirtualApplianceStorageLocationsCollection> CachedGetAvailableStorageLocations(String knownETag)
		{
			// Cached storage-location read. It always goes over HTTP with the ETag and never
			// consults DoInMemoryCalls.
			UriTemplate template = new UriTemplate("storagelocations");
			var parameters = new NameValueCollection();
			List<object> arguments = new List<object>();
			WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
			String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.GetAvailableStorageLocations()");
			{
				// The collection arrives inside a CachedResponse wrapper rather than bare, unlike
				// GetAvailableStorageLocations.
				CachedResponse<VirtualApplianceStorageLocationsCollection> result = ExecuteServiceCall<VirtualApplianceStorageLocationsCollection>(template.BindByName(Uri, parameters), "GET", knownETag);
				performanceLogger.EndMark(tag);
                
                return result;
			}
		}
		
		/// 
		/// Retrieves the storage locations available to the virtual appliance.
		/// 
		public Task<CachedResponse<VirtualApplianceStorageLocationsCollection>> StartCachedGetAvailableStorageLocations(String knownETag)
		{
			// Task form of the cached storage-location read; the same HTTP-only rule applies.
			UriTemplate template = new UriTemplate("storagelocations");
			var parameters = new NameValueCollection();
			List<object> arguments = new List<object>();
			WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
			String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.GetAvailableStorageLocations()");
			{
				// The task yields CachedResponse<VirtualApplianceStorageLocationsCollection>;
				// EndMark follows in a continuation.
				Task<CachedResponse<VirtualApplianceStorageLocationsCollection>> task = StartExecuteServiceCall<VirtualApplianceStorageLocationsCollection>(template.BindByName(Uri, parameters), "GET", knownETag);
                task.ContinueWith((t) =>  { performanceLogger.EndMark(tag); });
				return task;
				
			}
		}
		
		
		/// 
		/// Request the addition of a storage location.
		/// 
		public Guid AddStorageLocation(VirtualApplianceStorageLocationBase storageLocation)
		{
			// Sends a storage location object and returns a Guid from the service. The in-process
			// route receives the same object as its single argument.
			UriTemplate template = new UriTemplate("addstoragelocation");
			var parameters = new NameValueCollection();
			List<object> arguments = new List<object>();
			arguments.Add(storageLocation);
			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.AddStorageLocation()");
				{
					// The in-process call returns the Guid through its type argument.
					Guid result = ExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement", "AddStorageLocation", arguments);
					performanceLogger.EndMark(tag);
					return result;
				}
			}
			else
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.AddStorageLocation()");
				{
					
					// There are two type arguments: the first, Guid, is the result read back, and
					// the second is the POSTed body type. The body is declared as
					// VirtualApplianceStorageLocationBase, so any location object is passed as
					// that base type. Compare UpdateStorageLocation, which posts the same body
					// type but reads no result.
					Guid result = ExecuteServiceCall<Guid, VirtualApplianceStorageLocationBase>(template.BindByName(Uri, parameters), storageLocation, "POST");
					performanceLogger.EndMark(tag);
                    
                    return result;
				}
			}
		}

		
		/// 
		/// Request the addition of a storage location.
		/// 
		public Task<Guid> StartAddStorageLocation(VirtualApplianceStorageLocationBase storageLocation)
		{
			// Task form of AddStorageLocation. The Guid arrives as the task's result once the call
			// completes.
			UriTemplate template = new UriTemplate("addstoragelocation");
			var parameters = new NameValueCollection();
			List<object> arguments = new List<object>();
			arguments.Add(storageLocation);
			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.AddStorageLocation()");
				{
					// In-process Task form; the generic parameter makes the task yield the Guid.
					Task<Guid> task =  StartExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement", "AddStorageLocation", arguments);
					task.ContinueWith((t) =>  { performanceLogger.EndMark(tag); });
					return task;
				}
			}
			else
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.AddStorageLocation()");
				{
					// Same <result, body> ordering as the blocking overload: Guid first, then
					// VirtualApplianceStorageLocationBase.
					Task<Guid> task = StartExecuteServiceCall<Guid, VirtualApplianceStorageLocationBase>(template.BindByName(Uri, parameters), storageLocation, "POST");
                    task.ContinueWith((t) =>  { performanceLogger.EndMark(tag); });
					return task;
					
				}
			}
		}
		
		
		/// 
		/// Updates a storage location.
		/// 
		public void UpdateStorageLocation(VirtualApplianceStorageLocationBase storageLocation)
		{
			// Posts to updatestoragelocation, a separate route from addstoragelocation, with the
			// same body type. No result is read back on either route.
			UriTemplate template = new UriTemplate("updatestoragelocation");
			var parameters = new NameValueCollection();
			List<object> arguments = new List<object>();
			arguments.Add(storageLocation);
			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.UpdateStorageLocation()");
				{
					
                    // The non-generic in-memory helper is used because the operation returns
                    // nothing.
                    ExecuteInMemoryServiceCall("Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement", "UpdateStorageLocation", arguments);                    
                    
                    performanceLogger.EndMark(tag);
				}
			}
			else
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.UpdateStorageLocation()");
				{
					
					// A single type argument with a body, so VirtualApplianceStorageLocationBase
					// is the body type and nothing is returned.
					ExecuteServiceCall<VirtualApplianceStorageLocationBase>(template.BindByName(Uri, parameters), storageLocation, "POST");

				    performanceLogger.EndMark(tag);
                    
                    
				}
			}
		}

		
		/// 
		/// Updates a storage location.
		/// 
		public Task StartUpdateStorageLocation(VirtualApplianceStorageLocationBase storageLocation)
		{
			// Task form of UpdateStorageLocation. The returned Task has no result and completes
			// when the update call does.
			UriTemplate template = new UriTemplate("updatestoragelocation");
			var parameters = new NameValueCollection();
			List<object> arguments = new List<object>();
			arguments.Add(storageLocation);
			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.UpdateStorageLocation()");
				{
					
					// The non-generic Start helper is used because no value comes back.
					Task task =  StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement", "UpdateStorageLocation", arguments);
					task.ContinueWith((t) =>  { performanceLogger.EndMark(tag); });
					return task;
				}
			}
			else
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.UpdateStorageLocation()");
				{
					// The HTTP Task form posts the same body to the same route as the blocking
					// version.
					Task task = StartExecuteServiceCall<VirtualApplianceStorageLocationBase>(template.BindByName(Uri, parameters), storageLocation, "POST");
                    task.ContinueWith((t) =>  { performanceLogger.EndMark(tag); });
					return task;
					
				}
			}
		}
		
        /// 
		/// Deletes a storage location
		/// 
		public void DeleteStorageLocation(string storageLocationId)
		{
			// The id travels as the POST body, not as a {placeholder}, so the route has no
			// variables and the parameters collection stays empty.
			UriTemplate template = new UriTemplate("deletestoragelocation");
			var parameters = new NameValueCollection();
			List<object> arguments = new List<object>();
			// The raw id string goes to the in-process route; the HTTP route sends the same string
			// as the body.
			arguments.Add(storageLocationId);
			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.DeleteStorageLocation()");
				{
					
                    // Non-generic in-process call: the delete returns nothing to the caller.
                    ExecuteInMemoryServiceCall("Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement", "DeleteStorageLocation", arguments);                    
                    
                    performanceLogger.EndMark(tag);
				}
			}
			else
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.DeleteStorageLocation()");
				{
					
					// Here string is the body type; no result is read back from the POST.
					ExecuteServiceCall<string>(template.BindByName(Uri, parameters), storageLocationId, "POST");
					

				    performanceLogger.EndMark(tag);
                    
                    
				}
			}
		}

        /// 
		/// Deletes a storage location
		/// 
		public Task StartDeleteStorageLocation(string storageLocationId)
		{
			// Task form of DeleteStorageLocation, using the same route, the same body and the same
			// marker label.
			UriTemplate template = new UriTemplate("deletestoragelocation");
			var parameters = new NameValueCollection();
			List<object> arguments = new List<object>();
			arguments.Add(storageLocationId);
			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.DeleteStorageLocation()");
				{
					
					// The task completes when the in-process delete does; EndMark is attached to
					// it below.
					Task task =  StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement", "DeleteStorageLocation", arguments);
					task.ContinueWith((t) =>  { performanceLogger.EndMark(tag); });
					return task;
				}
			}
			else
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.DeleteStorageLocation()");
				{
					// The HTTP Task form posts the id string as the body, as in the blocking form.
					Task task = StartExecuteServiceCall<string>(template.BindByName(Uri, parameters), storageLocationId, "POST");
                    task.ContinueWith((t) =>  { performanceLogger.EndMark(tag); });
					return task;
					
				}
			}
		}

		/// 
		/// Gets the total physical space available for the storage location. This method makes a new synchronous disk query.
		/// 
		/// The is the storage location identifier for which the Total Physical Space Avaialble should be retrieved. This must be taken from vaStorageVolumeInfo.InternalStorageLocationId.
		/// 
		/// Total physical space of the underlying storage location in bytes.
		/// 
		public ulong GetTotalPhysicalSpaceAvailableForStorageLocation(String storageLocationId)
		{
			// Unlike the other reads here, this one is sent as POST with the id as the body, and
			// it has no Cached form. Its route sits under provisioning/, as does the
			// metadata-update route further down.
			UriTemplate template = new UriTemplate("provisioning/totalphysicalavailable");
			var parameters = new NameValueCollection();
			List<object> arguments = new List<object>();
			// storageLocationId is the only value, passed to the in-process route as given.
			arguments.Add(storageLocationId);
			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.GetTotalPhysicalSpaceAvailableForStorageLocation()");
				{
					// The result is a ulong byte count, so it ranges from 0 to 2^64−1 and is never
					// negative. For example, 2199023255552 is 2^41 bytes, which is 2 TiB.
					ulong result = ExecuteInMemoryServiceCall<ulong>("Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement", "GetTotalPhysicalSpaceAvailableForStorageLocation", arguments);
					performanceLogger.EndMark(tag);
					return result;
				}
			}
			else
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.GetTotalPhysicalSpaceAvailableForStorageLocation()");
				{
					
					// ExecuteServiceCall<ulong, string>: ulong is the result and string is the
					// body. This is the same <result, body> ordering as AddStorageLocation's
					// <Guid, VirtualApplianceStorageLocationBase>.
					ulong result = ExecuteServiceCall<ulong, string>(template.BindByName(Uri, parameters), storageLocationId, "POST");
					performanceLogger.EndMark(tag);
                    
                    return result;
				}
			}
		}

		/// 
		/// Gets the total physical space available for the storage location. This method makes a new synchronous disk query.
		/// 
		/// The is the storage location identifier for which the Total Physical Space Avaialble should be retrieved. This must be taken from vaStorageVolumeInfo.InternalStorageLocationId.
		/// 
		/// Total physical space of the underlying storage location in bytes.
		/// 
		public Task<ulong> StartGetTotalPhysicalSpaceAvailableForStorageLocation(String storageLocationId)
		{
			// Task form of the total-space query. The byte count arrives as Task<ulong>, and the
			// request is still a POST with the id as body.
			UriTemplate template = new UriTemplate("provisioning/totalphysicalavailable");
			var parameters = new NameValueCollection();
			List<object> arguments = new List<object>();
			arguments.Add(storageLocationId);
			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.GetTotalPhysicalSpaceAvailableForStorageLocation()");
				{
					// The in-process Task form returns the ulong count through its type argument.
					Task<ulong> task =  StartExecuteInMemoryServiceCall<ulong>("Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement", "GetTotalPhysicalSpaceAvailableForStorageLocation", arguments);
					task.ContinueWith((t) =>  { performanceLogger.EndMark(tag); });
					return task;
				}
			}
			else
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.GetTotalPhysicalSpaceAvailableForStorageLocation()");
				{
					// The HTTP Task form uses the same <ulong, string> ordering and POST method as
					// the blocking call.
					Task<ulong> task = StartExecuteServiceCall<ulong, string>(template.BindByName(Uri, parameters), storageLocationId, "POST");
                    task.ContinueWith((t) =>  { performanceLogger.EndMark(tag); });
					return task;
					
				}
			}
		}

		
		/// 
		/// Get the Virtual Appliance Volumes
		/// 
		public VirtualApplianceStorageVolumeCollection GetApplianceVolumes()
		{
			// Same leading segment as the by-repository route but with no id segment. The two
			// templates bind to different addresses, so this call is not filtered by repository.
			UriTemplate template = new UriTemplate("appliancevolumes");
			var parameters = new NameValueCollection();
			List<object> arguments = new List<object>();
			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.GetApplianceVolumes()");
				{
					// The in-process call returns the volume collection with an empty argument
					// list.
					VirtualApplianceStorageVolumeCollection result = ExecuteInMemoryServiceCall<VirtualApplianceStorageVolumeCollection>("Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement", "GetApplianceVolumes", arguments);
					performanceLogger.EndMark(tag);
					return result;
				}
			}
			else
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.GetApplianceVolumes()");
				{
					
					// The HTTP branch reads VirtualApplianceStorageVolumeCollection from a GET on
					// appliancevolumes.
					VirtualApplianceStorageVolumeCollection result = ExecuteServiceCall<VirtualApplianceStorageVolumeCollection>(template.BindByName(Uri, parameters), "GET");
					performanceLogger.EndMark(tag);
                    
                    return result;
				}
			}
		}
		
		/// 
		/// Get the Virtual Appliance Volumes
		/// 
		public Task<VirtualApplianceStorageVolumeCollection> StartGetApplianceVolumes()
		{
			// Task form of GetApplianceVolumes, with the same route and the same branch on
			// DoInMemoryCalls.
			UriTemplate template = new UriTemplate("appliancevolumes");
			var parameters = new NameValueCollection();
			List<object> arguments = new List<object>();
			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.GetApplianceVolumes()");
				{
					// The task's result is the in-process volume collection.
					Task<VirtualApplianceStorageVolumeCollection> task =  StartExecuteInMemoryServiceCall<VirtualApplianceStorageVolumeCollection>("Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement", "GetApplianceVolumes", arguments);
					task.ContinueWith((t) =>  { performanceLogger.EndMark(tag); });
					return task;
				}
			}
			else
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.GetApplianceVolumes()");
				{
					// The HTTP Task form; EndMark follows on completion in any state.
					Task<VirtualApplianceStorageVolumeCollection> task = StartExecuteServiceCall<VirtualApplianceStorageVolumeCollection>(template.BindByName(Uri, parameters), "GET");
                    task.ContinueWith((t) =>  { performanceLogger.EndMark(tag); });
					return task;
					
				}
			}
		}
		
		/// 
		/// Get the Virtual Appliance Volumes
		/// 
		public CachedResponse<VirtualApplianceStorageVolumeCollection> CachedGetApplianceVolumes(String knownETag)
		{
			// Cached volume read, HTTP only, carrying the caller's ETag.
			UriTemplate template = new UriTemplate("appliancevolumes");
			var parameters = new NameValueCollection();
			List<object> arguments = new List<object>();
			WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
			String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.GetApplianceVolumes()");
			{
				// The volume collection comes back inside CachedResponse, not bare.
				CachedResponse<VirtualApplianceStorageVolumeCollection> result = ExecuteServiceCall<VirtualApplianceStorageVolumeCollection>(template.BindByName(Uri, parameters), "GET", knownETag);
				performanceLogger.EndMark(tag);
                
                return result;
			}
		}
		
		/// 
		/// Get the Virtual Appliance Volumes
		/// 
		public Task<CachedResponse<VirtualApplianceStorageVolumeCollection>> StartCachedGetApplianceVolumes(String knownETag)
		{
			// Task form of the cached volume read; it never branches to the in-process route.
			UriTemplate template = new UriTemplate("appliancevolumes");
			var parameters = new NameValueCollection();
			List<object> arguments = new List<object>();
			WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
			String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.GetApplianceVolumes()");
			{
				// The task yields the CachedResponse wrapper for appliancevolumes.
				Task<CachedResponse<VirtualApplianceStorageVolumeCollection>> task = StartExecuteServiceCall<VirtualApplianceStorageVolumeCollection>(template.BindByName(Uri, parameters), "GET", knownETag);
                task.ContinueWith((t) =>  { performanceLogger.EndMark(tag); });
				return task;
				
			}
		}
		
		
		/// 
		/// Get the Virtual Appliance Volumes for a specific Repository
		/// 
		public VirtualApplianceStorageVolumeCollection GetApplianceVolumesByRepository(String repositoryId)
		{
			// {repositoryId} is a template variable. BindByName fills it from the parameters
			// collection by name, so the key added below must match it exactly, including case.
			UriTemplate template = new UriTemplate("appliancevolumes/{repositoryId}");
			var parameters = new NameValueCollection();
			// The HTTP route receives ParameterEncoder.Encode(repositoryId), while the in-process
			// list below gets the raw string, so the two routes see different text for one call.
			// For an id R, the bound address ends with appliancevolumes/ followed by the encoded
			// R.
			parameters.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
			List<object> arguments = new List<object>();
			// The raw repositoryId is the in-process call's single argument.
			arguments.Add(repositoryId);
			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.GetApplianceVolumesByRepository()");
				{
					// In-process result for one repository, of the same collection type as
					// GetApplianceVolumes.
					VirtualApplianceStorageVolumeCollection result = ExecuteInMemoryServiceCall<VirtualApplianceStorageVolumeCollection>("Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement", "GetApplianceVolumesByRepository", arguments);
					performanceLogger.EndMark(tag);
					return result;
				}
			}
			else
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.GetApplianceVolumesByRepository()");
				{
					
					// The GET goes to the bound per-repository address. No body is sent, because
					// the id is in the path.
					VirtualApplianceStorageVolumeCollection result = ExecuteServiceCall<VirtualApplianceStorageVolumeCollection>(template.BindByName(Uri, parameters), "GET");
					performanceLogger.EndMark(tag);
                    
                    return result;
				}
			}
		}
		
		/// 
		/// Get the Virtual Appliance Volumes for a specific Repository
		/// 
		public Task<VirtualApplianceStorageVolumeCollection> StartGetApplianceVolumesByRepository(String repositoryId)
		{
			// Task form of GetApplianceVolumesByRepository; it fills the template variable and the
			// argument list the same way.
			UriTemplate template = new UriTemplate("appliancevolumes/{repositoryId}");
			var parameters = new NameValueCollection();
			// Same encoded placeholder value as the blocking form; the key must match
			// {repositoryId}.
			parameters.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
			List<object> arguments = new List<object>();
			arguments.Add(repositoryId);
			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.GetApplianceVolumesByRepository()");
				{
					// The task resolves to the in-process volume collection for the given
					// repository.
					Task<VirtualApplianceStorageVolumeCollection> task =  StartExecuteInMemoryServiceCall<VirtualApplianceStorageVolumeCollection>("Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement", "GetApplianceVolumesByRepository", arguments);
					task.ContinueWith((t) =>  { performanceLogger.EndMark(tag); });
					return task;
				}
			}
			else
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.GetApplianceVolumesByRepository()");
				{
					// The HTTP Task form sends a GET to the address bound with the encoded id.
					Task<VirtualApplianceStorageVolumeCollection> task = StartExecuteServiceCall<VirtualApplianceStorageVolumeCollection>(template.BindByName(Uri, parameters), "GET");
                    task.ContinueWith((t) =>  { performanceLogger.EndMark(tag); });
					return task;
					
				}
			}
		}
		
		/// 
		/// Get the Virtual Appliance Volumes for a specific Repository
		/// 
		public CachedResponse<VirtualApplianceStorageVolumeCollection> CachedGetApplianceVolumesByRepository(String repositoryId, String knownETag)
		{
			// Cached per-repository read. The id builds the path and the ETag goes to the helper,
			// and this form always uses HTTP.
			UriTemplate template = new UriTemplate("appliancevolumes/{repositoryId}");
			var parameters = new NameValueCollection();
			// The placeholder is still filled here, because the cached form binds the same
			// {repositoryId} template.
			parameters.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
			List<object> arguments = new List<object>();
			arguments.Add(repositoryId);
			WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
			String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.GetApplianceVolumesByRepository()");
			{
				// The reply is wrapped in CachedResponse for the address bound to this repository
				// id.
				CachedResponse<VirtualApplianceStorageVolumeCollection> result = ExecuteServiceCall<VirtualApplianceStorageVolumeCollection>(template.BindByName(Uri, parameters), "GET", knownETag);
				performanceLogger.EndMark(tag);
                
                return result;
			}
		}
		
		/// 
		/// Get the Virtual Appliance Volumes for a specific Repository
		/// 
		public Task<CachedResponse<VirtualApplianceStorageVolumeCollection>> StartCachedGetApplianceVolumesByRepository(String repositoryId, String knownETag)
		{
			// Task form of the cached per-repository read; it needs both the id and the ETag on
			// each call.
			UriTemplate template = new UriTemplate("appliancevolumes/{repositoryId}");
			var parameters = new NameValueCollection();
			parameters.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
			List<object> arguments = new List<object>();
			arguments.Add(repositoryId);
			WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
			String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.GetApplianceVolumesByRepository()");
			{
				// The task yields the wrapped per-repository volume collection; EndMark follows in
				// the continuation.
				Task<CachedResponse<VirtualApplianceStorageVolumeCollection>> task = StartExecuteServiceCall<VirtualApplianceStorageVolumeCollection>(template.BindByName(Uri, parameters), "GET", knownETag);
                task.ContinueWith((t) =>  { performanceLogger.EndMark(tag); });
				return task;
				
			}
		}

		/// 
		/// This manually forces an Update check.
		/// 
		public void ForceApplianceStorageMetadataUpdate()
		{
			// Sends a GET with neither body nor result type, so the call only triggers work and
			// returns nothing.
			UriTemplate template = new UriTemplate("provisioning/forceApplianceStorageMetadataUpdate");
			var parameters = new NameValueCollection();
			List<object> arguments = new List<object>();
			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.ForceApplianceStorageMetadataUpdate()");
				{
					
                    // The non-generic in-process call has no arguments and returns nothing.
                    ExecuteInMemoryServiceCall("Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement", "ForceApplianceStorageMetadataUpdate", arguments);                    
                    
                    performanceLogger.EndMark(tag);
				}
			}
			else
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.ForceApplianceStorageMetadataUpdate()");
				{
					
					// Non-generic ExecuteServiceCall: there are no type arguments because nothing
					// is sent or read back.
					ExecuteServiceCall(template.BindByName(Uri, parameters), "GET");
					

				    performanceLogger.EndMark(tag);
                    
                    
				}
			}
		}

		
		/// 
		/// This manually forces an Update check.
		/// 
		public Task StartForceApplianceStorageMetadataUpdate()
		{
			// Task form of ForceApplianceStorageMetadataUpdate. The returned Task has no result
			// and completes when the trigger call does.
			UriTemplate template = new UriTemplate("provisioning/forceApplianceStorageMetadataUpdate");
			var parameters = new NameValueCollection();
			List<object> arguments = new List<object>();
			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.ForceApplianceStorageMetadataUpdate()");
				{
					
					// The in-process Task form uses the non-generic helper with an empty argument
					// list.
					Task task =  StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement", "ForceApplianceStorageMetadataUpdate", arguments);
					task.ContinueWith((t) =>  { performanceLogger.EndMark(tag); });
					return task;
				}
			}
			else
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.ForceApplianceStorageMetadataUpdate()");
				{
					// The HTTP Task form is a bare GET on the same provisioning route.
					Task task = StartExecuteServiceCall(template.BindByName(Uri, parameters), "GET");
                    task.ContinueWith((t) =>  { performanceLogger.EndMark(tag); });
					return task;
					
				}
			}
		}
		
		/// 
		/// Gets the datastores that are reachable by this appliance.
		/// 
		public EsxDatastoreSummaryCollection GetDatastoresReachableByThisAppliance()
		{
			// Lists datastores through a route with no placeholders, returning
			// EsxDatastoreSummaryCollection from the ESXi contract namespace.
			UriTemplate template = new UriTemplate("reachabledatastores");
			var parameters = new NameValueCollection();
			List<object> arguments = new List<object>();
			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.GetDatastoresReachableByThisAppliance()");
				{
					// The in-process call returns the datastore collection directly.
					EsxDatastoreSummaryCollection result = ExecuteInMemoryServiceCall<EsxDatastoreSummaryCollection>("Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement", "GetDatastoresReachableByThisAppliance", arguments);
					performanceLogger.EndMark(tag);
					return result;
				}
			}
			else
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.GetDatastoresReachableByThisAppliance()");
				{
					
					// The HTTP branch reads the same collection type from a GET on
					// reachabledatastores.
					EsxDatastoreSummaryCollection result = ExecuteServiceCall<EsxDatastoreSummaryCollection>(template.BindByName(Uri, parameters), "GET");
					performanceLogger.EndMark(tag);
                    
                    return result;
				}
			}
		}
		
		/// 
		/// Gets the datastores that are reachable by this appliance.
		/// 
		public Task<EsxDatastoreSummaryCollection> StartGetDatastoresReachableByThisAppliance()
		{
			// Task form of GetDatastoresReachableByThisAppliance, branching on DoInMemoryCalls
			// exactly as the blocking form does.
			UriTemplate template = new UriTemplate("reachabledatastores");
			var parameters = new NameValueCollection();
			List<object> arguments = new List<object>();
			if (DoInMemoryCalls)
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.GetDatastoresReachableByThisAppliance()");
				{
					// The task's result is the in-process datastore collection.
					Task<EsxDatastoreSummaryCollection> task =  StartExecuteInMemoryServiceCall<EsxDatastoreSummaryCollection>("Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement", "GetDatastoresReachableByThisAppliance", arguments);
					task.ContinueWith((t) =>  { performanceLogger.EndMark(tag); });
					return task;
				}
			}
			else
			{
				WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
				String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.GetDatastoresReachableByThisAppliance()");
				{
					// The HTTP Task form; the mark closes when the task completes in any state.
					Task<EsxDatastoreSummaryCollection> task = StartExecuteServiceCall<EsxDatastoreSummaryCollection>(template.BindByName(Uri, parameters), "GET");
                    task.ContinueWith((t) =>  { performanceLogger.EndMark(tag); });
					return task;
					
				}
			}
		}
		
		/// 
		/// Gets the datastores that are reachable by this appliance.
		/// 
		public CachedResponse<EsxDatastoreSummaryCollection> CachedGetDatastoresReachableByThisAppliance(String knownETag)
		{
			// Cached datastore read. It always uses HTTP with the ETag and ignores
			// DoInMemoryCalls.
			UriTemplate template = new UriTemplate("reachabledatastores");
			var parameters = new NameValueCollection();
			List<object> arguments = new List<object>();
			WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
			String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.GetDatastoresReachableByThisAppliance()");
			{
				// The datastore collection comes back wrapped in CachedResponse, using the same
				// marker label as the uncached read.
				CachedResponse<EsxDatastoreSummaryCollection> result = ExecuteServiceCall<EsxDatastoreSummaryCollection>(template.BindByName(Uri, parameters), "GET", knownETag);
				performanceLogger.EndMark(tag);
                
                return result;
			}
		}
		
		/// 
		/// Gets the datastores that are reachable by this appliance.
		/// 
		public Task<CachedResponse<EsxDatastoreSummaryCollection>> StartCachedGetDatastoresReachableByThisAppliance(String knownETag)
		{
			// Task form of the cached datastore read; it is HTTP only, like its blocking
			// counterpart.
			UriTemplate template = new UriTemplate("reachabledatastores");
			var parameters = new NameValueCollection();
			List<object> arguments = new List<object>();
			WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
			String tag = (performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Appliance.Virtual.IVirtualApplianceManagement.GetDatastoresReachableByThisAppliance()");
			{
				// The task yields the CachedResponse wrapper; the continuation closes the mark
				// without altering the returned task.
				Task<CachedResponse<EsxDatastoreSummaryCollection>> task = StartExecuteServiceCall<EsxDatastoreSummaryCollection>(template.BindByName(Uri, parameters), "GET", knownETag);
                task.ContinueWith((t) =>  { performanceLogger.EndMark(tag); });
				return task;
				
			}
		}

        #endregion
	}
}
