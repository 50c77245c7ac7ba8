/*
 * Forwards export-scheduler requests (ESX capabilities and a set of Hyper-V, Linux and Windows
 * validation checks) either to an in-process service or over HTTP. Each method first builds three
 * things from its arguments: a relative UriTemplate, a collection of encoded values for the
 * template's placeholders, and an unnamed argument list in parameter order. The inherited
 * DoInMemoryCalls flag picks the route. The in-memory route dispatches by contract interface name
 * and operation name with the raw argument list. The HTTP route binds the template against
 * this.Uri and POSTs any contract object as the body. Methods prefixed Start return a Task and
 * close their profiling mark in a continuation; the others block and close it after the call
 * returns.
 */
using Microsoft.Http;
using WCFClientBase;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading.Tasks;

namespace Replay.Core.Client
{
    public partial class ExportSchedulerManagementCoreClient : ClientBase, IExportSchedulerManagementCoreClient
    {
        /// <summary>
        /// Requests ESX capabilities for a recovery point restored to the given location, returned
        /// as a task. Over HTTP the two id strings travel in the query string and location is the
        /// POST body; in memory all three are handed over in the order location, agentId,
        /// recoveryPointId.
        /// </summary>
        public Task<global::Replay.Common.Contracts.Virtualization.ESXi.EsxCapabilities> StartGetEsxCapabilities(Replay.Common.Contracts.Virtualization.VmwareEsxVirtualMachineLocation location, string agentId, string recoveryPointId)
        {
            // Placeholders are filled by name from the collection built next, so each key added
            // there must match a {name} in this template exactly.
            UriTemplate urlGetEsxCapabilities = new UriTemplate("esx/capabilities?agentId={agentId}&recoveryPointId={recoveryPointId}");
            NameValueCollection parametersGetEsxCapabilities = new NameValueCollection();
            // Only the HTTP route uses these encoded copies; the in-memory argument list below
            // keeps the raw strings as passed in.
            parametersGetEsxCapabilities.Add("agentId", ParameterEncoder.Encode(agentId));
            parametersGetEsxCapabilities.Add("recoveryPointId", ParameterEncoder.Encode(recoveryPointId));
            // Entries carry no names and are added in the method's parameter order, so that order
            // is the only thing tying each value to its parameter.
            List<object> argumentsGetEsxCapabilities = new List<object>();
            argumentsGetEsxCapabilities.Add(location);
            argumentsGetEsxCapabilities.Add(agentId);
            argumentsGetEsxCapabilities.Add(recoveryPointId);
            // DoInMemoryCalls comes from the base class and selects between an in-process call and
            // an HTTP request; both branches wrap the call in the same profiling bracket.
            if (this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                // A GUID id is created only when Current is the concrete
                // WebPerformanceLoggerImplementation; for any other logger the id is the empty
                // string. In both cases StartMark and EndMark receive the same id.
                string logId = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;

                // The mark uses the WCF category and the fully qualified contract operation name,
                // the same interface and operation that the in-memory dispatch names below.
                logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetEsxCapabilities()");

                // The contract is addressed by its interface and operation names as plain strings,
                // which the compiler does not check against the contract itself.
                var task = this.StartExecuteInMemoryServiceCall<global::Replay.Common.Contracts.Virtualization.ESXi.EsxCapabilities>("Replay.Core.Contracts.Export.IExportSchedulerManagement", "GetEsxCapabilities", argumentsGetEsxCapabilities);

                // ContinueWith runs this lambda once the task finishes, whether it succeeded,
                // faulted or was cancelled, so the mark is closed in each case; the continuation
                // task itself is not kept.
                task.ContinueWith(t =>
                {
                    logger.EndMark(logId);
                });

                // The original task is returned rather than the continuation, so callers observe
                // the service result or exception directly and may do so before EndMark has run.
                return task;
            }
            else
            {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string logId = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;

                logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.GetEsxCapabilities()");

                // The first type argument is the EsxCapabilities result and the second is the type
                // of the location body. The template is bound against this.Uri, the client's base
                // address, and the request goes out as a POST.
                var task = this.StartExecuteServiceCall<global::Replay.Common.Contracts.Virtualization.ESXi.EsxCapabilities, Replay.Common.Contracts.Virtualization.VmwareEsxVirtualMachineLocation>(urlGetEsxCapabilities.BindByName(this.Uri, parametersGetEsxCapabilities), location, "POST");

                task.ContinueWith(t =>
                {
                    logger.EndMark(logId);
                });

                return task;
            }
        }

