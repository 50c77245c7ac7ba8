/*
 * Client-side proxies for export validation, forced export with deploy, and cancelling scheduled
 * exports. Each call either runs in process or is sent as a POST to a route under this.Uri. Every
 * method builds a relative UriTemplate, a collection of encoded path values and a positional
 * argument list, then branches on DoInMemoryCalls. The in-process path passes the contract
 * interface name, the operation name and the argument list. The remote path binds the template and
 * sends the payload, if any, as the request body. Each call is wrapped in a StartMark/EndMark pair
 * on the current performance logger, and Task-returning variants close the mark in a continuation.
 */
namespace Replay.Core.Client
{
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ServiceModel;
    using System.Threading.Tasks;
    using WCFClientBase;

    using Replay.Core.Contracts.Export;
    using Replay.Profiling;
    using System;
    using Replay.Core.Contracts.RecoveryPoints;

    /// <summary>
    /// Export Management Client
    /// </summary>
    public partial class ExportSchedulerManagementCoreClient : ClientBase, IExportSchedulerManagementCoreClient
    {
        /// <summary>
        /// ValidateStoragePoolSettingsAsync
        /// </summary>
        public Task StartValidateStoragePoolSettings(string agentId)
		{
			// BindByName fills the {agentId} placeholder from reservedParameters, and only on the
			// remote path. The key added to the collection below must match the placeholder name
			// exactly.
			var template = new UriTemplate("storagepool/{agentId}");
			var reservedParameters = new NameValueCollection();
			// The path value is stored after ParameterEncoder.Encode, but the argument list
			// receives the raw agentId. The two dispatch paths therefore see different forms of
			// the same value.
			reservedParameters.Add("agentId", ParameterEncoder.Encode(agentId));
			// This positional argument list feeds only the in-process call and is unused when the
			// request goes remote.
			var parameters = new List<object>();
			parameters.Add(agentId);
			// When DoInMemoryCalls is true, the method returns from inside this block, so URI
			// binding and the remote branch below never run.
			if (DoInMemoryCalls)
			{
				// The logger is read once into a local. The continuation that ends the mark then
				// uses the same instance that started it, even if WebPerformanceLogger.Current
				// returns a different one by the time the task finishes.
				WebPerformanceLogger perfLogger = WebPerformanceLogger.Current;
				string perfLogId;

				// A GUID mark ID is generated only when the current logger is a
				// WebPerformanceLoggerImplementation. Any other logger type receives an empty
				// string as the ID.
				if (perfLogger is WebPerformanceLoggerImplementation)
				{
					perfLogId = System.Guid.NewGuid().ToString();
				}
				else
				{
					perfLogId = string.Empty;
				}
				// The label (full interface name, operation name and parentheses) is used only for
				// timing. Dispatch relies on the separate strings passed on the next call.
				perfLogger.StartMark(perfLogId, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateStoragePoolSettings()");

				// The in-process call is identified by the contract interface name and operation
				// name, with the argument list supplying values in order.
				Task task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ValidateStoragePoolSettings", parameters);

                // ContinueWith without options runs once the task completes in any state,
                // including faulted or cancelled, so the mark is closed whatever the outcome. The
                // continuation task is discarded and the original task is returned, so callers
                // observe the original result or exception.
                task.ContinueWith(t => perfLogger.EndMark(perfLogId));

                return task;
			}
			UriTemplate currentTemplate = template;
			NameValueCollection currentReservedParameters = reservedParameters;

			WebPerformanceLogger serviceCallPerfLogger = WebPerformanceLogger.Current;
			string perfLogIdForEntireServiceCall;

			if (serviceCallPerfLogger is WebPerformanceLoggerImplementation)
			{
				perfLogIdForEntireServiceCall = System.Guid.NewGuid().ToString();
			}
			else
			{
				perfLogIdForEntireServiceCall = string.Empty;
			}
			serviceCallPerfLogger.StartMark(perfLogIdForEntireServiceCall, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateStoragePoolSettings()");

			// This StartExecuteServiceCall overload takes no body. The POST carries no payload,
			// and agentId travels only as the encoded path segment.
			Task taskForServiceCall = StartExecuteServiceCall(currentTemplate.BindByName(this.Uri, currentReservedParameters), "POST");

            // As in the in-process branch, the mark is closed after the request task settles, and
            // the caller gets the request task itself.
            taskForServiceCall.ContinueWith(t => serviceCallPerfLogger.EndMark(perfLogIdForEntireServiceCall));

            return taskForServiceCall;
        }

        /// <summary>
        /// ValidateVirtualBoxUEFIPartition
        /// </summary>
        public void ValidateVirtualBoxUefiPartition(RecoveryPointDescriptor descriptor)
		{
			// The route has no placeholders, so reservedParameters stays empty and binding yields
			// this.Uri plus the fixed path.
			var template = new UriTemplate("vbox/uefi/validaterecoverypoint");
			var reservedParameters = new NameValueCollection();
			var parameters = new List<object>();
			// The descriptor is the single positional argument for in-process dispatch.
			parameters.Add(descriptor);
			if (DoInMemoryCalls)
			{
				WebPerformanceLogger perfLogger = WebPerformanceLogger.Current;
				string perfLogId;

				if (perfLogger is WebPerformanceLoggerImplementation)
				{
					perfLogId = System.Guid.NewGuid().ToString();
				}
				else
				{
					perfLogId = string.Empty;
				}
				perfLogger.StartMark(perfLogId, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateVirtualBoxUefiPartition()");

				// This is a synchronous in-process call, so the method does not continue until it
				// returns.
				ExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ValidateVirtualBoxUefiPartition", parameters);

				// No try/finally surrounds the call, so EndMark is reached only when it returns
				// without throwing. The early return keeps the remote branch from also running.
				perfLogger.EndMark(perfLogId);
				return;
			}
			UriTemplate currentTemplate = template;
			NameValueCollection currentReservedParameters = reservedParameters;

			WebPerformanceLogger serviceCallPerfLogger = WebPerformanceLogger.Current;
			string perfLogIdForEntireServiceCall;

			if (serviceCallPerfLogger is WebPerformanceLoggerImplementation)
			{
				perfLogIdForEntireServiceCall = System.Guid.NewGuid().ToString();
			}
			else
			{
				perfLogIdForEntireServiceCall = string.Empty;
			}
			serviceCallPerfLogger.StartMark(perfLogIdForEntireServiceCall, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateVirtualBoxUefiPartition()");

			// The descriptor is sent as the POST body, and the bound URI carries no arguments.
			ExecuteServiceCall(currentTemplate.BindByName(this.Uri, currentReservedParameters), descriptor, "POST");

			// The mark closes only after a normal return from the remote call.
			serviceCallPerfLogger.EndMark(perfLogIdForEntireServiceCall);
		}

		/// <summary>
		/// ValidateVirtualBoxUEFIPartitionAsync
		/// </summary>
		public Task StartValidateVirtualBoxUefiPartition(RecoveryPointDescriptor descriptor)
		{
			// This uses the same route and body as the synchronous variant, so both entry points
			// reach the same server operation remotely.
			var template = new UriTemplate("vbox/uefi/validaterecoverypoint");
			var reservedParameters = new NameValueCollection();
			var parameters = new List<object>();
			parameters.Add(descriptor);
			if (DoInMemoryCalls)
			{
				WebPerformanceLogger perfLogger = WebPerformanceLogger.Current;
				string perfLogId;

				if (perfLogger is WebPerformanceLoggerImplementation)
				{
					perfLogId = System.Guid.NewGuid().ToString();
				}
				else
				{
					perfLogId = string.Empty;
				}
				perfLogger.StartMark(perfLogId, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateVirtualBoxUefiPartition()");

				Task task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ValidateVirtualBoxUefiPartition", parameters);

                // The continuation closes the mark after the in-process task settles, and the
                // in-process task, not the continuation, is returned.
                task.ContinueWith(t => perfLogger.EndMark(perfLogId));

                return task;
			}
			UriTemplate currentTemplate = template;
			NameValueCollection currentReservedParameters = reservedParameters;

			WebPerformanceLogger serviceCallPerfLogger = WebPerformanceLogger.Current;
			string perfLogIdForEntireServiceCall;

			if (serviceCallPerfLogger is WebPerformanceLoggerImplementation)
			{
				perfLogIdForEntireServiceCall = System.Guid.NewGuid().ToString();
			}
			else
			{
				perfLogIdForEntireServiceCall = string.Empty;
			}
			serviceCallPerfLogger.StartMark(perfLogIdForEntireServiceCall, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateVirtualBoxUefiPartition()");

			// The method returns once the request task is started, so completion and any failure
			// are seen only by awaiting or observing the returned task.
			Task taskForServiceCall = StartExecuteServiceCall(currentTemplate.BindByName(this.Uri, currentReservedParameters), descriptor, "POST");

            taskForServiceCall.ContinueWith(t => serviceCallPerfLogger.EndMark(perfLogIdForEntireServiceCall));

            return taskForServiceCall;
        }

        /// <summary>
        /// ValidateLinuxBootability
        /// </summary>
        public void ValidateLinuxBootability(string targetType, RecoveryPointExportInfo recoveryPointExportInfo)
		{
			// {targetType} is the only templated segment. BindByName fills it with the encoded
			// targetType, giving this.Uri followed by linux/bootability/validate/ and that encoded
			// value.
			var template = new UriTemplate("linux/bootability/validate/{targetType}");
			var reservedParameters = new NameValueCollection();
			reservedParameters.Add("targetType", ParameterEncoder.Encode(targetType));
			var parameters = new List<object>();
			// The list is positional and follows this method's parameter order: targetType first,
			// then recoveryPointExportInfo.
			parameters.Add(targetType);
			parameters.Add(recoveryPointExportInfo);
			if (DoInMemoryCalls)
			{
				WebPerformanceLogger perfLogger = WebPerformanceLogger.Current;
				string perfLogId;

				if (perfLogger is WebPerformanceLoggerImplementation)
				{
					perfLogId = System.Guid.NewGuid().ToString();
				}
				else
				{
					perfLogId = string.Empty;
				}
				perfLogger.StartMark(perfLogId, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateLinuxBootability()");

				// The in-process call receives both arguments, unlike the remote call, which
				// splits them between path and body.
				ExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ValidateLinuxBootability", parameters);

				// EndMark runs only if the in-process call returns normally.
				perfLogger.EndMark(perfLogId);
				return;
			}
			UriTemplate currentTemplate = template;
			NameValueCollection currentReservedParameters = reservedParameters;

			WebPerformanceLogger serviceCallPerfLogger = WebPerformanceLogger.Current;
			string perfLogIdForEntireServiceCall;

			if (serviceCallPerfLogger is WebPerformanceLoggerImplementation)
			{
				perfLogIdForEntireServiceCall = System.Guid.NewGuid().ToString();
			}
			else
			{
				perfLogIdForEntireServiceCall = string.Empty;
			}
			serviceCallPerfLogger.StartMark(perfLogIdForEntireServiceCall, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateLinuxBootability()");

			// Remotely, targetType travels only in the path, and recoveryPointExportInfo is the
			// POST body.
			ExecuteServiceCall(currentTemplate.BindByName(this.Uri, currentReservedParameters), recoveryPointExportInfo, "POST");

			serviceCallPerfLogger.EndMark(perfLogIdForEntireServiceCall);
		}

		/// <summary>
		/// ValidateLinuxBootabilityAsync
		/// </summary>
		public Task StartValidateLinuxBootability(string targetType, RecoveryPointExportInfo recoveryPointExportInfo)
		{
			var template = new UriTemplate("linux/bootability/validate/{targetType}");
			var reservedParameters = new NameValueCollection();
			// Encoding, route and argument order mirror the synchronous variant. A change to one
			// method's route or arguments has to be made in both.
			reservedParameters.Add("targetType", ParameterEncoder.Encode(targetType));
			var parameters = new List<object>();
			parameters.Add(targetType);
			parameters.Add(recoveryPointExportInfo);
			if (DoInMemoryCalls)
			{
				WebPerformanceLogger perfLogger = WebPerformanceLogger.Current;
				string perfLogId;

				if (perfLogger is WebPerformanceLoggerImplementation)
				{
					perfLogId = System.Guid.NewGuid().ToString();
				}
				else
				{
					perfLogId = string.Empty;
				}
				perfLogger.StartMark(perfLogId, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateLinuxBootability()");

				Task task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ValidateLinuxBootability", parameters);

                // The mark is closed in a continuation, so it covers the whole asynchronous
                // operation, not just the time to start it.
                task.ContinueWith(t => perfLogger.EndMark(perfLogId));

                return task;
			}
			UriTemplate currentTemplate = template;
			NameValueCollection currentReservedParameters = reservedParameters;

			WebPerformanceLogger serviceCallPerfLogger = WebPerformanceLogger.Current;
			string perfLogIdForEntireServiceCall;

			if (serviceCallPerfLogger is WebPerformanceLoggerImplementation)
			{
				perfLogIdForEntireServiceCall = System.Guid.NewGuid().ToString();
			}
			else
			{
				perfLogIdForEntireServiceCall = string.Empty;
			}
			serviceCallPerfLogger.StartMark(perfLogIdForEntireServiceCall, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateLinuxBootability()");

			// The returned task carries no result, only completion or failure of the remote
			// validation.
			Task taskForServiceCall = StartExecuteServiceCall(currentTemplate.BindByName(this.Uri, currentReservedParameters), recoveryPointExportInfo, "POST");

            taskForServiceCall.ContinueWith(t => serviceCallPerfLogger.EndMark(perfLogIdForEntireServiceCall));

            return taskForServiceCall;
        }

        /// <summary>
        /// ValidateMachineSettings
        /// </summary>
        public void ValidateMachineSettings(RecoveryPointExportInfo recoveryPointExportInfo)
		{
			// This is a fixed route with no placeholders. recoveryPointExportInfo is the only data
			// sent: as the body on the remote path, or as the sole argument in process.
			var template = new UriTemplate("vm/settings/validate");
			var reservedParameters = new NameValueCollection();
			var parameters = new List<object>();
			parameters.Add(recoveryPointExportInfo);
			if (DoInMemoryCalls)
			{
				WebPerformanceLogger perfLogger = WebPerformanceLogger.Current;
				string perfLogId;

				if (perfLogger is WebPerformanceLoggerImplementation)
				{
					perfLogId = System.Guid.NewGuid().ToString();
				}
				else
				{
					perfLogId = string.Empty;
				}
				perfLogger.StartMark(perfLogId, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateMachineSettings()");

				// The operation name string must match the in-process operation, while the label
				// above is used only for timing.
				ExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ValidateMachineSettings", parameters);

				// If the in-process call throws, the exception propagates before this EndMark
				// runs.
				perfLogger.EndMark(perfLogId);
				return;
			}
			UriTemplate currentTemplate = template;
			NameValueCollection currentReservedParameters = reservedParameters;

			WebPerformanceLogger serviceCallPerfLogger = WebPerformanceLogger.Current;
			string perfLogIdForEntireServiceCall;

			if (serviceCallPerfLogger is WebPerformanceLoggerImplementation)
			{
				perfLogIdForEntireServiceCall = System.Guid.NewGuid().ToString();
			}
			else
			{
				perfLogIdForEntireServiceCall = string.Empty;
			}
			serviceCallPerfLogger.StartMark(perfLogIdForEntireServiceCall, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateMachineSettings()");

			// The binding uses an empty reservedParameters collection, so the URI is this.Uri plus
			// vm/settings/validate.
			ExecuteServiceCall(currentTemplate.BindByName(this.Uri, currentReservedParameters), recoveryPointExportInfo, "POST");

			serviceCallPerfLogger.EndMark(perfLogIdForEntireServiceCall);
		}

		/// <summary>
		/// ValidateMachineSettingsAsync
		/// </summary>
		public Task StartValidateMachineSettings(RecoveryPointExportInfo recoveryPointExportInfo)
		{
			// The route and payload are identical to the synchronous ValidateMachineSettings.
			var template = new UriTemplate("vm/settings/validate");
			var reservedParameters = new NameValueCollection();
			var parameters = new List<object>();
			parameters.Add(recoveryPointExportInfo);
			if (DoInMemoryCalls)
			{
				WebPerformanceLogger perfLogger = WebPerformanceLogger.Current;
				string perfLogId;

				if (perfLogger is WebPerformanceLoggerImplementation)
				{
					perfLogId = System.Guid.NewGuid().ToString();
				}
				else
				{
					perfLogId = string.Empty;
				}
				perfLogger.StartMark(perfLogId, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateMachineSettings()");

				Task task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ValidateMachineSettings", parameters);

                // The continuation's outcome is ignored, so the caller's task reflects only the
                // in-process call.
                task.ContinueWith(t => perfLogger.EndMark(perfLogId));

                return task;
			}
			UriTemplate currentTemplate = template;
			NameValueCollection currentReservedParameters = reservedParameters;

			WebPerformanceLogger serviceCallPerfLogger = WebPerformanceLogger.Current;
			string perfLogIdForEntireServiceCall;

			if (serviceCallPerfLogger is WebPerformanceLoggerImplementation)
			{
				perfLogIdForEntireServiceCall = System.Guid.NewGuid().ToString();
			}
			else
			{
				perfLogIdForEntireServiceCall = string.Empty;
			}
			serviceCallPerfLogger.StartMark(perfLogIdForEntireServiceCall, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateMachineSettings()");

			// The request task is returned as soon as it starts, and the timing mark stays open
			// until it settles.
			Task taskForServiceCall = StartExecuteServiceCall(currentTemplate.BindByName(this.Uri, currentReservedParameters), recoveryPointExportInfo, "POST");

            taskForServiceCall.ContinueWith(t => serviceCallPerfLogger.EndMark(perfLogIdForEntireServiceCall));

            return taskForServiceCall;
        }

        /// <summary>
        /// ValidateHyperVBootability
        /// </summary>
        public void ValidateHyperVBootability(RecoveryPointExportInfo recoveryPointExportInfo)
		{
			// This is a fixed route without placeholders, so binding adds only the
			// hyperv/bootability/validate path to this.Uri.
			var template = new UriTemplate("hyperv/bootability/validate");
			var reservedParameters = new NameValueCollection();
			var parameters = new List<object>();
			parameters.Add(recoveryPointExportInfo);
			if (DoInMemoryCalls)
			{
				WebPerformanceLogger perfLogger = WebPerformanceLogger.Current;
				string perfLogId;

				if (perfLogger is WebPerformanceLoggerImplementation)
				{
					perfLogId = System.Guid.NewGuid().ToString();
				}
				else
				{
					perfLogId = string.Empty;
				}
				perfLogger.StartMark(perfLogId, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateHyperVBootability()");

				// The in-process dispatch passes recoveryPointExportInfo as the single argument.
				ExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ValidateHyperVBootability", parameters);

				perfLogger.EndMark(perfLogId);
				return;
			}
			UriTemplate currentTemplate = template;
			NameValueCollection currentReservedParameters = reservedParameters;

			WebPerformanceLogger serviceCallPerfLogger = WebPerformanceLogger.Current;
			string perfLogIdForEntireServiceCall;

			if (serviceCallPerfLogger is WebPerformanceLoggerImplementation)
			{
				perfLogIdForEntireServiceCall = System.Guid.NewGuid().ToString();
			}
			else
			{
				perfLogIdForEntireServiceCall = string.Empty;
			}
			serviceCallPerfLogger.StartMark(perfLogIdForEntireServiceCall, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateHyperVBootability()");

			// The export info is serialized as the POST body, and no path values are sent.
			ExecuteServiceCall(currentTemplate.BindByName(this.Uri, currentReservedParameters), recoveryPointExportInfo, "POST");

			serviceCallPerfLogger.EndMark(perfLogIdForEntireServiceCall);
		}

		/// <summary>
		/// ValidateHyperVBootabilityAsync
		/// </summary>
		public Task StartValidateHyperVBootability(RecoveryPointExportInfo recoveryPointExportInfo)
		{
			// The route matches the synchronous Hyper-V validation, so both variants call the same
			// server endpoint.
			var template = new UriTemplate("hyperv/bootability/validate");
			var reservedParameters = new NameValueCollection();
			var parameters = new List<object>();
			parameters.Add(recoveryPointExportInfo);
			if (DoInMemoryCalls)
			{
				WebPerformanceLogger perfLogger = WebPerformanceLogger.Current;
				string perfLogId;

				if (perfLogger is WebPerformanceLoggerImplementation)
				{
					perfLogId = System.Guid.NewGuid().ToString();
				}
				else
				{
					perfLogId = string.Empty;
				}
				perfLogger.StartMark(perfLogId, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateHyperVBootability()");

				Task task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ValidateHyperVBootability", parameters);

                // The mark is closed after completion in any state, and the in-process task is
                // returned unchanged.
                task.ContinueWith(t => perfLogger.EndMark(perfLogId));

                return task;
			}
			UriTemplate currentTemplate = template;
			NameValueCollection currentReservedParameters = reservedParameters;

			WebPerformanceLogger serviceCallPerfLogger = WebPerformanceLogger.Current;
			string perfLogIdForEntireServiceCall;

			if (serviceCallPerfLogger is WebPerformanceLoggerImplementation)
			{
				perfLogIdForEntireServiceCall = System.Guid.NewGuid().ToString();
			}
			else
			{
				perfLogIdForEntireServiceCall = string.Empty;
			}
			serviceCallPerfLogger.StartMark(perfLogIdForEntireServiceCall, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateHyperVBootability()");

			// Callers must observe the returned task to see a failure, because the continuation
			// does not surface it.
			Task taskForServiceCall = StartExecuteServiceCall(currentTemplate.BindByName(this.Uri, currentReservedParameters), recoveryPointExportInfo, "POST");

            taskForServiceCall.ContinueWith(t => serviceCallPerfLogger.EndMark(perfLogIdForEntireServiceCall));

            return taskForServiceCall;
        }

        /// <summary>
        /// ValidateSelectedVolumes
        /// </summary>
        public void ValidateSelectedVolumes(RecoveryPointExportInfo recoveryPointExportInfo)
		{
			// The route has no placeholders, and the selected volumes are described entirely
			// inside recoveryPointExportInfo.
			var template = new UriTemplate("exportvolumes/validate");
			var reservedParameters = new NameValueCollection();
			var parameters = new List<object>();
			parameters.Add(recoveryPointExportInfo);
			if (DoInMemoryCalls)
			{
				WebPerformanceLogger perfLogger = WebPerformanceLogger.Current;
				string perfLogId;

				if (perfLogger is WebPerformanceLoggerImplementation)
				{
					perfLogId = System.Guid.NewGuid().ToString();
				}
				else
				{
					perfLogId = string.Empty;
				}
				perfLogger.StartMark(perfLogId, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateSelectedVolumes()");

				// The in-process call receives the export info as its only positional argument.
				ExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ValidateSelectedVolumes", parameters);

				perfLogger.EndMark(perfLogId);
				return;
			}
			UriTemplate currentTemplate = template;
			NameValueCollection currentReservedParameters = reservedParameters;

			WebPerformanceLogger serviceCallPerfLogger = WebPerformanceLogger.Current;
			string perfLogIdForEntireServiceCall;

			if (serviceCallPerfLogger is WebPerformanceLoggerImplementation)
			{
				perfLogIdForEntireServiceCall = System.Guid.NewGuid().ToString();
			}
			else
			{
				perfLogIdForEntireServiceCall = string.Empty;
			}
			serviceCallPerfLogger.StartMark(perfLogIdForEntireServiceCall, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateSelectedVolumes()");

			// The export info is sent as the POST body, and the URI is this.Uri plus
			// exportvolumes/validate.
			ExecuteServiceCall(currentTemplate.BindByName(this.Uri, currentReservedParameters), recoveryPointExportInfo, "POST");

			serviceCallPerfLogger.EndMark(perfLogIdForEntireServiceCall);
		}

		/// <summary>
		/// ValidateSelectedVolumesAsync
		/// </summary>
		public Task StartValidateSelectedVolumes(RecoveryPointExportInfo recoveryPointExportInfo)
		{
			// The route and payload match the synchronous ValidateSelectedVolumes.
			var template = new UriTemplate("exportvolumes/validate");
			var reservedParameters = new NameValueCollection();
			var parameters = new List<object>();
			parameters.Add(recoveryPointExportInfo);
			if (DoInMemoryCalls)
			{
				WebPerformanceLogger perfLogger = WebPerformanceLogger.Current;
				string perfLogId;

				if (perfLogger is WebPerformanceLoggerImplementation)
				{
					perfLogId = System.Guid.NewGuid().ToString();
				}
				else
				{
					perfLogId = string.Empty;
				}
				perfLogger.StartMark(perfLogId, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateSelectedVolumes()");

				Task task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ValidateSelectedVolumes", parameters);

                // The continuation only ends the mark, so the returned task keeps the original
                // outcome.
                task.ContinueWith(t => perfLogger.EndMark(perfLogId));

                return task;
			}
			UriTemplate currentTemplate = template;
			NameValueCollection currentReservedParameters = reservedParameters;

			WebPerformanceLogger serviceCallPerfLogger = WebPerformanceLogger.Current;
			string perfLogIdForEntireServiceCall;

			if (serviceCallPerfLogger is WebPerformanceLoggerImplementation)
			{
				perfLogIdForEntireServiceCall = System.Guid.NewGuid().ToString();
			}
			else
			{
				perfLogIdForEntireServiceCall = string.Empty;
			}
			serviceCallPerfLogger.StartMark(perfLogIdForEntireServiceCall, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateSelectedVolumes()");

			// The returned task completes when the remote validation finishes, and the timing mark
			// ends at that point too.
			Task taskForServiceCall = StartExecuteServiceCall(currentTemplate.BindByName(this.Uri, currentReservedParameters), recoveryPointExportInfo, "POST");

            taskForServiceCall.ContinueWith(t => serviceCallPerfLogger.EndMark(perfLogIdForEntireServiceCall));

            return taskForServiceCall;
        }

        /// <summary>
        /// ForceExportWithDeploy
        /// </summary>
        public ForceExportWithDeployResponse ForceExportWithDeploy(ForceExportWithDeployRequest request)
        {
			// Unlike the validation calls, this operation yields a value. Both branches produce a
			// ForceExportWithDeployResponse that is handed back to the caller.
			var template = new UriTemplate("force/exportwithdeploy");
			var reservedParameters = new NameValueCollection();
			var parameters = new List<object>();
			parameters.Add(request);
			if (DoInMemoryCalls)
			{
				WebPerformanceLogger perfLogger = WebPerformanceLogger.Current;
				string perfLogId;

				if (perfLogger is WebPerformanceLoggerImplementation)
				{
					perfLogId = System.Guid.NewGuid().ToString();
				}
				else
				{
					perfLogId = string.Empty;
				}
				perfLogger.StartMark(perfLogId, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ForceExportWithDeploy()");

				// The type argument fixes the expected result type of the in-process call. The
				// result is held while the mark is closed, then returned.
				ForceExportWithDeployResponse result = ExecuteInMemoryServiceCall<ForceExportWithDeployResponse>("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ForceExportWithDeploy", parameters);

				perfLogger.EndMark(perfLogId);
				return result;
			}
			UriTemplate currentTemplate = template;
			NameValueCollection currentReservedParameters = reservedParameters;

			WebPerformanceLogger serviceCallPerfLogger = WebPerformanceLogger.Current;
			string perfLogIdForEntireServiceCall;

			if (serviceCallPerfLogger is WebPerformanceLoggerImplementation)
			{
				perfLogIdForEntireServiceCall = System.Guid.NewGuid().ToString();
			}
			else
			{
				perfLogIdForEntireServiceCall = string.Empty;
			}
			serviceCallPerfLogger.StartMark(perfLogIdForEntireServiceCall, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ForceExportWithDeploy()");

			// The type arguments name the response and request types, and the request is the POST
			// body. EndMark, on the same line, runs only after the response has been obtained and
			// before it is returned.
			var result2 = ExecuteServiceCall<ForceExportWithDeployResponse, ForceExportWithDeployRequest>(currentTemplate.BindByName(this.Uri, currentReservedParameters), request, "POST"); serviceCallPerfLogger.EndMark(perfLogIdForEntireServiceCall);
			return result2; ;
        }

        /// <summary>
        /// ForceExportWithDeployAsync
        /// </summary>
        public Task<ForceExportWithDeployResponse> StartForceExportWithDeploy(ForceExportWithDeployRequest request)
        {
			// This is the same route and request as the synchronous ForceExportWithDeploy, exposed
			// as a Task that yields the response.
			var template = new UriTemplate("force/exportwithdeploy");
			var reservedParameters = new NameValueCollection();
			var parameters = new List<object>();
			parameters.Add(request);
			if (DoInMemoryCalls)
			{
				WebPerformanceLogger perfLogger = WebPerformanceLogger.Current;
				string perfLogId;

				if (perfLogger is WebPerformanceLoggerImplementation)
				{
					perfLogId = System.Guid.NewGuid().ToString();
				}
				else
				{
					perfLogId = string.Empty;
				}
				perfLogger.StartMark(perfLogId, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ForceExportWithDeploy()");

				// The typed task is returned as-is, so callers read the response from it.
				Task<ForceExportWithDeployResponse> task = StartExecuteInMemoryServiceCall<ForceExportWithDeployResponse>("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ForceExportWithDeploy", parameters);

                // This continuation only closes the mark and never reads or alters the task's
                // result.
                task.ContinueWith(t => perfLogger.EndMark(perfLogId));

                return task;
			}
			UriTemplate currentTemplate = template;
			NameValueCollection currentReservedParameters = reservedParameters;

			WebPerformanceLogger serviceCallPerfLogger = WebPerformanceLogger.Current;
			string perfLogIdForEntireServiceCall;

			if (serviceCallPerfLogger is WebPerformanceLoggerImplementation)
			{
				perfLogIdForEntireServiceCall = System.Guid.NewGuid().ToString();
			}
			else
			{
				perfLogIdForEntireServiceCall = string.Empty;
			}
			serviceCallPerfLogger.StartMark(perfLogIdForEntireServiceCall, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ForceExportWithDeploy()");

			// The request is the POST body, and the response arrives through the returned task
			// once the remote call completes.
			Task<ForceExportWithDeployResponse> taskForServiceCall = StartExecuteServiceCall<ForceExportWithDeployResponse, ForceExportWithDeployRequest>(currentTemplate.BindByName(this.Uri, currentReservedParameters), request, "POST");

            // The mark ends when the request task settles, whether it succeeded or failed.
            taskForServiceCall.ContinueWith(t => serviceCallPerfLogger.EndMark(perfLogIdForEntireServiceCall));

            return taskForServiceCall;
        }


		/// <summary>
		/// CancelScheduledExports
		/// </summary>
		public void CancelScheduledExports(string agentId)
		{
			// The {agentId} placeholder is the first path segment, before the fixed cancelexports
			// segment. The bound route is this.Uri followed by the encoded agentId and
			// /cancelexports.
			var template = new UriTemplate("{agentId}/cancelexports");
			var reservedParameters = new NameValueCollection();
			reservedParameters.Add("agentId", ParameterEncoder.Encode(agentId));
			var parameters = new List<object>();
			// The in-process call receives the raw agentId, while the remote path uses the encoded
			// form from reservedParameters.
			parameters.Add(agentId);
			if (DoInMemoryCalls)
			{
				WebPerformanceLogger perfLogger = WebPerformanceLogger.Current;
				string perfLogId;

				if (perfLogger is WebPerformanceLoggerImplementation)
				{
					perfLogId = System.Guid.NewGuid().ToString();
				}
				else
				{
					perfLogId = string.Empty;
				}
				perfLogger.StartMark(perfLogId, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.CancelScheduledExports()");

				// This is a synchronous in-process call with no result. The early return below
				// stops the remote branch from also running.
				ExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "CancelScheduledExports", parameters);

				perfLogger.EndMark(perfLogId);
				return;
			}
			UriTemplate currentTemplate = template;
			NameValueCollection currentReservedParameters = reservedParameters;

			WebPerformanceLogger serviceCallPerfLogger = WebPerformanceLogger.Current;
			string perfLogIdForEntireServiceCall;

			if (serviceCallPerfLogger is WebPerformanceLoggerImplementation)
			{
				perfLogIdForEntireServiceCall = System.Guid.NewGuid().ToString();
			}
			else
			{
				perfLogIdForEntireServiceCall = string.Empty;
			}
			serviceCallPerfLogger.StartMark(perfLogIdForEntireServiceCall, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.CancelScheduledExports()");

			// No body is sent, so the encoded agentId in the path is the only data the remote call
			// carries.
			ExecuteServiceCall(currentTemplate.BindByName(this.Uri, currentReservedParameters), "POST");

			// EndMark is reached only when the POST returns without throwing.
			serviceCallPerfLogger.EndMark(perfLogIdForEntireServiceCall);
		}

    }
}
