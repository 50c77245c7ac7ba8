/*
 * Exposes an agent's Hyper-V file and volume protection operations as client calls; each service
 * operation comes as a blocking method and as a Start method that returns a Task. Every operation
 * builds two request shapes up front: a route template with URL-encoded variables for the HTTP
 * path, and a raw argument list for in-process dispatch. The DoInMemoryCalls flag, fixed in the
 * constructor, picks the shape. The in-memory branch names the contract interface and method as
 * strings, while the remote branch binds the template against this client's Uri and sends it with
 * a verb and an optional body. Each call is bracketed by StartMark and EndMark on the current
 * WebPerformanceLogger, and the two Cached methods skip the flag and always go over HTTP with an
 * ETag.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading.Tasks;
using Replay.Agent.Contracts;
using Replay.Agent.Contracts.HyperV;
using Replay.Agent.Contracts.HyperV.Protection;
using Replay.Agent.Contracts.HyperV.Protection.VolumeInfo;
using Replay.Common.Contracts.Virtualization.HyperV;
using Replay.Profiling;
using WCFClientBase;

namespace Replay.Agent.Client
{
    /// <summary>
    /// Implements IHyperVProtectionManagementAgentClient on top of ClientBase. The inherited
    /// helpers (ExecuteServiceCall, ExecuteInMemoryServiceCall and their Start forms) carry out the
    /// calls; this class only picks the route, verb, body and argument list for each operation.
    /// </summary>
    public class HyperVProtectionManagementAgentClient : ClientBase, IHyperVProtectionManagementAgentClient
    {
        /// <summary>
        /// The constructor is internal, so instances are created from inside this assembly. The
        /// service Uri comes from System.Uri's relative resolution rules. A base whose path ends in
        /// a slash, such as .../agent/, becomes .../agent/hypervFileProtection/. A base ending in
        /// .../agent with no slash has its last segment replaced instead, which gives
        /// .../hypervFileProtection/. A caller's base Uri therefore needs its trailing slash.
        /// </summary>
        internal HyperVProtectionManagementAgentClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
            :  base(clientProxy, new Uri(uri, "hypervFileProtection/"))
        {
            // Every operation below reads this flag to choose between in-process dispatch and an
            // HTTP request. It is set once here, and no method in this class assigns it again.
            DoInMemoryCalls = doInMemoryCalls;
            IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }

        /// <summary>
        /// Resets the underlying connection for this client's endpoint.
        /// </summary>
        public void ResetConnection()
        {
            // Passes this instance's Uri, which already carries the hypervFileProtection/ segment
            // added in the constructor. The reset therefore targets this service's endpoint, not
            // the caller's original base Uri.
            base.ResetConnection(Uri);
        }

        /// <summary>
        /// Protects the volumes described by the request and returns the resulting collection. Over
        /// HTTP, the request object is the POST body. In memory, the same object is the contract
        /// method's single argument.
        /// </summary>
        public ProtectedVolumesCollection ProtectVirtualMachineVolumes(VolumesProtectionRequest request)
        {
            // The route has no variables, so the empty collection below is enough for BindByName.
            UriTemplate bindTemplate = new UriTemplate("protectVirtualMachineVolumes");
            NameValueCollection variables = new NameValueCollection();
            // Holds the values for the contract method's parameters in declaration order. Its
            // count and order have to follow that method's signature, because the in-memory call
            // identifies the method only by name.
            List<object> arguments = new List<object>
            {
                request
            };

            // When the flag is set, no HTTP request is built and the bound route is never used.
            // When it is clear, the arguments list is never used.
            if (DoInMemoryCalls)
            {
                // The logger is read from Current once per call. StartMark and EndMark therefore
                // go to the same logger instance even if Current changes in between.
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                // A fresh GUID tag is created only when the logger is a
                // WebPerformanceLoggerImplementation. Any other logger receives an empty tag, so
                // concurrent calls get distinct tags only in the first case.
                string performanceLoggerTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                // The label names the contract method, not the HTTP route. In-memory and remote
                // timings of the same operation are therefore recorded under one label.
                performanceLogger.StartMark(performanceLoggerTag, "WCF", "Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement.ProtectVirtualMachineVolumes()");
                // The interface and method are named as strings, so the compiler does not check
                // them against the contract. Renaming the contract member means updating this
                // string and the mark label by hand.
                ProtectedVolumesCollection result = ExecuteInMemoryServiceCall<ProtectedVolumesCollection>("Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement", "ProtectVirtualMachineVolumes", arguments);
                // This line is reached only when the call returns normally. An exception from the
                // call propagates out of the method before EndMark runs.
                performanceLogger.EndMark(performanceLoggerTag);
                return result;
            }

            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string performanceLoggerTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceLoggerTag, "WCF", "Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement.ProtectVirtualMachineVolumes()");
                // Binds the route against this client's Uri and sends the request as the POST
                // body. The first generic argument is the response type and the second is the body
                // type.
                ProtectedVolumesCollection result = ExecuteServiceCall<ProtectedVolumesCollection, VolumesProtectionRequest>(bindTemplate.BindByName(Uri, variables), request, "POST");
                performanceLogger.EndMark(performanceLoggerTag);
                return result;
            }
        }

        /// <summary>
        /// Task form of ProtectVirtualMachineVolumes, with the same route, body and dispatch
        /// choice. StartMark runs immediately on the calling thread, and EndMark runs only when the
        /// returned task completes.
        /// </summary>
        public Task<ProtectedVolumesCollection> StartProtectVirtualMachineVolumes(VolumesProtectionRequest request)
        {
            UriTemplate bindTemplate = new UriTemplate("protectVirtualMachineVolumes");
            NameValueCollection variables = new NameValueCollection();
            List<object> arguments = new List<object>
            {
                request
            };

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string performanceLoggerTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceLoggerTag, "WCF", "Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement.ProtectVirtualMachineVolumes()");
                // The in-memory Start helper returns a task instead of blocking, and that task is
                // handed straight back to the caller.
                Task<ProtectedVolumesCollection> result = StartExecuteInMemoryServiceCall<ProtectedVolumesCollection>("Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement", "ProtectVirtualMachineVolumes", arguments);
                // ContinueWith with no options runs after success, fault or cancellation alike, so
                // the mark is closed in each case. The method returns the original task, not the
                // continuation, so a caller can see completion before EndMark has run.
                result.ContinueWith(t => performanceLogger.EndMark(performanceLoggerTag));
                return result;
            }

            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string performanceLoggerTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceLoggerTag, "WCF", "Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement.ProtectVirtualMachineVolumes()");
                // Same route and POST body as the blocking form, but through the Start helper,
                // which returns the pending response as a task.
                Task<ProtectedVolumesCollection> result = StartExecuteServiceCall<ProtectedVolumesCollection, VolumesProtectionRequest>(bindTemplate.BindByName(Uri, variables), request, "POST");
                result.ContinueWith(t => performanceLogger.EndMark(performanceLoggerTag));
                return result;
            }
        }

        /// <summary>
        /// Fetches volume information for the machines described in the request. It is sent as POST
        /// with the request object in the body, not as GET, even though it only returns data.
        /// </summary>
        public VirtualMachineVolumesCollection GetVirtualMachineVolumesInformation(VolumesInformationRequest request)
        {
            // This route string is repeated in StartGetVirtualMachineVolumesInformation. Both
            // copies must change together or the two forms will hit different endpoints.
            UriTemplate bindTemplate = new UriTemplate("virtualMachineVolumesInformation");
            NameValueCollection variables = new NameValueCollection();
            List<object> arguments = new List<object>
            {
                request
            };

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string performanceLoggerTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                // Like every other label in this class, the mark text is written out by hand and
                // must match the in-memory method name to keep timings grouped by operation.
                performanceLogger.StartMark(performanceLoggerTag, "WCF", "Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement.GetVirtualMachineVolumesInformation()");
                // The result is typed by the generic argument. The in-memory helper has to produce
                // a VirtualMachineVolumesCollection from the contract method named here.
                VirtualMachineVolumesCollection result = ExecuteInMemoryServiceCall<VirtualMachineVolumesCollection>("Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement", "GetVirtualMachineVolumesInformation", arguments);
                performanceLogger.EndMark(performanceLoggerTag);
                return result;
            }

            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string performanceLoggerTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceLoggerTag, "WCF", "Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement.GetVirtualMachineVolumesInformation()");
                // Same shape as the protect call: the response type comes first and the request
                // body type second, with POST as the verb.
                VirtualMachineVolumesCollection result = ExecuteServiceCall<VirtualMachineVolumesCollection, VolumesInformationRequest>(bindTemplate.BindByName(Uri, variables), request, "POST");
                performanceLogger.EndMark(performanceLoggerTag);
                return result;
            }
        }

        /// <summary>
        /// Task form of GetVirtualMachineVolumesInformation. Dispatch and route match the blocking
        /// form, and EndMark is deferred to task completion.
        /// </summary>
        public Task<VirtualMachineVolumesCollection> StartGetVirtualMachineVolumesInformation(VolumesInformationRequest request)
        {
            UriTemplate bindTemplate = new UriTemplate("virtualMachineVolumesInformation");
            NameValueCollection variables = new NameValueCollection();
            List<object> arguments = new List<object>
            {
                request
            };

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string performanceLoggerTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceLoggerTag, "WCF", "Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement.GetVirtualMachineVolumesInformation()");
                Task<VirtualMachineVolumesCollection> result = StartExecuteInMemoryServiceCall<VirtualMachineVolumesCollection>("Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement", "GetVirtualMachineVolumesInformation", arguments);
                // The continuation closes the mark however the task ends. The caller still awaits
                // the original task, so it observes the volume information itself, not the logging
                // step.
                result.ContinueWith(t => performanceLogger.EndMark(performanceLoggerTag));
                return result;
            }

            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string performanceLoggerTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceLoggerTag, "WCF", "Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement.GetVirtualMachineVolumesInformation()");
                Task<VirtualMachineVolumesCollection> result = StartExecuteServiceCall<VirtualMachineVolumesCollection, VolumesInformationRequest>(bindTemplate.BindByName(Uri, variables), request, "POST");
                result.ContinueWith(t => performanceLogger.EndMark(performanceLoggerTag));
                return result;
            }
        }

        /// <summary>
        /// Protects a single file identified by its path and returns that file's FileIdInfo. Unlike
        /// the volume calls, the path travels in the URL, not in a request body.
        /// </summary>
        public FileIdInfo ProtectFile(string path)
        {
            // The single template variable takes the whole encoded path. The trailing slash after
            // it is part of the route text.
            UriTemplate bindTemplate = new UriTemplate("protectFile/{path}/");
            NameValueCollection variables = new NameValueCollection();
            // The path is passed through ParameterEncoder.Encode before binding, because a file
            // path can contain characters that have meaning in a URL, such as slashes. The
            // in-memory argument list below keeps the raw, unencoded path.
            variables.Add("path", ParameterEncoder.Encode(path));
            List<object> arguments = new List<object>
            {
                path
            };

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string performanceLoggerTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceLoggerTag, "WCF", "Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement.ProtectFile()");
                FileIdInfo result = ExecuteInMemoryServiceCall<FileIdInfo>("Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement", "ProtectFile", arguments);
                performanceLogger.EndMark(performanceLoggerTag);
                return result;
            }

            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string performanceLoggerTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceLoggerTag, "WCF", "Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement.ProtectFile()");
                // POST with no body, since the bound route already carries the only input. The
                // single generic argument is the response type.
                FileIdInfo result = ExecuteServiceCall<FileIdInfo>(bindTemplate.BindByName(Uri, variables), "POST");
                performanceLogger.EndMark(performanceLoggerTag);
                return result;
            }
        }

        /// <summary>
        /// Task form of ProtectFile, with identical encoding, route and verb. The mark closes in a
        /// continuation once the task completes.
        /// </summary>
        public Task<FileIdInfo> StartProtectFile(string path)
        {
            UriTemplate bindTemplate = new UriTemplate("protectFile/{path}/");
            NameValueCollection variables = new NameValueCollection();
            // Encoded the same way as in ProtectFile. Any change to encoding has to be made in
            // both methods to keep the two forms equivalent.
            variables.Add("path", ParameterEncoder.Encode(path));
            List<object> arguments = new List<object>
            {
                path
            };

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string performanceLoggerTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceLoggerTag, "WCF", "Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement.ProtectFile()");
                Task<FileIdInfo> result = StartExecuteInMemoryServiceCall<FileIdInfo>("Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement", "ProtectFile", arguments);
                result.ContinueWith(t => performanceLogger.EndMark(performanceLoggerTag));
                return result;
            }

            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string performanceLoggerTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceLoggerTag, "WCF", "Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement.ProtectFile()");
                // Bodiless POST through the Start helper; the FileIdInfo arrives as the task's
                // result.
                Task<FileIdInfo> result = StartExecuteServiceCall<FileIdInfo>(bindTemplate.BindByName(Uri, variables), "POST");
                result.ContinueWith(t => performanceLogger.EndMark(performanceLoggerTag));
                return result;
            }
        }

        /// <summary>
        /// Same shape as ProtectFile against the updateProtectedFile route: the encoded path goes
        /// in the URL, the raw path goes to the in-memory argument, the request is a bodiless POST,
        /// and a FileIdInfo comes back.
        /// </summary>
        public FileIdInfo UpdateProtectedFile(string path)
        {
            UriTemplate bindTemplate = new UriTemplate("updateProtectedFile/{path}/");
            NameValueCollection variables = new NameValueCollection();
            // Encoding applies only to the HTTP route. The contract method in the in-memory branch
            // receives the path exactly as the caller passed it.
            variables.Add("path", ParameterEncoder.Encode(path));
            List<object> arguments = new List<object>
            {
                path
            };

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string performanceLoggerTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceLoggerTag, "WCF", "Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement.UpdateProtectedFile()");
                // Dispatches to the contract's UpdateProtectedFile by name, with the raw path as
                // its only argument.
                FileIdInfo result = ExecuteInMemoryServiceCall<FileIdInfo>("Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement", "UpdateProtectedFile", arguments);
                performanceLogger.EndMark(performanceLoggerTag);
                return result;
            }

            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string performanceLoggerTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceLoggerTag, "WCF", "Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement.UpdateProtectedFile()");
                // POST without a body; the path is carried only by the bound route.
                FileIdInfo result = ExecuteServiceCall<FileIdInfo>(bindTemplate.BindByName(Uri, variables), "POST");
                performanceLogger.EndMark(performanceLoggerTag);
                return result;
            }
        }

        /// <summary>
        /// Task form of UpdateProtectedFile. StartMark runs before the task exists, and EndMark
        /// runs in its continuation.
        /// </summary>
        public Task<FileIdInfo> StartUpdateProtectedFile(string path)
        {
            UriTemplate bindTemplate = new UriTemplate("updateProtectedFile/{path}/");
            NameValueCollection variables = new NameValueCollection();
            variables.Add("path", ParameterEncoder.Encode(path));
            List<object> arguments = new List<object>
            {
                path
            };

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string performanceLoggerTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceLoggerTag, "WCF", "Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement.UpdateProtectedFile()");
                Task<FileIdInfo> result = StartExecuteInMemoryServiceCall<FileIdInfo>("Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement", "UpdateProtectedFile", arguments);
                result.ContinueWith(t => performanceLogger.EndMark(performanceLoggerTag));
                return result;
            }

            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string performanceLoggerTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceLoggerTag, "WCF", "Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement.UpdateProtectedFile()");
                Task<FileIdInfo> result = StartExecuteServiceCall<FileIdInfo>(bindTemplate.BindByName(Uri, variables), "POST");
                result.ContinueWith(t => performanceLogger.EndMark(performanceLoggerTag));
                return result;
            }
        }

        /// <summary>
        /// Removes protection for the volumes in the request. The HTTP route is "unprotect", which
        /// differs from the contract method name used in memory and in the mark label, so searching
        /// by one name will not find the other.
        /// </summary>
        public void UnprotectVirtualMachineVolumes(VolumesUnprotectRequest request)
        {
            UriTemplate bindTemplate = new UriTemplate("unprotect");
            NameValueCollection variables = new NameValueCollection();
            List<object> arguments = new List<object>
            {
                request
            };

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string performanceLoggerTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceLoggerTag, "WCF", "Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement.UnprotectVirtualMachineVolumes()");
                // Non-generic helper: the contract method returns nothing, so no result is read
                // back.
                ExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement", "UnprotectVirtualMachineVolumes", arguments);
                performanceLogger.EndMark(performanceLoggerTag);
                return;
            }

            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string performanceLoggerTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceLoggerTag, "WCF", "Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement.UnprotectVirtualMachineVolumes()");
                // The single generic argument here is the body type; there is no response type.
                // The call is sent as POST with the request as body.
                ExecuteServiceCall<VolumesUnprotectRequest>(bindTemplate.BindByName(Uri, variables), request, "POST");
                performanceLogger.EndMark(performanceLoggerTag);
                return;
            }
        }

        /// <summary>
        /// Task form of UnprotectVirtualMachineVolumes. It returns a plain Task, whose completion
        /// state is the only outcome the caller sees.
        /// </summary>
        public Task StartUnprotectVirtualMachineVolumes(VolumesUnprotectRequest request)
        {
            UriTemplate bindTemplate = new UriTemplate("unprotect");
            NameValueCollection variables = new NameValueCollection();
            List<object> arguments = new List<object>
            {
                request
            };

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string performanceLoggerTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceLoggerTag, "WCF", "Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement.UnprotectVirtualMachineVolumes()");
                // The non-generic in-memory Start helper yields a Task with no result.
                Task result = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement", "UnprotectVirtualMachineVolumes", arguments);
                result.ContinueWith(t => performanceLogger.EndMark(performanceLoggerTag));
                return result;
            }

            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string performanceLoggerTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceLoggerTag, "WCF", "Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement.UnprotectVirtualMachineVolumes()");
                // Non-generic Task from the Start helper, carrying the request as the POST body to
                // the unprotect route.
                Task result = StartExecuteServiceCall<VolumesUnprotectRequest>(bindTemplate.BindByName(Uri, variables), request, "POST");
                result.ContinueWith(t => performanceLogger.EndMark(performanceLoggerTag));
                return result;
            }
        }

        /// <summary>
        /// Pauses protection for the listed volume files. The collection is either the POST body or
        /// the only in-memory argument, and nothing is returned. The resume, unprotect-volume-files
        /// and verify calls below share this exact shape and differ only in route and method name.
        /// </summary>
        public void PauseVolumesFilesProtection(VolumeFilesCollection volumeFiles)
        {
            UriTemplate bindTemplate = new UriTemplate("pauseProtection");
            NameValueCollection variables = new NameValueCollection();
            List<object> arguments = new List<object>
            {
                volumeFiles
            };

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string performanceLoggerTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceLoggerTag, "WCF", "Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement.PauseVolumesFilesProtection()");
                // Dispatches by name to PauseVolumesFilesProtection; the collection object itself
                // is passed, not a copy built here.
                ExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement", "PauseVolumesFilesProtection", arguments);
                performanceLogger.EndMark(performanceLoggerTag);
                return;
            }

            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string performanceLoggerTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceLoggerTag, "WCF", "Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement.PauseVolumesFilesProtection()");
                // POST with the collection as body to pauseProtection, with no response type.
                ExecuteServiceCall<VolumeFilesCollection>(bindTemplate.BindByName(Uri, variables), volumeFiles, "POST");
                performanceLogger.EndMark(performanceLoggerTag);
                return;
            }
        }

        /// <summary>
        /// Task form of PauseVolumesFilesProtection. The route and body match the blocking form.
        /// </summary>
        public Task StartPauseVolumesFilesProtection(VolumeFilesCollection volumeFiles)
        {
            UriTemplate bindTemplate = new UriTemplate("pauseProtection");
            NameValueCollection variables = new NameValueCollection();
            List<object> arguments = new List<object>
            {
                volumeFiles
            };

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string performanceLoggerTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceLoggerTag, "WCF", "Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement.PauseVolumesFilesProtection()");
                Task result = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement", "PauseVolumesFilesProtection", arguments);
                result.ContinueWith(t => performanceLogger.EndMark(performanceLoggerTag));
                return result;
            }

            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string performanceLoggerTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceLoggerTag, "WCF", "Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement.PauseVolumesFilesProtection()");
                // The returned Task completes when the pause request does. The mark is closed by
                // the continuation attached on the next line.
                Task result = StartExecuteServiceCall<VolumeFilesCollection>(bindTemplate.BindByName(Uri, variables), volumeFiles, "POST");
                result.ContinueWith(t => performanceLogger.EndMark(performanceLoggerTag));
                return result;
            }
        }

        /// <summary>
        /// Resumes protection for the listed volume files on the resumeProtection route. It is the
        /// counterpart of PauseVolumesFilesProtection and has the same body, verb and dispatch.
        /// </summary>
        public void ResumeVolumesFilesProtection(VolumeFilesCollection volumeFiles)
        {
            UriTemplate bindTemplate = new UriTemplate("resumeProtection");
            NameValueCollection variables = new NameValueCollection();
            List<object> arguments = new List<object>
            {
                volumeFiles
            };

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string performanceLoggerTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceLoggerTag, "WCF", "Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement.ResumeVolumesFilesProtection()");
                ExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement", "ResumeVolumesFilesProtection", arguments);
                performanceLogger.EndMark(performanceLoggerTag);
                return;
            }

            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string performanceLoggerTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceLoggerTag, "WCF", "Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement.ResumeVolumesFilesProtection()");
                // POST with the collection as body; no response is read.
                ExecuteServiceCall<VolumeFilesCollection>(bindTemplate.BindByName(Uri, variables), volumeFiles, "POST");
                performanceLogger.EndMark(performanceLoggerTag);
                return;
            }
        }

        /// <summary>
        /// Task form of ResumeVolumesFilesProtection, with StartMark now and EndMark on task
        /// completion.
        /// </summary>
        public Task StartResumeVolumesFilesProtection(VolumeFilesCollection volumeFiles)
        {
            UriTemplate bindTemplate = new UriTemplate("resumeProtection");
            NameValueCollection variables = new NameValueCollection();
            List<object> arguments = new List<object>
            {
                volumeFiles
            };

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string performanceLoggerTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceLoggerTag, "WCF", "Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement.ResumeVolumesFilesProtection()");
                Task result = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement", "ResumeVolumesFilesProtection", arguments);
                result.ContinueWith(t => performanceLogger.EndMark(performanceLoggerTag));
                return result;
            }

            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string performanceLoggerTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceLoggerTag, "WCF", "Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement.ResumeVolumesFilesProtection()");
                Task result = StartExecuteServiceCall<VolumeFilesCollection>(bindTemplate.BindByName(Uri, variables), volumeFiles, "POST");
                result.ContinueWith(t => performanceLogger.EndMark(performanceLoggerTag));
                return result;
            }
        }

        /// <summary>
        /// Asks the service to shut down the machine named by machineId and returns the service's
        /// response. It is sent as GET, with the id as a route segment and no body.
        /// </summary>
        public HyperVVirtualMachineShutdownResponse ShutdownVirtualMachine(string machineId)
        {
            // The id comes first in this route, ahead of the action, whereas the file routes put
            // the action first. The Cached methods reuse this same template.
            UriTemplate bindTemplate = new UriTemplate("{machineId}/shutdown");
            NameValueCollection variables = new NameValueCollection();
            // The id is encoded before binding so that reserved characters do not split it across
            // segments. The in-memory argument list keeps the raw id.
            variables.Add("machineId", ParameterEncoder.Encode(machineId));
            List<object> arguments = new List<object>
            {
                machineId
            };

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string performanceLoggerTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceLoggerTag, "WCF", "Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement.ShutdownVirtualMachine()");
                HyperVVirtualMachineShutdownResponse result = ExecuteInMemoryServiceCall<HyperVVirtualMachineShutdownResponse>("Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement", "ShutdownVirtualMachine", arguments);
                performanceLogger.EndMark(performanceLoggerTag);
                return result;
            }

            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string performanceLoggerTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceLoggerTag, "WCF", "Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement.ShutdownVirtualMachine()");
                // GET with no body. The single generic argument is the response type.
                HyperVVirtualMachineShutdownResponse result = ExecuteServiceCall<HyperVVirtualMachineShutdownResponse>(bindTemplate.BindByName(Uri, variables), "GET");
                performanceLogger.EndMark(performanceLoggerTag);
                return result;
            }
        }

        /// <summary>
        /// Task form of ShutdownVirtualMachine, with the same route, verb and encoding.
        /// </summary>
        public Task<HyperVVirtualMachineShutdownResponse> StartShutdownVirtualMachine(string machineId)
        {
            UriTemplate bindTemplate = new UriTemplate("{machineId}/shutdown");
            NameValueCollection variables = new NameValueCollection();
            variables.Add("machineId", ParameterEncoder.Encode(machineId));
            List<object> arguments = new List<object>
            {
                machineId
            };

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string performanceLoggerTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceLoggerTag, "WCF", "Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement.ShutdownVirtualMachine()");
                Task<HyperVVirtualMachineShutdownResponse> result = StartExecuteInMemoryServiceCall<HyperVVirtualMachineShutdownResponse>("Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement", "ShutdownVirtualMachine", arguments);
                result.ContinueWith(t => performanceLogger.EndMark(performanceLoggerTag));
                return result;
            }

            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string performanceLoggerTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceLoggerTag, "WCF", "Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement.ShutdownVirtualMachine()");
                // GET through the Start helper; the shutdown response is the task's result.
                Task<HyperVVirtualMachineShutdownResponse> result = StartExecuteServiceCall<HyperVVirtualMachineShutdownResponse>(bindTemplate.BindByName(Uri, variables), "GET");
                result.ContinueWith(t => performanceLogger.EndMark(performanceLoggerTag));
                return result;
            }
        }

        /// <summary>
        /// ETag-aware form of ShutdownVirtualMachine. It always uses HTTP, even when
        /// DoInMemoryCalls is set, and passes knownETag to the base helper, which wraps the result
        /// in a CachedResponse.
        /// </summary>
        public CachedResponse<HyperVVirtualMachineShutdownResponse> CachedShutdownVirtualMachine(string machineId, string knownETag)
        {
            UriTemplate bindTemplate = new UriTemplate("{machineId}/shutdown");
            NameValueCollection variables = new NameValueCollection();
            variables.Add("machineId", ParameterEncoder.Encode(machineId));
            List<object> arguments = new List<object>
            {
                machineId
            };

            // The mark reuses the ShutdownVirtualMachine label, so cached and plain calls are
            // timed under one name.
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string performanceLoggerTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(performanceLoggerTag, "WCF", "Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement.ShutdownVirtualMachine()");
            // The overload that takes a third ETag argument returns a CachedResponse instead of
            // the bare response type. Route and verb match the uncached GET.
            CachedResponse<HyperVVirtualMachineShutdownResponse> result = ExecuteServiceCall<HyperVVirtualMachineShutdownResponse>(bindTemplate.BindByName(Uri, variables), "GET", knownETag);
            performanceLogger.EndMark(performanceLoggerTag);
            return result;
        }

        /// <summary>
        /// Task form of CachedShutdownVirtualMachine, also HTTP-only whatever the value of
        /// DoInMemoryCalls.
        /// </summary>
        public Task<CachedResponse<HyperVVirtualMachineShutdownResponse>> StartCachedShutdownVirtualMachine(string machineId, string knownETag)
        {
            UriTemplate bindTemplate = new UriTemplate("{machineId}/shutdown");
            NameValueCollection variables = new NameValueCollection();
            variables.Add("machineId", ParameterEncoder.Encode(machineId));
            List<object> arguments = new List<object>
            {
                machineId
            };

            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string performanceLoggerTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(performanceLoggerTag, "WCF", "Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement.ShutdownVirtualMachine()");
            // Same ETag overload as the blocking cached form, through the Start helper, which
            // returns the wrapped response as a task.
            Task<CachedResponse<HyperVVirtualMachineShutdownResponse>> result = StartExecuteServiceCall<HyperVVirtualMachineShutdownResponse>(bindTemplate.BindByName(Uri, variables), "GET", knownETag);
            result.ContinueWith(t => performanceLogger.EndMark(performanceLoggerTag));
            return result;
        }

        /// <summary>
        /// Powers on the machine named by machineId. It is sent as GET on the {machineId}/poweron
        /// route, with no body and no result.
        /// </summary>
        public void PowerOnVirtualMachine(string machineId)
        {
            UriTemplate bindTemplate = new UriTemplate("{machineId}/poweron");
            NameValueCollection variables = new NameValueCollection();
            // Encoded for the route exactly as in ShutdownVirtualMachine. The in-memory branch
            // receives the raw id.
            variables.Add("machineId", ParameterEncoder.Encode(machineId));
            List<object> arguments = new List<object>
            {
                machineId
            };

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string performanceLoggerTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceLoggerTag, "WCF", "Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement.PowerOnVirtualMachine()");
                ExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement", "PowerOnVirtualMachine", arguments);
                performanceLogger.EndMark(performanceLoggerTag);
                return;
            }

            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string performanceLoggerTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceLoggerTag, "WCF", "Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement.PowerOnVirtualMachine()");
                // Non-generic helper: there is neither a body type nor a response type, only the
                // bound route and the verb.
                ExecuteServiceCall(bindTemplate.BindByName(Uri, variables), "GET");
                performanceLogger.EndMark(performanceLoggerTag);
                return;
            }
        }

        /// <summary>
        /// Task form of PowerOnVirtualMachine. It returns a plain Task that completes when the
        /// request does.
        /// </summary>
        public Task StartPowerOnVirtualMachine(string machineId)
        {
            UriTemplate bindTemplate = new UriTemplate("{machineId}/poweron");
            NameValueCollection variables = new NameValueCollection();
            variables.Add("machineId", ParameterEncoder.Encode(machineId));
            List<object> arguments = new List<object>
            {
                machineId
            };

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string performanceLoggerTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceLoggerTag, "WCF", "Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement.PowerOnVirtualMachine()");
                Task result = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement", "PowerOnVirtualMachine", arguments);
                result.ContinueWith(t => performanceLogger.EndMark(performanceLoggerTag));
                return result;
            }

            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string performanceLoggerTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceLoggerTag, "WCF", "Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement.PowerOnVirtualMachine()");
                // Non-generic Start helper with just the route and GET, matching the blocking
                // form.
                Task result = StartExecuteServiceCall(bindTemplate.BindByName(Uri, variables), "GET");
                result.ContinueWith(t => performanceLogger.EndMark(performanceLoggerTag));
                return result;
            }
        }

        /// <summary>
        /// Removes protection from the given volume files through a POST to unprotectVolumeFiles.
        /// Compare UnprotectVirtualMachineVolumes, which takes a request object and uses the
        /// unprotect route.
        /// </summary>
        public void UnprotectVolumeFiles(VolumeFilesCollection volumeFiles)
        {
            UriTemplate bindTemplate = new UriTemplate("unprotectVolumeFiles");
            NameValueCollection variables = new NameValueCollection();
            List<object> arguments = new List<object>
            {
                volumeFiles
            };

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string performanceLoggerTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceLoggerTag, "WCF", "Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement.UnprotectVolumeFiles()");
                ExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement", "UnprotectVolumeFiles", arguments);
                performanceLogger.EndMark(performanceLoggerTag);
                return;
            }

            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string performanceLoggerTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceLoggerTag, "WCF", "Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement.UnprotectVolumeFiles()");
                // POST with the collection as body; no response type.
                ExecuteServiceCall<VolumeFilesCollection>(bindTemplate.BindByName(Uri, variables), volumeFiles, "POST");
                performanceLogger.EndMark(performanceLoggerTag);
                return;
            }
        }

        /// <summary>
        /// Task form of UnprotectVolumeFiles, with the same route and body and the mark closed in a
        /// continuation.
        /// </summary>
        public Task StartUnprotectVolumeFiles(VolumeFilesCollection volumeFiles)
        {
            UriTemplate bindTemplate = new UriTemplate("unprotectVolumeFiles");
            NameValueCollection variables = new NameValueCollection();
            List<object> arguments = new List<object>
            {
                volumeFiles
            };

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string performanceLoggerTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceLoggerTag, "WCF", "Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement.UnprotectVolumeFiles()");
                Task result = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement", "UnprotectVolumeFiles", arguments);
                result.ContinueWith(t => performanceLogger.EndMark(performanceLoggerTag));
                return result;
            }

            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string performanceLoggerTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceLoggerTag, "WCF", "Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement.UnprotectVolumeFiles()");
                Task result = StartExecuteServiceCall<VolumeFilesCollection>(bindTemplate.BindByName(Uri, variables), volumeFiles, "POST");
                result.ContinueWith(t => performanceLogger.EndMark(performanceLoggerTag));
                return result;
            }
        }

        /// <summary>
        /// Asks the service to check that the given volume files are protected. The method returns
        /// nothing, so the caller learns only whether the call completed or threw.
        /// </summary>
        public void VerifyVolumeFilesProtected(VolumeFilesCollection volumeFiles)
        {
            UriTemplate bindTemplate = new UriTemplate("verifyVolumeFilesProtected");
            NameValueCollection variables = new NameValueCollection();
            List<object> arguments = new List<object>
            {
                volumeFiles
            };

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string performanceLoggerTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceLoggerTag, "WCF", "Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement.VerifyVolumeFilesProtected()");
                // Dispatches by name to VerifyVolumeFilesProtected with the collection as its only
                // argument.
                ExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement", "VerifyVolumeFilesProtected", arguments);
                performanceLogger.EndMark(performanceLoggerTag);
                return;
            }

            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string performanceLoggerTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceLoggerTag, "WCF", "Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement.VerifyVolumeFilesProtected()");
                // POST with the collection as body to verifyVolumeFilesProtected; no response is
                // read back.
                ExecuteServiceCall<VolumeFilesCollection>(bindTemplate.BindByName(Uri, variables), volumeFiles, "POST");
                performanceLogger.EndMark(performanceLoggerTag);
                return;
            }
        }

        /// <summary>
        /// Task form of VerifyVolumeFilesProtected. The caller learns the outcome of the check from
        /// the returned task's completion state.
        /// </summary>
        public Task StartVerifyVolumeFilesProtected(VolumeFilesCollection volumeFiles)
        {
            UriTemplate bindTemplate = new UriTemplate("verifyVolumeFilesProtected");
            NameValueCollection variables = new NameValueCollection();
            List<object> arguments = new List<object>
            {
                volumeFiles
            };

            if (DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string performanceLoggerTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceLoggerTag, "WCF", "Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement.VerifyVolumeFilesProtected()");
                Task result = StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement", "VerifyVolumeFilesProtected", arguments);
                result.ContinueWith(t => performanceLogger.EndMark(performanceLoggerTag));
                return result;
            }

            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string performanceLoggerTag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(performanceLoggerTag, "WCF", "Replay.Agent.Contracts.HyperV.Protection.IHyperVProtectionManagement.VerifyVolumeFilesProtected()");
                // Non-generic Task from the Start helper; its completion closes the performance
                // mark through the continuation on the next line.
                Task result = StartExecuteServiceCall<VolumeFilesCollection>(bindTemplate.BindByName(Uri, variables), volumeFiles, "POST");
                result.ContinueWith(t => performanceLogger.EndMark(performanceLoggerTag));
                return result;
            }
        }
    }
}
