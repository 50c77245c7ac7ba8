/*
 * Client proxy for the boot CD builder management contract. Each operation either invokes the
 * contract in-process by interface and method name, or sends an HTTP request to a relative route
 * bound onto this.Uri, depending on the DoInMemoryCalls flag set in the constructor. Every
 * operation has a blocking form and a Start-prefixed form that returns a Task. The two GET
 * operations also have Cached forms, which take a known ETag and always go over HTTP. Every call
 * is wrapped in StartMark and EndMark on the current WebPerformanceLogger, using a tag made for
 * that call, and the constructor gives the base class the supplied URI with "bootcdbuilder/"
 * resolved against it.
 */
namespace Replay.Core.Client {
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ServiceModel;
    using System.Threading.Tasks;

    using Microsoft.Http;

    using Replay.Core.Contracts;

    using WCFClientBase;
    using Replay.Profiling;
    using ETagType = System.String;
    /// <summary>Implements the <see cref="IBootCdBuilderManagementCoreClient"/> using the WCF proxy mechanism.<para><b>Namespace:</b> Replay.Core.Client</para></summary>
    public class BootCdBuilderManagementCoreClient: ClientBase, IBootCdBuilderManagementCoreClient {
        /// <summary>Constructs a new instance of this WCF proxy client class.</summary>
        /// <param name="clientProxy">The client authentication implementation to use.</param>
        /// <param name="uri">The base URI to the service endpoint.</param>
        /// <param name="doInMemoryCalls">True to perform all calls in-memory.</param>
        /// <param name="includeTimestampIntoRequest">True to include a timestamp into every request.</param>
        internal BootCdBuilderManagementCoreClient(IClientAuthentication clientProxy, System.Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest) : base(clientProxy, new Uri(uri, "bootcdbuilder/")) { this.DoInMemoryCalls = doInMemoryCalls; this.IncludeTimestampIntoRequest = includeTimestampIntoRequest; }
        /// <summary>Resets the connection to the service endpoint.</summary>
        public void ResetConnection()
        {
        	// Hands the current Uri back to the base class overload, so a reset reconnects to the
        	// same address this instance already uses instead of taking a new one.
        	this.ResetConnection(this.Uri);
        }
            
            /// <summary>Calls the service method GetDefaultOutputPath synchronously.</summary>
            /// <returns>System.String</returns>
            public System.String GetDefaultOutputPath() {
                // The template is a fixed relative path with no placeholders, so binding only
                // appends the segment. For example, a Uri ending in bootcdbuilder/ binds to
                // .../bootcdbuilder/defaultOutputPath.
                var template = new UriTemplate("defaultOutputPath");
                // Stays empty, because no operation in this class puts values in the query string,
                // but BindByName still needs a collection to bind from.
                var queryParams = new NameValueCollection();
                
                // Argument list for the in-process route only. This operation has no parameters,
                // so the list is passed empty.
                var arguments = new List<object>();
                // Chooses the route from the flag given to the constructor. True invokes the
                // contract in-process, and false sends an HTTP request.
                if (this.DoInMemoryCalls) {
                    // Only a WebPerformanceLoggerImplementation gets a fresh GUID as its tag, so
                    // overlapping calls get distinct marks; any other logger gets string.Empty.
                    // The mark uses the category WCF and a label naming the contract method.
                    var performanceLogger = WebPerformanceLogger.Current; var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement.GetDefaultOutputPath()");
                    // The target is named by its full interface name and method name as plain
                    // strings, which the compiler never checks against the contract. EndMark runs
                    // only when the call returns; an exception skips it and goes to the caller.
                    var result = this.ExecuteInMemoryServiceCall<System.String>("Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement", "GetDefaultOutputPath", arguments); performanceLogger.EndMark(tag); return result;
                } else {
                    // Uses the same tag rule and label as the in-process branch, so both routes
                    // report timings under one name.
                    var performanceLogger = WebPerformanceLogger.Current; var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement.GetDefaultOutputPath()");
                    // Sends GET with no body to the bound route; the generic argument sets the
                    // result type. The arguments list is not used on this route.
                    var result = this.ExecuteServiceCall<System.String>(template.BindByName(this.Uri, queryParams), "GET"); performanceLogger.EndMark(tag); return result;
                }
            }
            