        /// <summary>
        /// Blocking check for the Hyper-V role on the host the credentials describe. The method
        /// returns nothing, so a negative outcome can reach the caller only as an exception from
        /// the execute call.
        /// </summary>
        public void ValidateHyperVRoleIsInstalled(global::Replay.Common.Contracts.Virtualization.HyperV.HyperVCredential credentials)
        {
            // The template has no placeholders, so the parameter collection stays empty and the
            // credentials object is the only data sent on either route.
            UriTemplate urlValidateHyperVRoleIsInstalled = new UriTemplate("hyperv/role");
            NameValueCollection parametersValidateHyperVRoleIsInstalled = new NameValueCollection();
            List<object> argumentsValidateHyperVRoleIsInstalled = new List<object>();
            argumentsValidateHyperVRoleIsInstalled.Add(credentials);
            if (this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string logId = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;

                logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateHyperVRoleIsInstalled()");

                // The in-memory call runs synchronously here, and EndMark follows it on the same
                // thread once it returns.
                this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ValidateHyperVRoleIsInstalled", argumentsValidateHyperVRoleIsInstalled);

                logger.EndMark(logId);
            }
            else
            {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string logId = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;

                logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateHyperVRoleIsInstalled()");

                // The single type argument names the body type; whatever the call returns is not
                // used.
                this.ExecuteServiceCall<global::Replay.Common.Contracts.Virtualization.HyperV.HyperVCredential>(urlValidateHyperVRoleIsInstalled.BindByName(this.Uri, parametersValidateHyperVRoleIsInstalled), credentials, "POST");

                logger.EndMark(logId);
            }
        }

        /// <summary>
        /// Task-returning form of ValidateHyperVRoleIsInstalled that builds the identical request,
        /// so a change to the route or arguments in one should be mirrored in the other.
        /// </summary>
        public Task StartValidateHyperVRoleIsInstalled(global::Replay.Common.Contracts.Virtualization.HyperV.HyperVCredential credentials)
        {
            UriTemplate urlValidateHyperVRoleIsInstalled = new UriTemplate("hyperv/role");
            NameValueCollection parametersValidateHyperVRoleIsInstalled = new NameValueCollection();
            List<object> argumentsValidateHyperVRoleIsInstalled = new List<object>();
            argumentsValidateHyperVRoleIsInstalled.Add(credentials);
            if (this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string logId = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;

                logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateHyperVRoleIsInstalled()");

                // The non-generic overload is used here because the operation has no result to
                // hand back, and the returned Task only signals completion.
                var task = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ValidateHyperVRoleIsInstalled", argumentsValidateHyperVRoleIsInstalled);

                // Closing the mark in a continuation keeps it open for the whole asynchronous call
                // rather than just the time taken to start it.
                task.ContinueWith(t =>
                {
                    logger.EndMark(logId);
                });

                return task;
            }
            else
            {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string logId = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;

                logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateHyperVRoleIsInstalled()");

                // Same URL, body and verb as the blocking variant; only the execute method
                // differs, returning a task instead of waiting.
                var task = this.StartExecuteServiceCall<global::Replay.Common.Contracts.Virtualization.HyperV.HyperVCredential>(urlValidateHyperVRoleIsInstalled.BindByName(this.Uri, parametersValidateHyperVRoleIsInstalled), credentials, "POST");

                task.ContinueWith(t =>
                {
                    logger.EndMark(logId);
                });

                return task;
            }
        }

