/*
 * Client proxy for the O3E phantom management service. Each contract operation has a blocking
 * method and a Start method that returns a Task, and every GET operation also has a Cached pair
 * that takes a known ETag. Apart from ResetConnection, each method builds a NameValueCollection of
 * encoded values for its URI template and an ordered list of the raw arguments. DoInMemoryCalls
 * then sends the call either to in-process dispatch by interface and operation name, which takes
 * the list, or to an HTTP request at the template bound against Uri. Cached methods always use
 * HTTP. StartMark and EndMark bracket each dispatch under the WCF category.
 */
using System;
using WCFClientBase;
using System.Collections.Specialized;
using Replay.Profiling;
using Replay.Core.Contracts.O3E.Phantom;
using System.Collections.Generic;

#pragma warning disable 1591

namespace Replay.Core.Client {
    
    
    /// <summary>
    /// The class declares no fields of its own. Per-call state lives in locals, and the only
    /// instance settings read here are the inherited Uri and DoInMemoryCalls. Every operation
    /// follows one pattern: a path template, an HTTP verb, binding keys, an argument list, a label
    /// string and an operation-name string. Nothing checks that these agree, so when adding or
    /// changing an operation, all six must be kept consistent by hand.
    /// </summary>
    public class O3EPhantomManagementCoreClient : ClientBase, IO3EPhantomManagementCoreClient {

        /// <summary>
        /// Internal, so instances are created only from code inside this assembly. The service root
        /// comes from System.Uri relative resolution. When the base path ends in a slash, the new
        /// segment is appended, so /api/core/ becomes /api/core/o3ePhantomManagement/. Without the
        /// trailing slash the last segment is replaced, so /api/core becomes
        /// /api/o3ePhantomManagement/. The root handed to the base ends in a slash as well, and the
        /// templates below are bound against Uri.
        /// </summary>
        internal O3EPhantomManagementCoreClient(IClientAuthentication clientProxy, Uri uri, Boolean doInMemoryCalls, Boolean includeTimestampIntoRequest) : 
                base(clientProxy, new Uri(uri, "o3ePhantomManagement/")) {
            // Both settings are assigned after the base constructor has run. DoInMemoryCalls is
            // read again inside every non-Cached operation on each call. True selects in-process
            // dispatch and false selects HTTP.
            DoInMemoryCalls = doInMemoryCalls;
            IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }

        /// <summary>
        /// Passes the inherited Uri to the base overload, so the reset targets the same address
        /// that every template in this class is bound against.
        /// </summary>
        public void ResetConnection() {
            ResetConnection(Uri);
        }