            /// <summary>Calls the service method GetDefaultOutputPath asynchronously.</summary>
            public Task<System.String> StartGetDefaultOutputPath() {
                // Uses the same route and template as the blocking GetDefaultOutputPath; only the
                // way the result is delivered differs.
                var template = new UriTemplate("defaultOutputPath");
                var queryParams = new NameValueCollection();
                
                // Empty for the same reason as in the blocking form: the operation has no
                // parameters.
                var arguments = new List<object>();
                if (this.DoInMemoryCalls) {
                    // The mark starts before the task is created, so the measured span covers both
                    // dispatch and completion.
                    var performanceLogger = WebPerformanceLogger.Current; var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement.GetDefaultOutputPath()");
                    // Returns a task at once instead of blocking; the in-process call is named by
                    // the same two strings as in the blocking form.
                    var ret = this.StartExecuteInMemoryServiceCall<System.String>("Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement", "GetDefaultOutputPath", arguments);
                    // The lambda closes over the logger read above, so EndMark reaches the same
                    // object that got StartMark, whatever Current is when the task ends.
                    // ContinueWith with no options runs after success, fault and cancellation
                    // alike.
                    ret.ContinueWith(t => performanceLogger.EndMark(tag));
                    // Returns the original task, not the continuation, so callers see the service
                    // result or its exception rather than the outcome of EndMark.
                    return ret;
                } else {
                    // Same tagging as above. Each call gets its own tag, so overlapping async
                    // calls do not close each other's marks.
                    var performanceLogger = WebPerformanceLogger.Current; var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement.GetDefaultOutputPath()");
                    // Sends the HTTP GET as a task; the bound URI is the same one the blocking
                    // form builds.
                    var ret = this.StartExecuteServiceCall<System.String>(template.BindByName(this.Uri, queryParams), "GET");
                    // Ends the mark when the HTTP task finishes, in any final state, using the tag
                    // captured for this call.
                    ret.ContinueWith(t => performanceLogger.EndMark(tag));
                    // The caller awaits the original request task; the continuation task is
                    // discarded.
                    return ret;
                }
            }
            /// <summary>Calls the service method GetDefaultOutputPath synchronously and returns a cached response object.</summary>
            /// <param name="knownETag">The ETag already known to the caller, or null.</param>
            public CachedResponse<System.String> CachedGetDefaultOutputPath(ETagType knownETag) {
                // This cached form has no DoInMemoryCalls branch, so it always goes over HTTP,
                // even on an instance built for in-process calls.
                var template = new UriTemplate("defaultOutputPath");                var queryParams = new NameValueCollection();
                
                var arguments = new List<object>();
                
                // Shares its label with the uncached GetDefaultOutputPath, so timings for both
                // forms appear under the same method name.
                var performanceLogger = WebPerformanceLogger.Current; var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement.GetDefaultOutputPath()");
                // Forwards knownETag, which may be null, to the ExecuteServiceCall overload that
                // returns a CachedResponse; any use of the tag happens in that overload. An
                // exception skips EndMark, as in the other blocking methods.
                var request = this.ExecuteServiceCall<System.String>(template.BindByName(this.Uri, queryParams), "GET", knownETag); performanceLogger.EndMark(tag); return request;            }
            
            /// <summary>Calls the service method GetDefaultOutputPath asynchronously and returns a cached response object.</summary>
            /// <param name="knownETag">The ETag already known to the caller, or null.</param>
            public Task<CachedResponse<System.String>> StartCachedGetDefaultOutputPath(ETagType knownETag) {
                // Async counterpart of the cached call, also over HTTP only.
                var template = new UriTemplate("defaultOutputPath");                var queryParams = new NameValueCollection();
                
                var arguments = new List<object>();
                
                // Tag and label follow the same rule as every other GetDefaultOutputPath call.
                var performanceLogger = WebPerformanceLogger.Current; var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement.GetDefaultOutputPath()");
                // The knownETag travels with the async GET. The continuation only closes the mark,
                // and the caller gets the original request task.
                var request = this.StartExecuteServiceCall<System.String>(template.BindByName(this.Uri, queryParams), "GET", knownETag); request.ContinueWith(t => performanceLogger.EndMark(tag)); return request;            }
            
            /// <summary>Calls the service method GetUltraVncExecutableFilePath synchronously.</summary>
            /// <returns>System.String</returns>
            public System.String GetUltraVncExecutableFilePath(Replay.Core.Contracts.BootCdBuilder.BootCdBuilderRequest request) {
                // Route ultraVncPath. The request object is sent as the POST body, so nothing from
                // it appears in the URI.
                var template = new UriTemplate("ultraVncPath");
                var queryParams = new NameValueCollection();
                
                var arguments = new List<object>();
                // The request is the only element, at index 0, matching this method's single
                // parameter for the in-process invocation.
                arguments.Add(request);
                if (this.DoInMemoryCalls) {
                    // Labelled GetUltraVncExecutableFilePath, so this and the async form share one
                    // name in the performance log.
                    var performanceLogger = WebPerformanceLogger.Current; var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement.GetUltraVncExecutableFilePath()");
                    // On the in-process route, the request goes by reference inside the arguments
                    // list, not as a body.
                    var result = this.ExecuteInMemoryServiceCall<System.String>("Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement", "GetUltraVncExecutableFilePath", arguments); performanceLogger.EndMark(tag); return result;
                } else {
                    var performanceLogger = WebPerformanceLogger.Current; var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement.GetUltraVncExecutableFilePath()");
                    // The first type argument is the result type, and the second matches the
                    // request object passed as the POST body.
                    var result = this.ExecuteServiceCall<System.String, Replay.Core.Contracts.BootCdBuilder.BootCdBuilderRequest>(template.BindByName(this.Uri, queryParams), request, "POST"); performanceLogger.EndMark(tag); return result;
                }
            }
            
