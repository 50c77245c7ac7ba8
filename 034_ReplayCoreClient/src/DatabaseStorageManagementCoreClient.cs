/*
 * Gives callers the database-storage management operations as client methods: the storage
 * configuration, its defaults, a connection test, and the Mongo service-controller configuration
 * and its defaults. Each method either dispatches the call in-process or sends an HTTP request to
 * a fixed path under the base address plus "databaseStorage/". Every operation has a blocking form
 * and a Start form that returns a Task. Every read also has two Cached forms that take a known
 * ETag and always use HTTP. Each method reads WebPerformanceLogger.Current once, opens a "WCF"
 * mark with a per-call tag, runs the call, and closes the mark with the same tag; the Start forms
 * close it from a continuation.
 */
using WCFClientBase;
using Replay.Profiling;

namespace Replay.Core.Client {
	/// <summary>This object is used to access the IDatabaseStorageManagement service.</summary>
	public class DatabaseStorageManagementCoreClient : ClientBase, IDatabaseStorageManagementCoreClient {
		/// <summary>This constructor is only used internally.</summary>
		/// <param name="clientProxy">The identity used for the service call authentication.</param>
		/// <param name="uri">The base URI (address) to call the service from.</param>
		/// <param name="doInMemoryCalls">Indicates if the calls should be executed in memory (true) or go through WCF/HTTP (false).</param>
		/// <param name="includeTimestampIntoRequest">Indicates if a timestamp should be included into the service requests.</param>
		internal DatabaseStorageManagementCoreClient (IClientAuthentication clientProxy, System.Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest) : base (clientProxy, new System.Uri (uri, "databaseStorage/")) { DoInMemoryCalls = doInMemoryCalls; IncludeTimestampIntoRequest = includeTimestampIntoRequest; }

		/// <summary>Resets the service connection.</summary>
		public void ResetConnection () { ResetConnection (Uri); }

