/*
 * Client for the synthetic management service, covering reading and writing the configuration and
 * querying, enabling or disabling a single agent. Each operation has a blocking method and a Start
 * method that returns a Task, and the configuration read also has cached variants that take a
 * known entity tag. The operation methods bind a relative path under the "synthetic/" address
 * fixed in the constructor. Most of them check DoInMemoryCalls: when it is set, they dispatch by
 * interface and method name through the base class's in-memory executor, and otherwise they issue
 * an HTTP request through its ExecuteServiceCall family. The cached variants always take the HTTP
 * path. Every operation opens a StartMark on WebPerformanceLogger.Current before the call and
 * closes it with EndMark using the same tag.
 */
namespace Replay.Core.Client {
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    using Replay.Core.Contracts.Synthetic;
    using Replay.Profiling;

    using WCFClientBase;
    #endregion

    /// <summary>
    /// Implementation of the client for the ISyntheticManagement service.
    /// </summary>
    public class SyntheticManagementCoreClient :
            ClientBase,
            ISyntheticManagementCoreClient {
        #region Constructors and Destructors

        internal SyntheticManagementCoreClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
            : base(clientProxy, new Uri(uri, "synthetic/")) {
            // Both flags are stored before any call is made. DoInMemoryCalls is read again on
            // every non-cached operation, so it chooses between the in-memory and HTTP paths per
            // call rather than once.
            this.DoInMemoryCalls = doInMemoryCalls;
            this.IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }

        #endregion

        /// <summary>
        /// Resets the connection.
        /// </summary>
        public void ResetConnection() {
            // This.Uri already holds the combined "synthetic/" address built in the constructor,
            // so the reset targets that address and not the raw uri passed to the constructor.
            this.ResetConnection(this.Uri);
        }

        /// <summary>
        /// Calls GetConfiguration()
        /// </summary>
        public SyntheticConfiguration GetConfiguration() {
            #region Uri

            var uriTemplate = new UriTemplate("settings");
            var template = new System.Collections.Specialized.NameValueCollection {};

            #endregion

            // The list mirrors the contract method's argument order, which is empty for
            // GetConfiguration. Only the in-memory branch reads it; the HTTP branch carries its
            // data in the URI or the body instead.
            var parameters = new List<object> {
            };

            // When the flag is set, the method returns from inside this block, so the web section
            // below runs only when in-memory calls are off.
            if (this.DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;

                #region Filling the tag for performance logging

                // A fresh Guid is generated only for the WebPerformanceLoggerImplementation type;
                // any other logger gets an empty tag. The same tag value is the only thing passed
                // to EndMark, so it is what pairs the end of this measurement with its start.
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                #endregion

                // The label names the contract operation. The blocking and Start variants use the
                // same label, so their measurements are recorded under one operation name.
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Synthetic.ISyntheticManagement.GetConfiguration()");

                #region In-Memory call

                // Dispatch is by the contract's full interface name and method name, with
                // arguments taken from the list, so these strings must match the contract exactly.
                var result = this.ExecuteInMemoryServiceCall<SyntheticConfiguration>("Replay.Core.Contracts.Synthetic.ISyntheticManagement", "GetConfiguration", parameters);

                #endregion

                // There is no try/finally around the call. If the call throws, the exception
                // propagates and this EndMark is not reached, whereas the Start variants close the
                // mark in a continuation that runs on failure as well.
                performanceLogger.EndMark(tag);

                return result;
            }

            #region Web call

            // The logger is read from Current again and gets its own tag, because the in-memory
            // branch's locals are scoped to that block.
            var performanceLoggerWeb = WebPerformanceLogger.Current;
            string tagWeb = performanceLoggerWeb is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLoggerWeb.StartMark(tagWeb, "WCF", "Replay.Core.Contracts.Synthetic.ISyntheticManagement.GetConfiguration()");

            // The request goes out as a GET on the bound settings address. Its response is
            // deserialized as SyntheticConfiguration.
            var resultWeb = this.ExecuteServiceCall<SyntheticConfiguration>(uriTemplate.BindByName(this.Uri, template), "GET");

            performanceLoggerWeb.EndMark(tagWeb);
            #endregion

            return resultWeb;
        }

        /// <summary>
        /// Calls GetConfiguration()
        /// </summary>
        public Task<SyntheticConfiguration> StartGetConfiguration() {
            #region Uri

            var uriTemplate = new UriTemplate("settings");
            var template = new System.Collections.Specialized.NameValueCollection {};

            #endregion

            var parameters = new List<object> { };
            if (this.DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;

                #region Filling the tag for performance logging

                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                #endregion

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Synthetic.ISyntheticManagement.GetConfiguration()");

                #region In-Memory call

                // This starts the same name-based in-memory dispatch as the blocking method, but
                // it yields a task instead of waiting for the result.
                var memoryTask = this.StartExecuteInMemoryServiceCall<SyntheticConfiguration>(
                        "Replay.Core.Contracts.Synthetic.ISyntheticManagement",
                        "GetConfiguration",
                        parameters);

                // The continuation is created with default options, so it runs whether the task
                // succeeds, faults or is cancelled, and the mark is always closed. It captures the
                // local logger and tag, so it does not depend on what WebPerformanceLogger.Current
                // returns on the thread where the continuation runs.
                memoryTask.ContinueWith((t) => {
                    performanceLogger.EndMark(tag);
                });

                #endregion

                // The original task is returned, not the continuation. Callers therefore observe
                // the call's own result or exception and do not wait for EndMark.
                return memoryTask;

            }

            #region Web call

            var performanceLoggerWeb = WebPerformanceLogger.Current;
            string tagWeb = performanceLoggerWeb is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLoggerWeb.StartMark(tagWeb, "WCF", "Replay.Core.Contracts.Synthetic.ISyntheticManagement.GetConfiguration()");

            // This is the asynchronous form of the same GET on the settings address used by the
            // blocking web path.
            var resultTask = this.StartExecuteServiceCall<SyntheticConfiguration>(uriTemplate.BindByName(this.Uri, template),
                                                                            "GET");

            // As in the in-memory branch, the mark is closed in a continuation that runs on any
            // completion state, while the caller receives the request task itself.
            resultTask.ContinueWith((t) => {
                performanceLoggerWeb.EndMark(tagWeb);
            });

            #endregion

            return resultTask;
        }

        /// <summary>
        /// Calls GetConfiguration()
        /// </summary>
        public CachedResponse<SyntheticConfiguration> CachedGetConfiguration(string knownETag) {
            #region Uri

            // The cached variant has no DoInMemoryCalls branch, so it always issues an HTTP
            // request, even when in-memory calls are enabled.
            var uriTemplate = new UriTemplate("settings");
            var template = new System.Collections.Specialized.NameValueCollection {};

            #endregion

            var parameters = new List<object> {
                    
                };

            var performanceLoggerWeb = WebPerformanceLogger.Current;
            string tagWeb = performanceLoggerWeb is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLoggerWeb.StartMark(tagWeb, "WCF", "Replay.Core.Contracts.Synthetic.ISyntheticManagement.GetConfiguration()");

            // The knownETag value is handed to the base class's overload along with the GET, which
            // returns a CachedResponse wrapper rather than a bare configuration. How a matching
            // tag is treated is decided in that overload.
            var resultWeb = this.ExecuteServiceCall<SyntheticConfiguration>(uriTemplate.BindByName(this.Uri, template),
                                                                            "GET", 
                                                                            knownETag);

            // Unlike the non-cached methods, this path has only one logger and tag, because there
            // is a single branch.
            performanceLoggerWeb.EndMark(tagWeb);

            return resultWeb;
        }

        /// <summary>
        /// Calls GetConfiguration()
        /// </summary>
        public Task<CachedResponse<SyntheticConfiguration>> StartCachedGetConfiguration(string knownETag) {
            #region Uri

            var uriTemplate = new UriTemplate("settings");
            var template = new System.Collections.Specialized.NameValueCollection {};

            #endregion

            var parameters = new List<object> {
            };

            // Like CachedGetConfiguration, this path always goes over HTTP and ignores
            // DoInMemoryCalls.
            var performanceLoggerWeb = WebPerformanceLogger.Current;
            string tagWeb = performanceLoggerWeb is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLoggerWeb.StartMark(tagWeb, "WCF", "Replay.Core.Contracts.Synthetic.ISyntheticManagement.GetConfiguration()");

            // The known tag is forwarded to the asynchronous overload in the same way as in the
            // blocking cached call.
            var resultTask = this.StartExecuteServiceCall<SyntheticConfiguration>(uriTemplate.BindByName(this.Uri, template),
                                                                            "GET", 
                                                                            knownETag);

            // The mark is closed after the request task completes in any state, and the request
            // task is what gets returned.
            resultTask.ContinueWith((t) => {
                performanceLoggerWeb.EndMark(tagWeb);
            });

            return resultTask;
        }

        /// <summary>
        /// Calls SetConfiguration(Replay.Core.Contracts.Synthetic.SyntheticConfiguration)
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        public void SetConfiguration(SyntheticConfiguration configuration) {
            #region Uri

            var uriTemplate = new UriTemplate("settings");
            var template = new System.Collections.Specialized.NameValueCollection {};

            #endregion

            // The configuration is the single in-memory argument. On the HTTP path it travels as
            // the request body instead.
            var parameters = new List<object> {
                    configuration,
                };

            if (this.DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;

                #region Filling the tag for performance logging

                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                #endregion

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Synthetic.ISyntheticManagement.SetConfiguration()");

                #region In-Memory call

                // The untyped overload is used because SetConfiguration returns nothing, so there
                // is no result to return from this branch.
                this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Synthetic.ISyntheticManagement", "SetConfiguration", parameters);

                #endregion

                performanceLogger.EndMark(tag);

                return;
            }

            #region Web call

            var performanceLoggerWeb = WebPerformanceLogger.Current;
            string tagWeb = performanceLoggerWeb is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLoggerWeb.StartMark(tagWeb, "WCF", "Replay.Core.Contracts.Synthetic.ISyntheticManagement.SetConfiguration()");

            // The configuration is sent as the body of a PUT to the same settings address that
            // GetConfiguration reads. The typed result of the call is not kept, and the method
            // returns void.
            this.ExecuteServiceCall<SyntheticConfiguration>(uriTemplate.BindByName(this.Uri, template), 
                                                            configuration,
                                                            "PUT");

            performanceLoggerWeb.EndMark(tagWeb);

            #endregion

            return;
        }

        /// <summary>
        /// Calls SetConfiguration(Replay.Core.Contracts.Synthetic.SyntheticConfiguration)
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        public Task StartSetConfiguration(SyntheticConfiguration configuration) {
            #region Uri

            var uriTemplate = new UriTemplate("settings");
            var template = new System.Collections.Specialized.NameValueCollection {};

            #endregion

            var parameters = new List<object> {
                    configuration,
                };
            if (this.DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;

                #region Filling the tag for performance logging

                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                #endregion

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Synthetic.ISyntheticManagement.SetConfiguration()");

                #region In-Memory call

                // The untyped Start overload yields a plain Task, which matches the void contract
                // method.
                var memoryTask = this.StartExecuteInMemoryServiceCall( 
                        "Replay.Core.Contracts.Synthetic.ISyntheticManagement",
                        "SetConfiguration",
                        parameters);

                memoryTask.ContinueWith((t) => {
                    performanceLogger.EndMark(tag);
                });

                #endregion

                return memoryTask;

            }

            #region Web call

            var performanceLoggerWeb = WebPerformanceLogger.Current;
            string tagWeb = performanceLoggerWeb is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLoggerWeb.StartMark(tagWeb, "WCF", "Replay.Core.Contracts.Synthetic.ISyntheticManagement.SetConfiguration()");

            // A PUT with the configuration as body, started asynchronously. Its typed task is
            // returned to the caller as a plain Task.
            var resultTask = this.StartExecuteServiceCall<SyntheticConfiguration>(uriTemplate.BindByName(this.Uri, template), 
                                                                            configuration,
                                                                            "PUT");

            resultTask.ContinueWith((t) => {
                performanceLoggerWeb.EndMark(tagWeb);
            });

            #endregion

            return resultTask;
        }

        /// <summary>
        /// Calls IsEnabledSynthetic(string)
        /// </summary>
        /// <param name="agentId">The identifier of the agent.</param>
        public Boolean IsEnabledSynthetic(string agentId) {
            #region Uri

            var uriTemplate = new UriTemplate("{agentId}/isenabled");
            var template = new System.Collections.Specialized.NameValueCollection {
                    { "agentId", ParameterEncoder.Encode(agentId) }
                };

            #endregion

            // The in-memory argument is the raw agentId, not the encoded form used in the URI,
            // because no URI is involved on that path.
            var parameters = new List<object> {
                    agentId,
                };

            if (this.DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;

                #region Filling the tag for performance logging

                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                #endregion

                performanceLogger.StartMark(tag,"WCF", "Replay.Core.Contracts.Synthetic.ISyntheticManagement.IsEnabledSynthetic()");

                #region In-Memory call

                // The in-memory result comes back typed as Boolean and is returned directly.
                var result = this.ExecuteInMemoryServiceCall<Boolean>("Replay.Core.Contracts.Synthetic.ISyntheticManagement", "IsEnabledSynthetic", parameters);

                #endregion

                performanceLogger.EndMark(tag);

                return result;
            }

            #region Web call

            var performanceLoggerWeb = WebPerformanceLogger.Current;
            string tagWeb = performanceLoggerWeb is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLoggerWeb.StartMark(tagWeb, "WCF", "Replay.Core.Contracts.Synthetic.ISyntheticManagement.IsEnabledSynthetic()");

            // This check uses POST rather than GET, with no body; the agent is identified only by
            // the path segment.
            var resultWeb = this.ExecuteServiceCall<Boolean>(uriTemplate.BindByName(this.Uri, template),
                                                                            "POST");

            performanceLoggerWeb.EndMark(tagWeb);

            #endregion

            return resultWeb;
        }

        /// <summary>
        /// Calls IsEnabledSynthetic(string)
        /// </summary>
        /// <param name="agentId">The identifier of the agent.</param>
        public Task<Boolean> StartIsEnabledSynthetic(string agentId) {
            #region Uri

            var uriTemplate = new UriTemplate("{agentId}/isenabled");
            var template = new System.Collections.Specialized.NameValueCollection {
                    { "agentId", ParameterEncoder.Encode(agentId) }
                };

            #endregion

            var parameters = new List<object> {
                    agentId,
                };
            if (this.DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;

                #region Filling the tag for performance logging

                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                #endregion

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Synthetic.ISyntheticManagement.IsEnabledSynthetic()");

                #region In-Memory call

                // This is the asynchronous in-memory form of the agent check. It yields a Boolean
                // task.
                var memoryTask = this.StartExecuteInMemoryServiceCall<Boolean>(
                        "Replay.Core.Contracts.Synthetic.ISyntheticManagement",
                        "IsEnabledSynthetic",
                        parameters);

                memoryTask.ContinueWith((t) => {
                    performanceLogger.EndMark(tag);
                });

                #endregion

                return memoryTask;

            }

            #region Web call

            var performanceLoggerWeb = WebPerformanceLogger.Current;
            string tagWeb = performanceLoggerWeb is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLoggerWeb.StartMark(tagWeb, "WCF", "Replay.Core.Contracts.Synthetic.ISyntheticManagement.IsEnabledSynthetic()");

            // This is the asynchronous form of the POST to "{agentId}/isenabled".
            var resultTask = this.StartExecuteServiceCall<Boolean>(uriTemplate.BindByName(this.Uri, template),
                                                                            "POST");

            resultTask.ContinueWith((t) => {
                performanceLoggerWeb.EndMark(tagWeb);
            });

            #endregion

            return resultTask;
        }

        /// <summary>
        /// Calls EnableSynthetic(string)
        /// </summary>
        /// <param name="agentId">The identifier of the agent.</param>
        public void EnableSynthetic(string agentId) {
            #region Uri

            // Enable, disable and the enabled check share the "{agentId}/..." shape and differ
            // only in the last segment and the verb. The identifier is encoded before binding.
            var uriTemplate = new UriTemplate("{agentId}/enable");
            var template = new System.Collections.Specialized.NameValueCollection {
                    { "agentId", ParameterEncoder.Encode(agentId) }
                };

            #endregion

            var parameters = new List<object> {
                    agentId,
                };

            if (this.DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;

                #region Filling the tag for performance logging

                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                #endregion

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Synthetic.ISyntheticManagement.EnableSynthetic()");

                #region In-Memory call

                // The untyped in-memory overload is used here, as EnableSynthetic returns nothing.
                this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Synthetic.ISyntheticManagement", "EnableSynthetic", parameters);

                #endregion

                performanceLogger.EndMark(tag);

                return;
            }

            #region Web call

            var performanceLoggerWeb = WebPerformanceLogger.Current;
            string tagWeb = performanceLoggerWeb is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLoggerWeb.StartMark(tagWeb, "WCF", "Replay.Core.Contracts.Synthetic.ISyntheticManagement.EnableSynthetic()");

            // The untyped ExecuteServiceCall overload sends a PUT with no body, since the agent is
            // already named in the path.
            this.ExecuteServiceCall(uriTemplate.BindByName(this.Uri, template),
                                                            "PUT");

            performanceLoggerWeb.EndMark(tagWeb);

            #endregion

            return;
        }

        /// <summary>
        /// Calls EnableSynthetic(string)
        /// </summary>
        /// <param name="agentId">The identifier of the agent.</param>
        public Task StartEnableSynthetic(string agentId) {
            #region Uri

            var uriTemplate = new UriTemplate("{agentId}/enable");
            var template = new System.Collections.Specialized.NameValueCollection {
                    { "agentId", ParameterEncoder.Encode(agentId) }
                };

            #endregion

            var parameters = new List<object> {
                    agentId,
                };
            if (this.DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;

                #region Filling the tag for performance logging

                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                #endregion

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Synthetic.ISyntheticManagement.EnableSynthetic()");

                #region In-Memory call

                // This starts the untyped in-memory dispatch and yields a plain Task for the void
                // contract method.
                var memoryTask = this.StartExecuteInMemoryServiceCall( 
                        "Replay.Core.Contracts.Synthetic.ISyntheticManagement",
                        "EnableSynthetic",
                        parameters);

                memoryTask.ContinueWith((t) => {
                    performanceLogger.EndMark(tag);
                });

                #endregion

                return memoryTask;

            }

            #region Web call

            var performanceLoggerWeb = WebPerformanceLogger.Current;
            string tagWeb = performanceLoggerWeb is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLoggerWeb.StartMark(tagWeb, "WCF", "Replay.Core.Contracts.Synthetic.ISyntheticManagement.EnableSynthetic()");

            // This is the asynchronous PUT to "{agentId}/enable", using the untyped overload, so
            // the returned task carries no result.
            var resultTask = this.StartExecuteServiceCall(uriTemplate.BindByName(this.Uri, template),
                                                                            "PUT");

            resultTask.ContinueWith((t) => {
                performanceLoggerWeb.EndMark(tagWeb);
            });

            #endregion

            return resultTask;
        }

        /// <summary>
        /// Calls DisableSynthetic(string)
        /// </summary>
        /// <param name="agentId">The identifier of the agent.</param>
        public void DisableSynthetic(string agentId) {
            #region Uri

            // The path differs from enabling only in its "disable" segment, and the verb is again
            // PUT.
            var uriTemplate = new UriTemplate("{agentId}/disable");
            var template = new System.Collections.Specialized.NameValueCollection {
                    { "agentId", ParameterEncoder.Encode(agentId) }
                };

            #endregion

            var parameters = new List<object> {
                    agentId,
                };

            if (this.DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;

                #region Filling the tag for performance logging

                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                #endregion

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Synthetic.ISyntheticManagement.DisableSynthetic()");

                #region In-Memory call

                // This dispatches DisableSynthetic by name with the raw agentId as the only
                // argument.
                this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Synthetic.ISyntheticManagement", "DisableSynthetic", parameters);

                #endregion

                performanceLogger.EndMark(tag);

                return;
            }

            #region Web call

            var performanceLoggerWeb = WebPerformanceLogger.Current;
            string tagWeb = performanceLoggerWeb is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLoggerWeb.StartMark(tagWeb, "WCF", "Replay.Core.Contracts.Synthetic.ISyntheticManagement.DisableSynthetic()");

            // A bodiless PUT to "{agentId}/disable" through the untyped overload.
            this.ExecuteServiceCall(uriTemplate.BindByName(this.Uri, template),
                                                            "PUT");

            performanceLoggerWeb.EndMark(tagWeb);

            #endregion

            return;
        }

        /// <summary>
        /// Calls DisableSynthetic(string)
        /// </summary>
        /// <param name="agentId">The identifier of the agent.</param>
        public Task StartDisableSynthetic(string agentId) {
            #region Uri

            var uriTemplate = new UriTemplate("{agentId}/disable");
            var template = new System.Collections.Specialized.NameValueCollection {
                    { "agentId", ParameterEncoder.Encode(agentId) }
                };

            #endregion

            var parameters = new List<object> {
                    agentId,
                };
            if (this.DoInMemoryCalls) {
                var performanceLogger = WebPerformanceLogger.Current;

                #region Filling the tag for performance logging

                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                #endregion

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Synthetic.ISyntheticManagement.DisableSynthetic()");

                #region In-Memory call

                // This is the asynchronous in-memory form of DisableSynthetic. Its task carries no
                // result.
                var memoryTask = this.StartExecuteInMemoryServiceCall( 
                        "Replay.Core.Contracts.Synthetic.ISyntheticManagement",
                        "DisableSynthetic",
                        parameters);

                memoryTask.ContinueWith((t) => {
                    performanceLogger.EndMark(tag);
                });

                #endregion

                return memoryTask;

            }

            #region Web call

            var performanceLoggerWeb = WebPerformanceLogger.Current;
            string tagWeb = performanceLoggerWeb is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLoggerWeb.StartMark(tagWeb, "WCF", "Replay.Core.Contracts.Synthetic.ISyntheticManagement.DisableSynthetic()");

            // This is the asynchronous PUT to "{agentId}/disable", mirroring StartEnableSynthetic
            // apart from the path segment and the logged label.
            var resultTask = this.StartExecuteServiceCall(uriTemplate.BindByName(this.Uri, template),
                                                                            "PUT");

            resultTask.ContinueWith((t) => {
                performanceLoggerWeb.EndMark(tagWeb);
            });

            #endregion

            // The request task is returned, and the EndMark continuation runs independently once
            // it completes.
            return resultTask;
        }
    }
}