            /// <summary>Calls the service method GetUltraVncExecutableFilePath asynchronously.</summary>
            public Task<System.String> StartGetUltraVncExecutableFilePath(Replay.Core.Contracts.BootCdBuilder.BootCdBuilderRequest request) {
                // Same route as the blocking GetUltraVncExecutableFilePath; the result comes back
                // as a Task.
                var template = new UriTemplate("ultraVncPath");
                var queryParams = new NameValueCollection();
                
                var arguments = new List<object>();
                // The list holds the request as its single element, as in the blocking form.
                arguments.Add(request);
                if (this.DoInMemoryCalls) {
                    var performanceLogger = WebPerformanceLogger.Current; var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement.GetUltraVncExecutableFilePath()");
                    // Starts the in-process invocation and returns its task without waiting for
                    // it.
                    var ret = this.StartExecuteInMemoryServiceCall<System.String>("Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement", "GetUltraVncExecutableFilePath", arguments);
                    // Closes the mark after completion whether the task succeeded, failed or was
                    // cancelled.
                    ret.ContinueWith(t => performanceLogger.EndMark(tag));
                    return ret;
                } else {
                    var performanceLogger = WebPerformanceLogger.Current; var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement.GetUltraVncExecutableFilePath()");
                    // Sends the request as the body of an async POST, with the same two type
                    // arguments as the blocking form.
                    var ret = this.StartExecuteServiceCall<System.String, Replay.Core.Contracts.BootCdBuilder.BootCdBuilderRequest>(template.BindByName(this.Uri, queryParams), request, "POST");
                    // The captured tag keeps this EndMark paired with the StartMark just above.
                    ret.ContinueWith(t => performanceLogger.EndMark(tag));
                    return ret;
                }
            }
            
            /// <summary>Calls the service method ValidateDriverPackages synchronously.</summary>
            /// <returns>Replay.Common.Contracts.BootCdBuilder.DriverPackageValidationResponse</returns>
            public Replay.Common.Contracts.BootCdBuilder.DriverPackageValidationResponse ValidateDriverPackages(Replay.Common.Contracts.BootCdBuilder.DriverPackageValidationRequest request) {
                // Route validateDriverPackages. It takes a request from the common contracts
                // namespace and returns a response from the same namespace.
                var template = new UriTemplate("validateDriverPackages");
                var queryParams = new NameValueCollection();
                
                var arguments = new List<object>();
                // The validation request is the single argument at index 0.
                arguments.Add(request);
                if (this.DoInMemoryCalls) {
                    var performanceLogger = WebPerformanceLogger.Current; var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement.ValidateDriverPackages()");
                    // The in-process result is returned as DriverPackageValidationResponse, the
                    // generic argument given here.
                    var result = this.ExecuteInMemoryServiceCall<Replay.Common.Contracts.BootCdBuilder.DriverPackageValidationResponse>("Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement", "ValidateDriverPackages", arguments); performanceLogger.EndMark(tag); return result;
                } else {
                    var performanceLogger = WebPerformanceLogger.Current; var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement.ValidateDriverPackages()");
                    // POSTs the validation request as the body, and the first type argument fixes
                    // the response type.
                    var result = this.ExecuteServiceCall<Replay.Common.Contracts.BootCdBuilder.DriverPackageValidationResponse, Replay.Common.Contracts.BootCdBuilder.DriverPackageValidationRequest>(template.BindByName(this.Uri, queryParams), request, "POST"); performanceLogger.EndMark(tag); return result;
                }
            }
            
            /// <summary>Calls the service method ValidateDriverPackages asynchronously.</summary>
            public Task<Replay.Common.Contracts.BootCdBuilder.DriverPackageValidationResponse> StartValidateDriverPackages(Replay.Common.Contracts.BootCdBuilder.DriverPackageValidationRequest request) {
                // Async form of ValidateDriverPackages, using the same route and types.
                var template = new UriTemplate("validateDriverPackages");
                var queryParams = new NameValueCollection();
                
                var arguments = new List<object>();
                arguments.Add(request);
                if (this.DoInMemoryCalls) {
                    var performanceLogger = WebPerformanceLogger.Current; var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement.ValidateDriverPackages()");
                    // The task is returned to the caller unchanged; the logging continuation is
                    // attached beside it.
                    var ret = this.StartExecuteInMemoryServiceCall<Replay.Common.Contracts.BootCdBuilder.DriverPackageValidationResponse>("Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement", "ValidateDriverPackages", arguments);
                    ret.ContinueWith(t => performanceLogger.EndMark(tag));
                    return ret;
                } else {
                    var performanceLogger = WebPerformanceLogger.Current; var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement.ValidateDriverPackages()");
                    // The async HTTP POST uses the same request and response types as the blocking
                    // form.
                    var ret = this.StartExecuteServiceCall<Replay.Common.Contracts.BootCdBuilder.DriverPackageValidationResponse, Replay.Common.Contracts.BootCdBuilder.DriverPackageValidationRequest>(template.BindByName(this.Uri, queryParams), request, "POST");
                    // EndMark runs once this task reaches a final state.
                    ret.ContinueWith(t => performanceLogger.EndMark(tag));
                    return ret;
                }
            }
            
