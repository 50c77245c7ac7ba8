/*
 * Exposes the encryption-key-management service contract to client code as a set of typed calls,
 * each of which runs either in-process or over HTTP. Every method follows the same steps: build a
 * route template relative to the encryption base address, fill in any route values, collect the
 * arguments in an ordered list, and start a performance mark. It then uses DoInMemoryCalls to
 * choose between an in-memory dispatch by contract and method name and an HTTP call with a fixed
 * verb. Most operations have a blocking form and a Start form that returns a Task. The reads also
 * have Cached forms that send a known ETag and always take the HTTP path. The only per-instance
 * state used here is the base Uri and the two flags set once by the constructor.
 */
namespace Replay.Core.Client
{
    using Replay.Core.Contracts.Encryption;
    using Replay.Profiling;
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Threading.Tasks;
    using WCFClientBase;

    /// <summary>
    /// Client for the encryption key operations, built on ClientBase, which supplies Uri,
    /// ResetConnection(Uri) and the Execute/StartExecute helpers that every method here delegates
    /// to. The class adds no locking of its own; each call builds its template, parameter
    /// collection and argument list as locals, so calls share only the Uri and the two flags.
    /// </summary>
    public class EncryptionKeyManagementCoreClient : ClientBase, IEncryptionKeyManagementCoreClient
    {
        /// <summary>
        /// Internal, so only code in the same assembly can create instances, typically through a
        /// factory that decides the in-memory and timestamp flags. The base address passed to
        /// ClientBase is the caller's uri resolved against the relative path "encryption/" by the
        /// standard System.Uri rules. The trailing slash on the caller's uri therefore matters: a
        /// base path of /core/ becomes /core/encryption/, while /core without the slash has its
        /// last segment replaced and becomes /encryption/. The trailing slash in "encryption/"
        /// keeps later templates such as "lock/{keyId}" under that segment.
        /// </summary>
        internal EncryptionKeyManagementCoreClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest) : base(clientProxy, new Uri(uri, "encryption/"))
        {
            // The flag is read on every non-cached call to choose between the in-process dispatch
            // and the HTTP request. The Cached methods ignore it.
            this.DoInMemoryCalls = doInMemoryCalls;
            // Stored for use by the base class; no method in this class reads it.
            this.IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }


        /// <summary>
        /// Passes the client's own Uri, which is the encryption-scoped address, to the base
        /// overload, so only the connection for this endpoint is reset. Callers do not need to know
        /// the address.
        /// </summary>
        public void ResetConnection()
        {
            this.ResetConnection(this.Uri);
        }

        #region Methods

        /// <summary>
        /// Fetches every key's info. The in-memory path calls the contract's GetKeys with no
        /// arguments; the HTTP path sends GET to the encryption base address itself. The blocking
        /// call returns only after the mark has been ended.
        /// </summary>
        public EncryptionKeyInfoCollection GetKeys()
        {
            // An empty template binds to the base address with nothing appended. Create uses the
            // same route and is told apart only by its POST verb.
            UriTemplate formatUriTemplate = new UriTemplate(string.Empty);
            NameValueCollection uriTemplateParameters = new NameValueCollection();
            List<object> parametersAsList = new List<object>();
            // In-memory mode skips URI binding and HTTP entirely and dispatches by the contract's
            // full interface name and method name. The uriTemplateParameters collection is only
            // consumed by the else branch.
            if (this.DoInMemoryCalls)
            {
                // Read once per call, so the StartMark and EndMark calls of one request always
                // reach the same logger instance even if Current changes in between.
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                // A fresh GUID is generated only when the current logger is a
                // WebPerformanceLoggerImplementation, giving each call a distinct tag with which
                // to pair its start and end marks.
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                // The category and the contract-qualified method label are the same strings in
                // both branches, so in-memory and HTTP timings of one operation carry identical
                // labels.
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.GetKeys()");
                // The interface name string must match the contract's full name, and "GetKeys" its
                // method name. Renaming the contract method without updating this string breaks
                // only the in-memory path.
                EncryptionKeyInfoCollection result = this.ExecuteInMemoryServiceCall<EncryptionKeyInfoCollection>("Replay.Core.Contracts.Encryption.IEncryptionKeyManagement", "GetKeys", parametersAsList);
                performanceLogger.EndMark(tag);
                return result;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.GetKeys()");
                // BindByName combines the base Uri with the bound template, which here yields the
                // encryption base address unchanged. It is issued as GET with no request body.
                EncryptionKeyInfoCollection result = this.ExecuteServiceCall<EncryptionKeyInfoCollection>(formatUriTemplate.BindByName(this.Uri, uriTemplateParameters), "GET");
                performanceLogger.EndMark(tag);
                return result;
            }
        }