        /// <summary>
        /// Checks whether o3e is enabled on the replay-core.
        /// </summary>
        public Boolean IsO3EEnabled() {
            // The template has no variables, so bindings stays empty and the address is
            // isO3EEnabled directly under Uri. The operation only reads a flag, yet the HTTP
            // branch sends POST without a body. Unlike the GET operations further down, it has no
            // Cached variant.
            UriTemplate template = new UriTemplate("isO3EEnabled");
            NameValueCollection bindings = new NameValueCollection();
            // Raw arguments for the in-memory dispatch, added in the order of the method's own
            // parameter list. The list is empty here because the operation takes none.
            List<Object> parameters = new List<Object>();
            // Declared before the if so that both branches assign the same two locals. The Start
            // forms instead declare inside each branch and need a separate block for the HTTP
            // side.
            WebPerformanceLogger logger;
            String startMarkTag;
            // The in-memory branch returns from inside the if. The code after it therefore runs
            // only when DoInMemoryCalls is false, and no else is needed.
            if (DoInMemoryCalls) {
                logger = WebPerformanceLogger.Current;
                // A new GUID string is generated only when the current logger is a
                // WebPerformanceLoggerImplementation; any other logger gets String.Empty as its
                // tag. StartMark and EndMark must receive the same tag, which is why it is held in
                // a local across the call.
                startMarkTag = ((logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                // The label joins the contract interface name and the operation name. Both
                // branches use the identical label, so a recorded mark does not show which
                // transport served the call.
                logger.StartMark(startMarkTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.IsO3EEnabled()");
                // The interface and operation are named by strings, so renaming the operation on
                // IO3EPhantomManagement is not caught by the compiler here. If this call throws,
                // the exception leaves the method before EndMark, because no try/finally surrounds
                // it.
                Boolean result = ExecuteInMemoryServiceCall<Boolean>("Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement", "IsO3EEnabled", parameters);
                logger.EndMark(startMarkTag);
                return result;
            }
            // Reached only when DoInMemoryCalls is false. The logger is fetched again from
            // WebPerformanceLogger.Current, and a new tag is drawn independently of the branch
            // above.
            logger = WebPerformanceLogger.Current;
            startMarkTag = ((logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
            logger.StartMark(startMarkTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.IsO3EEnabled()");
            // BindByName substitutes the bindings into the template relative to Uri; here there is
            // nothing to substitute. The overload that takes only an address and a verb sends no
            // body and returns the response typed as Boolean.
            Boolean httpResult = ExecuteServiceCall<Boolean>(template.BindByName(Uri, bindings), "POST"
                        );
            logger.EndMark(startMarkTag);
            return httpResult;
        }

        /// <summary>
        /// Checks whether o3e is enabled on the replay-core.
        /// </summary>
        public System.Threading.Tasks.Task<Boolean> StartIsO3EEnabled() {
            // Task form of IsO3EEnabled. It uses the same template, the same empty argument list
            // and the same bodiless POST; only the dispatch calls differ, and they return
            // Task<Boolean> instead of a value.
            UriTemplate template = new UriTemplate("isO3EEnabled");
            NameValueCollection bindings = new NameValueCollection();
            List<Object> parameters = new List<Object>();
            if (DoInMemoryCalls) {
                // Declared inside the branch because the HTTP block below declares the same names.
                // C# does not allow a name in a nested scope that is already declared in an
                // enclosing one.
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = ((performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                // The mark starts synchronously, before the call is launched, so the measured span
                // covers starting the task as well as its run.
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.IsO3EEnabled()");
                System.Threading.Tasks.Task<Boolean> task = StartExecuteInMemoryServiceCall<Boolean>("Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement", "IsO3EEnabled", parameters);
                // ContinueWith with no options runs when the task finishes in any state, so
                // EndMark follows success, fault and cancellation alike. The continuation task
                // itself is discarded, so nothing here observes an exception raised inside
                // EndMark.
                task.ContinueWith(t => {
                    performanceLogger.EndMark(tag);
                });
                // The original task is returned, not the continuation. A caller awaiting it can
                // resume before EndMark has run, so the mark may still be open when the caller's
                // next line executes.
                return task;
            }
            {
                // The bare block gives the HTTP path its own scope for performanceLogger, tag and
                // task. These share names with the if branch above, and the declarations would
                // collide without the block.
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = ((performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.IsO3EEnabled()");
                // If StartExecuteServiceCall throws before returning a task, no continuation is
                // attached, and the mark started just above is never ended.
                System.Threading.Tasks.Task<Boolean> task = StartExecuteServiceCall<Boolean>(template.BindByName(Uri, bindings), "POST"
                            );
                task.ContinueWith(t => {
                    performanceLogger.EndMark(tag);
                });
                return task;
            }
        }

        /// <summary>
        /// Checks whether o3e deployment is enabled on the replay-core.
        /// </summary>
        public Boolean IsO3EDeploymentEnabled() {
            // Same shape as IsO3EEnabled with the isO3EDeploymentEnabled path: no template
            // variables, no contract arguments and a bodiless POST on the HTTP side. The two flags
            // are told apart only by the last path segment and by the operation-name string.
            UriTemplate template = new UriTemplate("isO3EDeploymentEnabled");
            NameValueCollection bindings = new NameValueCollection();
            List<Object> parameters = new List<Object>();
            WebPerformanceLogger logger;
            String startMarkTag;
            if (DoInMemoryCalls) {
                logger = WebPerformanceLogger.Current;
                startMarkTag = ((logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                logger.StartMark(startMarkTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.IsO3EDeploymentEnabled()");
                // The operation-name string must match the contract's IsO3EDeploymentEnabled
                // exactly. It is written separately from the label on the line above, so the two
                // strings can be edited independently of each other.
                Boolean result = ExecuteInMemoryServiceCall<Boolean>("Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement", "IsO3EDeploymentEnabled", parameters);
                logger.EndMark(startMarkTag);
                return result;
            }
            // HTTP path, reached when DoInMemoryCalls is false. As in every blocking method here,
            // the mark is ended only if ExecuteServiceCall returns normally.
            logger = WebPerformanceLogger.Current;
            startMarkTag = ((logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
            logger.StartMark(startMarkTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.IsO3EDeploymentEnabled()");
            // The bound address carries no query or segment values. The whole request is the path
            // plus the POST verb, and the result is taken as a Boolean.
            Boolean httpResult = ExecuteServiceCall<Boolean>(template.BindByName(Uri, bindings), "POST"
                        );
            logger.EndMark(startMarkTag);
            return httpResult;
        }

        /// <summary>
        /// Checks whether o3e deployment is enabled on the replay-core.
        /// </summary>
        public System.Threading.Tasks.Task<Boolean> StartIsO3EDeploymentEnabled() {
            // Task counterpart of IsO3EDeploymentEnabled. It follows the same steps as
            // StartIsO3EEnabled, with the mark ended by a continuation on the task that is
            // returned.
            UriTemplate template = new UriTemplate("isO3EDeploymentEnabled");
            NameValueCollection bindings = new NameValueCollection();
            List<Object> parameters = new List<Object>();
            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = ((performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.IsO3EDeploymentEnabled()");
                // The in-memory task is returned unchanged. Its result, fault or cancellation
                // reaches the caller exactly as StartExecuteInMemoryServiceCall produces it.
                System.Threading.Tasks.Task<Boolean> task = StartExecuteInMemoryServiceCall<Boolean>("Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement", "IsO3EDeploymentEnabled", parameters);
                task.ContinueWith(t => {
                    performanceLogger.EndMark(tag);
                });
                return task;
            }
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = ((performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.IsO3EDeploymentEnabled()");
                // The same POST to isO3EDeploymentEnabled as the blocking form. The task completes
                // with the Boolean read from the response.
                System.Threading.Tasks.Task<Boolean> task = StartExecuteServiceCall<Boolean>(template.BindByName(Uri, bindings), "POST"
                            );
                // The continuation's only work is EndMark. It neither inspects nor alters the
                // Boolean result.
                task.ContinueWith(t => {
                    performanceLogger.EndMark(tag);
                });
                return task;
            }
        }

        /// <summary>
        /// Returns current configuration.
        /// </summary>
        public O3EServiceConfiguration GetConfiguration() {
            // The library path serves both reading and writing the global configuration. This
            // method reads it with GET, while SetGlobalConfiguration posts to the same path, so on
            // the HTTP side the verb alone selects the operation.
            UriTemplate template = new UriTemplate("library");
            NameValueCollection bindings = new NameValueCollection();
            List<Object> parameters = new List<Object>();
            WebPerformanceLogger logger;
            String startMarkTag;
            if (DoInMemoryCalls) {
                logger = WebPerformanceLogger.Current;
                startMarkTag = ((logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                logger.StartMark(startMarkTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.GetConfiguration()");
                // In process, the operation is found by the name GetConfiguration and given an
                // empty argument list. The result comes back already typed as
                // O3EServiceConfiguration.
                O3EServiceConfiguration result = ExecuteInMemoryServiceCall<O3EServiceConfiguration>("Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement", "GetConfiguration", parameters);
                logger.EndMark(startMarkTag);
                return result;
            }
            logger = WebPerformanceLogger.Current;
            startMarkTag = ((logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
            logger.StartMark(startMarkTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.GetConfiguration()");
            // GET without body; ExecuteServiceCall returns the response typed as
            // O3EServiceConfiguration.
            O3EServiceConfiguration httpResult = ExecuteServiceCall<O3EServiceConfiguration>(template.BindByName(Uri, bindings), "GET"
                        );
            logger.EndMark(startMarkTag);
            return httpResult;
        }

        /// <summary>
        /// Returns current configuration.
        /// </summary>
        public System.Threading.Tasks.Task<O3EServiceConfiguration> StartGetConfiguration() {
            // Task form of GetConfiguration: a GET on library, with the in-memory branch taking
            // the same empty argument list.
            UriTemplate template = new UriTemplate("library");
            NameValueCollection bindings = new NameValueCollection();
            List<Object> parameters = new List<Object>();
            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = ((performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.GetConfiguration()");
                System.Threading.Tasks.Task<O3EServiceConfiguration> task = StartExecuteInMemoryServiceCall<O3EServiceConfiguration>("Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement", "GetConfiguration", parameters);
                // The continuation is scheduled by ContinueWith's default scheduler, so EndMark
                // does not necessarily run on the caller's thread.
                task.ContinueWith(t => {
                    performanceLogger.EndMark(tag);
                });
                return task;
            }
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = ((performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.GetConfiguration()");
                // The same GET to library as the blocking form; the task's result is the
                // configuration object.
                System.Threading.Tasks.Task<O3EServiceConfiguration> task = StartExecuteServiceCall<O3EServiceConfiguration>(template.BindByName(Uri, bindings), "GET"
                            );
                task.ContinueWith(t => {
                    performanceLogger.EndMark(tag);
                });
                return task;
            }
        }

        /// <summary>
        /// Returns current configuration.
        /// </summary>
        public CachedResponse<O3EServiceConfiguration> CachedGetConfiguration(String knownETag) {
            // Cached form of GetConfiguration. It has no DoInMemoryCalls check, so a client set up
            // for in-memory calls still sends this read over HTTP. Switching between the plain and
            // Cached forms in that mode therefore also switches transport.
            UriTemplate template = new UriTemplate("library");
            NameValueCollection bindings = new NameValueCollection();
            List<Object> parameters = new List<Object>();
            WebPerformanceLogger logger = WebPerformanceLogger.Current;
            String startMarkTag = ((logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
            // Uses the GetConfiguration label, so cached and uncached reads are recorded under one
            // name in the performance log.
            logger.StartMark(startMarkTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.GetConfiguration()");
            // The three-argument overload takes knownETag after the verb. It returns
            // CachedResponse<O3EServiceConfiguration> rather than the bare configuration, so
            // callers reach the result through that wrapper.
            CachedResponse<O3EServiceConfiguration> httpResult = ExecuteServiceCall<O3EServiceConfiguration>(template.BindByName(Uri, bindings), "GET", knownETag);
            logger.EndMark(startMarkTag);
            return httpResult;
        }

        /// <summary>
        /// Returns current configuration.
        /// </summary>
        public System.Threading.Tasks.Task<CachedResponse<O3EServiceConfiguration>> StartCachedGetConfiguration(String knownETag) {
            // Task form of CachedGetConfiguration. It always uses HTTP: a GET on library with
            // knownETag that completes with a CachedResponse wrapper.
            UriTemplate template = new UriTemplate("library");
            NameValueCollection bindings = new NameValueCollection();
            List<Object> parameters = new List<Object>();
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            String tag = ((performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.GetConfiguration()");
            // StartExecuteServiceCall is given the element type O3EServiceConfiguration, and the
            // task type is built from it as Task<CachedResponse<O3EServiceConfiguration>>.
            System.Threading.Tasks.Task<CachedResponse<O3EServiceConfiguration>> task = StartExecuteServiceCall<O3EServiceConfiguration>(template.BindByName(Uri, bindings), "GET", knownETag);
            // The mark ends when the GET task finishes, whatever the outcome. The started mark is
            // left open only if StartExecuteServiceCall throws before it returns.
            task.ContinueWith(t => {
                performanceLogger.EndMark(tag);
            });
            return task;
        }

        /// <summary>
        /// Writes the global configuration. In process the configuration is the single list
        /// argument; over HTTP it is the POST body sent to library, the same address
        /// GetConfiguration reads with GET. Neither path returns a value.
        /// </summary>
        public void SetGlobalConfiguration(O3EServiceConfiguration configuration) {
            UriTemplate template = new UriTemplate("library");
            NameValueCollection bindings = new NameValueCollection();
            List<Object> parameters = new List<Object>();
            // The configuration is the only list entry, in line with the one-parameter signature.
            // bindings stays empty because library has no variables.
            parameters.Add(configuration);
            // With no value to return, the branches are written as if/else, and each declares its
            // own logger and tag.
            if (DoInMemoryCalls) {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                String startMarkTag = ((logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                logger.StartMark(startMarkTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.SetGlobalConfiguration()");
                // The non-generic in-memory overload is used because this operation returns
                // nothing.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement", "SetGlobalConfiguration", parameters);
                logger.EndMark(startMarkTag);
            } else {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                String startMarkTag = ((logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                logger.StartMark(startMarkTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.SetGlobalConfiguration()");
                // The single type argument here is the body type, not a result. The overload sends
                // configuration as the POST body, and nothing it returns is kept.
                ExecuteServiceCall<O3EServiceConfiguration>(template.BindByName(Uri, bindings), configuration, "POST");
                logger.EndMark(startMarkTag);
            }
        }

        /// <summary>
        /// Task form of SetGlobalConfiguration. The returned non-generic Task reports only
        /// completion, fault or cancellation.
        /// </summary>
        public System.Threading.Tasks.Task StartSetGlobalConfiguration(O3EServiceConfiguration configuration) {
            UriTemplate template = new UriTemplate("library");
            NameValueCollection bindings = new NameValueCollection();
            List<Object> parameters = new List<Object>();
            parameters.Add(configuration);
            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = ((performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.SetGlobalConfiguration()");
                // In process, the configuration is handed over as the single argument of the
                // operation named SetGlobalConfiguration.
                System.Threading.Tasks.Task task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement", "SetGlobalConfiguration", parameters);
                task.ContinueWith(t => {
                    performanceLogger.EndMark(tag);
                });
                return task;
            }
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = ((performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.SetGlobalConfiguration()");
                // The Task from the body-posting overload is held as a plain Task, matching this
                // method's return type.
                System.Threading.Tasks.Task task = StartExecuteServiceCall<O3EServiceConfiguration>(template.BindByName(Uri, bindings), configuration, "POST");
                task.ContinueWith(t => {
                    performanceLogger.EndMark(tag);
                });
                return task;
            }
        }

        /// <summary>
        /// Creates a repository
        /// </summary>
        public O3ECreateRepositoryResponse CreateRepository(O3ERepositoryOverallConfiguration overallConfiguration) {
            // PUT to createrepository with the overall configuration as the body. PUT is also used
            // by OpenExistingRepository; here the response comes back as
            // O3ECreateRepositoryResponse rather than a Guid.
            UriTemplate template = new UriTemplate("createrepository");
            NameValueCollection bindings = new NameValueCollection();
            List<Object> parameters = new List<Object>();
            // The configuration is the only argument, so the in-memory list holds just that one
            // object.
            parameters.Add(overallConfiguration);
            WebPerformanceLogger logger;
            String startMarkTag;
            if (DoInMemoryCalls) {
                logger = WebPerformanceLogger.Current;
                startMarkTag = ((logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                logger.StartMark(startMarkTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.CreateRepository()");
                // The in-process result is typed directly as O3ECreateRepositoryResponse, the same
                // type the HTTP branch reads.
                O3ECreateRepositoryResponse result = ExecuteInMemoryServiceCall<O3ECreateRepositoryResponse>("Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement", "CreateRepository", parameters);
                logger.EndMark(startMarkTag);
                return result;
            }
            logger = WebPerformanceLogger.Current;
            startMarkTag = ((logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
            logger.StartMark(startMarkTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.CreateRepository()");
            // Two type arguments: the first is the response type and the second the body type.
            // overallConfiguration is the body and PUT is the verb.
            O3ECreateRepositoryResponse httpResult = ExecuteServiceCall<O3ECreateRepositoryResponse, O3ERepositoryOverallConfiguration>(template.BindByName(Uri, bindings), overallConfiguration, "PUT"
                        );
            logger.EndMark(startMarkTag);
            return httpResult;
        }

        /// <summary>
        /// Creates a repository
        /// </summary>
        public System.Threading.Tasks.Task<O3ECreateRepositoryResponse> StartCreateRepository(O3ERepositoryOverallConfiguration overallConfiguration) {
            // Task form of CreateRepository. The continuation only ends the mark and does not
            // inspect the O3ECreateRepositoryResponse.
            UriTemplate template = new UriTemplate("createrepository");
            NameValueCollection bindings = new NameValueCollection();
            List<Object> parameters = new List<Object>();
            parameters.Add(overallConfiguration);
            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = ((performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.CreateRepository()");
                System.Threading.Tasks.Task<O3ECreateRepositoryResponse> task = StartExecuteInMemoryServiceCall<O3ECreateRepositoryResponse>("Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement", "CreateRepository", parameters);
                task.ContinueWith(t => {
                    performanceLogger.EndMark(tag);
                });
                return task;
            }
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = ((performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.CreateRepository()");
                // The same PUT with the configuration body; the task's result is the response
                // object from the service.
                System.Threading.Tasks.Task<O3ECreateRepositoryResponse> task = StartExecuteServiceCall<O3ECreateRepositoryResponse, O3ERepositoryOverallConfiguration>(template.BindByName(Uri, bindings), overallConfiguration, "PUT"
                            );
                task.ContinueWith(t => {
                    performanceLogger.EndMark(tag);
                });
                return task;
            }
        }

        /// <summary>
        /// Tests connection/credentials to repository
        /// </summary>
        public Boolean TestConnection(String ignoreErrors, Replay.Common.O3E.Phantom.Contracts.O3ECredentials repositoryCredentials) {
            // The template mixes path and query. ignoreErrors fills the query value after
            // testConnection?, while the credentials travel as the POST body. With an ignoreErrors
            // of true, the address is testConnection?ignoreErrors= followed by the encoded text
            // true.
            UriTemplate template = new UriTemplate("testConnection?ignoreErrors={ignoreErrors}");
            NameValueCollection bindings = new NameValueCollection();
            // ignoreErrors is a string, not a Boolean, so whatever text the caller supplies is
            // encoded and sent as it is.
            bindings.Add("ignoreErrors", ParameterEncoder.Encode(ignoreErrors));
            List<Object> parameters = new List<Object>();
            // The in-memory list keeps the contract order, ignoreErrors first and credentials
            // second. HTTP splits the same two values between the query string and the body.
            parameters.Add(ignoreErrors);
            parameters.Add(repositoryCredentials);
            WebPerformanceLogger logger;
            String startMarkTag;
            if (DoInMemoryCalls) {
                logger = WebPerformanceLogger.Current;
                startMarkTag = ((logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                logger.StartMark(startMarkTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.TestConnection()");
                // Both arguments reach the in-memory operation raw; ignoreErrors is not passed
                // through ParameterEncoder on this path.
                Boolean result = ExecuteInMemoryServiceCall<Boolean>("Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement", "TestConnection", parameters);
                logger.EndMark(startMarkTag);
                return result;
            }
            logger = WebPerformanceLogger.Current;
            startMarkTag = ((logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
            logger.StartMark(startMarkTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.TestConnection()");
            // The credentials type is written fully qualified because its namespace,
            // Replay.Common.O3E.Phantom.Contracts, is not among this file's using directives.
            Boolean httpResult = ExecuteServiceCall<Boolean, Replay.Common.O3E.Phantom.Contracts.O3ECredentials>(template.BindByName(Uri, bindings), repositoryCredentials, "POST"
                        );
            logger.EndMark(startMarkTag);
            return httpResult;
        }

        /// <summary>
        /// Tests connection/credentials to repository
        /// </summary>
        public System.Threading.Tasks.Task<Boolean> StartTestConnection(String ignoreErrors, Replay.Common.O3E.Phantom.Contracts.O3ECredentials repositoryCredentials) {
            // Task form of TestConnection, with the same query binding and credentials body.
            UriTemplate template = new UriTemplate("testConnection?ignoreErrors={ignoreErrors}");
            NameValueCollection bindings = new NameValueCollection();
            // Encoded once, for the query string only; the raw value is what goes into the list
            // below.
            bindings.Add("ignoreErrors", ParameterEncoder.Encode(ignoreErrors));
            List<Object> parameters = new List<Object>();
            parameters.Add(ignoreErrors);
            parameters.Add(repositoryCredentials);
            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = ((performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.TestConnection()");
                System.Threading.Tasks.Task<Boolean> task = StartExecuteInMemoryServiceCall<Boolean>("Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement", "TestConnection", parameters);
                task.ContinueWith(t => {
                    performanceLogger.EndMark(tag);
                });
                return task;
            }
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = ((performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.TestConnection()");
                // The Task<Boolean> completes with the service's answer. A fault in the request
                // surfaces through the task, and EndMark still runs in the continuation.
                System.Threading.Tasks.Task<Boolean> task = StartExecuteServiceCall<Boolean, Replay.Common.O3E.Phantom.Contracts.O3ECredentials>(template.BindByName(Uri, bindings), repositoryCredentials, "POST"
                            );
                task.ContinueWith(t => {
                    performanceLogger.EndMark(tag);
                });
                return task;
            }
        }

        /// <summary>
        /// Returns a dictionary of repositories
        /// </summary>
        public O3ERepositoryInfoDictionary GetRepositories() {
            // GET on repositories, with no variables and no arguments; the result is an
            // O3ERepositoryInfoDictionary.
            UriTemplate template = new UriTemplate("repositories");
            NameValueCollection bindings = new NameValueCollection();
            List<Object> parameters = new List<Object>();
            WebPerformanceLogger logger;
            String startMarkTag;
            if (DoInMemoryCalls) {
                logger = WebPerformanceLogger.Current;
                startMarkTag = ((logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                logger.StartMark(startMarkTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.GetRepositories()");
                // No arguments are passed in process either, so the list handed over stays empty.
                O3ERepositoryInfoDictionary result = ExecuteInMemoryServiceCall<O3ERepositoryInfoDictionary>("Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement", "GetRepositories", parameters);
                logger.EndMark(startMarkTag);
                return result;
            }
            logger = WebPerformanceLogger.Current;
            startMarkTag = ((logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
            logger.StartMark(startMarkTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.GetRepositories()");
            // Plain GET with no body and no ETag; the dictionary is returned exactly as
            // ExecuteServiceCall produces it.
            O3ERepositoryInfoDictionary httpResult = ExecuteServiceCall<O3ERepositoryInfoDictionary>(template.BindByName(Uri, bindings), "GET"
                        );
            logger.EndMark(startMarkTag);
            return httpResult;
        }

        /// <summary>
        /// Returns a dictionary of repositories
        /// </summary>
        public System.Threading.Tasks.Task<O3ERepositoryInfoDictionary> StartGetRepositories() {
            // Task form of GetRepositories: the same empty bindings and argument list, with the
            // task returned as soon as the call is started.
            UriTemplate template = new UriTemplate("repositories");
            NameValueCollection bindings = new NameValueCollection();
            List<Object> parameters = new List<Object>();
            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = ((performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.GetRepositories()");
                System.Threading.Tasks.Task<O3ERepositoryInfoDictionary> task = StartExecuteInMemoryServiceCall<O3ERepositoryInfoDictionary>("Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement", "GetRepositories", parameters);
                task.ContinueWith(t => {
                    performanceLogger.EndMark(tag);
                });
                return task;
            }
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = ((performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.GetRepositories()");
                // The GET to repositories runs as a Task<O3ERepositoryInfoDictionary>; EndMark
                // waits for it in the continuation below.
                System.Threading.Tasks.Task<O3ERepositoryInfoDictionary> task = StartExecuteServiceCall<O3ERepositoryInfoDictionary>(template.BindByName(Uri, bindings), "GET"
                            );
                task.ContinueWith(t => {
                    performanceLogger.EndMark(tag);
                });
                return task;
            }
        }

        /// <summary>
        /// Returns a dictionary of repositories
        /// </summary>
        public CachedResponse<O3ERepositoryInfoDictionary> CachedGetRepositories(String knownETag) {
            // Cached form of GetRepositories. There is no DoInMemoryCalls check, so it is always a
            // GET that carries knownETag.
            UriTemplate template = new UriTemplate("repositories");
            NameValueCollection bindings = new NameValueCollection();
            List<Object> parameters = new List<Object>();
            WebPerformanceLogger logger = WebPerformanceLogger.Current;
            String startMarkTag = ((logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
            logger.StartMark(startMarkTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.GetRepositories()");
            // The wrapper is CachedResponse<O3ERepositoryInfoDictionary>; the dictionary itself is
            // reached through it.
            CachedResponse<O3ERepositoryInfoDictionary> httpResult = ExecuteServiceCall<O3ERepositoryInfoDictionary>(template.BindByName(Uri, bindings), "GET", knownETag);
            logger.EndMark(startMarkTag);
            return httpResult;
        }

        /// <summary>
        /// Returns a dictionary of repositories
        /// </summary>
        public System.Threading.Tasks.Task<CachedResponse<O3ERepositoryInfoDictionary>> StartCachedGetRepositories(String knownETag) {
            // Task form of CachedGetRepositories. The mark spans from before the conditional GET
            // is started until its task finishes.
            UriTemplate template = new UriTemplate("repositories");
            NameValueCollection bindings = new NameValueCollection();
            List<Object> parameters = new List<Object>();
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            String tag = ((performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.GetRepositories()");
            // The element type is O3ERepositoryInfoDictionary, and the task yields it wrapped in
            // CachedResponse.
            System.Threading.Tasks.Task<CachedResponse<O3ERepositoryInfoDictionary>> task = StartExecuteServiceCall<O3ERepositoryInfoDictionary>(template.BindByName(Uri, bindings), "GET", knownETag);
            task.ContinueWith(t => {
                performanceLogger.EndMark(tag);
            });
            return task;
        }

        /// <summary>
        /// Returns information about the repository with the given id
        /// </summary>
        public O3ERepositoryInfo GetRepositoryById(String id) {
            // The encoded id replaces {id}. For an id A, the address is repository/ followed by
            // the encoded A under Uri, sent with GET. SetConfiguration posts to the same template,
            // so the verb tells the two apart.
            UriTemplate template = new UriTemplate("repository/{id}");
            NameValueCollection bindings = new NameValueCollection();
            // The binding key must be spelled exactly like the template variable. A key that
            // differed would leave {id} without a value.
            bindings.Add("id", ParameterEncoder.Encode(id));
            List<Object> parameters = new List<Object>();
            // The in-memory path receives the raw id, while HTTP sends the encoded form. Whenever
            // ParameterEncoder.Encode changes the value, the two transports see different strings
            // for the same call.
            parameters.Add(id);
            WebPerformanceLogger logger;
            String startMarkTag;
            if (DoInMemoryCalls) {
                logger = WebPerformanceLogger.Current;
                startMarkTag = ((logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                logger.StartMark(startMarkTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.GetRepositoryById()");
                // Dispatch by the name GetRepositoryById, with the single raw id as the argument.
                O3ERepositoryInfo result = ExecuteInMemoryServiceCall<O3ERepositoryInfo>("Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement", "GetRepositoryById", parameters);
                logger.EndMark(startMarkTag);
                return result;
            }
            logger = WebPerformanceLogger.Current;
            startMarkTag = ((logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
            logger.StartMark(startMarkTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.GetRepositoryById()");
            // Only the address carries the id; the GET has no body.
            O3ERepositoryInfo httpResult = ExecuteServiceCall<O3ERepositoryInfo>(template.BindByName(Uri, bindings), "GET"
                        );
            logger.EndMark(startMarkTag);
            return httpResult;
        }

        /// <summary>
        /// Returns information about the repository with the given id
        /// </summary>
        public System.Threading.Tasks.Task<O3ERepositoryInfo> StartGetRepositoryById(String id) {
            // Task form of GetRepositoryById, with the same encoded binding and the same raw
            // argument.
            UriTemplate template = new UriTemplate("repository/{id}");
            NameValueCollection bindings = new NameValueCollection();
            bindings.Add("id", ParameterEncoder.Encode(id));
            List<Object> parameters = new List<Object>();
            parameters.Add(id);
            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = ((performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.GetRepositoryById()");
                // The in-memory task is returned as is; its result is the repository info or its
                // fault.
                System.Threading.Tasks.Task<O3ERepositoryInfo> task = StartExecuteInMemoryServiceCall<O3ERepositoryInfo>("Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement", "GetRepositoryById", parameters);
                task.ContinueWith(t => {
                    performanceLogger.EndMark(tag);
                });
                return task;
            }
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = ((performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.GetRepositoryById()");
                // The GET to repository/{encoded id} runs as a Task<O3ERepositoryInfo>.
                System.Threading.Tasks.Task<O3ERepositoryInfo> task = StartExecuteServiceCall<O3ERepositoryInfo>(template.BindByName(Uri, bindings), "GET"
                            );
                task.ContinueWith(t => {
                    performanceLogger.EndMark(tag);
                });
                return task;
            }
        }

        /// <summary>
        /// Returns information about the repository with the given id
        /// </summary>
        public CachedResponse<O3ERepositoryInfo> CachedGetRepositoryById(String id, String knownETag) {
            // Cached form of GetRepositoryById, over HTTP only. id is bound into the path, and
            // knownETag is passed after the verb.
            UriTemplate template = new UriTemplate("repository/{id}");
            NameValueCollection bindings = new NameValueCollection();
            bindings.Add("id", ParameterEncoder.Encode(id));
            List<Object> parameters = new List<Object>();
            parameters.Add(id);
            WebPerformanceLogger logger = WebPerformanceLogger.Current;
            String startMarkTag = ((logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
            logger.StartMark(startMarkTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.GetRepositoryById()");
            // Returns CachedResponse<O3ERepositoryInfo>, not the info object directly.
            CachedResponse<O3ERepositoryInfo> httpResult = ExecuteServiceCall<O3ERepositoryInfo>(template.BindByName(Uri, bindings), "GET", knownETag);
            logger.EndMark(startMarkTag);
            return httpResult;
        }

        /// <summary>
        /// Returns information about the repository with the given id
        /// </summary>
        public System.Threading.Tasks.Task<CachedResponse<O3ERepositoryInfo>> StartCachedGetRepositoryById(String id, String knownETag) {
            // Task form of CachedGetRepositoryById; EndMark runs when the conditional GET
            // completes.
            UriTemplate template = new UriTemplate("repository/{id}");
            NameValueCollection bindings = new NameValueCollection();
            bindings.Add("id", ParameterEncoder.Encode(id));
            List<Object> parameters = new List<Object>();
            parameters.Add(id);
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            String tag = ((performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.GetRepositoryById()");
            // The element type is O3ERepositoryInfo, wrapped by the overload into
            // Task<CachedResponse<O3ERepositoryInfo>>.
            System.Threading.Tasks.Task<CachedResponse<O3ERepositoryInfo>> task = StartExecuteServiceCall<O3ERepositoryInfo>(template.BindByName(Uri, bindings), "GET", knownETag);
            task.ContinueWith(t => {
                performanceLogger.EndMark(tag);
            });
            return task;
        }

        /// <summary>
        /// Checks if a repository with the given id exists
        /// </summary>
        public Boolean RepositoryExists(String id) {
            // Adds an exists segment after the id. For id A, the GET goes to repository/{encoded
            // A}/exists and the response is read as a Boolean.
            UriTemplate template = new UriTemplate("repository/{id}/exists");
            NameValueCollection bindings = new NameValueCollection();
            bindings.Add("id", ParameterEncoder.Encode(id));
            List<Object> parameters = new List<Object>();
            parameters.Add(id);
            WebPerformanceLogger logger;
            String startMarkTag;
            if (DoInMemoryCalls) {
                logger = WebPerformanceLogger.Current;
                startMarkTag = ((logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                logger.StartMark(startMarkTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.RepositoryExists()");
                // In process, the single raw id is passed to the operation named RepositoryExists.
                Boolean result = ExecuteInMemoryServiceCall<Boolean>("Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement", "RepositoryExists", parameters);
                logger.EndMark(startMarkTag);
                return result;
            }
            logger = WebPerformanceLogger.Current;
            startMarkTag = ((logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
            logger.StartMark(startMarkTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.RepositoryExists()");
            // GET without body; the result is taken as a Boolean.
            Boolean httpResult = ExecuteServiceCall<Boolean>(template.BindByName(Uri, bindings), "GET"
                        );
            logger.EndMark(startMarkTag);
            return httpResult;
        }

        /// <summary>
        /// Checks if a repository with the given id exists
        /// </summary>
        public System.Threading.Tasks.Task<Boolean> StartRepositoryExists(String id) {
            // Task form of RepositoryExists, with the same path and argument handling.
            UriTemplate template = new UriTemplate("repository/{id}/exists");
            NameValueCollection bindings = new NameValueCollection();
            bindings.Add("id", ParameterEncoder.Encode(id));
            List<Object> parameters = new List<Object>();
            parameters.Add(id);
            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = ((performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.RepositoryExists()");
                // The returned task carries the in-memory Boolean result or fault unchanged.
                System.Threading.Tasks.Task<Boolean> task = StartExecuteInMemoryServiceCall<Boolean>("Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement", "RepositoryExists", parameters);
                task.ContinueWith(t => {
                    performanceLogger.EndMark(tag);
                });
                return task;
            }
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = ((performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.RepositoryExists()");
                // The GET on the exists path runs as a Task<Boolean>.
                System.Threading.Tasks.Task<Boolean> task = StartExecuteServiceCall<Boolean>(template.BindByName(Uri, bindings), "GET"
                            );
                task.ContinueWith(t => {
                    performanceLogger.EndMark(tag);
                });
                return task;
            }
        }

        /// <summary>
        /// Checks if a repository with the given id exists
        /// </summary>
        public CachedResponse<Boolean> CachedRepositoryExists(String id, String knownETag) {
            // Cached existence check. It is an HTTP GET with knownETag that returns
            // CachedResponse<Boolean>, even when DoInMemoryCalls is true.
            UriTemplate template = new UriTemplate("repository/{id}/exists");
            NameValueCollection bindings = new NameValueCollection();
            bindings.Add("id", ParameterEncoder.Encode(id));
            List<Object> parameters = new List<Object>();
            parameters.Add(id);
            WebPerformanceLogger logger = WebPerformanceLogger.Current;
            String startMarkTag = ((logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
            logger.StartMark(startMarkTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.RepositoryExists()");
            // The Boolean arrives inside the CachedResponse wrapper from the three-argument
            // overload.
            CachedResponse<Boolean> httpResult = ExecuteServiceCall<Boolean>(template.BindByName(Uri, bindings), "GET", knownETag);
            logger.EndMark(startMarkTag);
            return httpResult;
        }

        /// <summary>
        /// Checks if a repository with the given id exists
        /// </summary>
        public System.Threading.Tasks.Task<CachedResponse<Boolean>> StartCachedRepositoryExists(String id, String knownETag) {
            // Task form of CachedRepositoryExists; the task type wraps the Boolean inside
            // CachedResponse.
            UriTemplate template = new UriTemplate("repository/{id}/exists");
            NameValueCollection bindings = new NameValueCollection();
            bindings.Add("id", ParameterEncoder.Encode(id));
            List<Object> parameters = new List<Object>();
            parameters.Add(id);
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            String tag = ((performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.RepositoryExists()");
            // Same conditional GET as the blocking form, started as a task.
            System.Threading.Tasks.Task<CachedResponse<Boolean>> task = StartExecuteServiceCall<Boolean>(template.BindByName(Uri, bindings), "GET", knownETag);
            task.ContinueWith(t => {
                performanceLogger.EndMark(tag);
            });
            return task;
        }

        /// <summary>
        /// Deletes the repository
        /// </summary>
        public Guid Delete(String id, String deleteRepositoryContent, String deleteContainers) {
            // Three path variables, all strings. The two flags travel as path segments rather than
            // as query or body. With id A, deleteRepositoryContent true and deleteContainers
            // false, the DELETE goes to repository/A/true/false, each segment after encoding, and
            // the service answers with a Guid.
            UriTemplate template = new UriTemplate("repository/{id}/{deleteRepositoryContent}/{deleteContainers}");
            NameValueCollection bindings = new NameValueCollection();
            // One binding per template variable. They are matched by name, so the order of these
            // three lines does not matter.
            bindings.Add("id", ParameterEncoder.Encode(id));
            bindings.Add("deleteRepositoryContent", ParameterEncoder.Encode(deleteRepositoryContent));
            bindings.Add("deleteContainers", ParameterEncoder.Encode(deleteContainers));
            List<Object> parameters = new List<Object>();
            // The in-memory list, unlike the bindings, is positional: id, deleteRepositoryContent,
            // deleteContainers, in the order of the method's parameters.
            parameters.Add(id);
            parameters.Add(deleteRepositoryContent);
            parameters.Add(deleteContainers);
            WebPerformanceLogger logger;
            String startMarkTag;
            if (DoInMemoryCalls) {
                logger = WebPerformanceLogger.Current;
                startMarkTag = ((logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                logger.StartMark(startMarkTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.Delete()");
                // In process, the three raw strings go to the operation named Delete, and the
                // result is a Guid, the same type the HTTP branch reads.
                Guid result = ExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement", "Delete", parameters);
                logger.EndMark(startMarkTag);
                return result;
            }
            logger = WebPerformanceLogger.Current;
            startMarkTag = ((logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
            logger.StartMark(startMarkTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.Delete()");
            // DELETE with no body; all input is in the address.
            Guid httpResult = ExecuteServiceCall<Guid>(template.BindByName(Uri, bindings), "DELETE"
                        );
            logger.EndMark(startMarkTag);
            return httpResult;
        }

        /// <summary>
        /// Deletes the repository
        /// </summary>
        public System.Threading.Tasks.Task<Guid> StartDelete(String id, String deleteRepositoryContent, String deleteContainers) {
            // Task form of Delete, returning Task<Guid>.
            UriTemplate template = new UriTemplate("repository/{id}/{deleteRepositoryContent}/{deleteContainers}");
            NameValueCollection bindings = new NameValueCollection();
            bindings.Add("id", ParameterEncoder.Encode(id));
            bindings.Add("deleteRepositoryContent", ParameterEncoder.Encode(deleteRepositoryContent));
            bindings.Add("deleteContainers", ParameterEncoder.Encode(deleteContainers));
            List<Object> parameters = new List<Object>();
            parameters.Add(id);
            parameters.Add(deleteRepositoryContent);
            parameters.Add(deleteContainers);
            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = ((performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.Delete()");
                // The in-memory task is returned directly; the continuation below only closes the
                // mark.
                System.Threading.Tasks.Task<Guid> task = StartExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement", "Delete", parameters);
                task.ContinueWith(t => {
                    performanceLogger.EndMark(tag);
                });
                return task;
            }
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = ((performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.Delete()");
                // If the DELETE fails, the fault flows through the returned task, while the
                // continuation still ends the mark.
                System.Threading.Tasks.Task<Guid> task = StartExecuteServiceCall<Guid>(template.BindByName(Uri, bindings), "DELETE"
                            );
                task.ContinueWith(t => {
                    performanceLogger.EndMark(tag);
                });
                return task;
            }
        }

        /// <summary>
        /// Changes a comment of a repository
        /// </summary>
        public void SetConfiguration(String id, O3ERepositoryOverallConfiguration overallConfiguration) {
            // Shares repository/{id} with GetRepositoryById but POSTs an
            // O3ERepositoryOverallConfiguration body. The id travels in the path and the
            // configuration in the body, so one request carries both.
            UriTemplate template = new UriTemplate("repository/{id}");
            NameValueCollection bindings = new NameValueCollection();
            bindings.Add("id", ParameterEncoder.Encode(id));
            List<Object> parameters = new List<Object>();
            // Contract order in process: id first, then the overall configuration.
            parameters.Add(id);
            parameters.Add(overallConfiguration);
            // No return value, so the method uses if/else with a logger and tag local to each
            // branch, as SetGlobalConfiguration does.
            if (DoInMemoryCalls) {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                String startMarkTag = ((logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                logger.StartMark(startMarkTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.SetConfiguration()");
                // The non-generic in-memory overload is used since SetConfiguration returns
                // nothing.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement", "SetConfiguration", parameters);
                logger.EndMark(startMarkTag);
            } else {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                String startMarkTag = ((logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                logger.StartMark(startMarkTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.SetConfiguration()");
                // Body-only overload, typed by the configuration; the id is not repeated in the
                // body.
                ExecuteServiceCall<O3ERepositoryOverallConfiguration>(template.BindByName(Uri, bindings), overallConfiguration, "POST");
                logger.EndMark(startMarkTag);
            }
        }

        /// <summary>
        /// Changes a comment of a repository
        /// </summary>
        public System.Threading.Tasks.Task StartSetConfiguration(String id, O3ERepositoryOverallConfiguration overallConfiguration) {
            // Task form of SetConfiguration, returning a plain Task.
            UriTemplate template = new UriTemplate("repository/{id}");
            NameValueCollection bindings = new NameValueCollection();
            bindings.Add("id", ParameterEncoder.Encode(id));
            List<Object> parameters = new List<Object>();
            parameters.Add(id);
            parameters.Add(overallConfiguration);
            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = ((performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.SetConfiguration()");
                // Both raw arguments go to the in-memory operation by the name SetConfiguration.
                System.Threading.Tasks.Task task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement", "SetConfiguration", parameters);
                task.ContinueWith(t => {
                    performanceLogger.EndMark(tag);
                });
                return task;
            }
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = ((performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.SetConfiguration()");
                // POST to repository/{encoded id} with the configuration body; the task completes
                // with no value.
                System.Threading.Tasks.Task task = StartExecuteServiceCall<O3ERepositoryOverallConfiguration>(template.BindByName(Uri, bindings), overallConfiguration, "POST");
                task.ContinueWith(t => {
                    performanceLogger.EndMark(tag);
                });
                return task;
            }
        }

        /// <summary>
        /// Checks the integrity of all versions in the given repository
        /// </summary>
        public Guid CheckRepository(O3ERepositoryCheckRequest request) {
            // No template variables: everything the operation needs travels in the
            // O3ERepositoryCheckRequest, which HTTP posts as the body to integrity. A Guid comes
            // back on either path.
            UriTemplate template = new UriTemplate("integrity");
            NameValueCollection bindings = new NameValueCollection();
            List<Object> parameters = new List<Object>();
            // The request is the single entry of the in-memory list.
            parameters.Add(request);
            WebPerformanceLogger logger;
            String startMarkTag;
            if (DoInMemoryCalls) {
                logger = WebPerformanceLogger.Current;
                startMarkTag = ((logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                logger.StartMark(startMarkTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.CheckRepository()");
                // In process, the request object is passed as is to the operation named
                // CheckRepository.
                Guid result = ExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement", "CheckRepository", parameters);
                logger.EndMark(startMarkTag);
                return result;
            }
            logger = WebPerformanceLogger.Current;
            startMarkTag = ((logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
            logger.StartMark(startMarkTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.CheckRepository()");
            // The result type Guid comes first and the body type O3ERepositoryCheckRequest second.
            Guid httpResult = ExecuteServiceCall<Guid, O3ERepositoryCheckRequest>(template.BindByName(Uri, bindings), request, "POST"
                        );
            logger.EndMark(startMarkTag);
            return httpResult;
        }

        /// <summary>
        /// Checks the integrity of all versions in the given repository
        /// </summary>
        public System.Threading.Tasks.Task<Guid> StartCheckRepository(O3ERepositoryCheckRequest request) {
            // Task form of CheckRepository, returning the Guid through a Task<Guid>.
            UriTemplate template = new UriTemplate("integrity");
            NameValueCollection bindings = new NameValueCollection();
            List<Object> parameters = new List<Object>();
            parameters.Add(request);
            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = ((performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.CheckRepository()");
                System.Threading.Tasks.Task<Guid> task = StartExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement", "CheckRepository", parameters);
                task.ContinueWith(t => {
                    performanceLogger.EndMark(tag);
                });
                return task;
            }
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = ((performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.CheckRepository()");
                // The POST to integrity carries the request as the body and runs as a task.
                System.Threading.Tasks.Task<Guid> task = StartExecuteServiceCall<Guid, O3ERepositoryCheckRequest>(template.BindByName(Uri, bindings), request, "POST"
                            );
                task.ContinueWith(t => {
                    performanceLogger.EndMark(tag);
                });
                return task;
            }
        }

        /// <summary>
        /// Maintains the given repository
        /// </summary>
        public Guid MaintainRepository(O3ERepositoryCheckRequest request) {
            // Same request type and shape as CheckRepository, posted to maintain instead of
            // integrity. Only the path and the operation name differ, so exchanging those two
            // strings would exchange the operations.
            UriTemplate template = new UriTemplate("maintain");
            NameValueCollection bindings = new NameValueCollection();
            List<Object> parameters = new List<Object>();
            parameters.Add(request);
            WebPerformanceLogger logger;
            String startMarkTag;
            if (DoInMemoryCalls) {
                logger = WebPerformanceLogger.Current;
                startMarkTag = ((logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                logger.StartMark(startMarkTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.MaintainRepository()");
                // Dispatch by the name MaintainRepository, with the request as the single
                // argument.
                Guid result = ExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement", "MaintainRepository", parameters);
                logger.EndMark(startMarkTag);
                return result;
            }
            logger = WebPerformanceLogger.Current;
            startMarkTag = ((logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
            logger.StartMark(startMarkTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.MaintainRepository()");
            // POST to maintain, with the request as the body and a Guid as the result.
            Guid httpResult = ExecuteServiceCall<Guid, O3ERepositoryCheckRequest>(template.BindByName(Uri, bindings), request, "POST"
                        );
            logger.EndMark(startMarkTag);
            return httpResult;
        }

        /// <summary>
        /// Maintains the given repository
        /// </summary>
        public System.Threading.Tasks.Task<Guid> StartMaintainRepository(O3ERepositoryCheckRequest request) {
            // Task form of MaintainRepository; the Task<Guid> completes with the Guid from the
            // service.
            UriTemplate template = new UriTemplate("maintain");
            NameValueCollection bindings = new NameValueCollection();
            List<Object> parameters = new List<Object>();
            parameters.Add(request);
            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = ((performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.MaintainRepository()");
                System.Threading.Tasks.Task<Guid> task = StartExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement", "MaintainRepository", parameters);
                task.ContinueWith(t => {
                    performanceLogger.EndMark(tag);
                });
                return task;
            }
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = ((performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.MaintainRepository()");
                // Same POST with the request body, started as a task.
                System.Threading.Tasks.Task<Guid> task = StartExecuteServiceCall<Guid, O3ERepositoryCheckRequest>(template.BindByName(Uri, bindings), request, "POST"
                            );
                task.ContinueWith(t => {
                    performanceLogger.EndMark(tag);
                });
                return task;
            }
        }

        /// <summary>
        /// Sets a repository to be frozen
        /// </summary>
        public void SetRepositoryFrozen(String repositoryId, String value) {
            // Both arguments go in the path and there is no body. repositoryId fills the first
            // variable and value the segment after frozen. value is a string, so any text is
            // encoded and sent; for A and true the POST goes to repository/A/frozen/true after
            // encoding.
            UriTemplate template = new UriTemplate("repository/{repositoryId}/frozen/{value}");
            NameValueCollection bindings = new NameValueCollection();
            bindings.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
            bindings.Add("value", ParameterEncoder.Encode(value));
            List<Object> parameters = new List<Object>();
            // The raw repositoryId and then the raw value, following the method's parameter order.
            parameters.Add(repositoryId);
            parameters.Add(value);
            if (DoInMemoryCalls) {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                String startMarkTag = ((logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                logger.StartMark(startMarkTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.SetRepositoryFrozen()");
                // The non-generic in-memory overload, since the operation returns nothing.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement", "SetRepositoryFrozen", parameters);
                logger.EndMark(startMarkTag);
            } else {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                String startMarkTag = ((logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                logger.StartMark(startMarkTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.SetRepositoryFrozen()");
                // Non-generic overload taking just the address and the verb: no body is sent and
                // no result is read.
                ExecuteServiceCall(template.BindByName(Uri, bindings), "POST");
                logger.EndMark(startMarkTag);
            }
        }

        /// <summary>
        /// Sets a repository to be frozen
        /// </summary>
        public System.Threading.Tasks.Task StartSetRepositoryFrozen(String repositoryId, String value) {
            // Task form of SetRepositoryFrozen, with the same two path bindings.
            UriTemplate template = new UriTemplate("repository/{repositoryId}/frozen/{value}");
            NameValueCollection bindings = new NameValueCollection();
            bindings.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
            bindings.Add("value", ParameterEncoder.Encode(value));
            List<Object> parameters = new List<Object>();
            parameters.Add(repositoryId);
            parameters.Add(value);
            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = ((performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.SetRepositoryFrozen()");
                // The in-memory call is started as a plain Task for the operation named
                // SetRepositoryFrozen.
                System.Threading.Tasks.Task task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement", "SetRepositoryFrozen", parameters);
                task.ContinueWith(t => {
                    performanceLogger.EndMark(tag);
                });
                return task;
            }
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = ((performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.SetRepositoryFrozen()");
                // Bodiless POST started as a non-generic Task.
                System.Threading.Tasks.Task task = StartExecuteServiceCall(template.BindByName(Uri, bindings), "POST");
                task.ContinueWith(t => {
                    performanceLogger.EndMark(tag);
                });
                return task;
            }
        }

        /// <summary>
        /// Sets/Unsets a repository encryption passphrase
        /// </summary>
        public void SetRepositoryEncryptionPassphrase(String repositoryId, String passphrase) {
            // The template names its last variable value, not passphrase. The binding below
            // therefore uses the key value, and renaming either side alone would break the match.
            // The passphrase travels as a path segment of a bodiless POST.
            UriTemplate template = new UriTemplate("repository/{repositoryId}/encryptionpassphrase/{value}");
            NameValueCollection bindings = new NameValueCollection();
            bindings.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
            // The passphrase goes through ParameterEncoder.Encode like every other path value
            // before it is bound.
            bindings.Add("value", ParameterEncoder.Encode(passphrase));
            List<Object> parameters = new List<Object>();
            parameters.Add(repositoryId);
            // The in-memory list gets the passphrase raw, as the second argument after
            // repositoryId.
            parameters.Add(passphrase);
            if (DoInMemoryCalls) {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                String startMarkTag = ((logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                logger.StartMark(startMarkTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.SetRepositoryEncryptionPassphrase()");
                // In process, both raw strings go to the operation named
                // SetRepositoryEncryptionPassphrase.
                ExecuteInMemoryServiceCall("Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement", "SetRepositoryEncryptionPassphrase", parameters);
                logger.EndMark(startMarkTag);
            } else {
                WebPerformanceLogger logger = WebPerformanceLogger.Current;
                String startMarkTag = ((logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                logger.StartMark(startMarkTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.SetRepositoryEncryptionPassphrase()");
                // POST with address and verb only; nothing is sent in the body.
                ExecuteServiceCall(template.BindByName(Uri, bindings), "POST");
                logger.EndMark(startMarkTag);
            }
        }

        /// <summary>
        /// Sets/Unsets a repository encryption passphrase
        /// </summary>
        public System.Threading.Tasks.Task StartSetRepositoryEncryptionPassphrase(String repositoryId, String passphrase) {
            // Task form of SetRepositoryEncryptionPassphrase, using the same template and the same
            // value key.
            UriTemplate template = new UriTemplate("repository/{repositoryId}/encryptionpassphrase/{value}");
            NameValueCollection bindings = new NameValueCollection();
            bindings.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
            // The key is value here as well, since the template is unchanged from the blocking
            // form.
            bindings.Add("value", ParameterEncoder.Encode(passphrase));
            List<Object> parameters = new List<Object>();
            parameters.Add(repositoryId);
            parameters.Add(passphrase);
            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = ((performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.SetRepositoryEncryptionPassphrase()");
                // The in-memory task is returned as a plain Task with no result.
                System.Threading.Tasks.Task task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement", "SetRepositoryEncryptionPassphrase", parameters);
                task.ContinueWith(t => {
                    performanceLogger.EndMark(tag);
                });
                return task;
            }
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = ((performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.SetRepositoryEncryptionPassphrase()");
                // Bodiless POST started as a task.
                System.Threading.Tasks.Task task = StartExecuteServiceCall(template.BindByName(Uri, bindings), "POST");
                task.ContinueWith(t => {
                    performanceLogger.EndMark(tag);
                });
                return task;
            }
        }

        /// <summary>
        /// Checks if a repository is frozen
        /// </summary>
        public Boolean IsRepositoryFrozen(String repositoryId) {
            // Read counterpart of SetRepositoryFrozen: a GET on the same path without the trailing
            // value segment, returning a Boolean.
            UriTemplate template = new UriTemplate("repository/{repositoryId}/frozen");
            NameValueCollection bindings = new NameValueCollection();
            bindings.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
            List<Object> parameters = new List<Object>();
            parameters.Add(repositoryId);
            WebPerformanceLogger logger;
            String startMarkTag;
            if (DoInMemoryCalls) {
                logger = WebPerformanceLogger.Current;
                startMarkTag = ((logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                logger.StartMark(startMarkTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.IsRepositoryFrozen()");
                // Dispatch by the name IsRepositoryFrozen, with the raw repositoryId as the single
                // argument.
                Boolean result = ExecuteInMemoryServiceCall<Boolean>("Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement", "IsRepositoryFrozen", parameters);
                logger.EndMark(startMarkTag);
                return result;
            }
            logger = WebPerformanceLogger.Current;
            startMarkTag = ((logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
            logger.StartMark(startMarkTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.IsRepositoryFrozen()");
            // GET without body; the result is taken as a Boolean.
            Boolean httpResult = ExecuteServiceCall<Boolean>(template.BindByName(Uri, bindings), "GET"
                        );
            logger.EndMark(startMarkTag);
            return httpResult;
        }

        /// <summary>
        /// Checks if a repository is frozen
        /// </summary>
        public System.Threading.Tasks.Task<Boolean> StartIsRepositoryFrozen(String repositoryId) {
            // Task form of IsRepositoryFrozen.
            UriTemplate template = new UriTemplate("repository/{repositoryId}/frozen");
            NameValueCollection bindings = new NameValueCollection();
            bindings.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
            List<Object> parameters = new List<Object>();
            parameters.Add(repositoryId);
            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = ((performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.IsRepositoryFrozen()");
                // The in-memory Boolean task is returned as it is.
                System.Threading.Tasks.Task<Boolean> task = StartExecuteInMemoryServiceCall<Boolean>("Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement", "IsRepositoryFrozen", parameters);
                task.ContinueWith(t => {
                    performanceLogger.EndMark(tag);
                });
                return task;
            }
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = ((performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.IsRepositoryFrozen()");
                // The GET to repository/{encoded repositoryId}/frozen runs as a Task<Boolean>.
                System.Threading.Tasks.Task<Boolean> task = StartExecuteServiceCall<Boolean>(template.BindByName(Uri, bindings), "GET"
                            );
                task.ContinueWith(t => {
                    performanceLogger.EndMark(tag);
                });
                return task;
            }
        }

        /// <summary>
        /// Checks if a repository is frozen
        /// </summary>
        public CachedResponse<Boolean> CachedIsRepositoryFrozen(String repositoryId, String knownETag) {
            // Cached form: an HTTP GET with knownETag on repository/{encoded repositoryId}/frozen.
            UriTemplate template = new UriTemplate("repository/{repositoryId}/frozen");
            NameValueCollection bindings = new NameValueCollection();
            bindings.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
            List<Object> parameters = new List<Object>();
            parameters.Add(repositoryId);
            WebPerformanceLogger logger = WebPerformanceLogger.Current;
            String startMarkTag = ((logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
            logger.StartMark(startMarkTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.IsRepositoryFrozen()");
            // Returns the Boolean inside CachedResponse<Boolean>.
            CachedResponse<Boolean> httpResult = ExecuteServiceCall<Boolean>(template.BindByName(Uri, bindings), "GET", knownETag);
            logger.EndMark(startMarkTag);
            return httpResult;
        }

        /// <summary>
        /// Checks if a repository is frozen
        /// </summary>
        public System.Threading.Tasks.Task<CachedResponse<Boolean>> StartCachedIsRepositoryFrozen(String repositoryId, String knownETag) {
            // Task form of CachedIsRepositoryFrozen.
            UriTemplate template = new UriTemplate("repository/{repositoryId}/frozen");
            NameValueCollection bindings = new NameValueCollection();
            bindings.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
            List<Object> parameters = new List<Object>();
            parameters.Add(repositoryId);
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            String tag = ((performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.IsRepositoryFrozen()");
            // The conditional GET runs as a task wrapping the CachedResponse.
            System.Threading.Tasks.Task<CachedResponse<Boolean>> task = StartExecuteServiceCall<Boolean>(template.BindByName(Uri, bindings), "GET", knownETag);
            task.ContinueWith(t => {
                performanceLogger.EndMark(tag);
            });
            return task;
        }

        /// <summary>
        /// Checks if there are some recovery-points in the repository
        /// </summary>
        public Boolean HasRecoveryPointsInRepository(String repositoryId, String agentId) {
            // Two path variables directly under repository: the encoded repositoryId and then the
            // encoded agentId. The GET's response is read as a Boolean.
            UriTemplate template = new UriTemplate("repository/{repositoryId}/{agentId}");
            NameValueCollection bindings = new NameValueCollection();
            bindings.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
            bindings.Add("agentId", ParameterEncoder.Encode(agentId));
            List<Object> parameters = new List<Object>();
            // In process the list holds repositoryId and then agentId, both raw.
            parameters.Add(repositoryId);
            parameters.Add(agentId);
            WebPerformanceLogger logger;
            String startMarkTag;
            if (DoInMemoryCalls) {
                logger = WebPerformanceLogger.Current;
                startMarkTag = ((logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                logger.StartMark(startMarkTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.HasRecoveryPointsInRepository()");
                // Dispatch by the name HasRecoveryPointsInRepository with the two raw strings.
                Boolean result = ExecuteInMemoryServiceCall<Boolean>("Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement", "HasRecoveryPointsInRepository", parameters);
                logger.EndMark(startMarkTag);
                return result;
            }
            logger = WebPerformanceLogger.Current;
            startMarkTag = ((logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
            logger.StartMark(startMarkTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.HasRecoveryPointsInRepository()");
            // GET without body; both ids are carried only in the address.
            Boolean httpResult = ExecuteServiceCall<Boolean>(template.BindByName(Uri, bindings), "GET"
                        );
            logger.EndMark(startMarkTag);
            return httpResult;
        }

        /// <summary>
        /// Checks if there are some recovery-points in the repository
        /// </summary>
        public System.Threading.Tasks.Task<Boolean> StartHasRecoveryPointsInRepository(String repositoryId, String agentId) {
            // Task form of HasRecoveryPointsInRepository.
            UriTemplate template = new UriTemplate("repository/{repositoryId}/{agentId}");
            NameValueCollection bindings = new NameValueCollection();
            bindings.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
            bindings.Add("agentId", ParameterEncoder.Encode(agentId));
            List<Object> parameters = new List<Object>();
            parameters.Add(repositoryId);
            parameters.Add(agentId);
            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = ((performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.HasRecoveryPointsInRepository()");
                // The in-memory Boolean task is returned unchanged.
                System.Threading.Tasks.Task<Boolean> task = StartExecuteInMemoryServiceCall<Boolean>("Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement", "HasRecoveryPointsInRepository", parameters);
                task.ContinueWith(t => {
                    performanceLogger.EndMark(tag);
                });
                return task;
            }
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = ((performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.HasRecoveryPointsInRepository()");
                // The GET on repository/{repositoryId}/{agentId} runs as a Task<Boolean>.
                System.Threading.Tasks.Task<Boolean> task = StartExecuteServiceCall<Boolean>(template.BindByName(Uri, bindings), "GET"
                            );
                task.ContinueWith(t => {
                    performanceLogger.EndMark(tag);
                });
                return task;
            }
        }

        /// <summary>
        /// Checks if there are some recovery-points in the repository
        /// </summary>
        public CachedResponse<Boolean> CachedHasRecoveryPointsInRepository(String repositoryId, String agentId, String knownETag) {
            // Cached form: a GET with both path values and knownETag, always over HTTP.
            UriTemplate template = new UriTemplate("repository/{repositoryId}/{agentId}");
            NameValueCollection bindings = new NameValueCollection();
            bindings.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
            bindings.Add("agentId", ParameterEncoder.Encode(agentId));
            List<Object> parameters = new List<Object>();
            parameters.Add(repositoryId);
            parameters.Add(agentId);
            WebPerformanceLogger logger = WebPerformanceLogger.Current;
            String startMarkTag = ((logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
            logger.StartMark(startMarkTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.HasRecoveryPointsInRepository()");
            // The Boolean is wrapped in CachedResponse by the three-argument overload.
            CachedResponse<Boolean> httpResult = ExecuteServiceCall<Boolean>(template.BindByName(Uri, bindings), "GET", knownETag);
            logger.EndMark(startMarkTag);
            return httpResult;
        }

        /// <summary>
        /// Checks if there are some recovery-points in the repository
        /// </summary>
        public System.Threading.Tasks.Task<CachedResponse<Boolean>> StartCachedHasRecoveryPointsInRepository(String repositoryId, String agentId, String knownETag) {
            // Task form of CachedHasRecoveryPointsInRepository.
            UriTemplate template = new UriTemplate("repository/{repositoryId}/{agentId}");
            NameValueCollection bindings = new NameValueCollection();
            bindings.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
            bindings.Add("agentId", ParameterEncoder.Encode(agentId));
            List<Object> parameters = new List<Object>();
            parameters.Add(repositoryId);
            parameters.Add(agentId);
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            String tag = ((performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.HasRecoveryPointsInRepository()");
            // The conditional GET runs as a task; EndMark follows its completion.
            System.Threading.Tasks.Task<CachedResponse<Boolean>> task = StartExecuteServiceCall<Boolean>(template.BindByName(Uri, bindings), "GET", knownETag);
            task.ContinueWith(t => {
                performanceLogger.EndMark(tag);
            });
            return task;
        }

        /// <summary>
        /// Gets information about cores stored in a repository
        /// </summary>
        public O3ERepositoryStoredCoreInfoCollection GetStoredCoresInRepository(Replay.Common.O3E.Phantom.Contracts.O3ECredentials credentials) {
            // Takes credentials rather than a repository id. Over HTTP they form the POST body to
            // cores, and the template has no variables. Although it is a read, it is carried by
            // POST and has no Cached form.
            UriTemplate template = new UriTemplate("cores");
            NameValueCollection bindings = new NameValueCollection();
            List<Object> parameters = new List<Object>();
            // The credentials are the single entry of the in-memory list.
            parameters.Add(credentials);
            WebPerformanceLogger logger;
            String startMarkTag;
            if (DoInMemoryCalls) {
                logger = WebPerformanceLogger.Current;
                startMarkTag = ((logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                logger.StartMark(startMarkTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.GetStoredCoresInRepository()");
                // In process, the credentials object goes as is to the operation named
                // GetStoredCoresInRepository.
                O3ERepositoryStoredCoreInfoCollection result = ExecuteInMemoryServiceCall<O3ERepositoryStoredCoreInfoCollection>("Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement", "GetStoredCoresInRepository", parameters);
                logger.EndMark(startMarkTag);
                return result;
            }
            logger = WebPerformanceLogger.Current;
            startMarkTag = ((logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
            logger.StartMark(startMarkTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.GetStoredCoresInRepository()");
            // The response type comes first and the credentials type second. The credentials type
            // is fully qualified because its namespace is not imported.
            O3ERepositoryStoredCoreInfoCollection httpResult = ExecuteServiceCall<O3ERepositoryStoredCoreInfoCollection, Replay.Common.O3E.Phantom.Contracts.O3ECredentials>(template.BindByName(Uri, bindings), credentials, "POST"
                        );
            logger.EndMark(startMarkTag);
            return httpResult;
        }

        /// <summary>
        /// Gets information about cores stored in a repository
        /// </summary>
        public System.Threading.Tasks.Task<O3ERepositoryStoredCoreInfoCollection> StartGetStoredCoresInRepository(Replay.Common.O3E.Phantom.Contracts.O3ECredentials credentials) {
            // Task form of GetStoredCoresInRepository.
            UriTemplate template = new UriTemplate("cores");
            NameValueCollection bindings = new NameValueCollection();
            List<Object> parameters = new List<Object>();
            parameters.Add(credentials);
            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = ((performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.GetStoredCoresInRepository()");
                // The in-memory task yields the O3ERepositoryStoredCoreInfoCollection directly.
                System.Threading.Tasks.Task<O3ERepositoryStoredCoreInfoCollection> task = StartExecuteInMemoryServiceCall<O3ERepositoryStoredCoreInfoCollection>("Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement", "GetStoredCoresInRepository", parameters);
                task.ContinueWith(t => {
                    performanceLogger.EndMark(tag);
                });
                return task;
            }
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = ((performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.GetStoredCoresInRepository()");
                // POST to cores with the credentials body, started as a task.
                System.Threading.Tasks.Task<O3ERepositoryStoredCoreInfoCollection> task = StartExecuteServiceCall<O3ERepositoryStoredCoreInfoCollection, Replay.Common.O3E.Phantom.Contracts.O3ECredentials>(template.BindByName(Uri, bindings), credentials, "POST"
                            );
                task.ContinueWith(t => {
                    performanceLogger.EndMark(tag);
                });
                return task;
            }
        }

        /// <summary>
        /// Opens an existing repository managed by the current O3E-Phantom. If coreIdToReplace is not null then the current allocated MountDir of the core with ID 'coreIdToReplace' is unmounted and the new location is enabled for this core in this O3E-Phantom
        /// </summary>
        public Guid OpenExistingRepository(String coreIdToReplace, String repositoryId, OpenExistingO3ERepositoryRequest request) {
            // Two path variables and a PUT body. coreIdToReplace fills the first segment after
            // existingrepository, repositoryId fills the second, and the request object is the
            // body. The service returns a Guid.
            UriTemplate template = new UriTemplate("existingrepository/{coreIdToReplace}/{repositoryId}");
            NameValueCollection bindings = new NameValueCollection();
            // Both path values are encoded before binding. For coreIdToReplace A and repositoryId
            // B, the PUT goes to existingrepository/A/B after encoding.
            bindings.Add("coreIdToReplace", ParameterEncoder.Encode(coreIdToReplace));
            bindings.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
            List<Object> parameters = new List<Object>();
            // All three arguments reach the in-memory call raw, in the order coreIdToReplace,
            // repositoryId, request.
            parameters.Add(coreIdToReplace);
            parameters.Add(repositoryId);
            parameters.Add(request);
            WebPerformanceLogger logger;
            String startMarkTag;
            if (DoInMemoryCalls) {
                logger = WebPerformanceLogger.Current;
                startMarkTag = ((logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                logger.StartMark(startMarkTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.OpenExistingRepository()");
                // Dispatch by the name OpenExistingRepository; the result is typed as Guid.
                Guid result = ExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement", "OpenExistingRepository", parameters);
                logger.EndMark(startMarkTag);
                return result;
            }
            logger = WebPerformanceLogger.Current;
            startMarkTag = ((logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
            logger.StartMark(startMarkTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.OpenExistingRepository()");
            // The result is Guid and the body is OpenExistingO3ERepositoryRequest. Only the
            // request goes in the body, since the ids are already in the path.
            Guid httpResult = ExecuteServiceCall<Guid, OpenExistingO3ERepositoryRequest>(template.BindByName(Uri, bindings), request, "PUT"
                        );
            logger.EndMark(startMarkTag);
            return httpResult;
        }

        /// <summary>
        /// Opens an existing repository managed by the current O3E-Phantom. If coreIdToReplace is not null then the current allocated MountDir of the core with ID 'coreIdToReplace' is unmounted and the new location is enabled for this core in this O3E-Phantom
        /// </summary>
        public System.Threading.Tasks.Task<Guid> StartOpenExistingRepository(String coreIdToReplace, String repositoryId, OpenExistingO3ERepositoryRequest request) {
            // Task form of OpenExistingRepository, with the same bindings and argument order.
            UriTemplate template = new UriTemplate("existingrepository/{coreIdToReplace}/{repositoryId}");
            NameValueCollection bindings = new NameValueCollection();
            bindings.Add("coreIdToReplace", ParameterEncoder.Encode(coreIdToReplace));
            bindings.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
            List<Object> parameters = new List<Object>();
            parameters.Add(coreIdToReplace);
            parameters.Add(repositoryId);
            parameters.Add(request);
            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = ((performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.OpenExistingRepository()");
                // The in-memory task carries the Guid result or the fault unchanged.
                System.Threading.Tasks.Task<Guid> task = StartExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement", "OpenExistingRepository", parameters);
                task.ContinueWith(t => {
                    performanceLogger.EndMark(tag);
                });
                return task;
            }
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = ((performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.OpenExistingRepository()");
                // PUT with the request body, started as a Task<Guid>.
                System.Threading.Tasks.Task<Guid> task = StartExecuteServiceCall<Guid, OpenExistingO3ERepositoryRequest>(template.BindByName(Uri, bindings), request, "PUT"
                            );
                task.ContinueWith(t => {
                    performanceLogger.EndMark(tag);
                });
                return task;
            }
        }

        /// <summary>
        /// Returns the o3e-phantom version-info containing the snapshot/volume containers.
        /// </summary>
        public Replay.Common.O3E.Phantom.Contracts.O3EVersionInfo GetSnapshotVersionInfo(String repositoryId, String snapshotName) {
            // repositoryId and snapshotName are both path segments under versioninfo. The GET
            // returns the O3EVersionInfo type from Replay.Common, which is written fully
            // qualified.
            UriTemplate template = new UriTemplate("versioninfo/{repositoryId}/{snapshotName}");
            NameValueCollection bindings = new NameValueCollection();
            bindings.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
            // Encoded like the other path values; the raw snapshotName goes into the list below.
            bindings.Add("snapshotName", ParameterEncoder.Encode(snapshotName));
            List<Object> parameters = new List<Object>();
            parameters.Add(repositoryId);
            // The raw repositoryId and then the raw snapshotName, in parameter order.
            parameters.Add(snapshotName);
            WebPerformanceLogger logger;
            String startMarkTag;
            if (DoInMemoryCalls) {
                logger = WebPerformanceLogger.Current;
                startMarkTag = ((logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                logger.StartMark(startMarkTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.GetSnapshotVersionInfo()");
                // In process, the operation named GetSnapshotVersionInfo returns the version info
                // directly.
                Replay.Common.O3E.Phantom.Contracts.O3EVersionInfo result = ExecuteInMemoryServiceCall<Replay.Common.O3E.Phantom.Contracts.O3EVersionInfo>("Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement", "GetSnapshotVersionInfo", parameters);
                logger.EndMark(startMarkTag);
                return result;
            }
            logger = WebPerformanceLogger.Current;
            startMarkTag = ((logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
            logger.StartMark(startMarkTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.GetSnapshotVersionInfo()");
            // GET without body; both values are carried only in the address.
            Replay.Common.O3E.Phantom.Contracts.O3EVersionInfo httpResult = ExecuteServiceCall<Replay.Common.O3E.Phantom.Contracts.O3EVersionInfo>(template.BindByName(Uri, bindings), "GET"
                        );
            logger.EndMark(startMarkTag);
            return httpResult;
        }

        /// <summary>
        /// Returns the o3e-phantom version-info containing the snapshot/volume containers.
        /// </summary>
        public System.Threading.Tasks.Task<Replay.Common.O3E.Phantom.Contracts.O3EVersionInfo> StartGetSnapshotVersionInfo(String repositoryId, String snapshotName) {
            // Task form of GetSnapshotVersionInfo.
            UriTemplate template = new UriTemplate("versioninfo/{repositoryId}/{snapshotName}");
            NameValueCollection bindings = new NameValueCollection();
            bindings.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
            bindings.Add("snapshotName", ParameterEncoder.Encode(snapshotName));
            List<Object> parameters = new List<Object>();
            parameters.Add(repositoryId);
            parameters.Add(snapshotName);
            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = ((performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.GetSnapshotVersionInfo()");
                // The in-memory task is returned; its result is the version info.
                System.Threading.Tasks.Task<Replay.Common.O3E.Phantom.Contracts.O3EVersionInfo> task = StartExecuteInMemoryServiceCall<Replay.Common.O3E.Phantom.Contracts.O3EVersionInfo>("Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement", "GetSnapshotVersionInfo", parameters);
                task.ContinueWith(t => {
                    performanceLogger.EndMark(tag);
                });
                return task;
            }
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = ((performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.GetSnapshotVersionInfo()");
                // The GET on versioninfo/{repositoryId}/{snapshotName} runs as a task.
                System.Threading.Tasks.Task<Replay.Common.O3E.Phantom.Contracts.O3EVersionInfo> task = StartExecuteServiceCall<Replay.Common.O3E.Phantom.Contracts.O3EVersionInfo>(template.BindByName(Uri, bindings), "GET"
                            );
                task.ContinueWith(t => {
                    performanceLogger.EndMark(tag);
                });
                return task;
            }
        }

        /// <summary>
        /// Returns the o3e-phantom version-info containing the snapshot/volume containers.
        /// </summary>
        public CachedResponse<Replay.Common.O3E.Phantom.Contracts.O3EVersionInfo> CachedGetSnapshotVersionInfo(String repositoryId, String snapshotName, String knownETag) {
            // Cached form over HTTP only: the two encoded path values plus knownETag.
            UriTemplate template = new UriTemplate("versioninfo/{repositoryId}/{snapshotName}");
            NameValueCollection bindings = new NameValueCollection();
            bindings.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
            bindings.Add("snapshotName", ParameterEncoder.Encode(snapshotName));
            List<Object> parameters = new List<Object>();
            parameters.Add(repositoryId);
            parameters.Add(snapshotName);
            WebPerformanceLogger logger = WebPerformanceLogger.Current;
            String startMarkTag = ((logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
            logger.StartMark(startMarkTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.GetSnapshotVersionInfo()");
            // The element type is O3EVersionInfo, and it is returned wrapped in CachedResponse.
            CachedResponse<Replay.Common.O3E.Phantom.Contracts.O3EVersionInfo> httpResult = ExecuteServiceCall<Replay.Common.O3E.Phantom.Contracts.O3EVersionInfo>(template.BindByName(Uri, bindings), "GET", knownETag);
            logger.EndMark(startMarkTag);
            return httpResult;
        }

        /// <summary>
        /// Returns the o3e-phantom version-info containing the snapshot/volume containers.
        /// </summary>
        public System.Threading.Tasks.Task<CachedResponse<Replay.Common.O3E.Phantom.Contracts.O3EVersionInfo>> StartCachedGetSnapshotVersionInfo(String repositoryId, String snapshotName, String knownETag) {
            // Task form of CachedGetSnapshotVersionInfo.
            UriTemplate template = new UriTemplate("versioninfo/{repositoryId}/{snapshotName}");
            NameValueCollection bindings = new NameValueCollection();
            bindings.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
            bindings.Add("snapshotName", ParameterEncoder.Encode(snapshotName));
            List<Object> parameters = new List<Object>();
            parameters.Add(repositoryId);
            parameters.Add(snapshotName);
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            String tag = ((performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.GetSnapshotVersionInfo()");
            // The conditional GET runs as a task; EndMark waits on it in the continuation.
            System.Threading.Tasks.Task<CachedResponse<Replay.Common.O3E.Phantom.Contracts.O3EVersionInfo>> task = StartExecuteServiceCall<Replay.Common.O3E.Phantom.Contracts.O3EVersionInfo>(template.BindByName(Uri, bindings), "GET", knownETag);
            task.ContinueWith(t => {
                performanceLogger.EndMark(tag);
            });
            return task;
        }

        /// <summary>
        /// Checks the passphrase
        /// </summary>
        public Boolean IsSecurityKeyPassphraseValid(String repositoryId, String passphrase) {
            // The passphrase is a path segment of a GET to
            // passphraseValid/{repositoryId}/{passphrase}, and the answer is a Boolean.
            UriTemplate template = new UriTemplate("passphraseValid/{repositoryId}/{passphrase}");
            NameValueCollection bindings = new NameValueCollection();
            bindings.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
            // The binding key here is passphrase, matching this template's variable.
            // SetRepositoryEncryptionPassphrase differs, because its template calls the same input
            // value.
            bindings.Add("passphrase", ParameterEncoder.Encode(passphrase));
            List<Object> parameters = new List<Object>();
            parameters.Add(repositoryId);
            // The in-memory list receives the raw passphrase after repositoryId.
            parameters.Add(passphrase);
            WebPerformanceLogger logger;
            String startMarkTag;
            if (DoInMemoryCalls) {
                logger = WebPerformanceLogger.Current;
                startMarkTag = ((logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                logger.StartMark(startMarkTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.IsSecurityKeyPassphraseValid()");
                // Dispatch by the name IsSecurityKeyPassphraseValid with the two raw strings.
                Boolean result = ExecuteInMemoryServiceCall<Boolean>("Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement", "IsSecurityKeyPassphraseValid", parameters);
                logger.EndMark(startMarkTag);
                return result;
            }
            logger = WebPerformanceLogger.Current;
            startMarkTag = ((logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
            logger.StartMark(startMarkTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.IsSecurityKeyPassphraseValid()");
            // GET without body; the Boolean comes from the response.
            Boolean httpResult = ExecuteServiceCall<Boolean>(template.BindByName(Uri, bindings), "GET"
                        );
            logger.EndMark(startMarkTag);
            return httpResult;
        }

        /// <summary>
        /// Checks the passphrase
        /// </summary>
        public System.Threading.Tasks.Task<Boolean> StartIsSecurityKeyPassphraseValid(String repositoryId, String passphrase) {
            // Task form of IsSecurityKeyPassphraseValid.
            UriTemplate template = new UriTemplate("passphraseValid/{repositoryId}/{passphrase}");
            NameValueCollection bindings = new NameValueCollection();
            bindings.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
            bindings.Add("passphrase", ParameterEncoder.Encode(passphrase));
            List<Object> parameters = new List<Object>();
            parameters.Add(repositoryId);
            parameters.Add(passphrase);
            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = ((performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.IsSecurityKeyPassphraseValid()");
                // The in-memory Boolean task is returned as it is.
                System.Threading.Tasks.Task<Boolean> task = StartExecuteInMemoryServiceCall<Boolean>("Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement", "IsSecurityKeyPassphraseValid", parameters);
                task.ContinueWith(t => {
                    performanceLogger.EndMark(tag);
                });
                return task;
            }
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = ((performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.IsSecurityKeyPassphraseValid()");
                // The GET with both path values runs as a Task<Boolean>.
                System.Threading.Tasks.Task<Boolean> task = StartExecuteServiceCall<Boolean>(template.BindByName(Uri, bindings), "GET"
                            );
                task.ContinueWith(t => {
                    performanceLogger.EndMark(tag);
                });
                return task;
            }
        }

        /// <summary>
        /// Checks the passphrase
        /// </summary>
        public CachedResponse<Boolean> CachedIsSecurityKeyPassphraseValid(String repositoryId, String passphrase, String knownETag) {
            // Cached form. The passphrase is still bound into the path, and the GET carries
            // knownETag, returning CachedResponse<Boolean>.
            UriTemplate template = new UriTemplate("passphraseValid/{repositoryId}/{passphrase}");
            NameValueCollection bindings = new NameValueCollection();
            bindings.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
            bindings.Add("passphrase", ParameterEncoder.Encode(passphrase));
            List<Object> parameters = new List<Object>();
            parameters.Add(repositoryId);
            parameters.Add(passphrase);
            WebPerformanceLogger logger = WebPerformanceLogger.Current;
            String startMarkTag = ((logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
            logger.StartMark(startMarkTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.IsSecurityKeyPassphraseValid()");
            // Always HTTP, whatever DoInMemoryCalls holds.
            CachedResponse<Boolean> httpResult = ExecuteServiceCall<Boolean>(template.BindByName(Uri, bindings), "GET", knownETag);
            logger.EndMark(startMarkTag);
            return httpResult;
        }

        /// <summary>
        /// Checks the passphrase
        /// </summary>
        public System.Threading.Tasks.Task<CachedResponse<Boolean>> StartCachedIsSecurityKeyPassphraseValid(String repositoryId, String passphrase, String knownETag) {
            // Task form of CachedIsSecurityKeyPassphraseValid.
            UriTemplate template = new UriTemplate("passphraseValid/{repositoryId}/{passphrase}");
            NameValueCollection bindings = new NameValueCollection();
            bindings.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
            bindings.Add("passphrase", ParameterEncoder.Encode(passphrase));
            List<Object> parameters = new List<Object>();
            parameters.Add(repositoryId);
            parameters.Add(passphrase);
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            String tag = ((performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.IsSecurityKeyPassphraseValid()");
            // The conditional GET runs as a task wrapping the CachedResponse.
            System.Threading.Tasks.Task<CachedResponse<Boolean>> task = StartExecuteServiceCall<Boolean>(template.BindByName(Uri, bindings), "GET", knownETag);
            task.ContinueWith(t => {
                performanceLogger.EndMark(tag);
            });
            return task;
        }

        /// <summary>
        /// Gets the storage-host group info of a certain repository
        /// </summary>
        public O3ERepositoryStorageGroupInfoCollection GetRepositoryStorageGroupsInfo(String repositoryId) {
            // A single path variable, repositoryId, under repositoryStorageGroupsInfo. The GET
            // returns an O3ERepositoryStorageGroupInfoCollection.
            UriTemplate template = new UriTemplate("repositoryStorageGroupsInfo/{repositoryId}");
            NameValueCollection bindings = new NameValueCollection();
            bindings.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
            List<Object> parameters = new List<Object>();
            parameters.Add(repositoryId);
            WebPerformanceLogger logger;
            String startMarkTag;
            if (DoInMemoryCalls) {
                logger = WebPerformanceLogger.Current;
                startMarkTag = ((logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                logger.StartMark(startMarkTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.GetRepositoryStorageGroupsInfo()");
                // In process, the raw repositoryId is the only argument to the operation named
                // GetRepositoryStorageGroupsInfo.
                O3ERepositoryStorageGroupInfoCollection result = ExecuteInMemoryServiceCall<O3ERepositoryStorageGroupInfoCollection>("Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement", "GetRepositoryStorageGroupsInfo", parameters);
                logger.EndMark(startMarkTag);
                return result;
            }
            logger = WebPerformanceLogger.Current;
            startMarkTag = ((logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
            logger.StartMark(startMarkTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.GetRepositoryStorageGroupsInfo()");
            // GET without body; the collection is returned as ExecuteServiceCall types it.
            O3ERepositoryStorageGroupInfoCollection httpResult = ExecuteServiceCall<O3ERepositoryStorageGroupInfoCollection>(template.BindByName(Uri, bindings), "GET"
                        );
            logger.EndMark(startMarkTag);
            return httpResult;
        }

        /// <summary>
        /// Gets the storage-host group info of a certain repository
        /// </summary>
        public System.Threading.Tasks.Task<O3ERepositoryStorageGroupInfoCollection> StartGetRepositoryStorageGroupsInfo(String repositoryId) {
            // Task form of GetRepositoryStorageGroupsInfo.
            UriTemplate template = new UriTemplate("repositoryStorageGroupsInfo/{repositoryId}");
            NameValueCollection bindings = new NameValueCollection();
            bindings.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
            List<Object> parameters = new List<Object>();
            parameters.Add(repositoryId);
            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = ((performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.GetRepositoryStorageGroupsInfo()");
                // The in-memory task is returned unchanged to the caller.
                System.Threading.Tasks.Task<O3ERepositoryStorageGroupInfoCollection> task = StartExecuteInMemoryServiceCall<O3ERepositoryStorageGroupInfoCollection>("Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement", "GetRepositoryStorageGroupsInfo", parameters);
                task.ContinueWith(t => {
                    performanceLogger.EndMark(tag);
                });
                return task;
            }
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                String tag = ((performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.GetRepositoryStorageGroupsInfo()");
                // The GET on repositoryStorageGroupsInfo/{encoded repositoryId} runs as a task.
                System.Threading.Tasks.Task<O3ERepositoryStorageGroupInfoCollection> task = StartExecuteServiceCall<O3ERepositoryStorageGroupInfoCollection>(template.BindByName(Uri, bindings), "GET"
                            );
                task.ContinueWith(t => {
                    performanceLogger.EndMark(tag);
                });
                return task;
            }
        }

        /// <summary>
        /// Gets the storage-host group info of a certain repository
        /// </summary>
        public CachedResponse<O3ERepositoryStorageGroupInfoCollection> CachedGetRepositoryStorageGroupsInfo(String repositoryId, String knownETag) {
            // Cached form, always over HTTP, with knownETag passed after the verb.
            UriTemplate template = new UriTemplate("repositoryStorageGroupsInfo/{repositoryId}");
            NameValueCollection bindings = new NameValueCollection();
            bindings.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
            List<Object> parameters = new List<Object>();
            parameters.Add(repositoryId);
            WebPerformanceLogger logger = WebPerformanceLogger.Current;
            String startMarkTag = ((logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
            logger.StartMark(startMarkTag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.GetRepositoryStorageGroupsInfo()");
            // The collection arrives inside CachedResponse from the three-argument overload.
            CachedResponse<O3ERepositoryStorageGroupInfoCollection> httpResult = ExecuteServiceCall<O3ERepositoryStorageGroupInfoCollection>(template.BindByName(Uri, bindings), "GET", knownETag);
            logger.EndMark(startMarkTag);
            return httpResult;
        }

        /// <summary>
        /// Gets the storage-host group info of a certain repository
        /// </summary>
        public System.Threading.Tasks.Task<CachedResponse<O3ERepositoryStorageGroupInfoCollection>> StartCachedGetRepositoryStorageGroupsInfo(String repositoryId, String knownETag) {
            // Task form of CachedGetRepositoryStorageGroupsInfo. Like every Start method here, it
            // returns the original task, while the mark is ended in a continuation.
            UriTemplate template = new UriTemplate("repositoryStorageGroupsInfo/{repositoryId}");
            NameValueCollection bindings = new NameValueCollection();
            bindings.Add("repositoryId", ParameterEncoder.Encode(repositoryId));
            List<Object> parameters = new List<Object>();
            parameters.Add(repositoryId);
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            String tag = ((performanceLogger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : String.Empty);
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.O3E.Phantom.IO3EPhantomManagement.GetRepositoryStorageGroupsInfo()");
            System.Threading.Tasks.Task<CachedResponse<O3ERepositoryStorageGroupInfoCollection>> task = StartExecuteServiceCall<O3ERepositoryStorageGroupInfoCollection>(template.BindByName(Uri, bindings), "GET", knownETag);
            // EndMark is the continuation's only work; the wrapped collection reaches the caller
            // untouched.
            task.ContinueWith(t => {
                performanceLogger.EndMark(tag);
            });
            return task;
        }
    }
}