            /// <summary>Calls the service method VerifyPeimgSupportCurrentWindowsVersion synchronously.</summary>
            /// <returns>System.Boolean</returns>
            public System.Boolean VerifyPeimgSupportCurrentWindowsVersion() {
                // Route verifyPeimgSupportCurrentWindowsVersion. The operation takes no input and
                // returns a bool.
                var template = new UriTemplate("verifyPeimgSupportCurrentWindowsVersion");
                var queryParams = new NameValueCollection();
                
                // Empty, because the operation has no parameters.
                var arguments = new List<object>();
                if (this.DoInMemoryCalls) {
                    var performanceLogger = WebPerformanceLogger.Current; var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement.VerifyPeimgSupportCurrentWindowsVersion()");
                    // Returns the bool produced by the in-process call; an exception leaves the
                    // mark open and propagates.
                    var result = this.ExecuteInMemoryServiceCall<System.Boolean>("Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement", "VerifyPeimgSupportCurrentWindowsVersion", arguments); performanceLogger.EndMark(tag); return result;
                } else {
                    var performanceLogger = WebPerformanceLogger.Current; var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement.VerifyPeimgSupportCurrentWindowsVersion()");
                    // Uses POST even though no body is sent. The single type argument selects the
                    // overload that sends no body.
                    var result = this.ExecuteServiceCall<System.Boolean>(template.BindByName(this.Uri, queryParams), "POST"); performanceLogger.EndMark(tag); return result;
                }
            }
            
            /// <summary>Calls the service method VerifyPeimgSupportCurrentWindowsVersion asynchronously.</summary>
            public Task<System.Boolean> StartVerifyPeimgSupportCurrentWindowsVersion() {
                // Async form of VerifyPeimgSupportCurrentWindowsVersion, using the same route.
                var template = new UriTemplate("verifyPeimgSupportCurrentWindowsVersion");
                var queryParams = new NameValueCollection();
                
                var arguments = new List<object>();
                if (this.DoInMemoryCalls) {
                    var performanceLogger = WebPerformanceLogger.Current; var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement.VerifyPeimgSupportCurrentWindowsVersion()");
                    // Starts the in-process bool call without blocking the caller.
                    var ret = this.StartExecuteInMemoryServiceCall<System.Boolean>("Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement", "VerifyPeimgSupportCurrentWindowsVersion", arguments);
                    // Ends the mark whatever the final state of the task.
                    ret.ContinueWith(t => performanceLogger.EndMark(tag));
                    return ret;
                } else {
                    var performanceLogger = WebPerformanceLogger.Current; var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement.VerifyPeimgSupportCurrentWindowsVersion()");
                    // Bodiless POST issued as a task.
                    var ret = this.StartExecuteServiceCall<System.Boolean>(template.BindByName(this.Uri, queryParams), "POST");
                    ret.ContinueWith(t => performanceLogger.EndMark(tag));
                    return ret;
                }
            }
            
            /// <summary>Calls the service method VerifyUltraVncExecutableFile synchronously.</summary>
            /// <returns>System.Boolean</returns>
            public System.Boolean VerifyUltraVncExecutableFile(Replay.Core.Contracts.BootCdBuilder.BootCdBuilderRequest request) {
                // Route verifyUltraVncExecutableFile. It takes the same request type as
                // ultraVncPath.
                var template = new UriTemplate("verifyUltraVncExecutableFile");
                var queryParams = new NameValueCollection();
                
                var arguments = new List<object>();
                // The request is added as the only argument for the in-process call.
                arguments.Add(request);
                if (this.DoInMemoryCalls) {
                    var performanceLogger = WebPerformanceLogger.Current; var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement.VerifyUltraVncExecutableFile()");
                    // Returns the in-process bool result directly.
                    var result = this.ExecuteInMemoryServiceCall<System.Boolean>("Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement", "VerifyUltraVncExecutableFile", arguments); performanceLogger.EndMark(tag); return result;
                } else {
                    var performanceLogger = WebPerformanceLogger.Current; var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement.VerifyUltraVncExecutableFile()");
                    // POSTs the request as the body and returns the bool the generic argument asks
                    // for.
                    var result = this.ExecuteServiceCall<System.Boolean, Replay.Core.Contracts.BootCdBuilder.BootCdBuilderRequest>(template.BindByName(this.Uri, queryParams), request, "POST"); performanceLogger.EndMark(tag); return result;
                }
            }
            
            /// <summary>Calls the service method VerifyUltraVncExecutableFile asynchronously.</summary>
            public Task<System.Boolean> StartVerifyUltraVncExecutableFile(Replay.Core.Contracts.BootCdBuilder.BootCdBuilderRequest request) {
                // Async form of VerifyUltraVncExecutableFile.
                var template = new UriTemplate("verifyUltraVncExecutableFile");
                var queryParams = new NameValueCollection();
                
                var arguments = new List<object>();
                arguments.Add(request);
                if (this.DoInMemoryCalls) {
                    // Tag and label are shared with the blocking form.
                    var performanceLogger = WebPerformanceLogger.Current; var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement.VerifyUltraVncExecutableFile()");
                    var ret = this.StartExecuteInMemoryServiceCall<System.Boolean>("Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement", "VerifyUltraVncExecutableFile", arguments);
                    // The continuation closes over the logger read at start and the tag for this
                    // call.
                    ret.ContinueWith(t => performanceLogger.EndMark(tag));
                    return ret;
                } else {
                    var performanceLogger = WebPerformanceLogger.Current; var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement.VerifyUltraVncExecutableFile()");
                    // Async POST with the request as the body.
                    var ret = this.StartExecuteServiceCall<System.Boolean, Replay.Core.Contracts.BootCdBuilder.BootCdBuilderRequest>(template.BindByName(this.Uri, queryParams), request, "POST");
                    ret.ContinueWith(t => performanceLogger.EndMark(tag));
                    return ret;
                }
            }
            