        /// <summary>
        /// Checks a disk path on the Hyper-V host. The path is carried twice: encoded into a URL
        /// segment for HTTP, and raw as the first in-memory argument ahead of credentials.
        /// </summary>
        public void ValidateHyperVDiskExists(string path, global::Replay.Common.Contracts.Virtualization.HyperV.HyperVCredential credentials)
        {
            // {path} sits in a path segment rather than the query string, and the value bound
            // there is the ParameterEncoder output, not the raw path.
            UriTemplate urlValidateHyperVDiskExists = new UriTemplate("hyperv/location/{path}");
            NameValueCollection parametersValidateHyperVDiskExists = new NameValueCollection();
            parametersValidateHyperVDiskExists.Add("path", ParameterEncoder.Encode(path));
            List<object> argumentsValidateHyperVDiskExists = new List<object>();
            argumentsValidateHyperVDiskExists.Add(path);
            argumentsValidateHyperVDiskExists.Add(credentials);
            if (this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string logId = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;

                logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateHyperVDiskExists()");

                // The in-memory call receives both path and credentials, whereas the HTTP branch
                // below sends only credentials as its body.
                this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ValidateHyperVDiskExists", argumentsValidateHyperVDiskExists);

                logger.EndMark(logId);
            }
            else
            {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string logId = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;

                logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateHyperVDiskExists()");

                // Only credentials become the POST body; the path reaches the server solely
                // through the bound URL.
                this.ExecuteServiceCall<Replay.Common.Contracts.Virtualization.HyperV.HyperVCredential>(urlValidateHyperVDiskExists.BindByName(this.Uri, parametersValidateHyperVDiskExists), credentials, "POST");

                logger.EndMark(logId);
            }
        }

        /// <summary>
        /// Async counterpart of ValidateHyperVDiskExists with the same URL, encoding and argument
        /// order; keep both in step when either changes.
        /// </summary>
        public Task StartValidateHyperVDiskExists(string path, global::Replay.Common.Contracts.Virtualization.HyperV.HyperVCredential credentials)
        {
            UriTemplate urlValidateHyperVDiskExists = new UriTemplate("hyperv/location/{path}");
            NameValueCollection parametersValidateHyperVDiskExists = new NameValueCollection();
            parametersValidateHyperVDiskExists.Add("path", ParameterEncoder.Encode(path));
            List<object> argumentsValidateHyperVDiskExists = new List<object>();
            argumentsValidateHyperVDiskExists.Add(path);
            argumentsValidateHyperVDiskExists.Add(credentials);
            if (this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string logId = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;

                logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateHyperVDiskExists()");

                // Non-generic in-memory start: the returned Task carries no value, only completion
                // or failure of the disk check.
                var task = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ValidateHyperVDiskExists", argumentsValidateHyperVDiskExists);

                task.ContinueWith(t =>
                {
                    logger.EndMark(logId);
                });

                return task;
            }
            else
            {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string logId = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;

                logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateHyperVDiskExists()");

                // As in the blocking variant, credentials are the body; the task returned is the
                // one from StartExecuteServiceCall, with the profiling continuation attached but
                // not awaited.
                var task = this.StartExecuteServiceCall<global::Replay.Common.Contracts.Virtualization.HyperV.HyperVCredential>(urlValidateHyperVDiskExists.BindByName(this.Uri, parametersValidateHyperVDiskExists), credentials, "POST");

                task.ContinueWith(t =>
                {
                    logger.EndMark(logId);
                });

                return task;
            }
        }