        /// <summary>
        /// Task-returning form of GetKeys with the same two routes. The mark starts before the call
        /// is issued and ends in a continuation, so the measured span covers the whole asynchronous
        /// operation.
        /// </summary>
        public Task<EncryptionKeyInfoCollection> StartGetKeys()
        {
            UriTemplate formatUriTemplate = new UriTemplate(string.Empty);
            NameValueCollection uriTemplateParameters = new NameValueCollection();
            List<object> parametersAsList = new List<object>();
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.GetKeys()");
                var result = this.StartExecuteInMemoryServiceCall<EncryptionKeyInfoCollection>("Replay.Core.Contracts.Encryption.IEncryptionKeyManagement", "GetKeys", parametersAsList);
                // ContinueWith with default options runs after the task completes in any way,
                // including faulted or cancelled, so the mark is always ended. The continuation
                // task itself is discarded and the original task is returned. Callers awaiting it
                // are not held until EndMark runs, so the order of the two is not fixed.
                result.ContinueWith((t) => performanceLogger.EndMark(tag));
                return result;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.GetKeys()");
                var result = this.StartExecuteServiceCall<EncryptionKeyInfoCollection>(formatUriTemplate.BindByName(this.Uri, uriTemplateParameters), "GET");
                result.ContinueWith((t) => performanceLogger.EndMark(tag));
                return result;
            }
        }

        /// <summary>
        /// Conditional variant of GetKeys: the caller's stored ETag goes along with the GET, and
        /// the result comes back wrapped in a CachedResponse rather than as a bare collection. The
        /// mark reuses the GetKeys label, so cached and plain fetches are not distinguished by
        /// label.
        /// </summary>
        public CachedResponse<EncryptionKeyInfoCollection> CachedGetKeys(string knownETag)
        {
            UriTemplate formatUriTemplate = new UriTemplate(string.Empty);
            NameValueCollection uriTemplateParameters = new NameValueCollection();
            List<object> parametersAsList = new List<object>();
            // There is no DoInMemoryCalls check here; this method always performs the HTTP
            // request, even on a client created for in-memory calls.
            var performanceLogger = WebPerformanceLogger.Current;
            var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.GetKeys()");
            // Same route and verb as the plain GET; the knownETag argument selects the base
            // overload that returns CachedResponse.
            CachedResponse<EncryptionKeyInfoCollection> result = this.ExecuteServiceCall<EncryptionKeyInfoCollection>(formatUriTemplate.BindByName(this.Uri, uriTemplateParameters), "GET", knownETag);
            performanceLogger.EndMark(tag);
            return result;
        }

        /// <summary>
        /// Task form of CachedGetKeys. It always uses HTTP with the supplied ETag and ends the mark
        /// when the task finishes.
        /// </summary>
        public Task<CachedResponse<EncryptionKeyInfoCollection>> StartCachedGetKeys(string knownETag)
        {
            UriTemplate formatUriTemplate = new UriTemplate(string.Empty);
            NameValueCollection uriTemplateParameters = new NameValueCollection();
            List<object> parametersAsList = new List<object>();
            var performanceLogger = WebPerformanceLogger.Current;
            var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.GetKeys()");
            var result = this.StartExecuteServiceCall<EncryptionKeyInfoCollection>(formatUriTemplate.BindByName(this.Uri, uriTemplateParameters), "GET", knownETag);
            // As in the other Start methods, the continuation runs on success, fault or
            // cancellation, and the caller gets the original task.
            result.ContinueWith((t) => performanceLogger.EndMark(tag));
            return result;
        }

        /// <summary>
        /// Asks for keys matching one EncryptionKeyStatus. In-memory, the status is the single
        /// positional argument; over HTTP it is serialized as the body of a POST to
        /// getFilteredKeys, not placed in the URL, so the route carries no parameter.
        /// </summary>
        public EncryptionKeyInfoCollection GetFilteredKeys(EncryptionKeyStatus encryptionKeyStatus)
        {
            // The template has no placeholders, so the empty NameValueCollection below is all
            // BindByName needs.
            UriTemplate formatUriTemplate = new UriTemplate("getFilteredKeys");
            NameValueCollection uriTemplateParameters = new NameValueCollection();
            List<object> parametersAsList = new List<object>();
            // The in-memory dispatch receives the status from this list; the HTTP branch passes it
            // separately as the request body.
            parametersAsList.Add(encryptionKeyStatus);
            if (this.DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.GetFilteredKeys()");
                EncryptionKeyInfoCollection result = this.ExecuteInMemoryServiceCall<EncryptionKeyInfoCollection>("Replay.Core.Contracts.Encryption.IEncryptionKeyManagement", "GetFilteredKeys", parametersAsList);
                performanceLogger.EndMark(tag);
                return result;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.GetFilteredKeys()");
                // The two generic arguments are the result type and the body type, in that order.
                // The same pattern recurs in every POST with a body below.
                EncryptionKeyInfoCollection result = this.ExecuteServiceCall<EncryptionKeyInfoCollection, EncryptionKeyStatus>(formatUriTemplate.BindByName(this.Uri, uriTemplateParameters), encryptionKeyStatus, "POST");
                performanceLogger.EndMark(tag);
                return result;
            }
        }

        /// <summary>
        /// Task form of GetFilteredKeys. The same status value is either listed for the in-memory
        /// call or sent as the POST body, and the mark closes when the task completes.
        /// </summary>
        public Task<EncryptionKeyInfoCollection> StartGetFilteredKeys(EncryptionKeyStatus encryptionKeyStatus)
        {
            UriTemplate formatUriTemplate = new UriTemplate("getFilteredKeys");
            NameValueCollection uriTemplateParameters = new NameValueCollection();
            List<object> parametersAsList = new List<object>();
            parametersAsList.Add(encryptionKeyStatus);
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.GetFilteredKeys()");
                var result = this.StartExecuteInMemoryServiceCall<EncryptionKeyInfoCollection>("Replay.Core.Contracts.Encryption.IEncryptionKeyManagement", "GetFilteredKeys", parametersAsList);
                result.ContinueWith((t) => performanceLogger.EndMark(tag));
                return result;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.GetFilteredKeys()");
                var result = this.StartExecuteServiceCall<EncryptionKeyInfoCollection, EncryptionKeyStatus>(formatUriTemplate.BindByName(this.Uri, uriTemplateParameters), encryptionKeyStatus, "POST");
                result.ContinueWith((t) => performanceLogger.EndMark(tag));
                return result;
            }
        }

        /// <summary>
        /// Creates a key from a NewEncryptionKeyRequest and returns the info of the key produced.
        /// Over HTTP the request is the body of a POST to the encryption base address, which is the
        /// same address GetKeys reads with GET.
        /// </summary>
        public EncryptionKeyInfo Create(NewEncryptionKeyRequest request)
        {
            // Same empty route as GetKeys; only the verb differs.
            UriTemplate formatUriTemplate = new UriTemplate(string.Empty);
            NameValueCollection uriTemplateParameters = new NameValueCollection();
            List<object> parametersAsList = new List<object>();
            parametersAsList.Add(request);
            if (this.DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.Create()");
                EncryptionKeyInfo result = this.ExecuteInMemoryServiceCall<EncryptionKeyInfo>("Replay.Core.Contracts.Encryption.IEncryptionKeyManagement", "Create", parametersAsList);
                performanceLogger.EndMark(tag);
                return result;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.Create()");
                // The request object becomes the POST body; nothing about it goes into the URL.
                EncryptionKeyInfo result = this.ExecuteServiceCall<EncryptionKeyInfo, NewEncryptionKeyRequest>(formatUriTemplate.BindByName(this.Uri, uriTemplateParameters), request, "POST");
                performanceLogger.EndMark(tag);
                return result;
            }
        }

        /// <summary>
        /// Task form of Create, with the same route, body and dispatch choice. The caller receives
        /// the call's own task, not the logging continuation.
        /// </summary>
        public Task<EncryptionKeyInfo> StartCreate(NewEncryptionKeyRequest request)
        {
            UriTemplate formatUriTemplate = new UriTemplate(string.Empty);
            NameValueCollection uriTemplateParameters = new NameValueCollection();
            List<object> parametersAsList = new List<object>();
            parametersAsList.Add(request);
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.Create()");
                var result = this.StartExecuteInMemoryServiceCall<EncryptionKeyInfo>("Replay.Core.Contracts.Encryption.IEncryptionKeyManagement", "Create", parametersAsList);
                result.ContinueWith((t) => performanceLogger.EndMark(tag));
                return result;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.Create()");
                var result = this.StartExecuteServiceCall<EncryptionKeyInfo, NewEncryptionKeyRequest>(formatUriTemplate.BindByName(this.Uri, uriTemplateParameters), request, "POST");
                result.ContinueWith((t) => performanceLogger.EndMark(tag));
                return result;
            }
        }

        /// <summary>
        /// Updates the description of the key named by keyId, with key carrying the new data. The
        /// two transports receive the id differently: in-memory it is the first list argument, over
        /// HTTP it is route text under update/, with only key in the POST body.
        /// </summary>
        public EncryptionKeyInfo UpdateDescription(string keyId, EncryptionKeyInfo key)
        {
            UriTemplate formatUriTemplate = new UriTemplate("update/{keyId}");
            NameValueCollection uriTemplateParameters = new NameValueCollection();
            // The route value is the encoded form of keyId, while the in-memory list below gets
            // the raw string. The in-memory call never sees the encoded text.
            uriTemplateParameters.Add("keyId", ParameterEncoder.Encode(keyId));
            List<object> parametersAsList = new List<object>();
            // The list holds keyId then key, matching this method's parameter order. Swapping the
            // two Add calls changes what the in-memory dispatch receives in each position.
            parametersAsList.Add(keyId);
            parametersAsList.Add(key);
            if (this.DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.UpdateDescription()");
                EncryptionKeyInfo result = this.ExecuteInMemoryServiceCall<EncryptionKeyInfo>("Replay.Core.Contracts.Encryption.IEncryptionKeyManagement", "UpdateDescription", parametersAsList);
                performanceLogger.EndMark(tag);
                return result;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.UpdateDescription()");
                // Only key is serialized as the body; the server can learn the id solely from the
                // bound update/{keyId} path.
                EncryptionKeyInfo result = this.ExecuteServiceCall<EncryptionKeyInfo, EncryptionKeyInfo>(formatUriTemplate.BindByName(this.Uri, uriTemplateParameters), key, "POST");
                performanceLogger.EndMark(tag);
                return result;
            }
        }

        /// <summary>
        /// Task form of UpdateDescription. It builds the same update/{keyId} route from the encoded
        /// id and lists the raw id and key in order, before choosing a transport.
        /// </summary>
        public Task<EncryptionKeyInfo> StartUpdateDescription(string keyId, EncryptionKeyInfo key)
        {
            UriTemplate formatUriTemplate = new UriTemplate("update/{keyId}");
            NameValueCollection uriTemplateParameters = new NameValueCollection();
            uriTemplateParameters.Add("keyId", ParameterEncoder.Encode(keyId));
            List<object> parametersAsList = new List<object>();
            parametersAsList.Add(keyId);
            parametersAsList.Add(key);
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.UpdateDescription()");
                var result = this.StartExecuteInMemoryServiceCall<EncryptionKeyInfo>("Replay.Core.Contracts.Encryption.IEncryptionKeyManagement", "UpdateDescription", parametersAsList);
                result.ContinueWith((t) => performanceLogger.EndMark(tag));
                return result;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.UpdateDescription()");
                var result = this.StartExecuteServiceCall<EncryptionKeyInfo, EncryptionKeyInfo>(formatUriTemplate.BindByName(this.Uri, uriTemplateParameters), key, "POST");
                result.ContinueWith((t) => performanceLogger.EndMark(tag));
                return result;
            }
        }

        /// <summary>
        /// Imports a key supplied as an ExportedKey object and returns the resulting key info. Over
        /// HTTP the object is posted as the body to import under the encryption base address.
        /// </summary>
        public EncryptionKeyInfo Import(ExportedKey key)
        {
            UriTemplate formatUriTemplate = new UriTemplate("import");
            NameValueCollection uriTemplateParameters = new NameValueCollection();
            List<object> parametersAsList = new List<object>();
            parametersAsList.Add(key);
            if (this.DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.Import()");
                EncryptionKeyInfo result = this.ExecuteInMemoryServiceCall<EncryptionKeyInfo>("Replay.Core.Contracts.Encryption.IEncryptionKeyManagement", "Import", parametersAsList);
                performanceLogger.EndMark(tag);
                return result;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.Import()");
                // The generic pair is result type EncryptionKeyInfo and body type ExportedKey.
                EncryptionKeyInfo result = this.ExecuteServiceCall<EncryptionKeyInfo, ExportedKey>(formatUriTemplate.BindByName(this.Uri, uriTemplateParameters), key, "POST");
                performanceLogger.EndMark(tag);
                return result;
            }
        }

        /// <summary>
        /// Task form of Import with the same route, body and label.
        /// </summary>
        public Task<EncryptionKeyInfo> StartImport(ExportedKey key)
        {
            UriTemplate formatUriTemplate = new UriTemplate("import");
            NameValueCollection uriTemplateParameters = new NameValueCollection();
            List<object> parametersAsList = new List<object>();
            parametersAsList.Add(key);
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.Import()");
                var result = this.StartExecuteInMemoryServiceCall<EncryptionKeyInfo>("Replay.Core.Contracts.Encryption.IEncryptionKeyManagement", "Import", parametersAsList);
                result.ContinueWith((t) => performanceLogger.EndMark(tag));
                return result;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.Import()");
                var result = this.StartExecuteServiceCall<EncryptionKeyInfo, ExportedKey>(formatUriTemplate.BindByName(this.Uri, uriTemplateParameters), key, "POST");
                result.ContinueWith((t) => performanceLogger.EndMark(tag));
                return result;
            }
        }

        /// <summary>
        /// Imports a key delivered in its SerializedExportedKey form. It mirrors Import in every
        /// step except the route, serimport, the body type and the contract method name.
        /// </summary>
        public EncryptionKeyInfo SerializedImport(SerializedExportedKey key)
        {
            // Kept distinct from "import", so the two import forms reach different server routes.
            UriTemplate formatUriTemplate = new UriTemplate("serimport");
            NameValueCollection uriTemplateParameters = new NameValueCollection();
            List<object> parametersAsList = new List<object>();
            parametersAsList.Add(key);
            if (this.DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.SerializedImport()");
                EncryptionKeyInfo result = this.ExecuteInMemoryServiceCall<EncryptionKeyInfo>("Replay.Core.Contracts.Encryption.IEncryptionKeyManagement", "SerializedImport", parametersAsList);
                performanceLogger.EndMark(tag);
                return result;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.SerializedImport()");
                EncryptionKeyInfo result = this.ExecuteServiceCall<EncryptionKeyInfo, SerializedExportedKey>(formatUriTemplate.BindByName(this.Uri, uriTemplateParameters), key, "POST");
                performanceLogger.EndMark(tag);
                return result;
            }
        }

        /// <summary>
        /// Task form of SerializedImport. The mark label is the SerializedImport one, so its
        /// timings are not merged with those of Import.
        /// </summary>
        public Task<EncryptionKeyInfo> StartSerializedImport(SerializedExportedKey key)
        {
            UriTemplate formatUriTemplate = new UriTemplate("serimport");
            NameValueCollection uriTemplateParameters = new NameValueCollection();
            List<object> parametersAsList = new List<object>();
            parametersAsList.Add(key);
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.SerializedImport()");
                var result = this.StartExecuteInMemoryServiceCall<EncryptionKeyInfo>("Replay.Core.Contracts.Encryption.IEncryptionKeyManagement", "SerializedImport", parametersAsList);
                result.ContinueWith((t) => performanceLogger.EndMark(tag));
                return result;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.SerializedImport()");
                var result = this.StartExecuteServiceCall<EncryptionKeyInfo, SerializedExportedKey>(formatUriTemplate.BindByName(this.Uri, uriTemplateParameters), key, "POST");
                result.ContinueWith((t) => performanceLogger.EndMark(tag));
                return result;
            }
        }

        /// <summary>
        /// Retrieves the export of one key. The HTTP route is the encoded id directly under the
        /// encryption base address, requested with GET, and the in-memory call receives the raw id
        /// as its only argument.
        /// </summary>
        public ExportedKey Export(string keyId)
        {
            // A route that is just the id. An id value is placed as a single path segment beneath
            // the base address, so the encoding applied below is what keeps the id within that
            // segment.
            UriTemplate formatUriTemplate = new UriTemplate("{keyId}");
            NameValueCollection uriTemplateParameters = new NameValueCollection();
            uriTemplateParameters.Add("keyId", ParameterEncoder.Encode(keyId));
            List<object> parametersAsList = new List<object>();
            parametersAsList.Add(keyId);
            if (this.DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.Export()");
                ExportedKey result = this.ExecuteInMemoryServiceCall<ExportedKey>("Replay.Core.Contracts.Encryption.IEncryptionKeyManagement", "Export", parametersAsList);
                performanceLogger.EndMark(tag);
                return result;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.Export()");
                // GET with no body; the key is identified only by the bound path.
                ExportedKey result = this.ExecuteServiceCall<ExportedKey>(formatUriTemplate.BindByName(this.Uri, uriTemplateParameters), "GET");
                performanceLogger.EndMark(tag);
                return result;
            }
        }

        /// <summary>
        /// Task form of Export. It binds the same {keyId} route and dispatches in-memory or over
        /// HTTP according to DoInMemoryCalls.
        /// </summary>
        public Task<ExportedKey> StartExport(string keyId)
        {
            UriTemplate formatUriTemplate = new UriTemplate("{keyId}");
            NameValueCollection uriTemplateParameters = new NameValueCollection();
            uriTemplateParameters.Add("keyId", ParameterEncoder.Encode(keyId));
            List<object> parametersAsList = new List<object>();
            parametersAsList.Add(keyId);
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.Export()");
                var result = this.StartExecuteInMemoryServiceCall<ExportedKey>("Replay.Core.Contracts.Encryption.IEncryptionKeyManagement", "Export", parametersAsList);
                result.ContinueWith((t) => performanceLogger.EndMark(tag));
                return result;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.Export()");
                var result = this.StartExecuteServiceCall<ExportedKey>(formatUriTemplate.BindByName(this.Uri, uriTemplateParameters), "GET");
                result.ContinueWith((t) => performanceLogger.EndMark(tag));
                return result;
            }
        }

        /// <summary>
        /// Conditional Export: the same GET on the {keyId} route, but with the caller's known ETag,
        /// and a CachedResponse wrapper returned. Like every Cached method, it bypasses the
        /// in-memory path and shares its mark label with Export.
        /// </summary>
        public CachedResponse<ExportedKey> CachedExport(string keyId, string knownETag)
        {
            UriTemplate formatUriTemplate = new UriTemplate("{keyId}");
            NameValueCollection uriTemplateParameters = new NameValueCollection();
            uriTemplateParameters.Add("keyId", ParameterEncoder.Encode(keyId));
            List<object> parametersAsList = new List<object>();
            parametersAsList.Add(keyId);
            var performanceLogger = WebPerformanceLogger.Current;
            var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.Export()");
            // The three-argument overload taking the ETag is what yields
            // CachedResponse<ExportedKey> instead of a bare ExportedKey.
            CachedResponse<ExportedKey> result = this.ExecuteServiceCall<ExportedKey>(formatUriTemplate.BindByName(this.Uri, uriTemplateParameters), "GET", knownETag);
            performanceLogger.EndMark(tag);
            return result;
        }

        /// <summary>
        /// Task form of CachedExport. It always uses HTTP and ends the Export-labelled mark when
        /// the task finishes by any outcome.
        /// </summary>
        public Task<CachedResponse<ExportedKey>> StartCachedExport(string keyId, string knownETag)
        {
            UriTemplate formatUriTemplate = new UriTemplate("{keyId}");
            NameValueCollection uriTemplateParameters = new NameValueCollection();
            uriTemplateParameters.Add("keyId", ParameterEncoder.Encode(keyId));
            List<object> parametersAsList = new List<object>();
            parametersAsList.Add(keyId);
            var performanceLogger = WebPerformanceLogger.Current;
            var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.Export()");
            var result = this.StartExecuteServiceCall<ExportedKey>(formatUriTemplate.BindByName(this.Uri, uriTemplateParameters), "GET", knownETag);
            result.ContinueWith((t) => performanceLogger.EndMark(tag));
            return result;
        }

        /// <summary>
        /// Retrieves one key in the serialized export form. The route appends a fixed serialized
        /// segment after the encoded id, so one id yields two distinct GET addresses: {keyId} for
        /// Export and {keyId}/serialized here.
        /// </summary>
        public SerializedExportedKey SerializedExport(string keyId)
        {
            // The placeholder comes first, so the encoded id sits between the base address and the
            // literal serialized segment.
            UriTemplate formatUriTemplate = new UriTemplate("{keyId}/serialized");
            NameValueCollection uriTemplateParameters = new NameValueCollection();
            uriTemplateParameters.Add("keyId", ParameterEncoder.Encode(keyId));
            List<object> parametersAsList = new List<object>();
            parametersAsList.Add(keyId);
            if (this.DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.SerializedExport()");
                SerializedExportedKey result = this.ExecuteInMemoryServiceCall<SerializedExportedKey>("Replay.Core.Contracts.Encryption.IEncryptionKeyManagement", "SerializedExport", parametersAsList);
                performanceLogger.EndMark(tag);
                return result;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.SerializedExport()");
                SerializedExportedKey result = this.ExecuteServiceCall<SerializedExportedKey>(formatUriTemplate.BindByName(this.Uri, uriTemplateParameters), "GET");
                performanceLogger.EndMark(tag);
                return result;
            }
        }

        /// <summary>
        /// Task form of SerializedExport, with the same {keyId}/serialized route and the same
        /// raw-id argument for the in-memory path.
        /// </summary>
        public Task<SerializedExportedKey> StartSerializedExport(string keyId)
        {
            UriTemplate formatUriTemplate = new UriTemplate("{keyId}/serialized");
            NameValueCollection uriTemplateParameters = new NameValueCollection();
            uriTemplateParameters.Add("keyId", ParameterEncoder.Encode(keyId));
            List<object> parametersAsList = new List<object>();
            parametersAsList.Add(keyId);
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.SerializedExport()");
                var result = this.StartExecuteInMemoryServiceCall<SerializedExportedKey>("Replay.Core.Contracts.Encryption.IEncryptionKeyManagement", "SerializedExport", parametersAsList);
                result.ContinueWith((t) => performanceLogger.EndMark(tag));
                return result;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.SerializedExport()");
                var result = this.StartExecuteServiceCall<SerializedExportedKey>(formatUriTemplate.BindByName(this.Uri, uriTemplateParameters), "GET");
                result.ContinueWith((t) => performanceLogger.EndMark(tag));
                return result;
            }
        }

        /// <summary>
        /// Conditional SerializedExport: it always sends GET with the known ETag to
        /// {keyId}/serialized and returns a CachedResponse. It has no in-memory branch.
        /// </summary>
        public CachedResponse<SerializedExportedKey> CachedSerializedExport(string keyId, string knownETag)
        {
            UriTemplate formatUriTemplate = new UriTemplate("{keyId}/serialized");
            NameValueCollection uriTemplateParameters = new NameValueCollection();
            uriTemplateParameters.Add("keyId", ParameterEncoder.Encode(keyId));
            List<object> parametersAsList = new List<object>();
            parametersAsList.Add(keyId);
            var performanceLogger = WebPerformanceLogger.Current;
            var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.SerializedExport()");
            CachedResponse<SerializedExportedKey> result = this.ExecuteServiceCall<SerializedExportedKey>(formatUriTemplate.BindByName(this.Uri, uriTemplateParameters), "GET", knownETag);
            performanceLogger.EndMark(tag);
            return result;
        }

        /// <summary>
        /// Task form of CachedSerializedExport. It starts the SerializedExport mark and ends it in
        /// a continuation that runs whatever the task's outcome.
        /// </summary>
        public Task<CachedResponse<SerializedExportedKey>> StartCachedSerializedExport(string keyId, string knownETag)
        {
            UriTemplate formatUriTemplate = new UriTemplate("{keyId}/serialized");
            NameValueCollection uriTemplateParameters = new NameValueCollection();
            uriTemplateParameters.Add("keyId", ParameterEncoder.Encode(keyId));
            List<object> parametersAsList = new List<object>();
            parametersAsList.Add(keyId);
            var performanceLogger = WebPerformanceLogger.Current;
            var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.SerializedExport()");
            var result = this.StartExecuteServiceCall<SerializedExportedKey>(formatUriTemplate.BindByName(this.Uri, uriTemplateParameters), "GET", knownETag);
            result.ContinueWith((t) => performanceLogger.EndMark(tag));
            return result;
        }

        /// <summary>
        /// Locks the key named by keyId and returns its updated info. Over HTTP this is a POST to
        /// lock/{keyId} with no request body, so the path is the whole input.
        /// </summary>
        public EncryptionKeyInfo LockKey(string keyId)
        {
            UriTemplate formatUriTemplate = new UriTemplate("lock/{keyId}");
            NameValueCollection uriTemplateParameters = new NameValueCollection();
            uriTemplateParameters.Add("keyId", ParameterEncoder.Encode(keyId));
            List<object> parametersAsList = new List<object>();
            parametersAsList.Add(keyId);
            if (this.DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.LockKey()");
                EncryptionKeyInfo result = this.ExecuteInMemoryServiceCall<EncryptionKeyInfo>("Replay.Core.Contracts.Encryption.IEncryptionKeyManagement", "LockKey", parametersAsList);
                performanceLogger.EndMark(tag);
                return result;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.LockKey()");
                // This overload takes only the URI and verb, so the POST carries no body; the
                // single-type-argument form is the result type.
                EncryptionKeyInfo result = this.ExecuteServiceCall<EncryptionKeyInfo>(formatUriTemplate.BindByName(this.Uri, uriTemplateParameters), "POST");
                performanceLogger.EndMark(tag);
                return result;
            }
        }

        /// <summary>
        /// Task form of LockKey, with a body-less POST to lock/{keyId} or the in-memory LockKey
        /// with the raw id.
        /// </summary>
        public Task<EncryptionKeyInfo> StartLockKey(string keyId)
        {
            UriTemplate formatUriTemplate = new UriTemplate("lock/{keyId}");
            NameValueCollection uriTemplateParameters = new NameValueCollection();
            uriTemplateParameters.Add("keyId", ParameterEncoder.Encode(keyId));
            List<object> parametersAsList = new List<object>();
            parametersAsList.Add(keyId);
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.LockKey()");
                var result = this.StartExecuteInMemoryServiceCall<EncryptionKeyInfo>("Replay.Core.Contracts.Encryption.IEncryptionKeyManagement", "LockKey", parametersAsList);
                result.ContinueWith((t) => performanceLogger.EndMark(tag));
                return result;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.LockKey()");
                var result = this.StartExecuteServiceCall<EncryptionKeyInfo>(formatUriTemplate.BindByName(this.Uri, uriTemplateParameters), "POST");
                result.ContinueWith((t) => performanceLogger.EndMark(tag));
                return result;
            }
        }

        /// <summary>
        /// Unlocks a key. Unlike LockKey, the id is not in the route: everything needed travels in
        /// the UnlockKeyRequest, posted as the body to the fixed unlock address.
        /// </summary>
        public EncryptionKeyInfo UnlockKey(UnlockKeyRequest request)
        {
            UriTemplate formatUriTemplate = new UriTemplate("unlock");
            NameValueCollection uriTemplateParameters = new NameValueCollection();
            List<object> parametersAsList = new List<object>();
            parametersAsList.Add(request);
            if (this.DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.UnlockKey()");
                EncryptionKeyInfo result = this.ExecuteInMemoryServiceCall<EncryptionKeyInfo>("Replay.Core.Contracts.Encryption.IEncryptionKeyManagement", "UnlockKey", parametersAsList);
                performanceLogger.EndMark(tag);
                return result;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.UnlockKey()");
                // The request is serialized as the POST body; the URL is the same for every key.
                EncryptionKeyInfo result = this.ExecuteServiceCall<EncryptionKeyInfo, UnlockKeyRequest>(formatUriTemplate.BindByName(this.Uri, uriTemplateParameters), request, "POST");
                performanceLogger.EndMark(tag);
                return result;
            }
        }

        /// <summary>
        /// Task form of UnlockKey. The request is either listed for in-memory dispatch or posted to
        /// unlock, and the mark closes in a continuation.
        /// </summary>
        public Task<EncryptionKeyInfo> StartUnlockKey(UnlockKeyRequest request)
        {
            UriTemplate formatUriTemplate = new UriTemplate("unlock");
            NameValueCollection uriTemplateParameters = new NameValueCollection();
            List<object> parametersAsList = new List<object>();
            parametersAsList.Add(request);
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.UnlockKey()");
                var result = this.StartExecuteInMemoryServiceCall<EncryptionKeyInfo>("Replay.Core.Contracts.Encryption.IEncryptionKeyManagement", "UnlockKey", parametersAsList);
                result.ContinueWith((t) => performanceLogger.EndMark(tag));
                return result;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.UnlockKey()");
                var result = this.StartExecuteServiceCall<EncryptionKeyInfo, UnlockKeyRequest>(formatUriTemplate.BindByName(this.Uri, uriTemplateParameters), request, "POST");
                result.ContinueWith((t) => performanceLogger.EndMark(tag));
                return result;
            }
        }

        /// <summary>
        /// Changes a key passphrase from a ChangePassphraseRequest and returns nothing. Over HTTP
        /// the request is posted as the body to passphrase.
        /// </summary>
        public void ChangePassphrase(ChangePassphraseRequest request)
        {
            UriTemplate formatUriTemplate = new UriTemplate("passphrase");
            NameValueCollection uriTemplateParameters = new NameValueCollection();
            List<object> parametersAsList = new List<object>();
            parametersAsList.Add(request);
            if (this.DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.ChangePassphrase()");
                // The non-generic in-memory helper is used because the contract method has no
                // result to read back.
                this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Encryption.IEncryptionKeyManagement", "ChangePassphrase", parametersAsList);
                performanceLogger.EndMark(tag);
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.ChangePassphrase()");
                // The single type argument here is the body type, not a result type, since this
                // overload returns nothing.
                this.ExecuteServiceCall<ChangePassphraseRequest>(formatUriTemplate.BindByName(this.Uri, uriTemplateParameters), request, "POST");
                performanceLogger.EndMark(tag);
            }
        }

        /// <summary>
        /// Task form of ChangePassphrase. It returns a plain Task, so callers learn only completion
        /// or failure; the mark ends when that Task completes.
        /// </summary>
        public Task StartChangePassphrase(ChangePassphraseRequest request)
        {
            UriTemplate formatUriTemplate = new UriTemplate("passphrase");
            NameValueCollection uriTemplateParameters = new NameValueCollection();
            List<object> parametersAsList = new List<object>();
            parametersAsList.Add(request);
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.ChangePassphrase()");
                // The non-generic Start helper yields an untyped Task, matching this method's
                // return type.
                var result = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Encryption.IEncryptionKeyManagement", "ChangePassphrase", parametersAsList);
                result.ContinueWith((t) => performanceLogger.EndMark(tag));
                return result;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.ChangePassphrase()");
                var result = this.StartExecuteServiceCall<ChangePassphraseRequest>(formatUriTemplate.BindByName(this.Uri, uriTemplateParameters), request, "POST");
                result.ContinueWith((t) => performanceLogger.EndMark(tag));
                return result;
            }
        }

        /// <summary>
        /// Deletes the key named by keyId. Over HTTP it sends DELETE to delete/{keyId}, so the id
        /// appears both as the delete path segment and as the verb's target. In-memory, the raw id
        /// is the only argument, and nothing is returned either way.
        /// </summary>
        public void DeleteKey(string keyId)
        {
            UriTemplate formatUriTemplate = new UriTemplate("delete/{keyId}");
            NameValueCollection uriTemplateParameters = new NameValueCollection();
            uriTemplateParameters.Add("keyId", ParameterEncoder.Encode(keyId));
            List<object> parametersAsList = new List<object>();
            parametersAsList.Add(keyId);
            if (this.DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.DeleteKey()");
                this.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Encryption.IEncryptionKeyManagement", "DeleteKey", parametersAsList);
                performanceLogger.EndMark(tag);
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.DeleteKey()");
                // The URI-and-verb overload without type arguments carries neither a body nor a
                // typed result.
                this.ExecuteServiceCall(formatUriTemplate.BindByName(this.Uri, uriTemplateParameters), "DELETE");
                performanceLogger.EndMark(tag);
            }
        }

        /// <summary>
        /// Task form of DeleteKey. It returns an untyped Task from either transport and ends the
        /// DeleteKey mark when that Task completes by any outcome.
        /// </summary>
        public Task StartDeleteKey(string keyId)
        {
            UriTemplate formatUriTemplate = new UriTemplate("delete/{keyId}");
            NameValueCollection uriTemplateParameters = new NameValueCollection();
            uriTemplateParameters.Add("keyId", ParameterEncoder.Encode(keyId));
            List<object> parametersAsList = new List<object>();
            parametersAsList.Add(keyId);
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.DeleteKey()");
                var result = this.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Encryption.IEncryptionKeyManagement", "DeleteKey", parametersAsList);
                result.ContinueWith((t) => performanceLogger.EndMark(tag));
                return result;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.DeleteKey()");
                var result = this.StartExecuteServiceCall(formatUriTemplate.BindByName(this.Uri, uriTemplateParameters), "DELETE");
                result.ContinueWith((t) => performanceLogger.EndMark(tag));
                return result;
            }
        }

        /// <summary>
        /// Moves the named key to a replication status and returns its updated info. Like LockKey,
        /// this is a body-less POST whose only input is the encoded id in the route.
        /// </summary>
        public EncryptionKeyInfo ChangeKeyStatusToReplication(string keyId)
        {
            UriTemplate formatUriTemplate = new UriTemplate("changeKeyStatusToReplication/{keyId}");
            NameValueCollection uriTemplateParameters = new NameValueCollection();
            uriTemplateParameters.Add("keyId", ParameterEncoder.Encode(keyId));
            List<object> parametersAsList = new List<object>();
            parametersAsList.Add(keyId);
            if (this.DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.ChangeKeyStatusToReplication()");
                EncryptionKeyInfo result = this.ExecuteInMemoryServiceCall<EncryptionKeyInfo>("Replay.Core.Contracts.Encryption.IEncryptionKeyManagement", "ChangeKeyStatusToReplication", parametersAsList);
                performanceLogger.EndMark(tag);
                return result;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.ChangeKeyStatusToReplication()");
                // A POST with no body; the server receives the key only through
                // changeKeyStatusToReplication/{keyId}.
                EncryptionKeyInfo result = this.ExecuteServiceCall<EncryptionKeyInfo>(formatUriTemplate.BindByName(this.Uri, uriTemplateParameters), "POST");
                performanceLogger.EndMark(tag);
                return result;
            }
        }

        /// <summary>
        /// Task form of ChangeKeyStatusToReplication, with the same route, verb and in-memory
        /// argument list.
        /// </summary>
        public Task<EncryptionKeyInfo> StartChangeKeyStatusToReplication(string keyId)
        {
            UriTemplate formatUriTemplate = new UriTemplate("changeKeyStatusToReplication/{keyId}");
            NameValueCollection uriTemplateParameters = new NameValueCollection();
            uriTemplateParameters.Add("keyId", ParameterEncoder.Encode(keyId));
            List<object> parametersAsList = new List<object>();
            parametersAsList.Add(keyId);
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.ChangeKeyStatusToReplication()");
                var result = this.StartExecuteInMemoryServiceCall<EncryptionKeyInfo>("Replay.Core.Contracts.Encryption.IEncryptionKeyManagement", "ChangeKeyStatusToReplication", parametersAsList);
                result.ContinueWith((t) => performanceLogger.EndMark(tag));
                return result;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.ChangeKeyStatusToReplication()");
                var result = this.StartExecuteServiceCall<EncryptionKeyInfo>(formatUriTemplate.BindByName(this.Uri, uriTemplateParameters), "POST");
                result.ContinueWith((t) => performanceLogger.EndMark(tag));
                return result;
            }
        }

        /// <summary>
        /// Moves a key to a universal status. Unlike the replication change, the key is identified
        /// inside a ChangeKeyStatusToUniversalRequest posted as the body, so the route has no
        /// placeholder.
        /// </summary>
        public EncryptionKeyInfo ChangeKeyStatusToUniversal(ChangeKeyStatusToUniversalRequest request)
        {
            UriTemplate formatUriTemplate = new UriTemplate("changeKeyStatusToUniversal");
            NameValueCollection uriTemplateParameters = new NameValueCollection();
            List<object> parametersAsList = new List<object>();
            parametersAsList.Add(request);
            if (this.DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.ChangeKeyStatusToUniversal()");
                EncryptionKeyInfo result = this.ExecuteInMemoryServiceCall<EncryptionKeyInfo>("Replay.Core.Contracts.Encryption.IEncryptionKeyManagement", "ChangeKeyStatusToUniversal", parametersAsList);
                performanceLogger.EndMark(tag);
                return result;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.ChangeKeyStatusToUniversal()");
                // Result type first, body type second, with the request as the only payload.
                EncryptionKeyInfo result = this.ExecuteServiceCall<EncryptionKeyInfo, ChangeKeyStatusToUniversalRequest>(formatUriTemplate.BindByName(this.Uri, uriTemplateParameters), request, "POST");
                performanceLogger.EndMark(tag);
                return result;
            }
        }

        /// <summary>
        /// Task form of ChangeKeyStatusToUniversal. The request is listed for in-memory dispatch or
        /// posted as the body, and the mark ends in a continuation.
        /// </summary>
        public Task<EncryptionKeyInfo> StartChangeKeyStatusToUniversal(ChangeKeyStatusToUniversalRequest request)
        {
            UriTemplate formatUriTemplate = new UriTemplate("changeKeyStatusToUniversal");
            NameValueCollection uriTemplateParameters = new NameValueCollection();
            List<object> parametersAsList = new List<object>();
            parametersAsList.Add(request);
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.ChangeKeyStatusToUniversal()");
                var result = this.StartExecuteInMemoryServiceCall<EncryptionKeyInfo>("Replay.Core.Contracts.Encryption.IEncryptionKeyManagement", "ChangeKeyStatusToUniversal", parametersAsList);
                result.ContinueWith((t) => performanceLogger.EndMark(tag));
                return result;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.ChangeKeyStatusToUniversal()");
                var result = this.StartExecuteServiceCall<EncryptionKeyInfo, ChangeKeyStatusToUniversalRequest>(formatUriTemplate.BindByName(this.Uri, uriTemplateParameters), request, "POST");
                result.ContinueWith((t) => performanceLogger.EndMark(tag));
                return result;
            }
        }

        /// <summary>
        /// Looks up the key info tied to an agent, identified by agentId rather than a key id. Over
        /// HTTP this is a GET to getKey/{agentId}; in-memory, the raw agentId is the single
        /// argument to GetUsedKey.
        /// </summary>
        public EncryptionKeyInfo GetUsedKey(string agentId)
        {
            // The placeholder name here is agentId, and the name added to the collection below
            // must match it exactly for BindByName to fill the route.
            UriTemplate formatUriTemplate = new UriTemplate("getKey/{agentId}");
            NameValueCollection uriTemplateParameters = new NameValueCollection();
            uriTemplateParameters.Add("agentId", ParameterEncoder.Encode(agentId));
            List<object> parametersAsList = new List<object>();
            parametersAsList.Add(agentId);
            if (this.DoInMemoryCalls)
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.GetUsedKey()");
                EncryptionKeyInfo result = this.ExecuteInMemoryServiceCall<EncryptionKeyInfo>("Replay.Core.Contracts.Encryption.IEncryptionKeyManagement", "GetUsedKey", parametersAsList);
                performanceLogger.EndMark(tag);
                return result;
            }
            else
            {
                WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
                string tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.GetUsedKey()");
                EncryptionKeyInfo result = this.ExecuteServiceCall<EncryptionKeyInfo>(formatUriTemplate.BindByName(this.Uri, uriTemplateParameters), "GET");
                performanceLogger.EndMark(tag);
                return result;
            }
        }

        /// <summary>
        /// Task form of GetUsedKey, which binds the same getKey/{agentId} route or passes the raw
        /// agentId in-memory.
        /// </summary>
        public Task<EncryptionKeyInfo> StartGetUsedKey(string agentId)
        {
            UriTemplate formatUriTemplate = new UriTemplate("getKey/{agentId}");
            NameValueCollection uriTemplateParameters = new NameValueCollection();
            uriTemplateParameters.Add("agentId", ParameterEncoder.Encode(agentId));
            List<object> parametersAsList = new List<object>();
            parametersAsList.Add(agentId);
            if (this.DoInMemoryCalls)
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.GetUsedKey()");
                var result = this.StartExecuteInMemoryServiceCall<EncryptionKeyInfo>("Replay.Core.Contracts.Encryption.IEncryptionKeyManagement", "GetUsedKey", parametersAsList);
                result.ContinueWith((t) => performanceLogger.EndMark(tag));
                return result;
            }
            else
            {
                var performanceLogger = WebPerformanceLogger.Current;
                var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
                performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.GetUsedKey()");
                var result = this.StartExecuteServiceCall<EncryptionKeyInfo>(formatUriTemplate.BindByName(this.Uri, uriTemplateParameters), "GET");
                result.ContinueWith((t) => performanceLogger.EndMark(tag));
                return result;
            }
        }

        /// <summary>
        /// Conditional GetUsedKey: it always sends GET to getKey/{agentId} with the known ETag and
        /// returns a CachedResponse. The mark uses the GetUsedKey label.
        /// </summary>
        public CachedResponse<EncryptionKeyInfo> CachedGetUsedKey(string agentId, string knownETag)
        {
            UriTemplate formatUriTemplate = new UriTemplate("getKey/{agentId}");
            NameValueCollection uriTemplateParameters = new NameValueCollection();
            uriTemplateParameters.Add("agentId", ParameterEncoder.Encode(agentId));
            List<object> parametersAsList = new List<object>();
            parametersAsList.Add(agentId);
            var performanceLogger = WebPerformanceLogger.Current;
            var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.GetUsedKey()");
            CachedResponse<EncryptionKeyInfo> result = this.ExecuteServiceCall<EncryptionKeyInfo>(formatUriTemplate.BindByName(this.Uri, uriTemplateParameters), "GET", knownETag);
            performanceLogger.EndMark(tag);
            return result;
        }

        /// <summary>
        /// Task form of CachedGetUsedKey. It always uses HTTP with the ETag and returns the
        /// original task, while a separate continuation ends the mark once that task finishes.
        /// </summary>
        public Task<CachedResponse<EncryptionKeyInfo>> StartCachedGetUsedKey(string agentId, string knownETag)
        {
            UriTemplate formatUriTemplate = new UriTemplate("getKey/{agentId}");
            NameValueCollection uriTemplateParameters = new NameValueCollection();
            uriTemplateParameters.Add("agentId", ParameterEncoder.Encode(agentId));
            List<object> parametersAsList = new List<object>();
            parametersAsList.Add(agentId);
            var performanceLogger = WebPerformanceLogger.Current;
            var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Encryption.IEncryptionKeyManagement.GetUsedKey()");
            var result = this.StartExecuteServiceCall<EncryptionKeyInfo>(formatUriTemplate.BindByName(this.Uri, uriTemplateParameters), "GET", knownETag);
            result.ContinueWith((t) => performanceLogger.EndMark(tag));
            return result;
        }

        #endregion
    }
}