            /// <summary>Calls the service method VerifyBuildingIsoParameters synchronously.</summary>
            public void VerifyBuildingIsoParameters(Replay.Core.Contracts.BootCdBuilder.BootCdBuilderParams bootCdBuilderParams) {
                // Route verifyBuildingIsoParameters. This operation produces no result, so the
                // blocking form returns void.
                var template = new UriTemplate("verifyBuildingIsoParameters");
                var queryParams = new NameValueCollection();
                
                var arguments = new List<object>();
                // Its parameter object is the one element of the in-process argument list.
                arguments.Add(bootCdBuilderParams);
                if (this.DoInMemoryCalls) {
                    var performanceLogger = WebPerformanceLogger.Current; var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement.VerifyBuildingIsoParameters()");
                    // Uses the non-generic in-memory overload, since no result is requested.
                    // EndMark follows only when the call returns.
                    this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement", "VerifyBuildingIsoParameters", arguments); performanceLogger.EndMark(tag);
                } else {
                    var performanceLogger = WebPerformanceLogger.Current; var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement.VerifyBuildingIsoParameters()");
                    // One type argument, the body type; this ExecuteServiceCall overload returns
                    // nothing to the caller.
                    this.ExecuteServiceCall<Replay.Core.Contracts.BootCdBuilder.BootCdBuilderParams>(template.BindByName(this.Uri, queryParams), bootCdBuilderParams, "POST"); performanceLogger.EndMark(tag);
                }
            }
            
            /// <summary>Calls the service method VerifyBuildingIsoParameters asynchronously.</summary>
            public Task StartVerifyBuildingIsoParameters(Replay.Core.Contracts.BootCdBuilder.BootCdBuilderParams bootCdBuilderParams) {
                // Async form; it returns a plain Task because there is no result value.
                var template = new UriTemplate("verifyBuildingIsoParameters");
                var queryParams = new NameValueCollection();
                
                var arguments = new List<object>();
                arguments.Add(bootCdBuilderParams);
                if (this.DoInMemoryCalls) {
                    var performanceLogger = WebPerformanceLogger.Current; var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement.VerifyBuildingIsoParameters()");
                    // The non-generic async overload yields a Task with no value.
                    var ret = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement", "VerifyBuildingIsoParameters", arguments);
                    // The mark closes when the Task finishes, in any final state.
                    ret.ContinueWith(t => performanceLogger.EndMark(tag));
                    return ret;
                } else {
                    var performanceLogger = WebPerformanceLogger.Current; var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement.VerifyBuildingIsoParameters()");
                    // POSTs the parameters as the body and returns the untyped task.
                    var ret = this.StartExecuteServiceCall<Replay.Core.Contracts.BootCdBuilder.BootCdBuilderParams>(template.BindByName(this.Uri, queryParams), bootCdBuilderParams, "POST");
                    ret.ContinueWith(t => performanceLogger.EndMark(tag));
                    return ret;
                }
            }
            
            /// <summary>Calls the service method StartBuildingIso synchronously.</summary>
            /// <returns>Replay.Core.Contracts.BackgroundJobs.BackgroundJobInfo</returns>
            public Replay.Core.Contracts.BackgroundJobs.BackgroundJobInfo StartBuildingIso(Replay.Core.Contracts.BootCdBuilder.BootCdBuilderRequest request) {
                // Route start. The call returns a BackgroundJobInfo rather than a finished result.
                var template = new UriTemplate("start");
                var queryParams = new NameValueCollection();
                
                var arguments = new List<object>();
                // The request is the single element of the argument list.
                arguments.Add(request);
                if (this.DoInMemoryCalls) {
                    var performanceLogger = WebPerformanceLogger.Current; var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement.StartBuildingIso()");
                    // The in-process call returns the BackgroundJobInfo directly.
                    var result = this.ExecuteInMemoryServiceCall<Replay.Core.Contracts.BackgroundJobs.BackgroundJobInfo>("Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement", "StartBuildingIso", arguments); performanceLogger.EndMark(tag); return result;
                } else {
                    var performanceLogger = WebPerformanceLogger.Current; var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement.StartBuildingIso()");
                    // POSTs the request and returns the BackgroundJobInfo from the reply.
                    var result = this.ExecuteServiceCall<Replay.Core.Contracts.BackgroundJobs.BackgroundJobInfo, Replay.Core.Contracts.BootCdBuilder.BootCdBuilderRequest>(template.BindByName(this.Uri, queryParams), request, "POST"); performanceLogger.EndMark(tag); return result;
                }
            }
            