        /// <summary>
        /// Validates the UEFI partition for the agent given by agentId, with credentials for the
        /// Hyper-V host. agentId goes into the URL over HTTP and is the first positional argument
        /// in memory.
        /// </summary>
        public void ValidateHyperVUefiPartitionByAgentId(string agentId, global::Replay.Common.Contracts.Virtualization.HyperV.HyperVCredential credentials)
        {
            // The route segment validateUefiByAgent and the operation name used for in-memory
            // dispatch are separate literals, so each must be updated on its own.
            UriTemplate urlValidateHyperVUefiPartitionByAgentId = new UriTemplate("hyperv/validateUefiByAgent/{agentId}");
            NameValueCollection parametersValidateHyperVUefiPartitionByAgentId = new NameValueCollection();
            parametersValidateHyperVUefiPartitionByAgentId.Add("agentId", ParameterEncoder.Encode(agentId));
            List<object> argumentsValidateHyperVUefiPartitionByAgentId = new List<object>();
            argumentsValidateHyperVUefiPartitionByAgentId.Add(agentId);
            argumentsValidateHyperVUefiPartitionByAgentId.Add(credentials);
            if (this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string logId = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;

                logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateHyperVUefiPartitionByAgentId()");

                // In memory, agentId and credentials are passed in that order, matching the method
                // signature.
                this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ValidateHyperVUefiPartitionByAgentId", argumentsValidateHyperVUefiPartitionByAgentId);

                logger.EndMark(logId);
            }
            else
            {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string logId = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;

                logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateHyperVUefiPartitionByAgentId()");

                // agentId travels only in the bound URL here, and the credentials object is the
                // POST body.
                this.ExecuteServiceCall<Replay.Common.Contracts.Virtualization.HyperV.HyperVCredential>(urlValidateHyperVUefiPartitionByAgentId.BindByName(this.Uri, parametersValidateHyperVUefiPartitionByAgentId), credentials, "POST");

                logger.EndMark(logId);
            }
        }

        /// <summary>
        /// Task-returning form of ValidateHyperVUefiPartitionByAgentId, building the same URL and
        /// argument list before branching.
        /// </summary>
        public Task StartValidateHyperVUefiPartitionByAgentId(string agentId, global::Replay.Common.Contracts.Virtualization.HyperV.HyperVCredential credentials)
        {
            UriTemplate urlValidateHyperVUefiPartitionByAgentId = new UriTemplate("hyperv/validateUefiByAgent/{agentId}");
            NameValueCollection parametersValidateHyperVUefiPartitionByAgentId = new NameValueCollection();
            parametersValidateHyperVUefiPartitionByAgentId.Add("agentId", ParameterEncoder.Encode(agentId));
            List<object> argumentsValidateHyperVUefiPartitionByAgentId = new List<object>();
            argumentsValidateHyperVUefiPartitionByAgentId.Add(agentId);
            argumentsValidateHyperVUefiPartitionByAgentId.Add(credentials);

            if (this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string logId = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;

                logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateHyperVUefiPartitionByAgentId()");

                var task = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ValidateHyperVUefiPartitionByAgentId", argumentsValidateHyperVUefiPartitionByAgentId);

                task.ContinueWith(t =>
                {
                    logger.EndMark(logId);
                });

                return task;
            }
            else
            {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string logId = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;

                logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateHyperVUefiPartitionByAgentId()");

                // The body type argument is HyperVCredential, matching credentials; the route is
                // the same as in the blocking variant.
                var task = this.StartExecuteServiceCall<global::Replay.Common.Contracts.Virtualization.HyperV.HyperVCredential>(urlValidateHyperVUefiPartitionByAgentId.BindByName(this.Uri, parametersValidateHyperVUefiPartitionByAgentId), credentials, "POST");

                task.ContinueWith(t =>
                {
                    logger.EndMark(logId);
                });

                return task;
            }
        }

