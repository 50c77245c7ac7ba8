/*
 * Client-side methods that ask the export scheduler service to check export prerequisites:
 * VirtualBox presence and guest credentials, free space on a network share, the export location,
 * agent RAM and CPU settings, the system volume disk location, and storage pool settings for an
 * agent. Every method picks one of two transports from DoInMemoryCalls. One is an in-process
 * dispatch by interface and operation name with the raw arguments. The other is an HTTP POST to a
 * relative UriTemplate bound against the client's base Uri. Each call is bracketed by a
 * StartMark/EndMark pair on the current WebPerformanceLogger; Start-prefixed methods return a Task
 * and close the mark in a continuation, the rest block and close it after the call returns.
 */
using Replay.Common.Contracts.Agents;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Virtualization;
using Replay.Core.Contracts.Export;
using Replay.Core.Contracts.RecoveryPoints;
using Replay.Profiling;
using System.Collections.Generic;
using System.ServiceModel;
using WCFClientBase;
using Replay.Core.Contracts.Settings;
using System;
using System.Collections.Specialized;
using System.Threading.Tasks;
using Microsoft.Http;

namespace Replay.Core.Client {
	public partial class ExportSchedulerManagementCoreClient : ClientBase, IExportSchedulerManagementCoreClient {
		/// <summary>
		/// Starts an asynchronous credentials check. For the remote transport, path travels inside
		/// the URL while credentials form the POST body; the in-memory transport receives both as
		/// unencoded objects. The returned Task is the call's own task, not the logging
		/// continuation.
		/// </summary>
		public System.Threading.Tasks.Task StartValidateVirtualBoxWindowsMachineCredentials(System.String path, Replay.Common.Contracts.Metadata.BaseCredentials credentials) {
			// {path} is a template variable, so BindByName replaces it with the value stored under
			// the key "path" below; that key has to match the placeholder name.
			UriTemplate urlTemplate = new UriTemplate("vbox/wincredentials/{path}");
			NameValueCollection parameters = new NameValueCollection();
			// Only the URL copy is encoded; the in-memory list below keeps the raw string because
			// no URL is built on that branch.
			parameters.Add("path", ParameterEncoder.Encode(path));
			List<System.Object> parametersObjects = new List<System.Object>();
			// The list follows the method's parameter order, path then credentials, and is handed
			// as-is to the in-memory dispatch, so changing the order changes what that dispatch
			// receives.
			parametersObjects.Add(path);
			parametersObjects.Add(credentials);
			// DoInMemoryCalls selects the transport; both branches log under the same mark label,
			// so timings from either mode are recorded under one name.
			if (DoInMemoryCalls) {
				var logger = WebPerformanceLogger.Current as WebPerformanceLogger;
				// A fresh GUID tag is created only when the logger is a
				// WebPerformanceLoggerImplementation, otherwise String.Empty is used; the same tag
				// goes to StartMark and later to EndMark so the two pair up.
				string tag = (logger is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateVirtualBoxWindowsMachineCredentials()");
				// Interface and operation names are plain string literals, so renaming the
				// contract member means updating them by hand; the compiler does not check them.
				var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ValidateVirtualBoxWindowsMachineCredentials", parametersObjects);
				// ContinueWith runs EndMark once the task finishes, whether it succeeded, faulted
				// or was cancelled. The continuation task itself is discarded, so a caller
				// awaiting the returned task can resume before EndMark has run.
				task.ContinueWith(t => logger.EndMark(tag));
				return task;
			} else {
				// The logging setup is repeated per branch, so a change to tagging or the mark
				// label must be made in both branches of every method.
				var logger = WebPerformanceLogger.Current as WebPerformanceLogger;
				string tag = (logger is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateVirtualBoxWindowsMachineCredentials()");
				// BindByName joins the base Uri, the template and the encoded path; for path "abc"
				// the request goes to the base Uri followed by vbox/wincredentials/ and the
				// encoded "abc", with credentials as the body.
				var task = StartExecuteServiceCall(urlTemplate.BindByName(Uri, parameters), credentials, "POST");
				task.ContinueWith(t => logger.EndMark(tag));
				return task;
			}
		}

		/// <summary>
		/// Blocking check whose remote form posts location to vbox/installed and returns nothing.
		/// EndMark follows the call with no finally block, so it runs only when the call returns
		/// without throwing, and any exception reaches the caller as is.
		/// </summary>
		public void ValidateVirtualBoxInstalled(Replay.Common.Contracts.Virtualization.VirtualBoxVirtualMachineLocation location) {
			UriTemplate urlTemplate = new UriTemplate("vbox/installed");
			// The template has no variables, so this collection stays empty and binding simply
			// yields the base Uri plus vbox/installed.
			NameValueCollection parameters = new NameValueCollection();
			List<System.Object> parametersObjects = new List<System.Object>();
			parametersObjects.Add(location);
			if (DoInMemoryCalls) {
				var logger = WebPerformanceLogger.Current as WebPerformanceLogger;
				string tag = (logger is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateVirtualBoxInstalled()");
				// Non-generic overload: the operation has no return value, so nothing is read
				// back.
				ExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ValidateVirtualBoxInstalled", parametersObjects);
				logger.EndMark(tag);
			} else {
				var logger = WebPerformanceLogger.Current as WebPerformanceLogger;
				string tag = (logger is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateVirtualBoxInstalled()");
				// location is sent as the POST body; the URL carries no argument.
				ExecuteServiceCall(urlTemplate.BindByName(Uri, parameters), location, "POST");
				logger.EndMark(tag);
			}
		}

				/// <summary>
				/// Task-returning form of ValidateVirtualBoxInstalled with the same route and body;
				/// the mark closes in a continuation rather than inline.
				/// </summary>
				public System.Threading.Tasks.Task StartValidateVirtualBoxInstalled(Replay.Common.Contracts.Virtualization.VirtualBoxVirtualMachineLocation location) {
			UriTemplate urlTemplate = new UriTemplate("vbox/installed");
			NameValueCollection parameters = new NameValueCollection();
			List<System.Object> parametersObjects = new List<System.Object>();
			parametersObjects.Add(location);
			if (DoInMemoryCalls) {
				var logger = WebPerformanceLogger.Current as WebPerformanceLogger;
				string tag = (logger is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateVirtualBoxInstalled()");
				// Same interface and operation strings as the blocking variant, so both reach one
				// in-memory handler.
				var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ValidateVirtualBoxInstalled", parametersObjects);
				task.ContinueWith(t => logger.EndMark(tag));
				return task;
			} else {
				var logger = WebPerformanceLogger.Current as WebPerformanceLogger;
				string tag = (logger is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateVirtualBoxInstalled()");
				var task = StartExecuteServiceCall(urlTemplate.BindByName(Uri, parameters), location, "POST");
				task.ContinueWith(t => logger.EndMark(tag));
				return task;
			}
		}

		/// <summary>
		/// Asks the service for free space on a network share and returns it as an unsigned 64-bit
		/// number. The route is uncshare/validate even though a value comes back, and
		/// networkLocation is posted as the body.
		/// </summary>
		public System.UInt64 GetFreeSpaceOnNetworkShare(Replay.Common.Contracts.Virtualization.VirtualMachineLocation networkLocation) {
			UriTemplate urlTemplate = new UriTemplate("uncshare/validate");
			NameValueCollection parameters = new NameValueCollection();
			List<System.Object> parametersObjects = new List<System.Object>();
			parametersObjects.Add(networkLocation);
			if (DoInMemoryCalls) {
				var logger = WebPerformanceLogger.Current as WebPerformanceLogger;
				string tag = (logger is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetFreeSpaceOnNetworkShare()");
				// Typed to UInt64 so the in-memory result comes back as that type; result is
				// stored before EndMark so the mark spans the whole call.
				var result = ExecuteInMemoryServiceCall<System.UInt64>("Replay.Core.Contracts.Export.IExportSchedulerManagement", "GetFreeSpaceOnNetworkShare", parametersObjects);
				logger.EndMark(tag);
				return result;
			} else {
				var logger = WebPerformanceLogger.Current as WebPerformanceLogger;
				string tag = (logger is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetFreeSpaceOnNetworkShare()");
				// The first type argument is the response type read back, the second the type of
				// the networkLocation body.
				var result = ExecuteServiceCall<System.UInt64, Replay.Common.Contracts.Virtualization.VirtualMachineLocation>(urlTemplate.BindByName(Uri, parameters), networkLocation, "POST");
				logger.EndMark(tag);
				return result;
			}
		}

				/// <summary>
				/// Asynchronous counterpart; the Task&lt;UInt64&gt; handed back is the call's own
				/// task, so its Result holds the free space while EndMark runs in the separate,
				/// discarded continuation.
				/// </summary>
				public System.Threading.Tasks.Task<System.UInt64> StartGetFreeSpaceOnNetworkShare(Replay.Common.Contracts.Virtualization.VirtualMachineLocation networkLocation) {
			UriTemplate urlTemplate = new UriTemplate("uncshare/validate");
			NameValueCollection parameters = new NameValueCollection();
			List<System.Object> parametersObjects = new List<System.Object>();
			parametersObjects.Add(networkLocation);
			if (DoInMemoryCalls) {
				var logger = WebPerformanceLogger.Current as WebPerformanceLogger;
				string tag = (logger is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetFreeSpaceOnNetworkShare()");
				var task = StartExecuteInMemoryServiceCall<System.UInt64>("Replay.Core.Contracts.Export.IExportSchedulerManagement", "GetFreeSpaceOnNetworkShare", parametersObjects);
				task.ContinueWith(t => logger.EndMark(tag));
				return task;
			} else {
				var logger = WebPerformanceLogger.Current as WebPerformanceLogger;
				string tag = (logger is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetFreeSpaceOnNetworkShare()");
				// Same route, body and type arguments as the blocking variant, only started
				// without waiting.
				var task = StartExecuteServiceCall<System.UInt64, Replay.Common.Contracts.Virtualization.VirtualMachineLocation>(urlTemplate.BindByName(Uri, parameters), networkLocation, "POST");
				task.ContinueWith(t => logger.EndMark(tag));
				return task;
			}
		}

		/// <summary>
		/// Posts networkLocation to vm/location/validate; it takes the same VirtualMachineLocation
		/// type as the free-space query but uses a different route and returns nothing.
		/// </summary>
		public void ValidateExportLocation(Replay.Common.Contracts.Virtualization.VirtualMachineLocation networkLocation) {
			UriTemplate urlTemplate = new UriTemplate("vm/location/validate");
			NameValueCollection parameters = new NameValueCollection();
			List<System.Object> parametersObjects = new List<System.Object>();
			parametersObjects.Add(networkLocation);
			if (DoInMemoryCalls) {
				var logger = WebPerformanceLogger.Current as WebPerformanceLogger;
				string tag = (logger is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateExportLocation()");
				ExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ValidateExportLocation", parametersObjects);
				logger.EndMark(tag);
			} else {
				var logger = WebPerformanceLogger.Current as WebPerformanceLogger;
				string tag = (logger is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateExportLocation()");
				ExecuteServiceCall(urlTemplate.BindByName(Uri, parameters), networkLocation, "POST");
				logger.EndMark(tag);
			}
		}

				/// <summary>
				/// Task-returning form of ValidateExportLocation; the route and body match the
				/// blocking variant.
				/// </summary>
				public System.Threading.Tasks.Task StartValidateExportLocation(Replay.Common.Contracts.Virtualization.VirtualMachineLocation networkLocation) {
			UriTemplate urlTemplate = new UriTemplate("vm/location/validate");
			NameValueCollection parameters = new NameValueCollection();
			List<System.Object> parametersObjects = new List<System.Object>();
			parametersObjects.Add(networkLocation);
			if (DoInMemoryCalls) {
				var logger = WebPerformanceLogger.Current as WebPerformanceLogger;
				string tag = (logger is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateExportLocation()");
				var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ValidateExportLocation", parametersObjects);
				task.ContinueWith(t => logger.EndMark(tag));
				return task;
			} else {
				var logger = WebPerformanceLogger.Current as WebPerformanceLogger;
				string tag = (logger is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateExportLocation()");
				// The returned task completes with no value; only completion or failure reaches
				// the caller.
				var task = StartExecuteServiceCall(urlTemplate.BindByName(Uri, parameters), networkLocation, "POST");
				task.ContinueWith(t => logger.EndMark(tag));
				return task;
			}
		}

		/// <summary>
		/// Posts the whole AgentExportConfiguration to vm/ram/validate.
		/// ValidateExportingAgentCpuCount sends the same object type to vm/cpu/validate, so the
		/// route is what selects the endpoint that handles it.
		/// </summary>
		public void ValidateExportingAgentRam(Replay.Core.Contracts.Export.AgentExportConfiguration agentExportConfiguration) {
			UriTemplate urlTemplate = new UriTemplate("vm/ram/validate");
			NameValueCollection parameters = new NameValueCollection();
			List<System.Object> parametersObjects = new List<System.Object>();
			parametersObjects.Add(agentExportConfiguration);
			if (DoInMemoryCalls) {
				var logger = WebPerformanceLogger.Current as WebPerformanceLogger;
				string tag = (logger is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateExportingAgentRam()");
				ExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ValidateExportingAgentRam", parametersObjects);
				logger.EndMark(tag);
			} else {
				var logger = WebPerformanceLogger.Current as WebPerformanceLogger;
				string tag = (logger is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateExportingAgentRam()");
				ExecuteServiceCall(urlTemplate.BindByName(Uri, parameters), agentExportConfiguration, "POST");
				logger.EndMark(tag);
			}
		}

				/// <summary>
				/// Asynchronous form of ValidateExportingAgentRam with the same route and body.
				/// </summary>
				public System.Threading.Tasks.Task StartValidateExportingAgentRam(Replay.Core.Contracts.Export.AgentExportConfiguration agentExportConfiguration) {
			UriTemplate urlTemplate = new UriTemplate("vm/ram/validate");
			NameValueCollection parameters = new NameValueCollection();
			List<System.Object> parametersObjects = new List<System.Object>();
			parametersObjects.Add(agentExportConfiguration);
			if (DoInMemoryCalls) {
				var logger = WebPerformanceLogger.Current as WebPerformanceLogger;
				string tag = (logger is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateExportingAgentRam()");
				var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ValidateExportingAgentRam", parametersObjects);
				task.ContinueWith(t => logger.EndMark(tag));
				return task;
			} else {
				var logger = WebPerformanceLogger.Current as WebPerformanceLogger;
				string tag = (logger is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateExportingAgentRam()");
				// The mark label names ValidateExportingAgentRam in both this and the blocking
				// variant, so their timings are recorded together.
				var task = StartExecuteServiceCall(urlTemplate.BindByName(Uri, parameters), agentExportConfiguration, "POST");
				task.ContinueWith(t => logger.EndMark(tag));
				return task;
			}
		}

		/// <summary>
		/// Same body type as the RAM check but bound to vm/cpu/validate and dispatched in memory
		/// under ValidateExportingAgentCpuCount.
		/// </summary>
		public void ValidateExportingAgentCpuCount(Replay.Core.Contracts.Export.AgentExportConfiguration agentExportConfiguration) {
			UriTemplate urlTemplate = new UriTemplate("vm/cpu/validate");
			NameValueCollection parameters = new NameValueCollection();
			List<System.Object> parametersObjects = new List<System.Object>();
			parametersObjects.Add(agentExportConfiguration);
			if (DoInMemoryCalls) {
				var logger = WebPerformanceLogger.Current as WebPerformanceLogger;
				string tag = (logger is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateExportingAgentCpuCount()");
				ExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ValidateExportingAgentCpuCount", parametersObjects);
				logger.EndMark(tag);
			} else {
				var logger = WebPerformanceLogger.Current as WebPerformanceLogger;
				string tag = (logger is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateExportingAgentCpuCount()");
				ExecuteServiceCall(urlTemplate.BindByName(Uri, parameters), agentExportConfiguration, "POST");
				logger.EndMark(tag);
			}
		}

				/// <summary>
				/// Task-returning form of ValidateExportingAgentCpuCount; the route and body match
				/// the blocking variant.
				/// </summary>
				public System.Threading.Tasks.Task StartValidateExportingAgentCpuCount(Replay.Core.Contracts.Export.AgentExportConfiguration agentExportConfiguration) {
			UriTemplate urlTemplate = new UriTemplate("vm/cpu/validate");
			NameValueCollection parameters = new NameValueCollection();
			List<System.Object> parametersObjects = new List<System.Object>();
			parametersObjects.Add(agentExportConfiguration);
			if (DoInMemoryCalls) {
				var logger = WebPerformanceLogger.Current as WebPerformanceLogger;
				string tag = (logger is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateExportingAgentCpuCount()");
				var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ValidateExportingAgentCpuCount", parametersObjects);
				task.ContinueWith(t => logger.EndMark(tag));
				return task;
			} else {
				var logger = WebPerformanceLogger.Current as WebPerformanceLogger;
				string tag = (logger is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateExportingAgentCpuCount()");
				// Route, body and HTTP method here must stay in step with the blocking variant,
				// which is written out separately.
				var task = StartExecuteServiceCall(urlTemplate.BindByName(Uri, parameters), agentExportConfiguration, "POST");
				task.ContinueWith(t => logger.EndMark(tag));
				return task;
			}
		}

		/// <summary>
		/// Takes a RecoveryPointExportInfo instead of a location object and posts it to
		/// systemvolume/location/validate; nothing is returned.
		/// </summary>
		public void ValidateSystemVolumeDiskLocation(Replay.Core.Contracts.RecoveryPoints.RecoveryPointExportInfo recoveryPointExportInfo) {
			UriTemplate urlTemplate = new UriTemplate("systemvolume/location/validate");
			NameValueCollection parameters = new NameValueCollection();
			List<System.Object> parametersObjects = new List<System.Object>();
			parametersObjects.Add(recoveryPointExportInfo);
			if (DoInMemoryCalls) {
				var logger = WebPerformanceLogger.Current as WebPerformanceLogger;
				string tag = (logger is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateSystemVolumeDiskLocation()");
				ExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ValidateSystemVolumeDiskLocation", parametersObjects);
				logger.EndMark(tag);
			} else {
				var logger = WebPerformanceLogger.Current as WebPerformanceLogger;
				string tag = (logger is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateSystemVolumeDiskLocation()");
				ExecuteServiceCall(urlTemplate.BindByName(Uri, parameters), recoveryPointExportInfo, "POST");
				logger.EndMark(tag);
			}
		}

				/// <summary>
				/// Asynchronous form of ValidateSystemVolumeDiskLocation; EndMark runs after the
				/// task ends in any state.
				/// </summary>
				public System.Threading.Tasks.Task StartValidateSystemVolumeDiskLocation(Replay.Core.Contracts.RecoveryPoints.RecoveryPointExportInfo recoveryPointExportInfo) {
			UriTemplate urlTemplate = new UriTemplate("systemvolume/location/validate");
			NameValueCollection parameters = new NameValueCollection();
			List<System.Object> parametersObjects = new List<System.Object>();
			parametersObjects.Add(recoveryPointExportInfo);
			if (DoInMemoryCalls) {
				var logger = WebPerformanceLogger.Current as WebPerformanceLogger;
				string tag = (logger is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateSystemVolumeDiskLocation()");
				var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ValidateSystemVolumeDiskLocation", parametersObjects);
				task.ContinueWith(t => logger.EndMark(tag));
				return task;
			} else {
				var logger = WebPerformanceLogger.Current as WebPerformanceLogger;
				string tag = (logger is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateSystemVolumeDiskLocation()");
				// The recovery point info is the whole body; no URL variable is bound.
				var task = StartExecuteServiceCall(urlTemplate.BindByName(Uri, parameters), recoveryPointExportInfo, "POST");
				task.ContinueWith(t => logger.EndMark(tag));
				return task;
			}
		}

		/// <summary>
		/// The only operation in this file whose remote request carries no body: agentId fills the
		/// {agentId} placeholder and the remote call uses the overload taking just a URI and the
		/// HTTP method.
		/// </summary>
		public void ValidateStoragePoolSettings(System.String agentId) {
			UriTemplate urlTemplate = new UriTemplate("storagepool/{agentId}");
			NameValueCollection parameters = new NameValueCollection();
			// Encoded for the URL; for agentId "42" the request goes to the base Uri followed by
			// storagepool/ and the encoded "42". The raw value still goes into the in-memory list
			// below.
			parameters.Add("agentId", ParameterEncoder.Encode(agentId));
			List<System.Object> parametersObjects = new List<System.Object>();
			parametersObjects.Add(agentId);
			if (DoInMemoryCalls) {
				var logger = WebPerformanceLogger.Current as WebPerformanceLogger;
				string tag = (logger is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateStoragePoolSettings()");
				// The in-memory dispatch receives agentId as its single argument, unencoded.
				ExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ValidateStoragePoolSettings", parametersObjects);
				logger.EndMark(tag);
			} else {
				var logger = WebPerformanceLogger.Current as WebPerformanceLogger;
				string tag = (logger is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid().ToString() : String.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateStoragePoolSettings()");
				// No body argument is passed, so the agent is identified only by the bound URL.
				ExecuteServiceCall(urlTemplate.BindByName(Uri, parameters), "POST");
				logger.EndMark(tag);
			}
		}
	}
}