            /// <summary>Calls the service method StartBuildingIso asynchronously.</summary>
            public Task<Replay.Core.Contracts.BackgroundJobs.BackgroundJobInfo> StartStartBuildingIso(Replay.Core.Contracts.BootCdBuilder.BootCdBuilderRequest request) {
                // Async form of StartBuildingIso, using the same start route.
                var template = new UriTemplate("start");
                var queryParams = new NameValueCollection();
                
                var arguments = new List<object>();
                arguments.Add(request);
                if (this.DoInMemoryCalls) {
                    var performanceLogger = WebPerformanceLogger.Current; var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement.StartBuildingIso()");
                    // Returns the in-process task, which resolves to BackgroundJobInfo.
                    var ret = this.StartExecuteInMemoryServiceCall<Replay.Core.Contracts.BackgroundJobs.BackgroundJobInfo>("Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement", "StartBuildingIso", arguments);
                    ret.ContinueWith(t => performanceLogger.EndMark(tag));
                    return ret;
                } else {
                    var performanceLogger = WebPerformanceLogger.Current; var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement.StartBuildingIso()");
                    // Async POST with the same request and result types as the blocking form.
                    var ret = this.StartExecuteServiceCall<Replay.Core.Contracts.BackgroundJobs.BackgroundJobInfo, Replay.Core.Contracts.BootCdBuilder.BootCdBuilderRequest>(template.BindByName(this.Uri, queryParams), request, "POST");
                    ret.ContinueWith(t => performanceLogger.EndMark(tag));
                    return ret;
                }
            }
            
            /// <summary>Calls the service method GetBuildingIsoJobInfo synchronously.</summary>
            /// <returns>Replay.Core.Contracts.BackgroundJobs.BackgroundJobInfo</returns>
            public Replay.Core.Contracts.BackgroundJobs.BackgroundJobInfo GetBuildingIsoJobInfo() {
                // Route trystart. The operation takes no input and returns a BackgroundJobInfo.
                var template = new UriTemplate("trystart");
                var queryParams = new NameValueCollection();
                
                // Empty, because the contract method takes no parameters.
                var arguments = new List<object>();
                if (this.DoInMemoryCalls) {
                    var performanceLogger = WebPerformanceLogger.Current; var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement.GetBuildingIsoJobInfo()");
                    // Returns the BackgroundJobInfo from the in-process call, with the mark closed
                    // first.
                    var result = this.ExecuteInMemoryServiceCall<Replay.Core.Contracts.BackgroundJobs.BackgroundJobInfo>("Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement", "GetBuildingIsoJobInfo", arguments); performanceLogger.EndMark(tag); return result;
                } else {
                    var performanceLogger = WebPerformanceLogger.Current; var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement.GetBuildingIsoJobInfo()");
                    // Bodiless POST whose reply is read as BackgroundJobInfo.
                    var result = this.ExecuteServiceCall<Replay.Core.Contracts.BackgroundJobs.BackgroundJobInfo>(template.BindByName(this.Uri, queryParams), "POST"); performanceLogger.EndMark(tag); return result;
                }
            }
            
            /// <summary>Calls the service method GetBuildingIsoJobInfo asynchronously.</summary>
            public Task<Replay.Core.Contracts.BackgroundJobs.BackgroundJobInfo> StartGetBuildingIsoJobInfo() {
                // Async form of GetBuildingIsoJobInfo, using the same trystart route.
                var template = new UriTemplate("trystart");
                var queryParams = new NameValueCollection();
                
                var arguments = new List<object>();
                if (this.DoInMemoryCalls) {
                    var performanceLogger = WebPerformanceLogger.Current; var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement.GetBuildingIsoJobInfo()");
                    // Starts the in-process call and hands back its task.
                    var ret = this.StartExecuteInMemoryServiceCall<Replay.Core.Contracts.BackgroundJobs.BackgroundJobInfo>("Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement", "GetBuildingIsoJobInfo", arguments);
                    ret.ContinueWith(t => performanceLogger.EndMark(tag));
                    return ret;
                } else {
                    var performanceLogger = WebPerformanceLogger.Current; var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement.GetBuildingIsoJobInfo()");
                    // Bodiless async POST to trystart.
                    var ret = this.StartExecuteServiceCall<Replay.Core.Contracts.BackgroundJobs.BackgroundJobInfo>(template.BindByName(this.Uri, queryParams), "POST");
                    ret.ContinueWith(t => performanceLogger.EndMark(tag));
                    return ret;
                }
            }
            
            /// <summary>Calls the service method VerifyNetworkAdapterConfiguration synchronously.</summary>
            public void VerifyNetworkAdapterConfiguration(Replay.Core.Contracts.BootCdBuilder.BootCdBuilderRequest request) {
                // Route verifyNetworkAdapterConfiguration. It takes the request type shared with
                // the ultraVnc operations and returns nothing.
                var template = new UriTemplate("verifyNetworkAdapterConfiguration");
                var queryParams = new NameValueCollection();
                
                var arguments = new List<object>();
                // The request is added as the one in-process argument.
                arguments.Add(request);
                if (this.DoInMemoryCalls) {
                    var performanceLogger = WebPerformanceLogger.Current; var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement.VerifyNetworkAdapterConfiguration()");
                    // Non-generic in-memory overload, because no value comes back.
                    this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement", "VerifyNetworkAdapterConfiguration", arguments); performanceLogger.EndMark(tag);
                } else {
                    var performanceLogger = WebPerformanceLogger.Current; var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement.VerifyNetworkAdapterConfiguration()");
                    // POSTs the request as the body; only the body type is given as a type
                    // argument.
                    this.ExecuteServiceCall<Replay.Core.Contracts.BootCdBuilder.BootCdBuilderRequest>(template.BindByName(this.Uri, queryParams), request, "POST"); performanceLogger.EndMark(tag);
                }
            }
            