        /// <summary>
        /// Validates UEFI partitions from a single descriptor object. Every input travels inside
        /// it, so the URL has no placeholders and the descriptor is both the only in-memory
        /// argument and the POST body.
        /// </summary>
        public void ValidateHyperVUefiPartitionByRecoveryPointId(Replay.Core.Contracts.Export.HyperVRecoveryPointDescriptor descriptor)
        {
            // A fixed route with no placeholders, which is why the parameter collection below is
            // never filled.
            UriTemplate urlValidateHyperVUefiPartitionByRecoveryPointId = new UriTemplate("hyperv/validateUefiByRecoveryPoints");
            NameValueCollection parametersValidateHyperVUefiPartitionByRecoveryPointId = new NameValueCollection();
            List<object> argumentsValidateHyperVUefiPartitionByRecoveryPointId = new List<object>();
            argumentsValidateHyperVUefiPartitionByRecoveryPointId.Add(descriptor);
            if (this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string logId = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;

                logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateHyperVUefiPartitionByRecoveryPointId()");

                this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ValidateHyperVUefiPartitionByRecoveryPointId", argumentsValidateHyperVUefiPartitionByRecoveryPointId);

                logger.EndMark(logId);
            }
            else
            {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string logId = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;

                logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateHyperVUefiPartitionByRecoveryPointId()");

                // The type argument is the descriptor type, matching the body passed in.
                this.ExecuteServiceCall<Replay.Core.Contracts.Export.HyperVRecoveryPointDescriptor>(urlValidateHyperVUefiPartitionByRecoveryPointId.BindByName(this.Uri, parametersValidateHyperVUefiPartitionByRecoveryPointId), descriptor, "POST");

                logger.EndMark(logId);
            }
        }

        /// <summary>
        /// Async form that builds the identical request and returns the underlying task, with the
        /// profiling mark closed by a continuation.
        /// </summary>
        public Task StartValidateHyperVUefiPartitionByRecoveryPointId(Replay.Core.Contracts.Export.HyperVRecoveryPointDescriptor descriptor)
        {
            UriTemplate urlValidateHyperVUefiPartitionByRecoveryPointId = new UriTemplate("hyperv/validateUefiByRecoveryPoints");
            NameValueCollection parametersValidateHyperVUefiPartitionByRecoveryPointId = new NameValueCollection();
            List<object> argumentsValidateHyperVUefiPartitionByRecoveryPointId = new List<object>();
            argumentsValidateHyperVUefiPartitionByRecoveryPointId.Add(descriptor);
            if (this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string logId = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;

                logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateHyperVUefiPartitionByRecoveryPointId()");

                var task = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ValidateHyperVUefiPartitionByRecoveryPointId", argumentsValidateHyperVUefiPartitionByRecoveryPointId);

                task.ContinueWith(t =>
                {
                    logger.EndMark(logId);
                });

                return task;
            }
            else
            {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string logId = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;

                logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateHyperVUefiPartitionByRecoveryPointId()");

                var task = this.StartExecuteServiceCall<Replay.Core.Contracts.Export.HyperVRecoveryPointDescriptor>(urlValidateHyperVUefiPartitionByRecoveryPointId.BindByName(this.Uri, parametersValidateHyperVUefiPartitionByRecoveryPointId), descriptor, "POST");

                task.ContinueWith(t =>
                {
                    logger.EndMark(logId);
                });

                return task;
            }
        }

        /// <summary>
        /// Checks Linux credentials via the vbox/credentials route. The credential object is the
        /// sole argument and, over HTTP, the POST body, with nothing bound into the URL.
        /// </summary>
        public void ValidateRemoteLinuxMachineCredentials(global::Replay.Common.Contracts.Virtualization.LinuxCredential credential)
        {
            UriTemplate urlValidateRemoteLinuxMachineCredentials = new UriTemplate("vbox/credentials");
            NameValueCollection parametersValidateRemoteLinuxMachineCredentials = new NameValueCollection();
            List<object> argumentsValidateRemoteLinuxMachineCredentials = new List<object>();
            argumentsValidateRemoteLinuxMachineCredentials.Add(credential);
            if (this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string logId = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;

                logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateRemoteLinuxMachineCredentials()");

                this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ValidateRemoteLinuxMachineCredentials", argumentsValidateRemoteLinuxMachineCredentials);

                logger.EndMark(logId);
            }
            else
            {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string logId = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;

                logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateRemoteLinuxMachineCredentials()");

                // The body type argument is LinuxCredential; the call's return value is not used.
                this.ExecuteServiceCall<Replay.Common.Contracts.Virtualization.LinuxCredential>(urlValidateRemoteLinuxMachineCredentials.BindByName(this.Uri, parametersValidateRemoteLinuxMachineCredentials), credential, "POST");

                logger.EndMark(logId);
            }
        }

