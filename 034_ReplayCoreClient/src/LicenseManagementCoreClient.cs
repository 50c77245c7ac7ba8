/*
 * Exposes license-management operations as typed methods that all follow one pattern. Each method
 * builds a relative path template, named path values and an ordered argument list. The call then
 * goes either in-process, by contract interface name and method name, or over the URI-based
 * GET/POST path, depending on DoInMemoryCalls. Every call sits between a StartMark/EndMark pair on
 * the current web performance logger, and a per-call tag matches the two marks. Each operation has
 * a blocking form and a Task-returning Start form. Only GET operations also have Cached and
 * StartCached forms, which take an entity tag and always use the URI path.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;

using Replay.Core.Contracts.Licensing;
using Replay.Profiling;

using WCFClientBase;

namespace Replay.Core.Client
{
    /// <summary>
    /// Client for the licensing contract built on ClientBase. It holds no fields of its own: the
    /// base address, the DoInMemoryCalls switch and the timestamp flag come in through the
    /// constructor and inherited members, and every method below reads them per call. Adding an
    /// operation means copying one of the four method shapes and keeping the interface name, method
    /// name, path template and argument order in step with each other.
    /// </summary>
    public class LicenseManagementCoreClient : ClientBase, ILicenseManagementCoreClient
    {
        /// <summary>
        /// The base receives the caller's URI resolved against the relative "license/". Resolution
        /// follows standard relative-URI rules: a base ending in ".../api/" becomes
        /// ".../api/license/", but a base ending in ".../api" with no trailing slash loses its last
        /// segment and becomes ".../license/". Callers must therefore pass a base that ends in a
        /// slash if the license segment is meant to nest under it. The constructor is internal, so
        /// instances come from inside this assembly.
        /// </summary>
        internal LicenseManagementCoreClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
            : base(clientProxy, new Uri(uri, "license/")) {
            // Every non-cached method reads this flag at call time to pick between the in-process
            // branch and the URI branch. The Cached methods ignore it.
            DoInMemoryCalls = doInMemoryCalls;
            IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }	
        
        /// <summary>
        /// Hands the inherited Uri back to the base ResetConnection overload, so the reset targets
        /// this client's own address and not one the caller supplies.
        /// </summary>
        public void ResetConnection() {
            ResetConnection(this.Uri);
        }
        
        /// <summary>
        /// Asks whether a license key is specified and valid, using a GET on the "key" path. Both
        /// branches return the bool produced by the chosen base call unchanged.
        /// </summary>
        public bool IsKeySpecifiedAndValid() {
            // The template is relative. BindByName later appends it to this.Uri, so against a base
            // of ".../api/license/" the bound request address is ".../api/license/key".
            UriTemplate uriTemplate = new UriTemplate("key");
            // Stays empty because the "key" template has no variables. BindByName is still given
            // the collection so every method binds the same way.
            NameValueCollection parameters = new NameValueCollection();
            // The in-process call receives its arguments only through this positional list. It is
            // empty here because the contract method takes no arguments.
            List<object> contentParameters = new List<object>();

            // Decides the transport per call. True dispatches through the base by string names,
            // false binds the template and issues a GET.
            if (DoInMemoryCalls) {
                // Current is read once into a local so that StartMark and EndMark go to the same
                // logger instance, even if the ambient logger changes during the call.
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                // Only when the current logger is a WebPerformanceLoggerImplementation is a fresh
                // Guid string made. Each measured call then has its own tag, and overlapping calls
                // to the same operation keep separate start/end pairs. Other logger types get
                // string.Empty.
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                // The label names the contract interface and method. It is the same text in the
                // blocking, Start and Cached forms, so all variants of one operation are recorded
                // under one label.
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.IsKeySpecifiedAndValid()");
                // The interface name and the method name must match the contract exactly, because
                // they are plain strings and the compiler cannot check them. A typo would only
                // show up when the in-process dispatch runs.
                bool result = this.ExecuteInMemoryServiceCall<bool>("Replay.Core.Contracts.Licensing.ILicenseManagement", "IsKeySpecifiedAndValid", contentParameters);
                performanceLogger.EndMark(tag);
                return result;
            } else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.IsKeySpecifiedAndValid()");
                // BindByName combines this.Uri with the template and the named values; the verb
                // string picks GET. The result type parameter tells the base how to read the
                // response into a bool.
                bool result = this.ExecuteServiceCall<bool>(uriTemplate.BindByName(this.Uri, parameters), "GET");
                performanceLogger.EndMark(tag);
                return result;
            }
        }
        
        /// <summary>
        /// Asynchronous form of the key check. It starts the same call as the blocking form and
        /// returns its task right away, with the measurement ended by a continuation.
        /// </summary>
        public System.Threading.Tasks.Task<bool> StartIsKeySpecifiedAndValid() {
            UriTemplate uriTemplate = new UriTemplate("key");
            NameValueCollection parameters = new NameValueCollection();
            List<object> contentParameters = new List<object>();

            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.IsKeySpecifiedAndValid()");
                // The base starts the in-process call and hands back a Task<bool>. The timing mark
                // stays open until that task finishes.
                var task = base.StartExecuteInMemoryServiceCall<bool>("Replay.Core.Contracts.Licensing.ILicenseManagement", "IsKeySpecifiedAndValid", contentParameters);
                // A ContinueWith with default options runs whether the task succeeds, faults or is
                // canceled, so EndMark runs in every outcome. The lambda captures the local logger
                // and tag, so it closes the same mark that was opened above even on another
                // thread.
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                // The original task is returned, not the continuation. Callers get the call's
                // result or exception directly and do not wait for EndMark to run.
                return task;
            } else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.IsKeySpecifiedAndValid()");
                // Same binding as the blocking URI branch, but through the base's Start overload,
                // which returns a task and does not block.
                var task = this.StartExecuteServiceCall<bool>(uriTemplate.BindByName(this.Uri, parameters), "GET");
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
        }
        
        /// <summary>
        /// Entity-tag-aware form of the key check. It takes the URI path whatever the value of
        /// DoInMemoryCalls, and it returns the base's CachedResponse&lt;bool&gt; wrapper instead of
        /// a bare bool.
        /// </summary>
        public CachedResponse<bool> CachedIsKeySpecifiedAndValid(string knownETag) {
            UriTemplate uriTemplate = new UriTemplate("key");
            NameValueCollection parameters = new NameValueCollection();
            // Built the same way as in the other forms, but no call in this method reads it.
            List<object> contentParameters = new List<object>();

            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.IsKeySpecifiedAndValid()");
            // The caller-supplied entity tag goes to the three-argument ExecuteServiceCall
            // overload. That overload, not this class, decides how the tag shapes the request and
            // what the CachedResponse holds.
            CachedResponse<bool> result = this.ExecuteServiceCall<bool>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
            performanceLogger.EndMark(tag);
            return result;
        }
        
        /// <summary>
        /// Asynchronous entity-tag form. It returns the base task of CachedResponse&lt;bool&gt;,
        /// and the shared label means its timing is recorded next to the plain key-check calls.
        /// </summary>
        public System.Threading.Tasks.Task<CachedResponse<bool>> StartCachedIsKeySpecifiedAndValid(string knownETag) {
            UriTemplate uriTemplate = new UriTemplate("key");
            NameValueCollection parameters = new NameValueCollection();
            List<object> contentParameters = new List<object>();

            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.IsKeySpecifiedAndValid()");
            // The Start overload that takes a knownETag is used, so the task's result is the
            // CachedResponse wrapper, not a bool.
            var task = StartExecuteServiceCall<bool>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
            // The continuation closes the mark when the task ends, in any outcome. The caller
            // still receives the unwrapped original task.
            task.ContinueWith(t => performanceLogger.EndMark(tag));
            return task;
        }
        
        /// <summary>
        /// Changes the group key. The key travels as the POST body, not in the path, and the base
        /// reads the reply into a ChangeGroupKeyResponse.
        /// </summary>
        public ChangeGroupKeyResponse ChangeGroupKey(string groupKey) {
            // A fixed path with no variables. The group key never appears in the address, so an
            // empty parameter collection is enough for BindByName.
            UriTemplate uriTemplate = new UriTemplate("changeGroupKey");
            NameValueCollection parameters = new NameValueCollection();
            List<object> contentParameters = new List<object>();
            // The only argument, in the only position. The in-process dispatch gets the raw key,
            // while the URI branch sends the same key as the request body.
            contentParameters.Add(groupKey);

            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.ChangeGroupKey()");
                // The in-process result is typed as ChangeGroupKeyResponse through the type
                // argument, so it matches what the URI branch returns.
                ChangeGroupKeyResponse result = this.ExecuteInMemoryServiceCall<ChangeGroupKeyResponse>("Replay.Core.Contracts.Licensing.ILicenseManagement", "ChangeGroupKey", contentParameters);
                performanceLogger.EndMark(tag);
                return result;
            } else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.ChangeGroupKey()");
                // Two type arguments: the first is the result type assigned to result, the second
                // matches the groupKey body argument. The overload therefore both serializes a
                // string body and reads a typed reply.
                ChangeGroupKeyResponse result = this.ExecuteServiceCall<ChangeGroupKeyResponse, string>(uriTemplate.BindByName(this.Uri, parameters), groupKey, "POST");
                performanceLogger.EndMark(tag);
                return result;
            }
        }
        
        /// <summary>
        /// Task-returning form of ChangeGroupKey. Its request is the same as the blocking form's,
        /// and the mark closes when the task ends.
        /// </summary>
        public System.Threading.Tasks.Task<ChangeGroupKeyResponse> StartChangeGroupKey(string groupKey) {
            UriTemplate uriTemplate = new UriTemplate("changeGroupKey");
            NameValueCollection parameters = new NameValueCollection();
            List<object> contentParameters = new List<object>();
            contentParameters.Add(groupKey);

            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.ChangeGroupKey()");
                // The in-process Start overload gets the same name strings and argument list as
                // the blocking form, so both forms reach the same contract method.
                var task = base.StartExecuteInMemoryServiceCall<ChangeGroupKeyResponse>("Replay.Core.Contracts.Licensing.ILicenseManagement", "ChangeGroupKey", contentParameters);
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            } else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.ChangeGroupKey()");
                // Mirrors the blocking URI call, with the string body and the POST verb, but
                // returns a task of the typed reply.
                var task = this.StartExecuteServiceCall<ChangeGroupKeyResponse, string>(uriTemplate.BindByName(this.Uri, parameters), groupKey, "POST");
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
        }
        
        /// <summary>
        /// Asks whether phone-home is enabled, using a GET on a two-segment path.
        /// </summary>
        public bool IsPhoneHomeEnable() {
            // A multi-segment relative template. Against a base of ".../api/license/" it binds to
            // ".../api/license/phoneHome/isEnable".
            UriTemplate uriTemplate = new UriTemplate("phoneHome/isEnable");
            NameValueCollection parameters = new NameValueCollection();
            List<object> contentParameters = new List<object>();

            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.IsPhoneHomeEnable()");
                // The method name string matches the public method name here. The in-process and
                // URI branches differ only in transport, not in which operation they reach.
                bool result = this.ExecuteInMemoryServiceCall<bool>("Replay.Core.Contracts.Licensing.ILicenseManagement", "IsPhoneHomeEnable", contentParameters);
                performanceLogger.EndMark(tag);
                return result;
            } else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.IsPhoneHomeEnable()");
                // A plain GET with no body. The bool reply is returned as the base produces it.
                bool result = this.ExecuteServiceCall<bool>(uriTemplate.BindByName(this.Uri, parameters), "GET");
                performanceLogger.EndMark(tag);
                return result;
            }
        }
        
        /// <summary>
        /// Asynchronous phone-home-enabled query, with the same label and the same transport choice
        /// as the blocking form.
        /// </summary>
        public System.Threading.Tasks.Task<bool> StartIsPhoneHomeEnable() {
            UriTemplate uriTemplate = new UriTemplate("phoneHome/isEnable");
            NameValueCollection parameters = new NameValueCollection();
            List<object> contentParameters = new List<object>();

            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.IsPhoneHomeEnable()");
                var task = base.StartExecuteInMemoryServiceCall<bool>("Replay.Core.Contracts.Licensing.ILicenseManagement", "IsPhoneHomeEnable", contentParameters);
                // EndMark is tied to the in-process task's completion, so the recorded time covers
                // the whole asynchronous call and not only its start.
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            } else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.IsPhoneHomeEnable()");
                var task = this.StartExecuteServiceCall<bool>(uriTemplate.BindByName(this.Uri, parameters), "GET");
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
        }
        
        /// <summary>
        /// Entity-tag form of the phone-home-enabled query. The path and verb are the same as the
        /// uncached URI branch, plus the caller-supplied tag.
        /// </summary>
        public CachedResponse<bool> CachedIsPhoneHomeEnable(string knownETag) {
            UriTemplate uriTemplate = new UriTemplate("phoneHome/isEnable");
            NameValueCollection parameters = new NameValueCollection();
            List<object> contentParameters = new List<object>();

            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.IsPhoneHomeEnable()");
            // The caller passes its known entity tag through unchanged. An empty or null knownETag
            // is forwarded as is, and this class does not check it.
            CachedResponse<bool> result = this.ExecuteServiceCall<bool>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
            performanceLogger.EndMark(tag);
            return result;
        }
        
        /// <summary>
        /// Asynchronous entity-tag form of the enabled query. It returns the base task of
        /// CachedResponse&lt;bool&gt;.
        /// </summary>
        public System.Threading.Tasks.Task<CachedResponse<bool>> StartCachedIsPhoneHomeEnable(string knownETag) {
            UriTemplate uriTemplate = new UriTemplate("phoneHome/isEnable");
            NameValueCollection parameters = new NameValueCollection();
            List<object> contentParameters = new List<object>();

            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.IsPhoneHomeEnable()");
            // The Start overload with a tag argument, so the task carries the cache-aware wrapper.
            var task = StartExecuteServiceCall<bool>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
            task.ContinueWith(t => performanceLogger.EndMark(tag));
            return task;
        }
        
        /// <summary>
        /// Asks whether a phone-home run is currently in progress. It uses a GET on
        /// phoneHome/isInProgress, the sibling of the isEnable path.
        /// </summary>
        public bool IsPhoneHomeInProgress() {
            UriTemplate uriTemplate = new UriTemplate("phoneHome/isInProgress");
            NameValueCollection parameters = new NameValueCollection();
            List<object> contentParameters = new List<object>();

            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.IsPhoneHomeInProgress()");
                // The in-process dispatch reaches IsPhoneHomeInProgress by name. The empty
                // argument list matches a contract method with no parameters.
                bool result = this.ExecuteInMemoryServiceCall<bool>("Replay.Core.Contracts.Licensing.ILicenseManagement", "IsPhoneHomeInProgress", contentParameters);
                performanceLogger.EndMark(tag);
                return result;
            } else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.IsPhoneHomeInProgress()");
                // The bound address ends in ".../license/phoneHome/isInProgress". The bool reply
                // comes straight from the base.
                bool result = this.ExecuteServiceCall<bool>(uriTemplate.BindByName(this.Uri, parameters), "GET");
                performanceLogger.EndMark(tag);
                return result;
            }
        }
        
        /// <summary>
        /// Task form of the in-progress query. It returns as soon as the call has started.
        /// </summary>
        public System.Threading.Tasks.Task<bool> StartIsPhoneHomeInProgress() {
            UriTemplate uriTemplate = new UriTemplate("phoneHome/isInProgress");
            NameValueCollection parameters = new NameValueCollection();
            List<object> contentParameters = new List<object>();

            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.IsPhoneHomeInProgress()");
                var task = base.StartExecuteInMemoryServiceCall<bool>("Replay.Core.Contracts.Licensing.ILicenseManagement", "IsPhoneHomeInProgress", contentParameters);
                // Because the captured tag is closed here, overlapping in-progress queries
                // measured by the implementation logger keep distinct marks.
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            } else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.IsPhoneHomeInProgress()");
                var task = this.StartExecuteServiceCall<bool>(uriTemplate.BindByName(this.Uri, parameters), "GET");
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
        }
        
        /// <summary>
        /// Entity-tag form of the in-progress query. It always uses the URI path and returns the
        /// base's wrapper.
        /// </summary>
        public CachedResponse<bool> CachedIsPhoneHomeInProgress(string knownETag) {
            UriTemplate uriTemplate = new UriTemplate("phoneHome/isInProgress");
            NameValueCollection parameters = new NameValueCollection();
            List<object> contentParameters = new List<object>();

            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.IsPhoneHomeInProgress()");
            // Same GET and path as the uncached form. The extra knownETag argument selects the
            // cache-aware overload.
            CachedResponse<bool> result = this.ExecuteServiceCall<bool>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
            performanceLogger.EndMark(tag);
            return result;
        }
        
        /// <summary>
        /// Asynchronous entity-tag form of the in-progress query.
        /// </summary>
        public System.Threading.Tasks.Task<CachedResponse<bool>> StartCachedIsPhoneHomeInProgress(string knownETag) {
            UriTemplate uriTemplate = new UriTemplate("phoneHome/isInProgress");
            NameValueCollection parameters = new NameValueCollection();
            List<object> contentParameters = new List<object>();

            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.IsPhoneHomeInProgress()");
            // The caller gets the task from the base. The continuation attached below only ends
            // the timing mark.
            var task = StartExecuteServiceCall<bool>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
            task.ContinueWith(t => performanceLogger.EndMark(tag));
            return task;
        }
        
        /// <summary>
        /// Triggers a phone-home run. It has no arguments and no result; the URI branch posts to
        /// phoneHome/force with no body.
        /// </summary>
        public void ForcePhoneHome() {
            UriTemplate uriTemplate = new UriTemplate("phoneHome/force");
            NameValueCollection parameters = new NameValueCollection();
            List<object> contentParameters = new List<object>();

            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.ForcePhoneHome()");
                // The non-generic in-process overload is used because the contract method returns
                // nothing. Only the call's completion, or any exception it raises, reaches the
                // caller.
                this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Licensing.ILicenseManagement", "ForcePhoneHome", contentParameters);
                performanceLogger.EndMark(tag);
            } else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.ForcePhoneHome()");
                // The non-generic ExecuteServiceCall sends a bodiless POST and ignores any reply
                // content. The method therefore returns once the base call returns.
                this.ExecuteServiceCall(uriTemplate.BindByName(this.Uri, parameters), "POST");
                performanceLogger.EndMark(tag);
            }
        }
        
        /// <summary>
        /// Asynchronous trigger. It returns a plain Task, which completes when the base call does
        /// and carries only success or failure.
        /// </summary>
        public System.Threading.Tasks.Task StartForcePhoneHome() {
            UriTemplate uriTemplate = new UriTemplate("phoneHome/force");
            NameValueCollection parameters = new NameValueCollection();
            List<object> contentParameters = new List<object>();

            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.ForcePhoneHome()");
                // The non-generic in-process Start overload returns a Task with no result,
                // matching the void contract method.
                var task = base.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Licensing.ILicenseManagement", "ForcePhoneHome", contentParameters);
                // ContinueWith on a non-generic Task works the same way. EndMark runs once the
                // trigger's task has finished in any state.
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            } else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.ForcePhoneHome()");
                // Bodiless POST through the non-generic Start overload. The caller awaits only its
                // completion.
                var task = this.StartExecuteServiceCall(uriTemplate.BindByName(this.Uri, parameters), "POST");
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
        }
        
        /// <summary>
        /// Fetches the core's license information with a GET on "core". The result is a
        /// CoreLicenseInfo built by the base from the reply or from the in-process return value.
        /// </summary>
        public CoreLicenseInfo GetCoreLicenseInfo() {
            UriTemplate uriTemplate = new UriTemplate("core");
            NameValueCollection parameters = new NameValueCollection();
            List<object> contentParameters = new List<object>();

            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.GetCoreLicenseInfo()");
                // The type argument must match the contract method's return type. The in-process
                // result comes back already typed as CoreLicenseInfo.
                CoreLicenseInfo result = this.ExecuteInMemoryServiceCall<CoreLicenseInfo>("Replay.Core.Contracts.Licensing.ILicenseManagement", "GetCoreLicenseInfo", contentParameters);
                performanceLogger.EndMark(tag);
                return result;
            } else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.GetCoreLicenseInfo()");
                // A single-segment path. Against a base of ".../api/license/" it binds to
                // ".../api/license/core".
                CoreLicenseInfo result = this.ExecuteServiceCall<CoreLicenseInfo>(uriTemplate.BindByName(this.Uri, parameters), "GET");
                performanceLogger.EndMark(tag);
                return result;
            }
        }
        
        /// <summary>
        /// Task form of the core license query. Each call gets its own tag and its own mark.
        /// </summary>
        public System.Threading.Tasks.Task<CoreLicenseInfo> StartGetCoreLicenseInfo() {
            UriTemplate uriTemplate = new UriTemplate("core");
            NameValueCollection parameters = new NameValueCollection();
            List<object> contentParameters = new List<object>();

            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.GetCoreLicenseInfo()");
                // The in-process task is returned to the caller as is, after the timing
                // continuation is attached.
                var task = base.StartExecuteInMemoryServiceCall<CoreLicenseInfo>("Replay.Core.Contracts.Licensing.ILicenseManagement", "GetCoreLicenseInfo", contentParameters);
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            } else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.GetCoreLicenseInfo()");
                var task = this.StartExecuteServiceCall<CoreLicenseInfo>(uriTemplate.BindByName(this.Uri, parameters), "GET");
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
        }
        
        /// <summary>
        /// Entity-tag form of the core license query. DoInMemoryCalls is never checked, so even an
        /// in-memory client makes this call over the URI path.
        /// </summary>
        public CachedResponse<CoreLicenseInfo> CachedGetCoreLicenseInfo(string knownETag) {
            UriTemplate uriTemplate = new UriTemplate("core");
            NameValueCollection parameters = new NameValueCollection();
            List<object> contentParameters = new List<object>();

            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.GetCoreLicenseInfo()");
            // The tag-taking overload wraps the CoreLicenseInfo in CachedResponse. How a matching
            // tag is reflected in the wrapper is decided by the base.
            CachedResponse<CoreLicenseInfo> result = this.ExecuteServiceCall<CoreLicenseInfo>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
            performanceLogger.EndMark(tag);
            return result;
        }
        
        /// <summary>
        /// Asynchronous entity-tag form of the core license query.
        /// </summary>
        public System.Threading.Tasks.Task<CachedResponse<CoreLicenseInfo>> StartCachedGetCoreLicenseInfo(string knownETag) {
            UriTemplate uriTemplate = new UriTemplate("core");
            NameValueCollection parameters = new NameValueCollection();
            List<object> contentParameters = new List<object>();

            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.GetCoreLicenseInfo()");
            // The Start overload with knownETag returns a task of the wrapper type, not of
            // CoreLicenseInfo.
            var task = StartExecuteServiceCall<CoreLicenseInfo>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
            task.ContinueWith(t => performanceLogger.EndMark(tag));
            return task;
        }
        
        /// <summary>
        /// Fetches license information for one agent. The agent id is both a path variable for the
        /// URI branch and a positional argument for the in-process branch.
        /// </summary>
        public AgentLicenseInfo GetAgentLicenseInfo(string agentId) {
            // {agentId} is a template variable. BindByName fills it from the collection entry with
            // the same name, so the key added below must keep exactly this spelling.
            UriTemplate uriTemplate = new UriTemplate("agent/{agentId}");
            NameValueCollection parameters = new NameValueCollection();
            // The URL gets the id after ParameterEncoder.Encode. If Encode returns x for the id,
            // the bound address is ".../license/agent/x".
            parameters.Add("agentId", ParameterEncoder.Encode(agentId));
            List<object> contentParameters = new List<object>();
            // The in-process call gets the raw, unencoded id, so the two branches pass the id in
            // different forms.
            contentParameters.Add(agentId);

            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.GetAgentLicenseInfo()");
                AgentLicenseInfo result = this.ExecuteInMemoryServiceCall<AgentLicenseInfo>("Replay.Core.Contracts.Licensing.ILicenseManagement", "GetAgentLicenseInfo", contentParameters);
                performanceLogger.EndMark(tag);
                return result;
            } else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.GetAgentLicenseInfo()");
                // The GET address carries the encoded id in its last segment. No body is sent.
                AgentLicenseInfo result = this.ExecuteServiceCall<AgentLicenseInfo>(uriTemplate.BindByName(this.Uri, parameters), "GET");
                performanceLogger.EndMark(tag);
                return result;
            }
        }
        
        /// <summary>
        /// Task form of the per-agent query. The id is encoded the same way as in the blocking
        /// form.
        /// </summary>
        public System.Threading.Tasks.Task<AgentLicenseInfo> StartGetAgentLicenseInfo(string agentId) {
            UriTemplate uriTemplate = new UriTemplate("agent/{agentId}");
            NameValueCollection parameters = new NameValueCollection();
            // Encoding happens before binding, in every form of this operation, so all of them
            // produce the same address for the same id.
            parameters.Add("agentId", ParameterEncoder.Encode(agentId));
            List<object> contentParameters = new List<object>();
            contentParameters.Add(agentId);

            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.GetAgentLicenseInfo()");
                // The in-process Start call receives the one-element list holding the raw agent
                // id.
                var task = base.StartExecuteInMemoryServiceCall<AgentLicenseInfo>("Replay.Core.Contracts.Licensing.ILicenseManagement", "GetAgentLicenseInfo", contentParameters);
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            } else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.GetAgentLicenseInfo()");
                // The bound per-agent address is sent as a GET through the Start overload.
                var task = this.StartExecuteServiceCall<AgentLicenseInfo>(uriTemplate.BindByName(this.Uri, parameters), "GET");
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
        }
        
        /// <summary>
        /// Entity-tag form of the per-agent query. Because the address includes the agent id, each
        /// agent's reply is a separate resource with its own tag.
        /// </summary>
        public CachedResponse<AgentLicenseInfo> CachedGetAgentLicenseInfo(string agentId, string knownETag) {
            UriTemplate uriTemplate = new UriTemplate("agent/{agentId}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("agentId", ParameterEncoder.Encode(agentId));
            List<object> contentParameters = new List<object>();
            // Filled for symmetry with the other forms. This method only uses the URI path.
            contentParameters.Add(agentId);

            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.GetAgentLicenseInfo()");
            // The URI and the caller's entity tag go to the cache-aware overload. The result wraps
            // an AgentLicenseInfo.
            CachedResponse<AgentLicenseInfo> result = this.ExecuteServiceCall<AgentLicenseInfo>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
            performanceLogger.EndMark(tag);
            return result;
        }
        
        /// <summary>
        /// Asynchronous entity-tag form of the per-agent query.
        /// </summary>
        public System.Threading.Tasks.Task<CachedResponse<AgentLicenseInfo>> StartCachedGetAgentLicenseInfo(string agentId, string knownETag) {
            UriTemplate uriTemplate = new UriTemplate("agent/{agentId}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("agentId", ParameterEncoder.Encode(agentId));
            List<object> contentParameters = new List<object>();
            contentParameters.Add(agentId);

            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.GetAgentLicenseInfo()");
            // Same encoded address and tag as the blocking entity-tag form, through the Start
            // overload.
            var task = StartExecuteServiceCall<AgentLicenseInfo>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
            task.ContinueWith(t => performanceLogger.EndMark(tag));
            return task;
        }
        
        /// <summary>
        /// Fetches the general license information with a GET on "licenseInfo".
        /// </summary>
        public LicenseInfo GetLicenseInfo() {
            UriTemplate uriTemplate = new UriTemplate("licenseInfo");
            NameValueCollection parameters = new NameValueCollection();
            List<object> contentParameters = new List<object>();

            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.GetLicenseInfo()");
                // The in-process call is typed to LicenseInfo, so both branches return the same
                // type to the caller.
                LicenseInfo result = this.ExecuteInMemoryServiceCall<LicenseInfo>("Replay.Core.Contracts.Licensing.ILicenseManagement", "GetLicenseInfo", contentParameters);
                performanceLogger.EndMark(tag);
                return result;
            } else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.GetLicenseInfo()");
                // Binds to ".../license/licenseInfo" and reads the reply as a LicenseInfo.
                LicenseInfo result = this.ExecuteServiceCall<LicenseInfo>(uriTemplate.BindByName(this.Uri, parameters), "GET");
                performanceLogger.EndMark(tag);
                return result;
            }
        }
        
        /// <summary>
        /// Task form of the general license query.
        /// </summary>
        public System.Threading.Tasks.Task<LicenseInfo> StartGetLicenseInfo() {
            UriTemplate uriTemplate = new UriTemplate("licenseInfo");
            NameValueCollection parameters = new NameValueCollection();
            List<object> contentParameters = new List<object>();

            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.GetLicenseInfo()");
                // The in-process task is returned after EndMark is chained onto it.
                var task = base.StartExecuteInMemoryServiceCall<LicenseInfo>("Replay.Core.Contracts.Licensing.ILicenseManagement", "GetLicenseInfo", contentParameters);
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            } else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.GetLicenseInfo()");
                var task = this.StartExecuteServiceCall<LicenseInfo>(uriTemplate.BindByName(this.Uri, parameters), "GET");
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
        }
        
        /// <summary>
        /// Entity-tag form of the general license query, always sent over the URI path.
        /// </summary>
        public CachedResponse<LicenseInfo> CachedGetLicenseInfo(string knownETag) {
            UriTemplate uriTemplate = new UriTemplate("licenseInfo");
            NameValueCollection parameters = new NameValueCollection();
            List<object> contentParameters = new List<object>();

            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.GetLicenseInfo()");
            // The CachedResponse<LicenseInfo> from the base is returned unchanged.
            CachedResponse<LicenseInfo> result = this.ExecuteServiceCall<LicenseInfo>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
            performanceLogger.EndMark(tag);
            return result;
        }
        
        /// <summary>
        /// Asynchronous entity-tag form of the general license query.
        /// </summary>
        public System.Threading.Tasks.Task<CachedResponse<LicenseInfo>> StartCachedGetLicenseInfo(string knownETag) {
            UriTemplate uriTemplate = new UriTemplate("licenseInfo");
            NameValueCollection parameters = new NameValueCollection();
            List<object> contentParameters = new List<object>();

            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.GetLicenseInfo()");
            // The tag-aware Start overload gives a task of the CachedResponse wrapper.
            var task = StartExecuteServiceCall<LicenseInfo>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
            task.ContinueWith(t => performanceLogger.EndMark(tag));
            return task;
        }
        
        /// <summary>
        /// Fetches the collection of license-state notifications with a GET on
        /// "licenseStatesNotifications".
        /// </summary>
        public LicenseStatesNotificationCollection GetLicenseStatesNotifications() {
            UriTemplate uriTemplate = new UriTemplate("licenseStatesNotifications");
            NameValueCollection parameters = new NameValueCollection();
            List<object> contentParameters = new List<object>();

            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.GetLicenseStatesNotifications()");
                // The type argument is the collection type, so the in-process branch returns a
                // LicenseStatesNotificationCollection directly.
                LicenseStatesNotificationCollection result = this.ExecuteInMemoryServiceCall<LicenseStatesNotificationCollection>("Replay.Core.Contracts.Licensing.ILicenseManagement", "GetLicenseStatesNotifications", contentParameters);
                performanceLogger.EndMark(tag);
                return result;
            } else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.GetLicenseStatesNotifications()");
                // Binds to ".../license/licenseStatesNotifications" and reads the reply into the
                // collection type.
                LicenseStatesNotificationCollection result = this.ExecuteServiceCall<LicenseStatesNotificationCollection>(uriTemplate.BindByName(this.Uri, parameters), "GET");
                performanceLogger.EndMark(tag);
                return result;
            }
        }
        
        /// <summary>
        /// Task form of the notifications query.
        /// </summary>
        public System.Threading.Tasks.Task<LicenseStatesNotificationCollection> StartGetLicenseStatesNotifications() {
            UriTemplate uriTemplate = new UriTemplate("licenseStatesNotifications");
            NameValueCollection parameters = new NameValueCollection();
            List<object> contentParameters = new List<object>();

            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.GetLicenseStatesNotifications()");
                // Same interface name and method name strings as the blocking in-process branch.
                var task = base.StartExecuteInMemoryServiceCall<LicenseStatesNotificationCollection>("Replay.Core.Contracts.Licensing.ILicenseManagement", "GetLicenseStatesNotifications", contentParameters);
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            } else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.GetLicenseStatesNotifications()");
                var task = this.StartExecuteServiceCall<LicenseStatesNotificationCollection>(uriTemplate.BindByName(this.Uri, parameters), "GET");
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
        }
        
        /// <summary>
        /// Entity-tag form of the notifications query, always sent over the URI path.
        /// </summary>
        public CachedResponse<LicenseStatesNotificationCollection> CachedGetLicenseStatesNotifications(string knownETag) {
            UriTemplate uriTemplate = new UriTemplate("licenseStatesNotifications");
            NameValueCollection parameters = new NameValueCollection();
            List<object> contentParameters = new List<object>();

            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.GetLicenseStatesNotifications()");
            // The caller's entity tag goes to the cache-aware overload. The collection comes back
            // wrapped in CachedResponse.
            CachedResponse<LicenseStatesNotificationCollection> result = this.ExecuteServiceCall<LicenseStatesNotificationCollection>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
            performanceLogger.EndMark(tag);
            return result;
        }
        
        /// <summary>
        /// Asynchronous entity-tag form of the notifications query.
        /// </summary>
        public System.Threading.Tasks.Task<CachedResponse<LicenseStatesNotificationCollection>> StartCachedGetLicenseStatesNotifications(string knownETag) {
            UriTemplate uriTemplate = new UriTemplate("licenseStatesNotifications");
            NameValueCollection parameters = new NameValueCollection();
            List<object> contentParameters = new List<object>();

            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.GetLicenseStatesNotifications()");
            var task = StartExecuteServiceCall<LicenseStatesNotificationCollection>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
            task.ContinueWith(t => performanceLogger.EndMark(tag));
            return task;
        }
        
        /// <summary>
        /// Fetches the state of each license constraint. The path segment is "constraintsInfo",
        /// while the in-process method name is GetLicenseConstraintsInfo, so the two identifiers
        /// differ and must each be kept as written.
        /// </summary>
        public ConstraintStateCollection GetLicenseConstraintsInfo() {
            UriTemplate uriTemplate = new UriTemplate("constraintsInfo");
            NameValueCollection parameters = new NameValueCollection();
            List<object> contentParameters = new List<object>();

            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.GetLicenseConstraintsInfo()");
                // The method name string here is the contract name, not the path. Changing the
                // route does not affect this branch.
                ConstraintStateCollection result = this.ExecuteInMemoryServiceCall<ConstraintStateCollection>("Replay.Core.Contracts.Licensing.ILicenseManagement", "GetLicenseConstraintsInfo", contentParameters);
                performanceLogger.EndMark(tag);
                return result;
            } else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.GetLicenseConstraintsInfo()");
                // Binds to ".../license/constraintsInfo" and reads a ConstraintStateCollection.
                ConstraintStateCollection result = this.ExecuteServiceCall<ConstraintStateCollection>(uriTemplate.BindByName(this.Uri, parameters), "GET");
                performanceLogger.EndMark(tag);
                return result;
            }
        }
        
        /// <summary>
        /// Task form of the constraint-state query.
        /// </summary>
        public System.Threading.Tasks.Task<ConstraintStateCollection> StartGetLicenseConstraintsInfo() {
            UriTemplate uriTemplate = new UriTemplate("constraintsInfo");
            NameValueCollection parameters = new NameValueCollection();
            List<object> contentParameters = new List<object>();

            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.GetLicenseConstraintsInfo()");
                // The in-process Start call reaches the contract method through the same string
                // pair as the blocking form.
                var task = base.StartExecuteInMemoryServiceCall<ConstraintStateCollection>("Replay.Core.Contracts.Licensing.ILicenseManagement", "GetLicenseConstraintsInfo", contentParameters);
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            } else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.GetLicenseConstraintsInfo()");
                var task = this.StartExecuteServiceCall<ConstraintStateCollection>(uriTemplate.BindByName(this.Uri, parameters), "GET");
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
        }
        
        /// <summary>
        /// Entity-tag form of the constraint-state query.
        /// </summary>
        public CachedResponse<ConstraintStateCollection> CachedGetLicenseConstraintsInfo(string knownETag) {
            UriTemplate uriTemplate = new UriTemplate("constraintsInfo");
            NameValueCollection parameters = new NameValueCollection();
            List<object> contentParameters = new List<object>();

            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.GetLicenseConstraintsInfo()");
            // The tag-aware overload wraps the ConstraintStateCollection in CachedResponse.
            CachedResponse<ConstraintStateCollection> result = this.ExecuteServiceCall<ConstraintStateCollection>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
            performanceLogger.EndMark(tag);
            return result;
        }
        
        /// <summary>
        /// Asynchronous entity-tag form of the constraint-state query.
        /// </summary>
        public System.Threading.Tasks.Task<CachedResponse<ConstraintStateCollection>> StartCachedGetLicenseConstraintsInfo(string knownETag) {
            UriTemplate uriTemplate = new UriTemplate("constraintsInfo");
            NameValueCollection parameters = new NameValueCollection();
            List<object> contentParameters = new List<object>();

            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.GetLicenseConstraintsInfo()");
            var task = StartExecuteServiceCall<ConstraintStateCollection>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
            task.ContinueWith(t => performanceLogger.EndMark(tag));
            return task;
        }
        
        /// <summary>
        /// Fetches the license constraints themselves, as opposed to their states, with a GET on
        /// "licenseConstraints". The result is a ConstraintCollection.
        /// </summary>
        public ConstraintCollection GetLicenseConstraints() {
            UriTemplate uriTemplate = new UriTemplate("licenseConstraints");
            NameValueCollection parameters = new NameValueCollection();
            List<object> contentParameters = new List<object>();

            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.GetLicenseConstraints()");
                // The in-process result is typed ConstraintCollection, the same type the URI
                // branch reads.
                ConstraintCollection result = this.ExecuteInMemoryServiceCall<ConstraintCollection>("Replay.Core.Contracts.Licensing.ILicenseManagement", "GetLicenseConstraints", contentParameters);
                performanceLogger.EndMark(tag);
                return result;
            } else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.GetLicenseConstraints()");
                // Binds to ".../license/licenseConstraints" with no variables and no body.
                ConstraintCollection result = this.ExecuteServiceCall<ConstraintCollection>(uriTemplate.BindByName(this.Uri, parameters), "GET");
                performanceLogger.EndMark(tag);
                return result;
            }
        }
        
        /// <summary>
        /// Task form of the constraints query.
        /// </summary>
        public System.Threading.Tasks.Task<ConstraintCollection> StartGetLicenseConstraints() {
            UriTemplate uriTemplate = new UriTemplate("licenseConstraints");
            NameValueCollection parameters = new NameValueCollection();
            List<object> contentParameters = new List<object>();

            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.GetLicenseConstraints()");
                var task = base.StartExecuteInMemoryServiceCall<ConstraintCollection>("Replay.Core.Contracts.Licensing.ILicenseManagement", "GetLicenseConstraints", contentParameters);
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            } else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.GetLicenseConstraints()");
                var task = this.StartExecuteServiceCall<ConstraintCollection>(uriTemplate.BindByName(this.Uri, parameters), "GET");
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
        }
        
        /// <summary>
        /// Entity-tag form of the constraints query, always sent over the URI path.
        /// </summary>
        public CachedResponse<ConstraintCollection> CachedGetLicenseConstraints(string knownETag) {
            UriTemplate uriTemplate = new UriTemplate("licenseConstraints");
            NameValueCollection parameters = new NameValueCollection();
            List<object> contentParameters = new List<object>();

            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.GetLicenseConstraints()");
            // The reply is returned in the base's cache-aware wrapper.
            CachedResponse<ConstraintCollection> result = this.ExecuteServiceCall<ConstraintCollection>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
            performanceLogger.EndMark(tag);
            return result;
        }
        
        /// <summary>
        /// Asynchronous entity-tag form of the constraints query.
        /// </summary>
        public System.Threading.Tasks.Task<CachedResponse<ConstraintCollection>> StartCachedGetLicenseConstraints(string knownETag) {
            UriTemplate uriTemplate = new UriTemplate("licenseConstraints");
            NameValueCollection parameters = new NameValueCollection();
            List<object> contentParameters = new List<object>();

            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.GetLicenseConstraints()");
            var task = StartExecuteServiceCall<ConstraintCollection>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
            task.ContinueWith(t => performanceLogger.EndMark(tag));
            return task;
        }
        
        /// <summary>
        /// Adds an appliance license. The email and the license number are both path variables, the
        /// URI branch sends a POST, and the reply is read as a ChangeGroupKeyResponse.
        /// </summary>
        public ChangeGroupKeyResponse AddApplianceLicenseNumber(string email, string licenseNumber) {
            // Two variables in a fixed order. If Encode gives e for the email and n for the
            // number, the bound address ends in ".../license/addApplianceLicense/e/n".
            UriTemplate uriTemplate = new UriTemplate("addApplianceLicense/{email}/{licenseNumber}");
            NameValueCollection parameters = new NameValueCollection();
            // Each value is encoded before binding. The collection keys must match the template's
            // variable names, not their positions.
            parameters.Add("email", ParameterEncoder.Encode(email));
            parameters.Add("licenseNumber", ParameterEncoder.Encode(licenseNumber));
            List<object> contentParameters = new List<object>();
            // The in-process list is positional: email first, then license number. Swapping these
            // two lines would swap the arguments the contract method receives.
            contentParameters.Add(email);
            contentParameters.Add(licenseNumber);

            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.AddApplianceLicenseNumber()");
                // The in-process call gets the raw, unencoded values in list order.
                ChangeGroupKeyResponse result = this.ExecuteInMemoryServiceCall<ChangeGroupKeyResponse>("Replay.Core.Contracts.Licensing.ILicenseManagement", "AddApplianceLicenseNumber", contentParameters);
                performanceLogger.EndMark(tag);
                return result;
            } else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.AddApplianceLicenseNumber()");
                // The single-type-argument overload with only a URI and a verb sends no body,
                // because both values are already in the path. The type argument here is the reply
                // type.
                ChangeGroupKeyResponse result = this.ExecuteServiceCall<ChangeGroupKeyResponse>(uriTemplate.BindByName(this.Uri, parameters), "POST");
                performanceLogger.EndMark(tag);
                return result;
            }
        }
        
        /// <summary>
        /// Task form of the appliance-license addition, with the same encoding and argument order.
        /// </summary>
        public System.Threading.Tasks.Task<ChangeGroupKeyResponse> StartAddApplianceLicenseNumber(string email, string licenseNumber) {
            UriTemplate uriTemplate = new UriTemplate("addApplianceLicense/{email}/{licenseNumber}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("email", ParameterEncoder.Encode(email));
            parameters.Add("licenseNumber", ParameterEncoder.Encode(licenseNumber));
            List<object> contentParameters = new List<object>();
            // Same positional order as the blocking form, email before license number.
            contentParameters.Add(email);
            contentParameters.Add(licenseNumber);

            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.AddApplianceLicenseNumber()");
                var task = base.StartExecuteInMemoryServiceCall<ChangeGroupKeyResponse>("Replay.Core.Contracts.Licensing.ILicenseManagement", "AddApplianceLicenseNumber", contentParameters);
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            } else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.AddApplianceLicenseNumber()");
                // A bodiless POST to the two-variable address, started through the Start overload.
                var task = this.StartExecuteServiceCall<ChangeGroupKeyResponse>(uriTemplate.BindByName(this.Uri, parameters), "POST");
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
        }
        
        /// <summary>
        /// Attaches another license by number. The number is a single path variable and the reply
        /// is a ChangeGroupKeyResponse.
        /// </summary>
        public ChangeGroupKeyResponse AttachAdditionalLicense(string licenseNumber) {
            // If Encode gives n for the number, the bound address ends in
            // ".../license/attachAdditionalLicense/n".
            UriTemplate uriTemplate = new UriTemplate("attachAdditionalLicense/{licenseNumber}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("licenseNumber", ParameterEncoder.Encode(licenseNumber));
            List<object> contentParameters = new List<object>();
            // The in-process call gets the raw number as its only argument.
            contentParameters.Add(licenseNumber);

            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.AttachAdditionalLicense()");
                ChangeGroupKeyResponse result = this.ExecuteInMemoryServiceCall<ChangeGroupKeyResponse>("Replay.Core.Contracts.Licensing.ILicenseManagement", "AttachAdditionalLicense", contentParameters);
                performanceLogger.EndMark(tag);
                return result;
            } else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.AttachAdditionalLicense()");
                // A bodiless POST. The number reaches the service only through the encoded path
                // segment.
                ChangeGroupKeyResponse result = this.ExecuteServiceCall<ChangeGroupKeyResponse>(uriTemplate.BindByName(this.Uri, parameters), "POST");
                performanceLogger.EndMark(tag);
                return result;
            }
        }
        
        /// <summary>
        /// Task form of attaching an additional license.
        /// </summary>
        public System.Threading.Tasks.Task<ChangeGroupKeyResponse> StartAttachAdditionalLicense(string licenseNumber) {
            UriTemplate uriTemplate = new UriTemplate("attachAdditionalLicense/{licenseNumber}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("licenseNumber", ParameterEncoder.Encode(licenseNumber));
            List<object> contentParameters = new List<object>();
            contentParameters.Add(licenseNumber);

            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.AttachAdditionalLicense()");
                var task = base.StartExecuteInMemoryServiceCall<ChangeGroupKeyResponse>("Replay.Core.Contracts.Licensing.ILicenseManagement", "AttachAdditionalLicense", contentParameters);
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            } else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.AttachAdditionalLicense()");
                // The reply is read into ChangeGroupKeyResponse through the Start overload.
                var task = this.StartExecuteServiceCall<ChangeGroupKeyResponse>(uriTemplate.BindByName(this.Uri, parameters), "POST");
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
        }
        
        /// <summary>
        /// Asks whether a license key is a phone-home key. The key is posted as the request body
        /// and never placed in the path, and the reply is a bool.
        /// </summary>
        public bool IsPhoneHomeKey(string licenseKey) {
            // No template variables. The key is not bound into the address, so the parameter
            // collection stays empty.
            UriTemplate uriTemplate = new UriTemplate("isPhoneHomeKey");
            NameValueCollection parameters = new NameValueCollection();
            List<object> contentParameters = new List<object>();
            // The in-process call gets the key as its only argument, in the same raw form the URI
            // branch sends as its body.
            contentParameters.Add(licenseKey);

            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.IsPhoneHomeKey()");
                bool result = this.ExecuteInMemoryServiceCall<bool>("Replay.Core.Contracts.Licensing.ILicenseManagement", "IsPhoneHomeKey", contentParameters);
                performanceLogger.EndMark(tag);
                return result;
            } else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.IsPhoneHomeKey()");
                // The two type arguments give a bool reply type and a string body type. A POST is
                // used because the key goes in the body.
                bool result = this.ExecuteServiceCall<bool, string>(uriTemplate.BindByName(this.Uri, parameters), licenseKey, "POST");
                performanceLogger.EndMark(tag);
                return result;
            }
        }
        
        /// <summary>
        /// Task form of the phone-home-key check.
        /// </summary>
        public System.Threading.Tasks.Task<bool> StartIsPhoneHomeKey(string licenseKey) {
            UriTemplate uriTemplate = new UriTemplate("isPhoneHomeKey");
            NameValueCollection parameters = new NameValueCollection();
            List<object> contentParameters = new List<object>();
            contentParameters.Add(licenseKey);

            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.IsPhoneHomeKey()");
                var task = base.StartExecuteInMemoryServiceCall<bool>("Replay.Core.Contracts.Licensing.ILicenseManagement", "IsPhoneHomeKey", contentParameters);
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            } else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.IsPhoneHomeKey()");
                // Same string body and POST verb as the blocking URI branch, through the Start
                // overload.
                var task = this.StartExecuteServiceCall<bool, string>(uriTemplate.BindByName(this.Uri, parameters), licenseKey, "POST");
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
        }
        
        /// <summary>
        /// Asks whether a value is either a phone-home key or a license number. Its transport is
        /// the same as IsPhoneHomeKey: a string in the POST body and a bool reply.
        /// </summary>
        public bool IsPhoneHomeKeyOrLicenseNumber(string licenseKey) {
            UriTemplate uriTemplate = new UriTemplate("isPhoneHomeKeyOrLicenseNumber");
            NameValueCollection parameters = new NameValueCollection();
            List<object> contentParameters = new List<object>();
            contentParameters.Add(licenseKey);

            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.IsPhoneHomeKeyOrLicenseNumber()");
                // A distinct contract method name. Only the string name and the path separate this
                // from the plain phone-home-key check.
                bool result = this.ExecuteInMemoryServiceCall<bool>("Replay.Core.Contracts.Licensing.ILicenseManagement", "IsPhoneHomeKeyOrLicenseNumber", contentParameters);
                performanceLogger.EndMark(tag);
                return result;
            } else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.IsPhoneHomeKeyOrLicenseNumber()");
                // Posts the value as the body to ".../license/isPhoneHomeKeyOrLicenseNumber" and
                // reads a bool.
                bool result = this.ExecuteServiceCall<bool, string>(uriTemplate.BindByName(this.Uri, parameters), licenseKey, "POST");
                performanceLogger.EndMark(tag);
                return result;
            }
        }
        
        /// <summary>
        /// Task form of the key-or-number check.
        /// </summary>
        public System.Threading.Tasks.Task<bool> StartIsPhoneHomeKeyOrLicenseNumber(string licenseKey) {
            UriTemplate uriTemplate = new UriTemplate("isPhoneHomeKeyOrLicenseNumber");
            NameValueCollection parameters = new NameValueCollection();
            List<object> contentParameters = new List<object>();
            contentParameters.Add(licenseKey);

            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.IsPhoneHomeKeyOrLicenseNumber()");
                var task = base.StartExecuteInMemoryServiceCall<bool>("Replay.Core.Contracts.Licensing.ILicenseManagement", "IsPhoneHomeKeyOrLicenseNumber", contentParameters);
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            } else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.IsPhoneHomeKeyOrLicenseNumber()");
                // The body and the verb match the blocking form, and the task carries the bool
                // reply.
                var task = this.StartExecuteServiceCall<bool, string>(uriTemplate.BindByName(this.Uri, parameters), licenseKey, "POST");
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
        }

        /// <summary>
        /// Fetches the privacy policy with a GET on "getPrivacyPolicy". The same PrivacyPolicy type
        /// is later sent back by ChangePrivacyPolicy.
        /// </summary>
        public PrivacyPolicy GetPrivacyPolicy() {
            UriTemplate uriTemplate = new UriTemplate("getPrivacyPolicy");
            NameValueCollection parameters = new NameValueCollection();
            List<object> contentParameters = new List<object>();

            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.GetPrivacyPolicy()");
                // The in-process result is typed PrivacyPolicy through the type argument.
                PrivacyPolicy result = this.ExecuteInMemoryServiceCall<PrivacyPolicy>("Replay.Core.Contracts.Licensing.ILicenseManagement", "GetPrivacyPolicy", contentParameters);
                performanceLogger.EndMark(tag);
                return result;
            } else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.GetPrivacyPolicy()");
                // Binds to ".../license/getPrivacyPolicy" and reads the reply as a PrivacyPolicy.
                PrivacyPolicy result = this.ExecuteServiceCall<PrivacyPolicy>(uriTemplate.BindByName(this.Uri, parameters), "GET");
                performanceLogger.EndMark(tag);
                return result;
            }
        }

        /// <summary>
        /// Task form of the privacy policy query.
        /// </summary>
        public System.Threading.Tasks.Task<PrivacyPolicy> StartGetPrivacyPolicy() {
            UriTemplate uriTemplate = new UriTemplate("getPrivacyPolicy");
            NameValueCollection parameters = new NameValueCollection();
            List<object> contentParameters = new List<object>();

            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.GetPrivacyPolicy()");
                var task = base.StartExecuteInMemoryServiceCall<PrivacyPolicy>("Replay.Core.Contracts.Licensing.ILicenseManagement", "GetPrivacyPolicy", contentParameters);
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            } else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.GetPrivacyPolicy()");
                var task = this.StartExecuteServiceCall<PrivacyPolicy>(uriTemplate.BindByName(this.Uri, parameters), "GET");
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
        }

        /// <summary>
        /// Entity-tag form of the privacy policy query, always sent over the URI path.
        /// </summary>
        public CachedResponse<PrivacyPolicy> CachedGetPrivacyPolicy(string knownETag) {
            UriTemplate uriTemplate = new UriTemplate("getPrivacyPolicy");
            NameValueCollection parameters = new NameValueCollection();
            List<object> contentParameters = new List<object>();

            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.GetPrivacyPolicy()");
            // The PrivacyPolicy comes back inside the base's CachedResponse wrapper.
            CachedResponse<PrivacyPolicy> result = this.ExecuteServiceCall<PrivacyPolicy>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
            performanceLogger.EndMark(tag);
            return result;
        }

        /// <summary>
        /// Asynchronous entity-tag form of the privacy policy query.
        /// </summary>
        public System.Threading.Tasks.Task<CachedResponse<PrivacyPolicy>> StartCachedGetPrivacyPolicy(string knownETag) {
            UriTemplate uriTemplate = new UriTemplate("getPrivacyPolicy");
            NameValueCollection parameters = new NameValueCollection();
            List<object> contentParameters = new List<object>();

            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.GetPrivacyPolicy()");
            var task = StartExecuteServiceCall<PrivacyPolicy>(uriTemplate.BindByName(this.Uri, parameters), "GET", knownETag);
            task.ContinueWith(t => performanceLogger.EndMark(tag));
            return task;
        }

        /// <summary>
        /// Replaces the privacy policy. The whole PrivacyPolicy object is sent as the POST body,
        /// and nothing is returned.
        /// </summary>
        public void ChangePrivacyPolicy(PrivacyPolicy privacyPolicy) {
            UriTemplate uriTemplate = new UriTemplate("changePrivacyPolicy");
            NameValueCollection parameters = new NameValueCollection();
            List<object> contentParameters = new List<object>();
            // The in-process call gets the same object instance the caller passed in, as its only
            // argument.
            contentParameters.Add(privacyPolicy);

            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.ChangePrivacyPolicy()");
                // The non-generic in-process overload, matching a contract method with no return
                // value.
                this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Licensing.ILicenseManagement", "ChangePrivacyPolicy", contentParameters);
                performanceLogger.EndMark(tag);
            } else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.ChangePrivacyPolicy()");
                // The single type argument is the body type PrivacyPolicy, not a reply type. This
                // three-argument overload sends the object as the body, and any return value is
                // discarded.
                this.ExecuteServiceCall<PrivacyPolicy>(uriTemplate.BindByName(this.Uri, parameters), privacyPolicy, "POST");
                performanceLogger.EndMark(tag);
            }
        }

        /// <summary>
        /// Task form of replacing the privacy policy. It returns a plain Task in both branches.
        /// </summary>
        public System.Threading.Tasks.Task StartChangePrivacyPolicy(PrivacyPolicy privacyPolicy) {
            UriTemplate uriTemplate = new UriTemplate("changePrivacyPolicy");
            NameValueCollection parameters = new NameValueCollection();
            List<object> contentParameters = new List<object>();
            contentParameters.Add(privacyPolicy);

            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.ChangePrivacyPolicy()");
                // The non-generic in-process Start overload yields a Task with no result.
                var task = base.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Licensing.ILicenseManagement", "ChangePrivacyPolicy", contentParameters);
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            } else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.ChangePrivacyPolicy()");
                // The URI branch's Start overload is generic on the body type. Its task is
                // returned as a plain Task.
                var task = this.StartExecuteServiceCall<PrivacyPolicy>(uriTemplate.BindByName(this.Uri, parameters), privacyPolicy, "POST");
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
        }

        /// <summary>
        /// Asks whether a license key is limited to virtual machines. The key goes in the POST body
        /// and the reply is a bool.
        /// </summary>
        public bool IsVMOnlyLicenseKey(string licenseKey) {
            // The path segment "isVMOnlyLicense" differs from the contract method name
            // "IsVMOnlyLicenseKey" used by the in-process branch. The two must be changed
            // separately.
            UriTemplate uriTemplate = new UriTemplate("isVMOnlyLicense");
            NameValueCollection parameters = new NameValueCollection();
            List<object> contentParameters = new List<object>();
            contentParameters.Add(licenseKey);

            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.IsVMOnlyLicenseKey()");
                // The in-process name keeps the "Key" suffix that the path omits.
                bool result = this.ExecuteInMemoryServiceCall<bool>("Replay.Core.Contracts.Licensing.ILicenseManagement", "IsVMOnlyLicenseKey", contentParameters);
                performanceLogger.EndMark(tag);
                return result;
            } else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.IsVMOnlyLicenseKey()");
                // The string body and the bool reply use the same overload as the phone-home key
                // checks.
                bool result = this.ExecuteServiceCall<bool, string>(uriTemplate.BindByName(this.Uri, parameters), licenseKey, "POST");
                performanceLogger.EndMark(tag);
                return result;
            }
        }

        /// <summary>
        /// Task form of the VM-only key check.
        /// </summary>
        public System.Threading.Tasks.Task<bool> StartIsVMOnlyLicenseKey(string licenseKey) {
            UriTemplate uriTemplate = new UriTemplate("isVMOnlyLicense");
            NameValueCollection parameters = new NameValueCollection();
            List<object> contentParameters = new List<object>();
            contentParameters.Add(licenseKey);

            if (DoInMemoryCalls) {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.IsVMOnlyLicenseKey()");
                var task = base.StartExecuteInMemoryServiceCall<bool>("Replay.Core.Contracts.Licensing.ILicenseManagement", "IsVMOnlyLicenseKey", contentParameters);
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            } else {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;

                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Licensing.ILicenseManagement.IsVMOnlyLicenseKey()");
                // Posts the key as the body through the Start overload, and the returned task
                // carries the bool reply.
                var task = this.StartExecuteServiceCall<bool, string>(uriTemplate.BindByName(this.Uri, parameters), licenseKey, "POST");
                task.ContinueWith(t => performanceLogger.EndMark(tag));
                return task;
            }
        }
    }
}