            /// <summary>Calls the service method VerifyNetworkAdapterConfiguration asynchronously.</summary>
            public Task StartVerifyNetworkAdapterConfiguration(Replay.Core.Contracts.BootCdBuilder.BootCdBuilderRequest request) {
                // Async form, returning an untyped Task.
                var template = new UriTemplate("verifyNetworkAdapterConfiguration");
                var queryParams = new NameValueCollection();
                
                var arguments = new List<object>();
                arguments.Add(request);
                if (this.DoInMemoryCalls) {
                    var performanceLogger = WebPerformanceLogger.Current; var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement.VerifyNetworkAdapterConfiguration()");
                    // Returns a Task with no result; the caller can only await completion or
                    // failure.
                    var ret = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement", "VerifyNetworkAdapterConfiguration", arguments);
                    ret.ContinueWith(t => performanceLogger.EndMark(tag));
                    return ret;
                } else {
                    var performanceLogger = WebPerformanceLogger.Current; var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement.VerifyNetworkAdapterConfiguration()");
                    // Async POST carrying the request as the body.
                    var ret = this.StartExecuteServiceCall<Replay.Core.Contracts.BootCdBuilder.BootCdBuilderRequest>(template.BindByName(this.Uri, queryParams), request, "POST");
                    // Ends the mark whatever the task's outcome.
                    ret.ContinueWith(t => performanceLogger.EndMark(tag));
                    return ret;
                }
            }
            
            /// <summary>Calls the service method DetectAdkInstallation synchronously.</summary>
            /// <returns>Replay.Core.Contracts.BootCdBuilder.AdkProductInfo</returns>
            public Replay.Core.Contracts.BootCdBuilder.AdkProductInfo DetectAdkInstallation() {
                // Route detectAdk. The operation has no input and returns an AdkProductInfo.
                var template = new UriTemplate("detectAdk");
                var queryParams = new NameValueCollection();
                
                // Empty, because the operation has no parameters.
                var arguments = new List<object>();
                if (this.DoInMemoryCalls) {
                    var performanceLogger = WebPerformanceLogger.Current; var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement.DetectAdkInstallation()");
                    // Returns the AdkProductInfo from the in-process call.
                    var result = this.ExecuteInMemoryServiceCall<Replay.Core.Contracts.BootCdBuilder.AdkProductInfo>("Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement", "DetectAdkInstallation", arguments); performanceLogger.EndMark(tag); return result;
                } else {
                    var performanceLogger = WebPerformanceLogger.Current; var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement.DetectAdkInstallation()");
                    // Bodiless POST whose reply is typed as AdkProductInfo.
                    var result = this.ExecuteServiceCall<Replay.Core.Contracts.BootCdBuilder.AdkProductInfo>(template.BindByName(this.Uri, queryParams), "POST"); performanceLogger.EndMark(tag); return result;
                }
            }
            
            /// <summary>Calls the service method DetectAdkInstallation asynchronously.</summary>
            public Task<Replay.Core.Contracts.BootCdBuilder.AdkProductInfo> StartDetectAdkInstallation() {
                // Async form of DetectAdkInstallation, using the same route.
                var template = new UriTemplate("detectAdk");
                var queryParams = new NameValueCollection();
                
                var arguments = new List<object>();
                if (this.DoInMemoryCalls) {
                    var performanceLogger = WebPerformanceLogger.Current; var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement.DetectAdkInstallation()");
                    // The in-process task resolves to AdkProductInfo.
                    var ret = this.StartExecuteInMemoryServiceCall<Replay.Core.Contracts.BootCdBuilder.AdkProductInfo>("Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement", "DetectAdkInstallation", arguments);
                    ret.ContinueWith(t => performanceLogger.EndMark(tag));
                    return ret;
                } else {
                    var performanceLogger = WebPerformanceLogger.Current; var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement.DetectAdkInstallation()");
                    // Bodiless async POST to detectAdk.
                    var ret = this.StartExecuteServiceCall<Replay.Core.Contracts.BootCdBuilder.AdkProductInfo>(template.BindByName(this.Uri, queryParams), "POST");
                    ret.ContinueWith(t => performanceLogger.EndMark(tag));
                    return ret;
                }
            }
            