        /// <summary>
        /// Task-returning form of ValidateRemoteLinuxMachineCredentials with the same route and
        /// single argument.
        /// </summary>
        public Task StartValidateRemoteLinuxMachineCredentials(global::Replay.Common.Contracts.Virtualization.LinuxCredential credential)
        {
            UriTemplate urlValidateRemoteLinuxMachineCredentials = new UriTemplate("vbox/credentials");
            NameValueCollection parametersValidateRemoteLinuxMachineCredentials = new NameValueCollection();
            List<object> argumentsValidateRemoteLinuxMachineCredentials = new List<object>();
            argumentsValidateRemoteLinuxMachineCredentials.Add(credential);
            if (this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string logId = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;

                logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateRemoteLinuxMachineCredentials()");

                var task = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ValidateRemoteLinuxMachineCredentials", argumentsValidateRemoteLinuxMachineCredentials);

                task.ContinueWith(t =>
                {
                    logger.EndMark(logId);
                });

                return task;
            }
            else
            {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string logId = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;

                logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateRemoteLinuxMachineCredentials()");

                // The returned task is the one that performs the POST; EndMark runs in its
                // continuation whatever the outcome.
                var task = this.StartExecuteServiceCall<Replay.Common.Contracts.Virtualization.LinuxCredential>(urlValidateRemoteLinuxMachineCredentials.BindByName(this.Uri, parametersValidateRemoteLinuxMachineCredentials), credential, "POST");

                task.ContinueWith(t =>
                {
                    logger.EndMark(logId);
                });

                return task;
            }
        }

        /// <summary>
        /// Checks Windows credentials from only a path and a user name. No credential object is
        /// passed, so over HTTP both values travel in the URL and the POST has no body argument.
        /// </summary>
        public void ValidateWindowsMachineCredentials(string path, string userName)
        {
            // Both placeholders are path segments filled in order: for encoded values A and B the
            // relative address becomes vbox/wincredentials/A/B under this.Uri.
            UriTemplate urlValidateWindowsMachineCredentials = new UriTemplate("vbox/wincredentials/{path}/{userName}");
            NameValueCollection parametersValidateWindowsMachineCredentials = new NameValueCollection();
            parametersValidateWindowsMachineCredentials.Add("path", ParameterEncoder.Encode(path));
            parametersValidateWindowsMachineCredentials.Add("userName", ParameterEncoder.Encode(userName));
            List<object> argumentsValidateWindowsMachineCredentials = new List<object>();
            argumentsValidateWindowsMachineCredentials.Add(path);
            argumentsValidateWindowsMachineCredentials.Add(userName);
            if (this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string logId = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;

                logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateWindowsMachineCredentials()");

                // In memory, the raw path and userName are passed in that order, matching the
                // signature.
                this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ValidateWindowsMachineCredentials", argumentsValidateWindowsMachineCredentials);

                logger.EndMark(logId);
            }
            else
            {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string logId = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;

                logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateWindowsMachineCredentials()");

                // This overload takes neither a body type nor a body, unlike the other validators
                // here.
                this.ExecuteServiceCall(urlValidateWindowsMachineCredentials.BindByName(this.Uri, parametersValidateWindowsMachineCredentials), "POST");

                logger.EndMark(logId);
            }
        }