		/// <summary>Calls the GetDatabaseStorageConfiguration method of the DatabaseStorageManagement service.</summary>
		public Replay.Core.Contracts.Storage.DatabaseStorageConfiguration GetDatabaseStorageConfiguration () {
			// The template has no variables, so binding it against Uri only appends
			// "configuration" to the address ending in "databaseStorage/".
			// SetDatabaseStorageConfiguration uses the same path with POST, so the verb alone
			// separates reading from writing.
			var uriTemplate = new System.UriTemplate ("configuration");
			// Stays empty because the template has no placeholders; BindByName still takes a
			// collection to match names against.
			var urlSegments = new System.Collections.Specialized.NameValueCollection ();
			// Positional argument list for the in-memory dispatch; this read takes no arguments,
			// so the list stays empty.
			var parameters = new System.Collections.Generic.List<object> ();

			// The transport is picked on every call from the DoInMemoryCalls flag set by the
			// constructor: in-process dispatch when true, an HTTP GET otherwise.
			if (DoInMemoryCalls) {
				var loggerForInMemory = WebPerformanceLogger.Current;
				// A fresh GUID tag is created only when the current logger is a
				// WebPerformanceLoggerImplementation, and any other logger gets an empty tag. The
				// same tag string goes to StartMark and EndMark, so both calls refer to one mark.
				var myPerformanceTag = (loggerForInMemory is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid ().ToString () : string.Empty;
				// This label names the contract method. The plain, Start and Cached forms of this
				// read all use it, so their marks carry identical text.
				loggerForInMemory.StartMark (myPerformanceTag, "WCF", "Replay.Core.Contracts.DatabaseStorage.IDatabaseStorageManagement.GetDatabaseStorageConfiguration()");
				// The contract interface and method are named here by string literals, which the
				// compiler does not check; renaming the contract method means editing these
				// literals and the mark label together.
				var inMemoryResult = ExecuteInMemoryServiceCall<Replay.Core.Contracts.Storage.DatabaseStorageConfiguration> ("Replay.Core.Contracts.DatabaseStorage.IDatabaseStorageManagement", "GetDatabaseStorageConfiguration", parameters);
				// Closed only after the result is back, so the measured span covers the whole
				// in-process call.
				loggerForInMemory.EndMark (myPerformanceTag);
				return inMemoryResult;
			} else {
				// Current is read once into a local, so StartMark and EndMark go to the same
				// logger object.
				var logger = WebPerformanceLogger.Current;
				var myPerformanceTag = (logger is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid ().ToString () : string.Empty;
				logger.StartMark (myPerformanceTag, "WCF", "Replay.Core.Contracts.DatabaseStorage.IDatabaseStorageManagement.GetDatabaseStorageConfiguration()");
				// Binding yields the base address followed by "databaseStorage/configuration"; the
				// type argument gives the type of the returned configuration.
				var result = ExecuteServiceCall<Replay.Core.Contracts.Storage.DatabaseStorageConfiguration> (uriTemplate.BindByName (Uri, urlSegments), "GET");
				logger.EndMark (myPerformanceTag);
				return result;
			}
		}
		/// <summary>Calls the GetDatabaseStorageConfiguration method of the DatabaseStorageManagement service. (asynchronously)</summary>
		public System.Threading.Tasks.Task<Replay.Core.Contracts.Storage.DatabaseStorageConfiguration> StartGetDatabaseStorageConfiguration () {
			// Builds the same address as the blocking read. Here both branches hand back a running
			// task instead of waiting for the result.
			var uriTemplate = new System.UriTemplate ("configuration");
			var urlSegments = new System.Collections.Specialized.NameValueCollection ();
			var parameters = new System.Collections.Generic.List<object> ();

			if (DoInMemoryCalls) {
				var loggerForInMemory = WebPerformanceLogger.Current;
				var myPerformanceTag = (loggerForInMemory is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid ().ToString () : string.Empty;
				// The mark is opened before the task is started, so its span runs from here until
				// the continuation below executes.
				loggerForInMemory.StartMark (myPerformanceTag, "WCF", "Replay.Core.Contracts.DatabaseStorage.IDatabaseStorageManagement.GetDatabaseStorageConfiguration()");
				var t = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Storage.DatabaseStorageConfiguration> ("Replay.Core.Contracts.DatabaseStorage.IDatabaseStorageManagement", "GetDatabaseStorageConfiguration", parameters);
				// ContinueWith is called without options, so EndMark runs when t completes in any
				// state, including faulted or canceled. The continuation itself is not returned,
				// so awaiting the result does not wait for EndMark.
				t.ContinueWith (tk => { loggerForInMemory.EndMark (myPerformanceTag); });
				// The original task is returned, so the caller sees the service result or
				// exception directly rather than the continuation's outcome.
				return t;
			} else {
				// The lambda below captures this local, so EndMark reaches this logger even if
				// Current reads differently on the thread where the task completes.
				var logger = WebPerformanceLogger.Current;
				var myPerformanceTag = (logger is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid ().ToString () : string.Empty;
				logger.StartMark (myPerformanceTag, "WCF", "Replay.Core.Contracts.DatabaseStorage.IDatabaseStorageManagement.GetDatabaseStorageConfiguration()");
				var task = StartExecuteServiceCall<Replay.Core.Contracts.Storage.DatabaseStorageConfiguration> (uriTemplate.BindByName (Uri, urlSegments), "GET");
				// Same closing pattern as the in-memory branch; the tag captured by the closure is
				// the one passed to StartMark above.
				task.ContinueWith (tk => { logger.EndMark (myPerformanceTag); });
				return task;
			}
		}
		/// <summary>Calls the GetDatabaseStorageConfiguration method of the DatabaseStorageManagement service. (only makes sense for HTTP-linked instances of this client)</summary>
		public CachedResponse<Replay.Core.Contracts.Storage.DatabaseStorageConfiguration> CachedGetDatabaseStorageConfiguration (string knownETag) {
			// Cached reads never check DoInMemoryCalls. They always send an HTTP GET to the same
			// "configuration" address as GetDatabaseStorageConfiguration.
			var uriTemplate = new System.UriTemplate ("configuration");
			var urlSegments = new System.Collections.Specialized.NameValueCollection ();
			var parameters = new System.Collections.Generic.List<object> ();

			var logger = WebPerformanceLogger.Current;
			var myPerformanceTag = (logger is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid ().ToString () : string.Empty;
			logger.StartMark (myPerformanceTag, "WCF", "Replay.Core.Contracts.DatabaseStorage.IDatabaseStorageManagement.GetDatabaseStorageConfiguration()");
			// The caller's knownETag is passed as the third argument, and the result comes back
			// wrapped in CachedResponse instead of as a bare configuration. How a null or stale
			// ETag is treated is decided inside ExecuteServiceCall.
			var result = ExecuteServiceCall<Replay.Core.Contracts.Storage.DatabaseStorageConfiguration> (uriTemplate.BindByName (Uri, urlSegments), "GET", knownETag);
			logger.EndMark (myPerformanceTag);
			return result;
		}
		/// <summary>Calls the GetDatabaseStorageConfiguration method of the DatabaseStorageManagement service. (asynchronously and only makes sense for HTTP-linked instances of this client)</summary>
		public System.Threading.Tasks.Task<CachedResponse<Replay.Core.Contracts.Storage.DatabaseStorageConfiguration>> StartCachedGetDatabaseStorageConfiguration (string knownETag) {
			// HTTP-only like the blocking cached read, but it returns the task of the
			// CachedResponse without waiting.
			var uriTemplate = new System.UriTemplate ("configuration");
			var urlSegments = new System.Collections.Specialized.NameValueCollection ();
			var parameters = new System.Collections.Generic.List<object> ();

			var logger = WebPerformanceLogger.Current;
			var myPerformanceTag = (logger is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid ().ToString () : string.Empty;
			// Uses the same mark label as the uncached read, so cached and uncached requests
			// cannot be told apart by label in the timings.
			logger.StartMark (myPerformanceTag, "WCF", "Replay.Core.Contracts.DatabaseStorage.IDatabaseStorageManagement.GetDatabaseStorageConfiguration()");
			var task = StartExecuteServiceCall<Replay.Core.Contracts.Storage.DatabaseStorageConfiguration> (uriTemplate.BindByName (Uri, urlSegments), "GET", knownETag);
			// EndMark is attached as a continuation rather than awaited, so the caller receives
			// the request task itself.
			task.ContinueWith (tk => { logger.EndMark (myPerformanceTag); });
			return task;
		}

		/// <summary>Calls the SetDatabaseStorageConfiguration method of the DatabaseStorageManagement service.</summary>
		public void SetDatabaseStorageConfiguration (Replay.Core.Contracts.Storage.DatabaseStorageConfiguration storageConfiguration) {
			// Same "configuration" path as the read; POST here against GET there is what makes
			// this a write.
			var uriTemplate = new System.UriTemplate ("configuration");
			var urlSegments = new System.Collections.Specialized.NameValueCollection ();
			var parameters = new System.Collections.Generic.List<object> ();
			// The in-memory path receives arguments by position through this list, and the
			// configuration is its only element.
			parameters.Add (storageConfiguration);

			if (DoInMemoryCalls) {
				var loggerForInMemory = WebPerformanceLogger.Current;
				var myPerformanceTag = (loggerForInMemory is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid ().ToString () : string.Empty;
				loggerForInMemory.StartMark (myPerformanceTag, "WCF", "Replay.Core.Contracts.DatabaseStorage.IDatabaseStorageManagement.SetDatabaseStorageConfiguration()");
				// The non-generic in-memory call is used because the operation returns nothing.
				ExecuteInMemoryServiceCall ("Replay.Core.Contracts.DatabaseStorage.IDatabaseStorageManagement", "SetDatabaseStorageConfiguration", parameters);
				loggerForInMemory.EndMark (myPerformanceTag);
			} else {
				var logger = WebPerformanceLogger.Current;
				var myPerformanceTag = (logger is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid ().ToString () : string.Empty;
				logger.StartMark (myPerformanceTag, "WCF", "Replay.Core.Contracts.DatabaseStorage.IDatabaseStorageManagement.SetDatabaseStorageConfiguration()");
				// In the HTTP branch the configuration is passed directly as the request body
				// instead of through the list. The type argument matches the body's type, and
				// whatever the call returns is discarded.
				ExecuteServiceCall<Replay.Core.Contracts.Storage.DatabaseStorageConfiguration> (uriTemplate.BindByName (Uri, urlSegments), storageConfiguration, "POST");
				logger.EndMark (myPerformanceTag);
			}
		}
		/// <summary>Calls the SetDatabaseStorageConfiguration method of the DatabaseStorageManagement service. (asynchronously)</summary>
		public System.Threading.Tasks.Task StartSetDatabaseStorageConfiguration (Replay.Core.Contracts.Storage.DatabaseStorageConfiguration storageConfiguration) {
			// Async form of the configuration write, built on the same path, verb and argument
			// list as the blocking form.
			var uriTemplate = new System.UriTemplate ("configuration");
			var urlSegments = new System.Collections.Specialized.NameValueCollection ();
			var parameters = new System.Collections.Generic.List<object> ();
			parameters.Add (storageConfiguration);

			if (DoInMemoryCalls) {
				var loggerForInMemory = WebPerformanceLogger.Current;
				var myPerformanceTag = (loggerForInMemory is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid ().ToString () : string.Empty;
				loggerForInMemory.StartMark (myPerformanceTag, "WCF", "Replay.Core.Contracts.DatabaseStorage.IDatabaseStorageManagement.SetDatabaseStorageConfiguration()");
				// The in-memory dispatch of a void operation gives a plain Task that carries no
				// value.
				var t = StartExecuteInMemoryServiceCall ("Replay.Core.Contracts.DatabaseStorage.IDatabaseStorageManagement", "SetDatabaseStorageConfiguration", parameters);
				// The mark closes whenever the write task ends, whether it succeeds or fails.
				t.ContinueWith (tk => { loggerForInMemory.EndMark (myPerformanceTag); });
				return t;
			} else {
				var logger = WebPerformanceLogger.Current;
				var myPerformanceTag = (logger is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid ().ToString () : string.Empty;
				logger.StartMark (myPerformanceTag, "WCF", "Replay.Core.Contracts.DatabaseStorage.IDatabaseStorageManagement.SetDatabaseStorageConfiguration()");
				// Whatever task the HTTP call produces is returned as a plain Task, so callers can
				// only await completion or observe a failure.
				var task = StartExecuteServiceCall<Replay.Core.Contracts.Storage.DatabaseStorageConfiguration> (uriTemplate.BindByName (Uri, urlSegments), storageConfiguration, "POST");
				task.ContinueWith (tk => { logger.EndMark (myPerformanceTag); });
				return task;
			}
		}

		/// <summary>Calls the TestConnection method of the DatabaseStorageManagement service.</summary>
		public void TestConnection (Replay.Core.Contracts.Storage.DatabaseServerConnectionSettings connectionSettings) {
			// Targets "connection" under the storage address. The settings to test travel as a
			// POST body, not as path or query segments, so the template needs no variables.
			var uriTemplate = new System.UriTemplate ("connection");
			var urlSegments = new System.Collections.Specialized.NameValueCollection ();
			var parameters = new System.Collections.Generic.List<object> ();
			// The settings object is the single positional argument for the in-memory dispatch.
			parameters.Add (connectionSettings);

			if (DoInMemoryCalls) {
				var loggerForInMemory = WebPerformanceLogger.Current;
				var myPerformanceTag = (loggerForInMemory is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid ().ToString () : string.Empty;
				loggerForInMemory.StartMark (myPerformanceTag, "WCF", "Replay.Core.Contracts.DatabaseStorage.IDatabaseStorageManagement.TestConnection()");
				// The method returns nothing, so the outcome of the test can reach the caller only
				// as a normal return or a thrown exception.
				ExecuteInMemoryServiceCall ("Replay.Core.Contracts.DatabaseStorage.IDatabaseStorageManagement", "TestConnection", parameters);
				loggerForInMemory.EndMark (myPerformanceTag);
			} else {
				var logger = WebPerformanceLogger.Current;
				var myPerformanceTag = (logger is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid ().ToString () : string.Empty;
				logger.StartMark (myPerformanceTag, "WCF", "Replay.Core.Contracts.DatabaseStorage.IDatabaseStorageManagement.TestConnection()");
				// As in the setters, the settings object is both the request body and the type
				// argument.
				ExecuteServiceCall<Replay.Core.Contracts.Storage.DatabaseServerConnectionSettings> (uriTemplate.BindByName (Uri, urlSegments), connectionSettings, "POST");
				logger.EndMark (myPerformanceTag);
			}
		}
		/// <summary>Calls the TestConnection method of the DatabaseStorageManagement service. (asynchronously)</summary>
		public System.Threading.Tasks.Task StartTestConnection (Replay.Core.Contracts.Storage.DatabaseServerConnectionSettings connectionSettings) {
			// Async form of the connection test; the outcome is carried only by the returned task
			// completing or faulting.
			var uriTemplate = new System.UriTemplate ("connection");
			var urlSegments = new System.Collections.Specialized.NameValueCollection ();
			var parameters = new System.Collections.Generic.List<object> ();
			parameters.Add (connectionSettings);

			if (DoInMemoryCalls) {
				var loggerForInMemory = WebPerformanceLogger.Current;
				var myPerformanceTag = (loggerForInMemory is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid ().ToString () : string.Empty;
				loggerForInMemory.StartMark (myPerformanceTag, "WCF", "Replay.Core.Contracts.DatabaseStorage.IDatabaseStorageManagement.TestConnection()");
				// Non-generic in-memory dispatch, because the test operation yields no value.
				var t = StartExecuteInMemoryServiceCall ("Replay.Core.Contracts.DatabaseStorage.IDatabaseStorageManagement", "TestConnection", parameters);
				// Runs after a faulted test as well, so the mark is closed even when the
				// connection attempt fails.
				t.ContinueWith (tk => { loggerForInMemory.EndMark (myPerformanceTag); });
				return t;
			} else {
				var logger = WebPerformanceLogger.Current;
				var myPerformanceTag = (logger is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid ().ToString () : string.Empty;
				logger.StartMark (myPerformanceTag, "WCF", "Replay.Core.Contracts.DatabaseStorage.IDatabaseStorageManagement.TestConnection()");
				// POSTs the settings to the bound "connection" address and returns the resulting
				// task without waiting.
				var task = StartExecuteServiceCall<Replay.Core.Contracts.Storage.DatabaseServerConnectionSettings> (uriTemplate.BindByName (Uri, urlSegments), connectionSettings, "POST");
				task.ContinueWith (tk => { logger.EndMark (myPerformanceTag); });
				return task;
			}
		}

		/// <summary>Calls the GetDefaultDatabaseStorageConfiguration method of the DatabaseStorageManagement service.</summary>
		public Replay.Core.Contracts.Storage.DatabaseStorageConfiguration GetDefaultDatabaseStorageConfiguration () {
			// Reads from "defaults" instead of "configuration"; apart from that path and the
			// contract method name, the flow matches GetDatabaseStorageConfiguration.
			var uriTemplate = new System.UriTemplate ("defaults");
			var urlSegments = new System.Collections.Specialized.NameValueCollection ();
			var parameters = new System.Collections.Generic.List<object> ();

			if (DoInMemoryCalls) {
				var loggerForInMemory = WebPerformanceLogger.Current;
				var myPerformanceTag = (loggerForInMemory is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid ().ToString () : string.Empty;
				loggerForInMemory.StartMark (myPerformanceTag, "WCF", "Replay.Core.Contracts.DatabaseStorage.IDatabaseStorageManagement.GetDefaultDatabaseStorageConfiguration()");
				// Dispatches GetDefaultDatabaseStorageConfiguration by name with an empty argument
				// list and returns its result unchanged.
				var inMemoryResult = ExecuteInMemoryServiceCall<Replay.Core.Contracts.Storage.DatabaseStorageConfiguration> ("Replay.Core.Contracts.DatabaseStorage.IDatabaseStorageManagement", "GetDefaultDatabaseStorageConfiguration", parameters);
				loggerForInMemory.EndMark (myPerformanceTag);
				return inMemoryResult;
			} else {
				var logger = WebPerformanceLogger.Current;
				var myPerformanceTag = (logger is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid ().ToString () : string.Empty;
				logger.StartMark (myPerformanceTag, "WCF", "Replay.Core.Contracts.DatabaseStorage.IDatabaseStorageManagement.GetDefaultDatabaseStorageConfiguration()");
				// The bound address ends in "databaseStorage/defaults" and is fetched with GET.
				var result = ExecuteServiceCall<Replay.Core.Contracts.Storage.DatabaseStorageConfiguration> (uriTemplate.BindByName (Uri, urlSegments), "GET");
				logger.EndMark (myPerformanceTag);
				return result;
			}
		}
		/// <summary>Calls the GetDefaultDatabaseStorageConfiguration method of the DatabaseStorageManagement service. (asynchronously)</summary>
		public System.Threading.Tasks.Task<Replay.Core.Contracts.Storage.DatabaseStorageConfiguration> StartGetDefaultDatabaseStorageConfiguration () {
			// Async read of the defaults; the mark is closed from a continuation instead of
			// inline.
			var uriTemplate = new System.UriTemplate ("defaults");
			var urlSegments = new System.Collections.Specialized.NameValueCollection ();
			var parameters = new System.Collections.Generic.List<object> ();

			if (DoInMemoryCalls) {
				var loggerForInMemory = WebPerformanceLogger.Current;
				var myPerformanceTag = (loggerForInMemory is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid ().ToString () : string.Empty;
				loggerForInMemory.StartMark (myPerformanceTag, "WCF", "Replay.Core.Contracts.DatabaseStorage.IDatabaseStorageManagement.GetDefaultDatabaseStorageConfiguration()");
				var t = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Storage.DatabaseStorageConfiguration> ("Replay.Core.Contracts.DatabaseStorage.IDatabaseStorageManagement", "GetDefaultDatabaseStorageConfiguration", parameters);
				// The returned task is t itself, so callers never wait on the mark being closed.
				t.ContinueWith (tk => { loggerForInMemory.EndMark (myPerformanceTag); });
				return t;
			} else {
				var logger = WebPerformanceLogger.Current;
				var myPerformanceTag = (logger is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid ().ToString () : string.Empty;
				logger.StartMark (myPerformanceTag, "WCF", "Replay.Core.Contracts.DatabaseStorage.IDatabaseStorageManagement.GetDefaultDatabaseStorageConfiguration()");
				// HTTP form of the async defaults read, against the same bound address as the
				// blocking version.
				var task = StartExecuteServiceCall<Replay.Core.Contracts.Storage.DatabaseStorageConfiguration> (uriTemplate.BindByName (Uri, urlSegments), "GET");
				task.ContinueWith (tk => { logger.EndMark (myPerformanceTag); });
				return task;
			}
		}
		/// <summary>Calls the GetDefaultDatabaseStorageConfiguration method of the DatabaseStorageManagement service. (only makes sense for HTTP-linked instances of this client)</summary>
		public CachedResponse<Replay.Core.Contracts.Storage.DatabaseStorageConfiguration> CachedGetDefaultDatabaseStorageConfiguration (string knownETag) {
			// HTTP-only cached read of the defaults, whatever DoInMemoryCalls is set to.
			var uriTemplate = new System.UriTemplate ("defaults");
			var urlSegments = new System.Collections.Specialized.NameValueCollection ();
			var parameters = new System.Collections.Generic.List<object> ();

			var logger = WebPerformanceLogger.Current;
			var myPerformanceTag = (logger is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid ().ToString () : string.Empty;
			logger.StartMark (myPerformanceTag, "WCF", "Replay.Core.Contracts.DatabaseStorage.IDatabaseStorageManagement.GetDefaultDatabaseStorageConfiguration()");
			// knownETag is passed through unchanged, and the CachedResponse from
			// ExecuteServiceCall is returned as is.
			var result = ExecuteServiceCall<Replay.Core.Contracts.Storage.DatabaseStorageConfiguration> (uriTemplate.BindByName (Uri, urlSegments), "GET", knownETag);
			logger.EndMark (myPerformanceTag);
			return result;
		}
		/// <summary>Calls the GetDefaultDatabaseStorageConfiguration method of the DatabaseStorageManagement service. (asynchronously and only makes sense for HTTP-linked instances of this client)</summary>
		public System.Threading.Tasks.Task<CachedResponse<Replay.Core.Contracts.Storage.DatabaseStorageConfiguration>> StartCachedGetDefaultDatabaseStorageConfiguration (string knownETag) {
			// Async cached read of the defaults; like the other cached forms, it has no in-memory
			// branch.
			var uriTemplate = new System.UriTemplate ("defaults");
			var urlSegments = new System.Collections.Specialized.NameValueCollection ();
			var parameters = new System.Collections.Generic.List<object> ();

			var logger = WebPerformanceLogger.Current;
			var myPerformanceTag = (logger is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid ().ToString () : string.Empty;
			logger.StartMark (myPerformanceTag, "WCF", "Replay.Core.Contracts.DatabaseStorage.IDatabaseStorageManagement.GetDefaultDatabaseStorageConfiguration()");
			var task = StartExecuteServiceCall<Replay.Core.Contracts.Storage.DatabaseStorageConfiguration> (uriTemplate.BindByName (Uri, urlSegments), "GET", knownETag);
			// The continuation only closes the mark, and the request task is what the caller gets.
			task.ContinueWith (tk => { logger.EndMark (myPerformanceTag); });
			return task;
		}

		/// <summary>Calls the GetMongoServiceControllerConfiguration method of the DatabaseStorageManagement service.</summary>
		public Replay.Core.Contracts.Storage.MongoServiceControllerConfiguration GetMongoServiceControllerConfiguration () {
			// The Mongo service-controller configuration is read from "mongoconfiguration". Unlike
			// the storage configuration, its write goes to a different path,
			// "setmongoconfiguration", instead of reusing this one with POST.
			var uriTemplate = new System.UriTemplate ("mongoconfiguration");
			var urlSegments = new System.Collections.Specialized.NameValueCollection ();
			var parameters = new System.Collections.Generic.List<object> ();

			if (DoInMemoryCalls) {
				var loggerForInMemory = WebPerformanceLogger.Current;
				var myPerformanceTag = (loggerForInMemory is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid ().ToString () : string.Empty;
				loggerForInMemory.StartMark (myPerformanceTag, "WCF", "Replay.Core.Contracts.DatabaseStorage.IDatabaseStorageManagement.GetMongoServiceControllerConfiguration()");
				// The type argument selects MongoServiceControllerConfiguration as the result of
				// the in-process call.
				var inMemoryResult = ExecuteInMemoryServiceCall<Replay.Core.Contracts.Storage.MongoServiceControllerConfiguration> ("Replay.Core.Contracts.DatabaseStorage.IDatabaseStorageManagement", "GetMongoServiceControllerConfiguration", parameters);
				loggerForInMemory.EndMark (myPerformanceTag);
				return inMemoryResult;
			} else {
				var logger = WebPerformanceLogger.Current;
				var myPerformanceTag = (logger is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid ().ToString () : string.Empty;
				logger.StartMark (myPerformanceTag, "WCF", "Replay.Core.Contracts.DatabaseStorage.IDatabaseStorageManagement.GetMongoServiceControllerConfiguration()");
				// A GET against the base address followed by "databaseStorage/mongoconfiguration".
				var result = ExecuteServiceCall<Replay.Core.Contracts.Storage.MongoServiceControllerConfiguration> (uriTemplate.BindByName (Uri, urlSegments), "GET");
				logger.EndMark (myPerformanceTag);
				return result;
			}
		}
		/// <summary>Calls the GetMongoServiceControllerConfiguration method of the DatabaseStorageManagement service. (asynchronously)</summary>
		public System.Threading.Tasks.Task<Replay.Core.Contracts.Storage.MongoServiceControllerConfiguration> StartGetMongoServiceControllerConfiguration () {
			// Async read of the Mongo configuration, with the same path and label as the blocking
			// read.
			var uriTemplate = new System.UriTemplate ("mongoconfiguration");
			var urlSegments = new System.Collections.Specialized.NameValueCollection ();
			var parameters = new System.Collections.Generic.List<object> ();

			if (DoInMemoryCalls) {
				var loggerForInMemory = WebPerformanceLogger.Current;
				var myPerformanceTag = (loggerForInMemory is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid ().ToString () : string.Empty;
				loggerForInMemory.StartMark (myPerformanceTag, "WCF", "Replay.Core.Contracts.DatabaseStorage.IDatabaseStorageManagement.GetMongoServiceControllerConfiguration()");
				var t = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Storage.MongoServiceControllerConfiguration> ("Replay.Core.Contracts.DatabaseStorage.IDatabaseStorageManagement", "GetMongoServiceControllerConfiguration", parameters);
				// The mark is closed on completion of t in any state, and t itself is returned.
				t.ContinueWith (tk => { loggerForInMemory.EndMark (myPerformanceTag); });
				return t;
			} else {
				var logger = WebPerformanceLogger.Current;
				var myPerformanceTag = (logger is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid ().ToString () : string.Empty;
				logger.StartMark (myPerformanceTag, "WCF", "Replay.Core.Contracts.DatabaseStorage.IDatabaseStorageManagement.GetMongoServiceControllerConfiguration()");
				// The HTTP task is returned directly; the continuation on the next line only ends
				// the mark.
				var task = StartExecuteServiceCall<Replay.Core.Contracts.Storage.MongoServiceControllerConfiguration> (uriTemplate.BindByName (Uri, urlSegments), "GET");
				task.ContinueWith (tk => { logger.EndMark (myPerformanceTag); });
				return task;
			}
		}
		/// <summary>Calls the GetMongoServiceControllerConfiguration method of the DatabaseStorageManagement service. (only makes sense for HTTP-linked instances of this client)</summary>
		public CachedResponse<Replay.Core.Contracts.Storage.MongoServiceControllerConfiguration> CachedGetMongoServiceControllerConfiguration (string knownETag) {
			// Cached Mongo read; it always uses HTTP and never looks at DoInMemoryCalls.
			var uriTemplate = new System.UriTemplate ("mongoconfiguration");
			var urlSegments = new System.Collections.Specialized.NameValueCollection ();
			var parameters = new System.Collections.Generic.List<object> ();

			var logger = WebPerformanceLogger.Current;
			var myPerformanceTag = (logger is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid ().ToString () : string.Empty;
			logger.StartMark (myPerformanceTag, "WCF", "Replay.Core.Contracts.DatabaseStorage.IDatabaseStorageManagement.GetMongoServiceControllerConfiguration()");
			// knownETag goes to ExecuteServiceCall, and the configuration comes back inside a
			// CachedResponse.
			var result = ExecuteServiceCall<Replay.Core.Contracts.Storage.MongoServiceControllerConfiguration> (uriTemplate.BindByName (Uri, urlSegments), "GET", knownETag);
			logger.EndMark (myPerformanceTag);
			return result;
		}
		/// <summary>Calls the GetMongoServiceControllerConfiguration method of the DatabaseStorageManagement service. (asynchronously and only makes sense for HTTP-linked instances of this client)</summary>
		public System.Threading.Tasks.Task<CachedResponse<Replay.Core.Contracts.Storage.MongoServiceControllerConfiguration>> StartCachedGetMongoServiceControllerConfiguration (string knownETag) {
			// Async cached Mongo read against "mongoconfiguration".
			var uriTemplate = new System.UriTemplate ("mongoconfiguration");
			var urlSegments = new System.Collections.Specialized.NameValueCollection ();
			var parameters = new System.Collections.Generic.List<object> ();

			var logger = WebPerformanceLogger.Current;
			var myPerformanceTag = (logger is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid ().ToString () : string.Empty;
			logger.StartMark (myPerformanceTag, "WCF", "Replay.Core.Contracts.DatabaseStorage.IDatabaseStorageManagement.GetMongoServiceControllerConfiguration()");
			var task = StartExecuteServiceCall<Replay.Core.Contracts.Storage.MongoServiceControllerConfiguration> (uriTemplate.BindByName (Uri, urlSegments), "GET", knownETag);
			// The mark label is shared with the uncached Mongo reads, so timings of the two forms
			// look alike.
			task.ContinueWith (tk => { logger.EndMark (myPerformanceTag); });
			return task;
		}

		/// <summary>Calls the SetMongoServiceControllerConfiguration method of the DatabaseStorageManagement service.</summary>
		public void SetMongoServiceControllerConfiguration (Replay.Core.Contracts.Storage.MongoServiceControllerConfiguration mongoServiceControllerConfiguration) {
			// Writes go to "setmongoconfiguration", while reads use "mongoconfiguration", so
			// changing one path does not change the other.
			var uriTemplate = new System.UriTemplate ("setmongoconfiguration");
			var urlSegments = new System.Collections.Specialized.NameValueCollection ();
			var parameters = new System.Collections.Generic.List<object> ();
			// The configuration is the only positional argument for the in-memory dispatch.
			parameters.Add (mongoServiceControllerConfiguration);

			if (DoInMemoryCalls) {
				var loggerForInMemory = WebPerformanceLogger.Current;
				var myPerformanceTag = (loggerForInMemory is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid ().ToString () : string.Empty;
				loggerForInMemory.StartMark (myPerformanceTag, "WCF", "Replay.Core.Contracts.DatabaseStorage.IDatabaseStorageManagement.SetMongoServiceControllerConfiguration()");
				// Void operation, so the non-generic in-memory call is used and nothing is
				// returned.
				ExecuteInMemoryServiceCall ("Replay.Core.Contracts.DatabaseStorage.IDatabaseStorageManagement", "SetMongoServiceControllerConfiguration", parameters);
				loggerForInMemory.EndMark (myPerformanceTag);
			} else {
				var logger = WebPerformanceLogger.Current;
				var myPerformanceTag = (logger is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid ().ToString () : string.Empty;
				logger.StartMark (myPerformanceTag, "WCF", "Replay.Core.Contracts.DatabaseStorage.IDatabaseStorageManagement.SetMongoServiceControllerConfiguration()");
				// In the HTTP branch the configuration is the POST body; the return value of the
				// call is discarded.
				ExecuteServiceCall<Replay.Core.Contracts.Storage.MongoServiceControllerConfiguration> (uriTemplate.BindByName (Uri, urlSegments), mongoServiceControllerConfiguration, "POST");
				logger.EndMark (myPerformanceTag);
			}
		}
		/// <summary>Calls the SetMongoServiceControllerConfiguration method of the DatabaseStorageManagement service. (asynchronously)</summary>
		public System.Threading.Tasks.Task StartSetMongoServiceControllerConfiguration (Replay.Core.Contracts.Storage.MongoServiceControllerConfiguration mongoServiceControllerConfiguration) {
			// Async Mongo write, using the same write-only path as the blocking form.
			var uriTemplate = new System.UriTemplate ("setmongoconfiguration");
			var urlSegments = new System.Collections.Specialized.NameValueCollection ();
			var parameters = new System.Collections.Generic.List<object> ();
			parameters.Add (mongoServiceControllerConfiguration);

			if (DoInMemoryCalls) {
				var loggerForInMemory = WebPerformanceLogger.Current;
				var myPerformanceTag = (loggerForInMemory is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid ().ToString () : string.Empty;
				loggerForInMemory.StartMark (myPerformanceTag, "WCF", "Replay.Core.Contracts.DatabaseStorage.IDatabaseStorageManagement.SetMongoServiceControllerConfiguration()");
				// Returns a plain Task because the write yields no value.
				var t = StartExecuteInMemoryServiceCall ("Replay.Core.Contracts.DatabaseStorage.IDatabaseStorageManagement", "SetMongoServiceControllerConfiguration", parameters);
				// The mark closes once the write task ends, whether it succeeds or fails.
				t.ContinueWith (tk => { loggerForInMemory.EndMark (myPerformanceTag); });
				return t;
			} else {
				var logger = WebPerformanceLogger.Current;
				var myPerformanceTag = (logger is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid ().ToString () : string.Empty;
				logger.StartMark (myPerformanceTag, "WCF", "Replay.Core.Contracts.DatabaseStorage.IDatabaseStorageManagement.SetMongoServiceControllerConfiguration()");
				// The HTTP task is handed back as a plain Task, so the caller can await the write
				// but receives no value from it.
				var task = StartExecuteServiceCall<Replay.Core.Contracts.Storage.MongoServiceControllerConfiguration> (uriTemplate.BindByName (Uri, urlSegments), mongoServiceControllerConfiguration, "POST");
				task.ContinueWith (tk => { logger.EndMark (myPerformanceTag); });
				return task;
			}
		}

		/// <summary>Calls the GetDefaultMongoServiceControllerConfiguration method of the DatabaseStorageManagement service.</summary>
		public Replay.Core.Contracts.Storage.MongoServiceControllerConfiguration GetDefaultMongoServiceControllerConfiguration () {
			// Reads the Mongo defaults from "mongodefaults". Only the path and the contract method
			// name differ from GetMongoServiceControllerConfiguration.
			var uriTemplate = new System.UriTemplate ("mongodefaults");
			var urlSegments = new System.Collections.Specialized.NameValueCollection ();
			var parameters = new System.Collections.Generic.List<object> ();

			if (DoInMemoryCalls) {
				var loggerForInMemory = WebPerformanceLogger.Current;
				var myPerformanceTag = (loggerForInMemory is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid ().ToString () : string.Empty;
				loggerForInMemory.StartMark (myPerformanceTag, "WCF", "Replay.Core.Contracts.DatabaseStorage.IDatabaseStorageManagement.GetDefaultMongoServiceControllerConfiguration()");
				// In-process dispatch of GetDefaultMongoServiceControllerConfiguration, with no
				// arguments.
				var inMemoryResult = ExecuteInMemoryServiceCall<Replay.Core.Contracts.Storage.MongoServiceControllerConfiguration> ("Replay.Core.Contracts.DatabaseStorage.IDatabaseStorageManagement", "GetDefaultMongoServiceControllerConfiguration", parameters);
				loggerForInMemory.EndMark (myPerformanceTag);
				return inMemoryResult;
			} else {
				var logger = WebPerformanceLogger.Current;
				var myPerformanceTag = (logger is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid ().ToString () : string.Empty;
				logger.StartMark (myPerformanceTag, "WCF", "Replay.Core.Contracts.DatabaseStorage.IDatabaseStorageManagement.GetDefaultMongoServiceControllerConfiguration()");
				// A GET against the base address followed by "databaseStorage/mongodefaults".
				var result = ExecuteServiceCall<Replay.Core.Contracts.Storage.MongoServiceControllerConfiguration> (uriTemplate.BindByName (Uri, urlSegments), "GET");
				logger.EndMark (myPerformanceTag);
				return result;
			}
		}
		/// <summary>Calls the GetDefaultMongoServiceControllerConfiguration method of the DatabaseStorageManagement service. (asynchronously)</summary>
		public System.Threading.Tasks.Task<Replay.Core.Contracts.Storage.MongoServiceControllerConfiguration> StartGetDefaultMongoServiceControllerConfiguration () {
			// Async read of the Mongo defaults, with one transport branch for each value of
			// DoInMemoryCalls.
			var uriTemplate = new System.UriTemplate ("mongodefaults");
			var urlSegments = new System.Collections.Specialized.NameValueCollection ();
			var parameters = new System.Collections.Generic.List<object> ();

			if (DoInMemoryCalls) {
				var loggerForInMemory = WebPerformanceLogger.Current;
				var myPerformanceTag = (loggerForInMemory is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid ().ToString () : string.Empty;
				loggerForInMemory.StartMark (myPerformanceTag, "WCF", "Replay.Core.Contracts.DatabaseStorage.IDatabaseStorageManagement.GetDefaultMongoServiceControllerConfiguration()");
				var t = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Storage.MongoServiceControllerConfiguration> ("Replay.Core.Contracts.DatabaseStorage.IDatabaseStorageManagement", "GetDefaultMongoServiceControllerConfiguration", parameters);
				// The continuation closes the mark without delaying the task handed to the caller.
				t.ContinueWith (tk => { loggerForInMemory.EndMark (myPerformanceTag); });
				return t;
			} else {
				var logger = WebPerformanceLogger.Current;
				var myPerformanceTag = (logger is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid ().ToString () : string.Empty;
				logger.StartMark (myPerformanceTag, "WCF", "Replay.Core.Contracts.DatabaseStorage.IDatabaseStorageManagement.GetDefaultMongoServiceControllerConfiguration()");
				// The HTTP request task for the defaults is returned unchanged.
				var task = StartExecuteServiceCall<Replay.Core.Contracts.Storage.MongoServiceControllerConfiguration> (uriTemplate.BindByName (Uri, urlSegments), "GET");
				task.ContinueWith (tk => { logger.EndMark (myPerformanceTag); });
				return task;
			}
		}
		/// <summary>Calls the GetDefaultMongoServiceControllerConfiguration method of the DatabaseStorageManagement service. (only makes sense for HTTP-linked instances of this client)</summary>
		public CachedResponse<Replay.Core.Contracts.Storage.MongoServiceControllerConfiguration> CachedGetDefaultMongoServiceControllerConfiguration (string knownETag) {
			// Cached read of the Mongo defaults, always over HTTP.
			var uriTemplate = new System.UriTemplate ("mongodefaults");
			var urlSegments = new System.Collections.Specialized.NameValueCollection ();
			var parameters = new System.Collections.Generic.List<object> ();

			var logger = WebPerformanceLogger.Current;
			var myPerformanceTag = (logger is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid ().ToString () : string.Empty;
			logger.StartMark (myPerformanceTag, "WCF", "Replay.Core.Contracts.DatabaseStorage.IDatabaseStorageManagement.GetDefaultMongoServiceControllerConfiguration()");
			// The caller's knownETag goes to the request, and the CachedResponse wrapper is
			// returned as is.
			var result = ExecuteServiceCall<Replay.Core.Contracts.Storage.MongoServiceControllerConfiguration> (uriTemplate.BindByName (Uri, urlSegments), "GET", knownETag);
			logger.EndMark (myPerformanceTag);
			return result;
		}
		/// <summary>Calls the GetDefaultMongoServiceControllerConfiguration method of the DatabaseStorageManagement service. (asynchronously and only makes sense for HTTP-linked instances of this client)</summary>
		public System.Threading.Tasks.Task<CachedResponse<Replay.Core.Contracts.Storage.MongoServiceControllerConfiguration>> StartCachedGetDefaultMongoServiceControllerConfiguration (string knownETag) {
			// Async cached read of the Mongo defaults, sharing the path and mark label of the
			// other Mongo-defaults reads.
			var uriTemplate = new System.UriTemplate ("mongodefaults");
			var urlSegments = new System.Collections.Specialized.NameValueCollection ();
			var parameters = new System.Collections.Generic.List<object> ();

			var logger = WebPerformanceLogger.Current;
			var myPerformanceTag = (logger is WebPerformanceLoggerImplementation) ? System.Guid.NewGuid ().ToString () : string.Empty;
			logger.StartMark (myPerformanceTag, "WCF", "Replay.Core.Contracts.DatabaseStorage.IDatabaseStorageManagement.GetDefaultMongoServiceControllerConfiguration()");
			var task = StartExecuteServiceCall<Replay.Core.Contracts.Storage.MongoServiceControllerConfiguration> (uriTemplate.BindByName (Uri, urlSegments), "GET", knownETag);
			// The mark is closed from a continuation after the request finishes in any state, and
			// the request task itself is what the caller awaits.
			task.ContinueWith (tk => { logger.EndMark (myPerformanceTag); });
			return task;
		}
	}
}