            /// <summary>Calls the service method LatestFullySupportedWinPeVersion synchronously.</summary>
            /// <returns>Replay.Core.Contracts.BootCdBuilder.WinPeVersion</returns>
            public Replay.Core.Contracts.BootCdBuilder.WinPeVersion LatestFullySupportedWinPeVersion() {
                // Route latestFullySupportedWinPeVersion. Like defaultOutputPath, it is read with
                // GET, and it also has Cached forms below.
                var template = new UriTemplate("latestFullySupportedWinPeVersion");
                var queryParams = new NameValueCollection();
                
                var arguments = new List<object>();
                if (this.DoInMemoryCalls) {
                    var performanceLogger = WebPerformanceLogger.Current; var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement.LatestFullySupportedWinPeVersion()");
                    // Returns the WinPeVersion from the in-process call.
                    var result = this.ExecuteInMemoryServiceCall<Replay.Core.Contracts.BootCdBuilder.WinPeVersion>("Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement", "LatestFullySupportedWinPeVersion", arguments); performanceLogger.EndMark(tag); return result;
                } else {
                    var performanceLogger = WebPerformanceLogger.Current; var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement.LatestFullySupportedWinPeVersion()");
                    // GET with no body, with the reply typed as WinPeVersion.
                    var result = this.ExecuteServiceCall<Replay.Core.Contracts.BootCdBuilder.WinPeVersion>(template.BindByName(this.Uri, queryParams), "GET"); performanceLogger.EndMark(tag); return result;
                }
            }
            
            /// <summary>Calls the service method LatestFullySupportedWinPeVersion asynchronously.</summary>
            public Task<Replay.Core.Contracts.BootCdBuilder.WinPeVersion> StartLatestFullySupportedWinPeVersion() {
                // Async form of LatestFullySupportedWinPeVersion.
                var template = new UriTemplate("latestFullySupportedWinPeVersion");
                var queryParams = new NameValueCollection();
                
                var arguments = new List<object>();
                if (this.DoInMemoryCalls) {
                    var performanceLogger = WebPerformanceLogger.Current; var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement.LatestFullySupportedWinPeVersion()");
                    // Starts the in-process call and returns its task unchanged.
                    var ret = this.StartExecuteInMemoryServiceCall<Replay.Core.Contracts.BootCdBuilder.WinPeVersion>("Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement", "LatestFullySupportedWinPeVersion", arguments);
                    ret.ContinueWith(t => performanceLogger.EndMark(tag));
                    return ret;
                } else {
                    var performanceLogger = WebPerformanceLogger.Current; var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement.LatestFullySupportedWinPeVersion()");
                    // Async GET to the same bound route as the blocking form.
                    var ret = this.StartExecuteServiceCall<Replay.Core.Contracts.BootCdBuilder.WinPeVersion>(template.BindByName(this.Uri, queryParams), "GET");
                    // The captured tag closes this call's own mark on completion.
                    ret.ContinueWith(t => performanceLogger.EndMark(tag));
                    return ret;
                }
            }
            /// <summary>Calls the service method LatestFullySupportedWinPeVersion synchronously and returns a cached response object.</summary>
            /// <param name="knownETag">The ETag already known to the caller, or null.</param>
            public CachedResponse<Replay.Core.Contracts.BootCdBuilder.WinPeVersion> CachedLatestFullySupportedWinPeVersion(ETagType knownETag) {
                // Cached form, HTTP only, with no in-process branch, like
                // CachedGetDefaultOutputPath.
                var template = new UriTemplate("latestFullySupportedWinPeVersion");                var queryParams = new NameValueCollection();
                
                var arguments = new List<object>();
                
                // Labelled with the uncached method name, so cached and uncached timings share one
                // label.
                var performanceLogger = WebPerformanceLogger.Current; var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement.LatestFullySupportedWinPeVersion()");
                // Forwards knownETag to the overload that returns CachedResponse<WinPeVersion>;
                // this method adds no logic of its own around the tag.
                var request = this.ExecuteServiceCall<Replay.Core.Contracts.BootCdBuilder.WinPeVersion>(template.BindByName(this.Uri, queryParams), "GET", knownETag); performanceLogger.EndMark(tag); return request;            }
            
            /// <summary>Calls the service method LatestFullySupportedWinPeVersion asynchronously and returns a cached response object.</summary>
            /// <param name="knownETag">The ETag already known to the caller, or null.</param>
            public Task<CachedResponse<Replay.Core.Contracts.BootCdBuilder.WinPeVersion>> StartCachedLatestFullySupportedWinPeVersion(ETagType knownETag) {
                // Async cached form. It ignores DoInMemoryCalls and always uses HTTP.
                var template = new UriTemplate("latestFullySupportedWinPeVersion");                var queryParams = new NameValueCollection();
                
                var arguments = new List<object>();
                
                // Tag rule as elsewhere: a GUID only for WebPerformanceLoggerImplementation.
                var performanceLogger = WebPerformanceLogger.Current; var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty; performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.BootCdBuilder.IBootCdBuilderManagement.LatestFullySupportedWinPeVersion()");
                // Sends the GET with knownETag, ends the mark on completion in any state, and
                // returns the original task to the caller.
                var request = this.StartExecuteServiceCall<Replay.Core.Contracts.BootCdBuilder.WinPeVersion>(template.BindByName(this.Uri, queryParams), "GET", knownETag); request.ContinueWith(t => performanceLogger.EndMark(tag)); return request;            }
            
    }
}