        /// <summary>
        /// Async form of ValidateWindowsMachineCredentials with the same two-segment route and no
        /// request body.
        /// </summary>
        public Task StartValidateWindowsMachineCredentials(string path, string userName)
        {
            UriTemplate urlValidateWindowsMachineCredentials = new UriTemplate("vbox/wincredentials/{path}/{userName}");
            NameValueCollection parametersValidateWindowsMachineCredentials = new NameValueCollection();
            parametersValidateWindowsMachineCredentials.Add("path", ParameterEncoder.Encode(path));
            parametersValidateWindowsMachineCredentials.Add("userName", ParameterEncoder.Encode(userName));
            List<object> argumentsValidateWindowsMachineCredentials = new List<object>();
            argumentsValidateWindowsMachineCredentials.Add(path);
            argumentsValidateWindowsMachineCredentials.Add(userName);
            if (this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string logId = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;

                logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateWindowsMachineCredentials()");

                var task = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ValidateWindowsMachineCredentials", argumentsValidateWindowsMachineCredentials);

                task.ContinueWith(t =>
                {
                    logger.EndMark(logId);
                });

                return task;
            }
            else
            {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string logId = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;

                logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateWindowsMachineCredentials()");

                // Bodyless start overload; the task completes when the POST does, and the
                // profiling mark is closed in its continuation.
                var task = this.StartExecuteServiceCall(urlValidateWindowsMachineCredentials.BindByName(this.Uri, parametersValidateWindowsMachineCredentials), "POST");

                task.ContinueWith(t =>
                {
                    logger.EndMark(logId);
                });

                return task;
            }
        }

        /// <summary>
        /// Windows credential check that, unlike ValidateWindowsMachineCredentials, sends a
        /// BaseCredentials object. Its route shares the vbox/wincredentials prefix but lacks the
        /// {userName} segment.
        /// </summary>
        public void ValidateVirtualBoxWindowsMachineCredentials(string path, global::Replay.Common.Contracts.Metadata.BaseCredentials credentials)
        {
            UriTemplate urlValidateVirtualBoxWindowsMachineCredentials = new UriTemplate("vbox/wincredentials/{path}");
            NameValueCollection parametersValidateVirtualBoxWindowsMachineCredentials = new NameValueCollection();
            parametersValidateVirtualBoxWindowsMachineCredentials.Add("path", ParameterEncoder.Encode(path));
            List<object> argumentsValidateVirtualBoxWindowsMachineCredentials = new List<object>();
            argumentsValidateVirtualBoxWindowsMachineCredentials.Add(path);
            argumentsValidateVirtualBoxWindowsMachineCredentials.Add(credentials);
            if (this.DoInMemoryCalls)
            {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string logId = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;

                logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateVirtualBoxWindowsMachineCredentials()");

                // In memory, path comes first and credentials second, matching the method's
                // parameter order.
                this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Export.IExportSchedulerManagement", "ValidateVirtualBoxWindowsMachineCredentials", argumentsValidateVirtualBoxWindowsMachineCredentials);

                logger.EndMark(logId);
            }
            else
            {
                Replay.Profiling.WebPerformanceLogger logger = Replay.Profiling.WebPerformanceLogger.Current;
                string logId = logger is Replay.Profiling.WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : String.Empty;

                logger.StartMark(logId, "WCF", "Replay.Core.Contracts.Export.IExportSchedulerManagement.ValidateVirtualBoxWindowsMachineCredentials()");

                // credentials form the POST body while path is carried only in the bound URL.
                this.ExecuteServiceCall<Replay.Common.Contracts.Metadata.BaseCredentials>(urlValidateVirtualBoxWindowsMachineCredentials.BindByName(this.Uri, parametersValidateVirtualBoxWindowsMachineCredentials), credentials, "POST");

                logger.EndMark(logId);
            }
        }

    }
}
