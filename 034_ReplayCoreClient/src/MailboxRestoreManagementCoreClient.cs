/*
 * Forwards each mailbox-restore operation either to an in-process service implementation or over
 * HTTP to routes under a mailboxRestore/ base address, and times every call with the current web
 * performance logger. Each operation builds two forms of its input. A UriTemplate plus a
 * NameValueCollection of encoded placeholder values serves the HTTP path. An ordered list of raw
 * arguments serves the in-memory path, which is selected by DoInMemoryCalls. Plain methods block
 * and return the result, Start-prefixed twins return the task and close the timing mark in a
 * continuation, and Cached-prefixed methods always go over HTTP with a caller-supplied ETag. The
 * base address and flags are fixed at construction and shared by all calls.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading.Tasks;
using WCFClientBase;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Metadata.Exchange;
using Replay.Core.Contracts;
using Replay.Core.Contracts.MailboxRestore;
using Replay.Core.Contracts.MailboxRestore.Restore;
using Replay.Core.Contracts.MailboxRestore.Search;
using Replay.Profiling;

namespace Replay.Core.Client
{
	/// <summary>
	/// Implements IMailboxRestoreManagementCoreClient on top of WCFClientBase.ClientBase. It
	/// declares no fields of its own: the address, the in-memory flag and the timestamp flag all
	/// live on the base, so every method reads the same values the constructor set.
	/// </summary>
	public class MailboxRestoreManagementCoreClient : WCFClientBase.ClientBase, IMailboxRestoreManagementCoreClient
	{
		/// <summary>
		/// Internal, so only code in this assembly can create instances. The given uri is combined
		/// with the relative segment mailboxRestore/ by System.Uri rules. A base path ending in
		/// /core/ yields /core/mailboxRestore/. A base path of /core without the trailing slash has
		/// its last segment replaced and yields /mailboxRestore/. Callers must therefore pass a uri
		/// ending in a slash if they want the segment appended.
		/// </summary>
		internal MailboxRestoreManagementCoreClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
			: base(clientProxy, new Uri(uri, "mailboxRestore/"))
		{
			// Read by every non-Cached method to choose between ExecuteInMemoryServiceCall, which
			// is addressed by contract interface name and method name, and ExecuteServiceCall,
			// which is addressed by bound URL and HTTP verb.
			this.DoInMemoryCalls = doInMemoryCalls;
			this.IncludeTimestampIntoRequest = includeTimestampIntoRequest;
		}

		/// <summary>
		/// Passes this.Uri, the address already extended with mailboxRestore/, rather than the uri
		/// originally handed to the constructor. The reset therefore concerns the same address that
		/// every route below is bound against.
		/// </summary>
		public void ResetConnection()
		{
			base.ResetConnection(this.Uri);
		}

		/// <summary>
		/// Reads the service configuration with a GET on config. It takes no arguments, so the
		/// placeholder collection stays empty and the in-memory call receives an empty argument
		/// list.
		/// </summary>
		public Replay.Core.Contracts.MailboxRestore.MailboxRestoreServiceConfiguration GetConfiguration()
		{
			// A relative template with no placeholders; BindByName appends it to this.Uri and
			// needs no entries in the parameters collection to do so.
			var uriTemplate = new UriTemplate(@"config");
			var parameters = new NameValueCollection();
			var parameterValues = new List<object>();
			// The flag is read on each call rather than once at construction, so the branch always
			// follows the value the base currently holds.
			if (base.DoInMemoryCalls)
			{
				// The logger is fetched from WebPerformanceLogger.Current on each call rather than
				// kept in a field, so the start and end marks go to whichever logger is current at
				// the moment of the call.
				var performanceLogger = WebPerformanceLogger.Current;
				// Only a WebPerformanceLoggerImplementation receives a fresh GUID tag per call.
				// Two overlapping calls to the same operation then carry distinct tags under one
				// label. Any other logger is given an empty tag.
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				// The label names the contract method, not the HTTP route. In-memory and HTTP
				// timings of one operation therefore share a label and differ only in their tags.
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetConfiguration()");
				// In-memory dispatch names the target by the contract interface's full name and
				// the method name as literal strings. Renaming the contract method without
				// updating this string breaks the lookup, since the compiler cannot check it.
				var result = base.ExecuteInMemoryServiceCall<Replay.Core.Contracts.MailboxRestore.MailboxRestoreServiceConfiguration>(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"GetConfiguration", parameterValues);
				// EndMark is reached only when the call returns normally. If the call throws, the
				// exception leaves this method before this line and the mark gets no end.
				performanceLogger.EndMark(tag);
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetConfiguration()");
				// HTTP path: the bound address is this.Uri followed by config, requested with GET.
				// The single type argument gives the type of the value returned.
				var result = base.ExecuteServiceCall<Replay.Core.Contracts.MailboxRestore.MailboxRestoreServiceConfiguration>(uriTemplate.BindByName(this.Uri, parameters), @"GET");
				performanceLogger.EndMark(tag);
				return result;
			}
		}

		/// <summary>
		/// Task-returning twin of GetConfiguration with the same route, label and argument list.
		/// The only difference is that the timing mark is closed by a continuation instead of after
		/// a blocking call.
		/// </summary>
		public Task<Replay.Core.Contracts.MailboxRestore.MailboxRestoreServiceConfiguration> StartGetConfiguration()
		{
			var uriTemplate = new UriTemplate(@"config");
			var parameters = new NameValueCollection();
			var parameterValues = new List<object>();
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetConfiguration()");
				// StartExecuteInMemoryServiceCall takes the same interface name, method name and
				// argument list as the blocking form, but hands back a task rather than the
				// configuration.
				var result = base.StartExecuteInMemoryServiceCall<Replay.Core.Contracts.MailboxRestore.MailboxRestoreServiceConfiguration>(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"GetConfiguration", parameterValues);
				// ContinueWith with no options runs on any completion, including faulted and
				// cancelled, so the mark closes even when the call fails. The original task, not
				// the continuation, is returned, so a caller may see the result before EndMark has
				// run.
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetConfiguration()");
				// HTTP twin of the GET above, started rather than awaited. Any failure surfaces
				// through the returned task instead of being thrown here.
				var result = base.StartExecuteServiceCall<Replay.Core.Contracts.MailboxRestore.MailboxRestoreServiceConfiguration>(uriTemplate.BindByName(this.Uri, parameters), @"GET");
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
		}

		/// <summary>
		/// Conditional read of the configuration. It has no in-memory branch, so it goes over HTTP
		/// even when DoInMemoryCalls is set. knownETag is handed to the base, which returns a
		/// CachedResponse wrapper rather than a bare configuration.
		/// </summary>
		public CachedResponse<Replay.Core.Contracts.MailboxRestore.MailboxRestoreServiceConfiguration> CachedGetConfiguration(string knownETag)
		{
			var uriTemplate = new UriTemplate(@"config");
			var parameters = new NameValueCollection();
			var parameterValues = new List<object>();
			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetConfiguration()");
			// The three-argument GET overload carries knownETag. The two-argument overload used by
			// GetConfiguration sends no ETag, so swapping them changes whether a cached value can
			// be acknowledged.
			var result = base.ExecuteServiceCall<Replay.Core.Contracts.MailboxRestore.MailboxRestoreServiceConfiguration>(uriTemplate.BindByName(this.Uri, parameters), @"GET", knownETag);
			performanceLogger.EndMark(tag);
			return result;
		}

		/// <summary>
		/// Asynchronous form of CachedGetConfiguration. Like it, it always uses HTTP and passes
		/// knownETag; the timing mark closes in a continuation on the returned task.
		/// </summary>
		public Task<CachedResponse<Replay.Core.Contracts.MailboxRestore.MailboxRestoreServiceConfiguration>> StartCachedGetConfiguration(string knownETag)
		{
			var uriTemplate = new UriTemplate(@"config");
			var parameters = new NameValueCollection();
			var parameterValues = new List<object>();
			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetConfiguration()");
			// The task yields CachedResponse<MailboxRestoreServiceConfiguration>, matching the
			// blocking Cached variant, rather than the plain configuration returned by
			// StartGetConfiguration.
			var result = base.StartExecuteServiceCall<Replay.Core.Contracts.MailboxRestore.MailboxRestoreServiceConfiguration>(uriTemplate.BindByName(this.Uri, parameters), @"GET", knownETag);
			result.ContinueWith( t => performanceLogger.EndMark(tag));
			return result;
		}

		/// <summary>
		/// Writes the service configuration with a POST to config, carrying the configuration
		/// object as the request body, and returns nothing. It shares its route with
		/// GetConfiguration, so only the verb separates reading from writing.
		/// </summary>
		public void SetConfiguration(Replay.Core.Contracts.MailboxRestore.MailboxRestoreServiceConfiguration configuration)
		{
			var uriTemplate = new UriTemplate(@"config");
			var parameters = new NameValueCollection();
			var parameterValues = new List<object>();
			// The in-memory call receives the configuration as its only argument. The HTTP call
			// sends the same object as the body, so both paths see one input.
			parameterValues.Add(configuration);
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.SetConfiguration()");
				// Non-generic in-memory overload, because the contract method returns nothing and
				// no value is read back.
				base.ExecuteInMemoryServiceCall(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"SetConfiguration", parameterValues);
				performanceLogger.EndMark(tag);
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.SetConfiguration()");
				// Here the single type argument is the body's type. The call's value is not kept,
				// so SetConfiguration stays void.
				base.ExecuteServiceCall<Replay.Core.Contracts.MailboxRestore.MailboxRestoreServiceConfiguration>(uriTemplate.BindByName(this.Uri, parameters), configuration, @"POST");
				performanceLogger.EndMark(tag);
			}
		}

		/// <summary>
		/// Task-returning twin of SetConfiguration. The returned Task completes when the POST or
		/// the in-memory call does, and carries no configuration back.
		/// </summary>
		public Task StartSetConfiguration(Replay.Core.Contracts.MailboxRestore.MailboxRestoreServiceConfiguration configuration)
		{
			var uriTemplate = new UriTemplate(@"config");
			var parameters = new NameValueCollection();
			var parameterValues = new List<object>();
			parameterValues.Add(configuration);
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.SetConfiguration()");
				var result = base.StartExecuteInMemoryServiceCall(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"SetConfiguration", parameterValues);
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.SetConfiguration()");
				// The started HTTP form with a configuration body. A failed POST is observed
				// through the task, and the continuation below still ends the mark.
				var result = base.StartExecuteServiceCall<Replay.Core.Contracts.MailboxRestore.MailboxRestoreServiceConfiguration>(uriTemplate.BindByName(this.Uri, parameters), configuration, @"POST");
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
		}

		/// <summary>
		/// Asks the service to check a database file path. The path travels inside the URL as one
		/// segment after verifyDatabaseFilePath/, and no body is sent. The method returns void, so
		/// it reports no verdict of its own.
		/// </summary>
		public void VerifyDatabaseFilePath(string databaseFilePath)
		{
			var uriTemplate = new UriTemplate(@"verifyDatabaseFilePath/{databaseFilePath}");
			var parameters = new NameValueCollection();
			parameters.Add(@"databaseFilePath", ParameterEncoder.Encode(databaseFilePath));
			var parameterValues = new List<object>();
			parameterValues.Add(databaseFilePath);
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.VerifyDatabaseFilePath()");
				base.ExecuteInMemoryServiceCall(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"VerifyDatabaseFilePath", parameterValues);
				performanceLogger.EndMark(tag);
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.VerifyDatabaseFilePath()");
				// POST with no body: the only input is the encoded path bound into the address, so
				// the bodiless overload is used.
				base.ExecuteServiceCall(uriTemplate.BindByName(this.Uri, parameters), @"POST");
				performanceLogger.EndMark(tag);
			}
		}

		/// <summary>
		/// Task-returning twin of VerifyDatabaseFilePath, with the same encoded path segment, the
		/// same bodiless POST and the same label.
		/// </summary>
		public Task StartVerifyDatabaseFilePath(string databaseFilePath)
		{
			var uriTemplate = new UriTemplate(@"verifyDatabaseFilePath/{databaseFilePath}");
			var parameters = new NameValueCollection();
			parameters.Add(@"databaseFilePath", ParameterEncoder.Encode(databaseFilePath));
			var parameterValues = new List<object>();
			parameterValues.Add(databaseFilePath);
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.VerifyDatabaseFilePath()");
				// The started in-memory call receives the raw path as its single argument, exactly
				// as the blocking form does.
				var result = base.StartExecuteInMemoryServiceCall(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"VerifyDatabaseFilePath", parameterValues);
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.VerifyDatabaseFilePath()");
				var result = base.StartExecuteServiceCall(uriTemplate.BindByName(this.Uri, parameters), @"POST");
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
		}

		/// <summary>
		/// Like VerifyDatabaseFilePath but for a logs path, and it returns the service's bool
		/// verdict instead of nothing. The path is bound into the logsPath segment of
		/// verifyDatabaseLogsPath/{logsPath}.
		/// </summary>
		public bool VerifyDatabaseLogsPath(string logsPath)
		{
			var uriTemplate = new UriTemplate(@"verifyDatabaseLogsPath/{logsPath}");
			var parameters = new NameValueCollection();
			// Key logsPath must match {logsPath} in the template. Renaming the placeholder without
			// renaming this key makes BindByName fail before any request is sent.
			parameters.Add(@"logsPath", ParameterEncoder.Encode(logsPath));
			var parameterValues = new List<object>();
			parameterValues.Add(logsPath);
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.VerifyDatabaseLogsPath()");
				// The generic bool overload reads the contract method's return value back from the
				// in-memory call.
				var result = base.ExecuteInMemoryServiceCall<bool>(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"VerifyDatabaseLogsPath", parameterValues);
				performanceLogger.EndMark(tag);
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.VerifyDatabaseLogsPath()");
				// A bool comes back from a POST that carries no body, because the only input is
				// already in the address.
				var result = base.ExecuteServiceCall<bool>(uriTemplate.BindByName(this.Uri, parameters), @"POST");
				performanceLogger.EndMark(tag);
				return result;
			}
		}

		/// <summary>
		/// Task&lt;bool&gt; twin of VerifyDatabaseLogsPath. The bool is available from the returned
		/// task once it completes, while EndMark runs in a separate continuation.
		/// </summary>
		public Task<bool> StartVerifyDatabaseLogsPath(string logsPath)
		{
			var uriTemplate = new UriTemplate(@"verifyDatabaseLogsPath/{logsPath}");
			var parameters = new NameValueCollection();
			parameters.Add(@"logsPath", ParameterEncoder.Encode(logsPath));
			var parameterValues = new List<object>();
			parameterValues.Add(logsPath);
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.VerifyDatabaseLogsPath()");
				// The in-memory task is typed bool, so awaiting it yields the same value the
				// blocking form returns.
				var result = base.StartExecuteInMemoryServiceCall<bool>(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"VerifyDatabaseLogsPath", parameterValues);
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.VerifyDatabaseLogsPath()");
				var result = base.StartExecuteServiceCall<bool>(uriTemplate.BindByName(this.Uri, parameters), @"POST");
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
		}

		/// <summary>
		/// Same shape as VerifyDatabaseLogsPath for a system path. The value is encoded into the
		/// systemPath segment of verifyDatabaseSystemPath/{systemPath}, sent as a bodiless POST,
		/// and a bool answer comes back.
		/// </summary>
		public bool VerifyDatabaseSystemPath(string systemPath)
		{
			var uriTemplate = new UriTemplate(@"verifyDatabaseSystemPath/{systemPath}");
			var parameters = new NameValueCollection();
			parameters.Add(@"systemPath", ParameterEncoder.Encode(systemPath));
			var parameterValues = new List<object>();
			parameterValues.Add(systemPath);
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.VerifyDatabaseSystemPath()");
				var result = base.ExecuteInMemoryServiceCall<bool>(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"VerifyDatabaseSystemPath", parameterValues);
				performanceLogger.EndMark(tag);
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.VerifyDatabaseSystemPath()");
				// POST overload with a bool result and no body; the encoded system path in the
				// address is the only input the service receives.
				var result = base.ExecuteServiceCall<bool>(uriTemplate.BindByName(this.Uri, parameters), @"POST");
				performanceLogger.EndMark(tag);
				return result;
			}
		}

		/// <summary>
		/// Task-returning twin of VerifyDatabaseSystemPath. It keeps the same route, encoding and
		/// label and differs only in how completion is reported.
		/// </summary>
		public Task<bool> StartVerifyDatabaseSystemPath(string systemPath)
		{
			var uriTemplate = new UriTemplate(@"verifyDatabaseSystemPath/{systemPath}");
			var parameters = new NameValueCollection();
			parameters.Add(@"systemPath", ParameterEncoder.Encode(systemPath));
			var parameterValues = new List<object>();
			parameterValues.Add(systemPath);
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.VerifyDatabaseSystemPath()");
				var result = base.StartExecuteInMemoryServiceCall<bool>(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"VerifyDatabaseSystemPath", parameterValues);
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.VerifyDatabaseSystemPath()");
				// Started HTTP form; as in the other Start methods, the task is returned at once
				// and the mark closes when it finishes.
				var result = base.StartExecuteServiceCall<bool>(uriTemplate.BindByName(this.Uri, parameters), @"POST");
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
		}

		/// <summary>
		/// Opens an Exchange database described by an OpenExchangeDatabaseRequest and returns a
		/// Guid produced by the service. The request goes as the POST body to openDatabase, so the
		/// address has no placeholders.
		/// </summary>
		public Guid OpenDatabase(Replay.Core.Contracts.MailboxRestore.OpenExchangeDatabaseRequest request)
		{
			var uriTemplate = new UriTemplate(@"openDatabase");
			var parameters = new NameValueCollection();
			var parameterValues = new List<object>();
			// The whole request object is the single argument on both paths: a list entry in
			// memory and the body over HTTP.
			parameterValues.Add(request);
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.OpenDatabase()");
				var result = base.ExecuteInMemoryServiceCall<Guid>(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"OpenDatabase", parameterValues);
				performanceLogger.EndMark(tag);
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.OpenDatabase()");
				// Two type arguments: Guid is the response type and OpenExchangeDatabaseRequest is
				// the body type. Here the order is response first, then body.
				var result = base.ExecuteServiceCall<Guid, Replay.Core.Contracts.MailboxRestore.OpenExchangeDatabaseRequest>(uriTemplate.BindByName(this.Uri, parameters), request, @"POST");
				performanceLogger.EndMark(tag);
				return result;
			}
		}

		/// <summary>
		/// Task&lt;Guid&gt; twin of OpenDatabase, with the same request body, route and label.
		/// </summary>
		public Task<Guid> StartOpenDatabase(Replay.Core.Contracts.MailboxRestore.OpenExchangeDatabaseRequest request)
		{
			var uriTemplate = new UriTemplate(@"openDatabase");
			var parameters = new NameValueCollection();
			var parameterValues = new List<object>();
			parameterValues.Add(request);
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.OpenDatabase()");
				var result = base.StartExecuteInMemoryServiceCall<Guid>(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"OpenDatabase", parameterValues);
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.OpenDatabase()");
				// Started HTTP form with the same response and body type arguments as the blocking
				// version.
				var result = base.StartExecuteServiceCall<Guid, Replay.Core.Contracts.MailboxRestore.OpenExchangeDatabaseRequest>(uriTemplate.BindByName(this.Uri, parameters), request, @"POST");
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
		}

		/// <summary>
		/// Lists the currently open databases with a GET and no arguments, returning an
		/// MrDatabaseCollection.
		/// </summary>
		public Replay.Core.Contracts.MailboxRestore.MrDatabaseCollection GetOpenDatabases()
		{
			// The route literal is openedDatabases, which differs from both the method name and
			// openDatabase, the singular POST route used by OpenDatabase. The two must not be
			// confused when routes are changed.
			var uriTemplate = new UriTemplate(@"openedDatabases");
			var parameters = new NameValueCollection();
			var parameterValues = new List<object>();
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetOpenDatabases()");
				var result = base.ExecuteInMemoryServiceCall<Replay.Core.Contracts.MailboxRestore.MrDatabaseCollection>(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"GetOpenDatabases", parameterValues);
				performanceLogger.EndMark(tag);
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetOpenDatabases()");
				// Plain GET returning MrDatabaseCollection; no ETag is sent, unlike
				// CachedGetOpenDatabases.
				var result = base.ExecuteServiceCall<Replay.Core.Contracts.MailboxRestore.MrDatabaseCollection>(uriTemplate.BindByName(this.Uri, parameters), @"GET");
				performanceLogger.EndMark(tag);
				return result;
			}
		}

		/// <summary>
		/// Task-returning twin of GetOpenDatabases. It has the same empty argument list and the
		/// same openedDatabases route.
		/// </summary>
		public Task<Replay.Core.Contracts.MailboxRestore.MrDatabaseCollection> StartGetOpenDatabases()
		{
			var uriTemplate = new UriTemplate(@"openedDatabases");
			var parameters = new NameValueCollection();
			var parameterValues = new List<object>();
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetOpenDatabases()");
				var result = base.StartExecuteInMemoryServiceCall<Replay.Core.Contracts.MailboxRestore.MrDatabaseCollection>(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"GetOpenDatabases", parameterValues);
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetOpenDatabases()");
				var result = base.StartExecuteServiceCall<Replay.Core.Contracts.MailboxRestore.MrDatabaseCollection>(uriTemplate.BindByName(this.Uri, parameters), @"GET");
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
		}

		/// <summary>
		/// Conditional form of GetOpenDatabases. It always uses HTTP regardless of DoInMemoryCalls
		/// and passes knownETag through the three-argument GET overload.
		/// </summary>
		public CachedResponse<Replay.Core.Contracts.MailboxRestore.MrDatabaseCollection> CachedGetOpenDatabases(string knownETag)
		{
			var uriTemplate = new UriTemplate(@"openedDatabases");
			var parameters = new NameValueCollection();
			var parameterValues = new List<object>();
			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetOpenDatabases()");
			// The response is wrapped in CachedResponse<MrDatabaseCollection>, so callers read the
			// collection through that wrapper rather than directly.
			var result = base.ExecuteServiceCall<Replay.Core.Contracts.MailboxRestore.MrDatabaseCollection>(uriTemplate.BindByName(this.Uri, parameters), @"GET", knownETag);
			performanceLogger.EndMark(tag);
			return result;
		}

		/// <summary>
		/// Asynchronous Cached form for the open-database list. It has no in-memory branch, and the
		/// mark closes in a continuation.
		/// </summary>
		public Task<CachedResponse<Replay.Core.Contracts.MailboxRestore.MrDatabaseCollection>> StartCachedGetOpenDatabases(string knownETag)
		{
			var uriTemplate = new UriTemplate(@"openedDatabases");
			var parameters = new NameValueCollection();
			var parameterValues = new List<object>();
			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetOpenDatabases()");
			var result = base.StartExecuteServiceCall<Replay.Core.Contracts.MailboxRestore.MrDatabaseCollection>(uriTemplate.BindByName(this.Uri, parameters), @"GET", knownETag);
			result.ContinueWith( t => performanceLogger.EndMark(tag));
			return result;
		}

		/// <summary>
		/// Closes the database named by databaseId. The id is bound into the path
		/// closeDatabase/{databaseId}, and the request is a POST with no body.
		/// </summary>
		public void CloseDatabase(string databaseId)
		{
			var uriTemplate = new UriTemplate(@"closeDatabase/{databaseId}");
			var parameters = new NameValueCollection();
			parameters.Add(@"databaseId", ParameterEncoder.Encode(databaseId));
			var parameterValues = new List<object>();
			parameterValues.Add(databaseId);
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.CloseDatabase()");
				base.ExecuteInMemoryServiceCall(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"CloseDatabase", parameterValues);
				performanceLogger.EndMark(tag);
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.CloseDatabase()");
				// Bodiless POST overload, because everything the service needs is in the bound
				// address.
				base.ExecuteServiceCall(uriTemplate.BindByName(this.Uri, parameters), @"POST");
				performanceLogger.EndMark(tag);
			}
		}

		/// <summary>
		/// Task-returning twin of CloseDatabase. The returned Task carries no value, and failures
		/// surface through it.
		/// </summary>
		public Task StartCloseDatabase(string databaseId)
		{
			var uriTemplate = new UriTemplate(@"closeDatabase/{databaseId}");
			var parameters = new NameValueCollection();
			parameters.Add(@"databaseId", ParameterEncoder.Encode(databaseId));
			var parameterValues = new List<object>();
			parameterValues.Add(databaseId);
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.CloseDatabase()");
				// Non-generic started in-memory call, since CloseDatabase returns nothing.
				var result = base.StartExecuteInMemoryServiceCall(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"CloseDatabase", parameterValues);
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.CloseDatabase()");
				var result = base.StartExecuteServiceCall(uriTemplate.BindByName(this.Uri, parameters), @"POST");
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
		}

		/// <summary>
		/// Fetches the mailboxes of one database with a GET on mailboxes/{databaseId} and returns
		/// an MrMailboxCollection.
		/// </summary>
		public Replay.Core.Contracts.MailboxRestore.MrMailboxCollection GetMailboxes(string databaseId)
		{
			var uriTemplate = new UriTemplate(@"mailboxes/{databaseId}");
			var parameters = new NameValueCollection();
			// The databaseId key fills the {databaseId} path placeholder; without it BindByName
			// cannot produce the address.
			parameters.Add(@"databaseId", ParameterEncoder.Encode(databaseId));
			var parameterValues = new List<object>();
			parameterValues.Add(databaseId);
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetMailboxes()");
				var result = base.ExecuteInMemoryServiceCall<Replay.Core.Contracts.MailboxRestore.MrMailboxCollection>(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"GetMailboxes", parameterValues);
				performanceLogger.EndMark(tag);
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetMailboxes()");
				// GET with no body; the database id is carried only in the address.
				var result = base.ExecuteServiceCall<Replay.Core.Contracts.MailboxRestore.MrMailboxCollection>(uriTemplate.BindByName(this.Uri, parameters), @"GET");
				performanceLogger.EndMark(tag);
				return result;
			}
		}

		/// <summary>
		/// Task-returning twin of GetMailboxes, with the same encoded path segment.
		/// </summary>
		public Task<Replay.Core.Contracts.MailboxRestore.MrMailboxCollection> StartGetMailboxes(string databaseId)
		{
			var uriTemplate = new UriTemplate(@"mailboxes/{databaseId}");
			var parameters = new NameValueCollection();
			parameters.Add(@"databaseId", ParameterEncoder.Encode(databaseId));
			var parameterValues = new List<object>();
			parameterValues.Add(databaseId);
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetMailboxes()");
				var result = base.StartExecuteInMemoryServiceCall<Replay.Core.Contracts.MailboxRestore.MrMailboxCollection>(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"GetMailboxes", parameterValues);
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetMailboxes()");
				var result = base.StartExecuteServiceCall<Replay.Core.Contracts.MailboxRestore.MrMailboxCollection>(uriTemplate.BindByName(this.Uri, parameters), @"GET");
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
		}

		/// <summary>
		/// Conditional form of GetMailboxes with no in-memory branch. databaseId is still bound
		/// into the path exactly as in the other variants, and knownETag is passed alongside it.
		/// </summary>
		public CachedResponse<Replay.Core.Contracts.MailboxRestore.MrMailboxCollection> CachedGetMailboxes(string databaseId, string knownETag)
		{
			var uriTemplate = new UriTemplate(@"mailboxes/{databaseId}");
			var parameters = new NameValueCollection();
			parameters.Add(@"databaseId", ParameterEncoder.Encode(databaseId));
			var parameterValues = new List<object>();
			parameterValues.Add(databaseId);
			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetMailboxes()");
			// The three-argument GET overload carries knownETag for the address built from this
			// databaseId.
			var result = base.ExecuteServiceCall<Replay.Core.Contracts.MailboxRestore.MrMailboxCollection>(uriTemplate.BindByName(this.Uri, parameters), @"GET", knownETag);
			performanceLogger.EndMark(tag);
			return result;
		}

		/// <summary>
		/// Asynchronous Cached form of GetMailboxes. The task yields a
		/// CachedResponse&lt;MrMailboxCollection&gt;.
		/// </summary>
		public Task<CachedResponse<Replay.Core.Contracts.MailboxRestore.MrMailboxCollection>> StartCachedGetMailboxes(string databaseId, string knownETag)
		{
			var uriTemplate = new UriTemplate(@"mailboxes/{databaseId}");
			var parameters = new NameValueCollection();
			parameters.Add(@"databaseId", ParameterEncoder.Encode(databaseId));
			var parameterValues = new List<object>();
			parameterValues.Add(databaseId);
			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetMailboxes()");
			var result = base.StartExecuteServiceCall<Replay.Core.Contracts.MailboxRestore.MrMailboxCollection>(uriTemplate.BindByName(this.Uri, parameters), @"GET", knownETag);
			result.ContinueWith( t => performanceLogger.EndMark(tag));
			return result;
		}

		/// <summary>
		/// Fetches folders described by a GetFoldersRequest, sent as the POST body to folders.
		/// Every input is inside the request object, so the address has no placeholders.
		/// </summary>
		public Replay.Core.Contracts.MailboxRestore.MrFolderCollection GetFolders(Replay.Core.Contracts.MailboxRestore.GetFoldersRequest request)
		{
			var uriTemplate = new UriTemplate(@"folders");
			var parameters = new NameValueCollection();
			var parameterValues = new List<object>();
			parameterValues.Add(request);
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetFolders()");
				var result = base.ExecuteInMemoryServiceCall<Replay.Core.Contracts.MailboxRestore.MrFolderCollection>(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"GetFolders", parameterValues);
				performanceLogger.EndMark(tag);
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetFolders()");
				// Response type MrFolderCollection comes first and body type GetFoldersRequest
				// second.
				var result = base.ExecuteServiceCall<Replay.Core.Contracts.MailboxRestore.MrFolderCollection, Replay.Core.Contracts.MailboxRestore.GetFoldersRequest>(uriTemplate.BindByName(this.Uri, parameters), request, @"POST");
				performanceLogger.EndMark(tag);
				return result;
			}
		}

		/// <summary>
		/// Task-returning twin of GetFolders, with the same request body and route.
		/// </summary>
		public Task<Replay.Core.Contracts.MailboxRestore.MrFolderCollection> StartGetFolders(Replay.Core.Contracts.MailboxRestore.GetFoldersRequest request)
		{
			var uriTemplate = new UriTemplate(@"folders");
			var parameters = new NameValueCollection();
			var parameterValues = new List<object>();
			parameterValues.Add(request);
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetFolders()");
				var result = base.StartExecuteInMemoryServiceCall<Replay.Core.Contracts.MailboxRestore.MrFolderCollection>(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"GetFolders", parameterValues);
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetFolders()");
				var result = base.StartExecuteServiceCall<Replay.Core.Contracts.MailboxRestore.MrFolderCollection, Replay.Core.Contracts.MailboxRestore.GetFoldersRequest>(uriTemplate.BindByName(this.Uri, parameters), request, @"POST");
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
		}

		/// <summary>
		/// Fetches one page of folder items. max and page are strings placed in the query string,
		/// and the filter goes as the POST body. With max 50 and page 2 the bound address ends in
		/// folderItems/paged?max=50&amp;page=2, each value passed through ParameterEncoder.Encode.
		/// No numeric check is made here.
		/// </summary>
		public Replay.Core.Contracts.MailboxRestore.GetFolderItemsResponse GetFilteredMrFolderItemsByPage(string max, string page, Replay.Core.Contracts.MailboxRestore.MrFolderItemFilter filter)
		{
			// Query placeholders in a UriTemplate are bound by name just like path segments, so
			// both max and page must be present in the parameters collection.
			var uriTemplate = new UriTemplate(@"folderItems/paged?max={max}&page={page}");
			var parameters = new NameValueCollection();
			parameters.Add(@"max", ParameterEncoder.Encode(max));
			parameters.Add(@"page", ParameterEncoder.Encode(page));
			var parameterValues = new List<object>();
			parameterValues.Add(max);
			parameterValues.Add(page);
			// In-memory argument order is max, page, filter, matching the method signature.
			// Reordering these Add calls would change which contract parameter receives which
			// value.
			parameterValues.Add(filter);
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetFilteredMrFolderItemsByPage()");
				var result = base.ExecuteInMemoryServiceCall<Replay.Core.Contracts.MailboxRestore.GetFolderItemsResponse>(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"GetFilteredMrFolderItemsByPage", parameterValues);
				performanceLogger.EndMark(tag);
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetFilteredMrFolderItemsByPage()");
				// Only the filter travels in the body. max and page reach the service solely
				// through the bound query string.
				var result = base.ExecuteServiceCall<Replay.Core.Contracts.MailboxRestore.GetFolderItemsResponse, Replay.Core.Contracts.MailboxRestore.MrFolderItemFilter>(uriTemplate.BindByName(this.Uri, parameters), filter, @"POST");
				performanceLogger.EndMark(tag);
				return result;
			}
		}

		/// <summary>
		/// Task-returning twin of GetFilteredMrFolderItemsByPage, with the same query binding and
		/// filter body.
		/// </summary>
		public Task<Replay.Core.Contracts.MailboxRestore.GetFolderItemsResponse> StartGetFilteredMrFolderItemsByPage(string max, string page, Replay.Core.Contracts.MailboxRestore.MrFolderItemFilter filter)
		{
			var uriTemplate = new UriTemplate(@"folderItems/paged?max={max}&page={page}");
			var parameters = new NameValueCollection();
			parameters.Add(@"max", ParameterEncoder.Encode(max));
			parameters.Add(@"page", ParameterEncoder.Encode(page));
			var parameterValues = new List<object>();
			parameterValues.Add(max);
			parameterValues.Add(page);
			parameterValues.Add(filter);
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetFilteredMrFolderItemsByPage()");
				// The in-memory task receives all three values in the same order as the blocking
				// form.
				var result = base.StartExecuteInMemoryServiceCall<Replay.Core.Contracts.MailboxRestore.GetFolderItemsResponse>(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"GetFilteredMrFolderItemsByPage", parameterValues);
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetFilteredMrFolderItemsByPage()");
				var result = base.StartExecuteServiceCall<Replay.Core.Contracts.MailboxRestore.GetFolderItemsResponse, Replay.Core.Contracts.MailboxRestore.MrFolderItemFilter>(uriTemplate.BindByName(this.Uri, parameters), filter, @"POST");
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
		}

		/// <summary>
		/// Sends an OpenExchangeDatabaseRequest as the POST body to getExchangeVersion and returns
		/// an ExchangeServerVersion. This is the same request type that OpenDatabase takes.
		/// </summary>
		public ExchangeServerVersion GetExchangeVersion(Replay.Core.Contracts.MailboxRestore.OpenExchangeDatabaseRequest request)
		{
			var uriTemplate = new UriTemplate(@"getExchangeVersion");
			var parameters = new NameValueCollection();
			var parameterValues = new List<object>();
			parameterValues.Add(request);
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetExchangeVersion()");
				var result = base.ExecuteInMemoryServiceCall<ExchangeServerVersion>(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"GetExchangeVersion", parameterValues);
				performanceLogger.EndMark(tag);
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetExchangeVersion()");
				// Response type ExchangeServerVersion and body type OpenExchangeDatabaseRequest;
				// the address has no placeholders.
				var result = base.ExecuteServiceCall<ExchangeServerVersion, Replay.Core.Contracts.MailboxRestore.OpenExchangeDatabaseRequest>(uriTemplate.BindByName(this.Uri, parameters), request, @"POST");
				performanceLogger.EndMark(tag);
				return result;
			}
		}

		/// <summary>
		/// Task-returning twin of GetExchangeVersion.
		/// </summary>
		public Task<ExchangeServerVersion> StartGetExchangeVersion(Replay.Core.Contracts.MailboxRestore.OpenExchangeDatabaseRequest request)
		{
			var uriTemplate = new UriTemplate(@"getExchangeVersion");
			var parameters = new NameValueCollection();
			var parameterValues = new List<object>();
			parameterValues.Add(request);
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetExchangeVersion()");
				var result = base.StartExecuteInMemoryServiceCall<ExchangeServerVersion>(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"GetExchangeVersion", parameterValues);
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetExchangeVersion()");
				var result = base.StartExecuteServiceCall<ExchangeServerVersion, Replay.Core.Contracts.MailboxRestore.OpenExchangeDatabaseRequest>(uriTemplate.BindByName(this.Uri, parameters), request, @"POST");
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
		}

		/// <summary>
		/// Sends an ExchangeServerVersion as the POST body to verifyExchangeDlls and returns
		/// nothing.
		/// </summary>
		public void VerifyExchangeDlls(ExchangeServerVersion version)
		{
			var uriTemplate = new UriTemplate(@"verifyExchangeDlls");
			var parameters = new NameValueCollection();
			var parameterValues = new List<object>();
			parameterValues.Add(version);
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.VerifyExchangeDlls()");
				base.ExecuteInMemoryServiceCall(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"VerifyExchangeDlls", parameterValues);
				performanceLogger.EndMark(tag);
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.VerifyExchangeDlls()");
				// Here the single type argument names the body type ExchangeServerVersion; the
				// call's value is not kept.
				base.ExecuteServiceCall<ExchangeServerVersion>(uriTemplate.BindByName(this.Uri, parameters), version, @"POST");
				performanceLogger.EndMark(tag);
			}
		}

		/// <summary>
		/// Task-returning twin of VerifyExchangeDlls. The returned Task carries no value.
		/// </summary>
		public Task StartVerifyExchangeDlls(ExchangeServerVersion version)
		{
			var uriTemplate = new UriTemplate(@"verifyExchangeDlls");
			var parameters = new NameValueCollection();
			var parameterValues = new List<object>();
			parameterValues.Add(version);
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.VerifyExchangeDlls()");
				var result = base.StartExecuteInMemoryServiceCall(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"VerifyExchangeDlls", parameterValues);
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.VerifyExchangeDlls()");
				var result = base.StartExecuteServiceCall<ExchangeServerVersion>(uriTemplate.BindByName(this.Uri, parameters), version, @"POST");
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
		}

		/// <summary>
		/// Sends an ExchangeServerVersion as the POST body to getRequiredExchangeDlls and returns
		/// an ExchangeDllCollection.
		/// </summary>
		public Replay.Core.Contracts.MailboxRestore.ExchangeDllCollection GetRequiredExchangeDlls(ExchangeServerVersion version)
		{
			var uriTemplate = new UriTemplate(@"getRequiredExchangeDlls");
			var parameters = new NameValueCollection();
			var parameterValues = new List<object>();
			parameterValues.Add(version);
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetRequiredExchangeDlls()");
				var result = base.ExecuteInMemoryServiceCall<Replay.Core.Contracts.MailboxRestore.ExchangeDllCollection>(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"GetRequiredExchangeDlls", parameterValues);
				performanceLogger.EndMark(tag);
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetRequiredExchangeDlls()");
				// Two type arguments: ExchangeDllCollection is returned and ExchangeServerVersion
				// is sent as the body.
				var result = base.ExecuteServiceCall<Replay.Core.Contracts.MailboxRestore.ExchangeDllCollection, ExchangeServerVersion>(uriTemplate.BindByName(this.Uri, parameters), version, @"POST");
				performanceLogger.EndMark(tag);
				return result;
			}
		}

		/// <summary>
		/// Task-returning twin of GetRequiredExchangeDlls.
		/// </summary>
		public Task<Replay.Core.Contracts.MailboxRestore.ExchangeDllCollection> StartGetRequiredExchangeDlls(ExchangeServerVersion version)
		{
			var uriTemplate = new UriTemplate(@"getRequiredExchangeDlls");
			var parameters = new NameValueCollection();
			var parameterValues = new List<object>();
			parameterValues.Add(version);
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetRequiredExchangeDlls()");
				var result = base.StartExecuteInMemoryServiceCall<Replay.Core.Contracts.MailboxRestore.ExchangeDllCollection>(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"GetRequiredExchangeDlls", parameterValues);
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetRequiredExchangeDlls()");
				var result = base.StartExecuteServiceCall<Replay.Core.Contracts.MailboxRestore.ExchangeDllCollection, ExchangeServerVersion>(uriTemplate.BindByName(this.Uri, parameters), version, @"POST");
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
		}

		/// <summary>
		/// Returns the same ExchangeDllCollection type as GetRequiredExchangeDlls, but its input is
		/// a GetRequiredDllsInfoRequest body posted to getRequiredDllsInfo.
		/// </summary>
		public Replay.Core.Contracts.MailboxRestore.ExchangeDllCollection GetRequiredDllsInfo(Replay.Core.Contracts.MailboxRestore.GetRequiredDllsInfoRequest request)
		{
			var uriTemplate = new UriTemplate(@"getRequiredDllsInfo");
			var parameters = new NameValueCollection();
			var parameterValues = new List<object>();
			parameterValues.Add(request);
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetRequiredDllsInfo()");
				var result = base.ExecuteInMemoryServiceCall<Replay.Core.Contracts.MailboxRestore.ExchangeDllCollection>(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"GetRequiredDllsInfo", parameterValues);
				performanceLogger.EndMark(tag);
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetRequiredDllsInfo()");
				// Response ExchangeDllCollection and body GetRequiredDllsInfoRequest, bound to an
				// address with no placeholders.
				var result = base.ExecuteServiceCall<Replay.Core.Contracts.MailboxRestore.ExchangeDllCollection, Replay.Core.Contracts.MailboxRestore.GetRequiredDllsInfoRequest>(uriTemplate.BindByName(this.Uri, parameters), request, @"POST");
				performanceLogger.EndMark(tag);
				return result;
			}
		}

		/// <summary>
		/// Task-returning twin of GetRequiredDllsInfo.
		/// </summary>
		public Task<Replay.Core.Contracts.MailboxRestore.ExchangeDllCollection> StartGetRequiredDllsInfo(Replay.Core.Contracts.MailboxRestore.GetRequiredDllsInfoRequest request)
		{
			var uriTemplate = new UriTemplate(@"getRequiredDllsInfo");
			var parameters = new NameValueCollection();
			var parameterValues = new List<object>();
			parameterValues.Add(request);
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetRequiredDllsInfo()");
				var result = base.StartExecuteInMemoryServiceCall<Replay.Core.Contracts.MailboxRestore.ExchangeDllCollection>(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"GetRequiredDllsInfo", parameterValues);
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetRequiredDllsInfo()");
				var result = base.StartExecuteServiceCall<Replay.Core.Contracts.MailboxRestore.ExchangeDllCollection, Replay.Core.Contracts.MailboxRestore.GetRequiredDllsInfoRequest>(uriTemplate.BindByName(this.Uri, parameters), request, @"POST");
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
		}

		/// <summary>
		/// Posts a CopyRequiredDllsRequest to copyRequiredDlls and returns nothing.
		/// </summary>
		public void CopyRequiredDlls(Replay.Core.Contracts.MailboxRestore.CopyRequiredDllsRequest request)
		{
			var uriTemplate = new UriTemplate(@"copyRequiredDlls");
			var parameters = new NameValueCollection();
			var parameterValues = new List<object>();
			parameterValues.Add(request);
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.CopyRequiredDlls()");
				base.ExecuteInMemoryServiceCall(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"CopyRequiredDlls", parameterValues);
				performanceLogger.EndMark(tag);
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.CopyRequiredDlls()");
				// The single type argument is the body type; there is no response value to read.
				base.ExecuteServiceCall<Replay.Core.Contracts.MailboxRestore.CopyRequiredDllsRequest>(uriTemplate.BindByName(this.Uri, parameters), request, @"POST");
				performanceLogger.EndMark(tag);
			}
		}

		/// <summary>
		/// Task-returning twin of CopyRequiredDlls. Completion or failure is reported only through
		/// the returned Task.
		/// </summary>
		public Task StartCopyRequiredDlls(Replay.Core.Contracts.MailboxRestore.CopyRequiredDllsRequest request)
		{
			var uriTemplate = new UriTemplate(@"copyRequiredDlls");
			var parameters = new NameValueCollection();
			var parameterValues = new List<object>();
			parameterValues.Add(request);
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.CopyRequiredDlls()");
				var result = base.StartExecuteInMemoryServiceCall(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"CopyRequiredDlls", parameterValues);
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.CopyRequiredDlls()");
				var result = base.StartExecuteServiceCall<Replay.Core.Contracts.MailboxRestore.CopyRequiredDllsRequest>(uriTemplate.BindByName(this.Uri, parameters), request, @"POST");
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
		}

		/// <summary>
		/// Takes the Exchange version as a plain string rather than an ExchangeServerVersion, sends
		/// it as the POST body instead of in the address, and returns an ExchangeDllFileCollection.
		/// </summary>
		public Replay.Core.Contracts.MailboxRestore.ExchangeDllFileCollection DownloadRequiredDlls(string exchangeVersion)
		{
			var uriTemplate = new UriTemplate(@"downloadRequiredDlls");
			var parameters = new NameValueCollection();
			var parameterValues = new List<object>();
			parameterValues.Add(exchangeVersion);
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.DownloadRequiredDlls()");
				var result = base.ExecuteInMemoryServiceCall<Replay.Core.Contracts.MailboxRestore.ExchangeDllFileCollection>(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"DownloadRequiredDlls", parameterValues);
				performanceLogger.EndMark(tag);
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.DownloadRequiredDlls()");
				// Type arguments are the response ExchangeDllFileCollection and the body type
				// string, so the version text itself forms the request body.
				var result = base.ExecuteServiceCall<Replay.Core.Contracts.MailboxRestore.ExchangeDllFileCollection, string>(uriTemplate.BindByName(this.Uri, parameters), exchangeVersion, @"POST");
				performanceLogger.EndMark(tag);
				return result;
			}
		}

		/// <summary>
		/// Task-returning twin of DownloadRequiredDlls, with the same string body.
		/// </summary>
		public Task<Replay.Core.Contracts.MailboxRestore.ExchangeDllFileCollection> StartDownloadRequiredDlls(string exchangeVersion)
		{
			var uriTemplate = new UriTemplate(@"downloadRequiredDlls");
			var parameters = new NameValueCollection();
			var parameterValues = new List<object>();
			parameterValues.Add(exchangeVersion);
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.DownloadRequiredDlls()");
				var result = base.StartExecuteInMemoryServiceCall<Replay.Core.Contracts.MailboxRestore.ExchangeDllFileCollection>(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"DownloadRequiredDlls", parameterValues);
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.DownloadRequiredDlls()");
				var result = base.StartExecuteServiceCall<Replay.Core.Contracts.MailboxRestore.ExchangeDllFileCollection, string>(uriTemplate.BindByName(this.Uri, parameters), exchangeVersion, @"POST");
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
		}

		/// <summary>
		/// Starts a search job from an MrSearchJobRequest and returns a Guid from the service.
		/// Despite its name this is the blocking form; its task-returning twin is StartStartSearch.
		/// </summary>
		public Guid StartSearch(Replay.Core.Contracts.MailboxRestore.Search.MrSearchJobRequest request)
		{
			var uriTemplate = new UriTemplate(@"startSearch");
			var parameters = new NameValueCollection();
			var parameterValues = new List<object>();
			parameterValues.Add(request);
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.StartSearch()");
				var result = base.ExecuteInMemoryServiceCall<Guid>(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"StartSearch", parameterValues);
				performanceLogger.EndMark(tag);
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.StartSearch()");
				// Response Guid and body MrSearchJobRequest, posted to startSearch with no
				// placeholders.
				var result = base.ExecuteServiceCall<Guid, Replay.Core.Contracts.MailboxRestore.Search.MrSearchJobRequest>(uriTemplate.BindByName(this.Uri, parameters), request, @"POST");
				performanceLogger.EndMark(tag);
				return result;
			}
		}

		/// <summary>
		/// The outer Start prefix marks the task-returning variant of StartSearch, following the
		/// same naming rule as every other pair in this class.
		/// </summary>
		public Task<Guid> StartStartSearch(Replay.Core.Contracts.MailboxRestore.Search.MrSearchJobRequest request)
		{
			var uriTemplate = new UriTemplate(@"startSearch");
			var parameters = new NameValueCollection();
			var parameterValues = new List<object>();
			parameterValues.Add(request);
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.StartSearch()");
				var result = base.StartExecuteInMemoryServiceCall<Guid>(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"StartSearch", parameterValues);
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.StartSearch()");
				// Started HTTP form; the Guid is available from the task, and the mark ends in the
				// continuation.
				var result = base.StartExecuteServiceCall<Guid, Replay.Core.Contracts.MailboxRestore.Search.MrSearchJobRequest>(uriTemplate.BindByName(this.Uri, parameters), request, @"POST");
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
		}

		/// <summary>
		/// Pages through search results the same way GetFilteredMrFolderItemsByPage pages through
		/// folder items. max and page go in the query string of searchResults/paged, and the
		/// MrSearchResultsFilter goes as the POST body. For max 20 and page 1 the address ends in
		/// searchResults/paged?max=20&amp;page=1.
		/// </summary>
		public Replay.Core.Contracts.MailboxRestore.Search.GetSearchResultsResponse GetFilteredSearchResultsByPage(string max, string page, Replay.Core.Contracts.MailboxRestore.Search.MrSearchResultsFilter filter)
		{
			var uriTemplate = new UriTemplate(@"searchResults/paged?max={max}&page={page}");
			var parameters = new NameValueCollection();
			parameters.Add(@"max", ParameterEncoder.Encode(max));
			parameters.Add(@"page", ParameterEncoder.Encode(page));
			var parameterValues = new List<object>();
			parameterValues.Add(max);
			parameterValues.Add(page);
			// The filter is added last, so the in-memory arguments run max, page, filter, the same
			// order as the parameters.
			parameterValues.Add(filter);
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetFilteredSearchResultsByPage()");
				var result = base.ExecuteInMemoryServiceCall<Replay.Core.Contracts.MailboxRestore.Search.GetSearchResultsResponse>(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"GetFilteredSearchResultsByPage", parameterValues);
				performanceLogger.EndMark(tag);
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetFilteredSearchResultsByPage()");
				// Only the filter is the body; the paging values travel in the query string alone.
				var result = base.ExecuteServiceCall<Replay.Core.Contracts.MailboxRestore.Search.GetSearchResultsResponse, Replay.Core.Contracts.MailboxRestore.Search.MrSearchResultsFilter>(uriTemplate.BindByName(this.Uri, parameters), filter, @"POST");
				performanceLogger.EndMark(tag);
				return result;
			}
		}

		/// <summary>
		/// Task-returning twin of GetFilteredSearchResultsByPage.
		/// </summary>
		public Task<Replay.Core.Contracts.MailboxRestore.Search.GetSearchResultsResponse> StartGetFilteredSearchResultsByPage(string max, string page, Replay.Core.Contracts.MailboxRestore.Search.MrSearchResultsFilter filter)
		{
			var uriTemplate = new UriTemplate(@"searchResults/paged?max={max}&page={page}");
			var parameters = new NameValueCollection();
			parameters.Add(@"max", ParameterEncoder.Encode(max));
			parameters.Add(@"page", ParameterEncoder.Encode(page));
			var parameterValues = new List<object>();
			parameterValues.Add(max);
			parameterValues.Add(page);
			parameterValues.Add(filter);
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetFilteredSearchResultsByPage()");
				var result = base.StartExecuteInMemoryServiceCall<Replay.Core.Contracts.MailboxRestore.Search.GetSearchResultsResponse>(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"GetFilteredSearchResultsByPage", parameterValues);
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetFilteredSearchResultsByPage()");
				var result = base.StartExecuteServiceCall<Replay.Core.Contracts.MailboxRestore.Search.GetSearchResultsResponse, Replay.Core.Contracts.MailboxRestore.Search.MrSearchResultsFilter>(uriTemplate.BindByName(this.Uri, parameters), filter, @"POST");
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
		}

		/// <summary>
		/// Fetches the full result set of one search with a GET on search/{id}/allResults and
		/// returns an MrFoundItemCollection. The id sits in a single path segment.
		/// </summary>
		public Replay.Core.Contracts.MailboxRestore.Search.MrFoundItemCollection GetAllSearchResultsReduced(string id)
		{
			var uriTemplate = new UriTemplate(@"search/{id}/allResults");
			var parameters = new NameValueCollection();
			// The id fills the {id} placeholder between search/ and /allResults after
			// ParameterEncoder.Encode.
			parameters.Add(@"id", ParameterEncoder.Encode(id));
			var parameterValues = new List<object>();
			parameterValues.Add(id);
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetAllSearchResultsReduced()");
				var result = base.ExecuteInMemoryServiceCall<Replay.Core.Contracts.MailboxRestore.Search.MrFoundItemCollection>(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"GetAllSearchResultsReduced", parameterValues);
				performanceLogger.EndMark(tag);
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetAllSearchResultsReduced()");
				// Plain GET with no ETag and no body.
				var result = base.ExecuteServiceCall<Replay.Core.Contracts.MailboxRestore.Search.MrFoundItemCollection>(uriTemplate.BindByName(this.Uri, parameters), @"GET");
				performanceLogger.EndMark(tag);
				return result;
			}
		}

		/// <summary>
		/// Task-returning twin of GetAllSearchResultsReduced.
		/// </summary>
		public Task<Replay.Core.Contracts.MailboxRestore.Search.MrFoundItemCollection> StartGetAllSearchResultsReduced(string id)
		{
			var uriTemplate = new UriTemplate(@"search/{id}/allResults");
			var parameters = new NameValueCollection();
			parameters.Add(@"id", ParameterEncoder.Encode(id));
			var parameterValues = new List<object>();
			parameterValues.Add(id);
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetAllSearchResultsReduced()");
				var result = base.StartExecuteInMemoryServiceCall<Replay.Core.Contracts.MailboxRestore.Search.MrFoundItemCollection>(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"GetAllSearchResultsReduced", parameterValues);
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetAllSearchResultsReduced()");
				var result = base.StartExecuteServiceCall<Replay.Core.Contracts.MailboxRestore.Search.MrFoundItemCollection>(uriTemplate.BindByName(this.Uri, parameters), @"GET");
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
		}

		/// <summary>
		/// Conditional form of GetAllSearchResultsReduced. It always uses HTTP, binds the same id
		/// into the path, and passes knownETag.
		/// </summary>
		public CachedResponse<Replay.Core.Contracts.MailboxRestore.Search.MrFoundItemCollection> CachedGetAllSearchResultsReduced(string id, string knownETag)
		{
			var uriTemplate = new UriTemplate(@"search/{id}/allResults");
			var parameters = new NameValueCollection();
			parameters.Add(@"id", ParameterEncoder.Encode(id));
			var parameterValues = new List<object>();
			parameterValues.Add(id);
			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetAllSearchResultsReduced()");
			var result = base.ExecuteServiceCall<Replay.Core.Contracts.MailboxRestore.Search.MrFoundItemCollection>(uriTemplate.BindByName(this.Uri, parameters), @"GET", knownETag);
			performanceLogger.EndMark(tag);
			return result;
		}

		/// <summary>
		/// Asynchronous Cached form; the task yields a CachedResponse&lt;MrFoundItemCollection&gt;.
		/// </summary>
		public Task<CachedResponse<Replay.Core.Contracts.MailboxRestore.Search.MrFoundItemCollection>> StartCachedGetAllSearchResultsReduced(string id, string knownETag)
		{
			var uriTemplate = new UriTemplate(@"search/{id}/allResults");
			var parameters = new NameValueCollection();
			parameters.Add(@"id", ParameterEncoder.Encode(id));
			var parameterValues = new List<object>();
			parameterValues.Add(id);
			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetAllSearchResultsReduced()");
			var result = base.StartExecuteServiceCall<Replay.Core.Contracts.MailboxRestore.Search.MrFoundItemCollection>(uriTemplate.BindByName(this.Uri, parameters), @"GET", knownETag);
			result.ContinueWith( t => performanceLogger.EndMark(tag));
			return result;
		}

		/// <summary>
		/// Asks whether a search is still running with a GET on search/{id}/isRunning, returning a
		/// bool. It shares the search/{id} prefix with GetAllSearchResultsReduced.
		/// </summary>
		public bool IsSearchRunning(string id)
		{
			var uriTemplate = new UriTemplate(@"search/{id}/isRunning");
			var parameters = new NameValueCollection();
			parameters.Add(@"id", ParameterEncoder.Encode(id));
			var parameterValues = new List<object>();
			parameterValues.Add(id);
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.IsSearchRunning()");
				var result = base.ExecuteInMemoryServiceCall<bool>(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"IsSearchRunning", parameterValues);
				performanceLogger.EndMark(tag);
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.IsSearchRunning()");
				// GET with a bool response; the id is carried only in the bound path.
				var result = base.ExecuteServiceCall<bool>(uriTemplate.BindByName(this.Uri, parameters), @"GET");
				performanceLogger.EndMark(tag);
				return result;
			}
		}

		/// <summary>
		/// Task&lt;bool&gt; twin of IsSearchRunning.
		/// </summary>
		public Task<bool> StartIsSearchRunning(string id)
		{
			var uriTemplate = new UriTemplate(@"search/{id}/isRunning");
			var parameters = new NameValueCollection();
			parameters.Add(@"id", ParameterEncoder.Encode(id));
			var parameterValues = new List<object>();
			parameterValues.Add(id);
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.IsSearchRunning()");
				var result = base.StartExecuteInMemoryServiceCall<bool>(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"IsSearchRunning", parameterValues);
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.IsSearchRunning()");
				var result = base.StartExecuteServiceCall<bool>(uriTemplate.BindByName(this.Uri, parameters), @"GET");
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
		}

		/// <summary>
		/// Conditional form of IsSearchRunning. It returns a CachedResponse&lt;bool&gt; rather than
		/// a bare bool and always uses HTTP.
		/// </summary>
		public CachedResponse<bool> CachedIsSearchRunning(string id, string knownETag)
		{
			var uriTemplate = new UriTemplate(@"search/{id}/isRunning");
			var parameters = new NameValueCollection();
			parameters.Add(@"id", ParameterEncoder.Encode(id));
			var parameterValues = new List<object>();
			parameterValues.Add(id);
			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.IsSearchRunning()");
			var result = base.ExecuteServiceCall<bool>(uriTemplate.BindByName(this.Uri, parameters), @"GET", knownETag);
			performanceLogger.EndMark(tag);
			return result;
		}

		/// <summary>
		/// Asynchronous Cached form of IsSearchRunning, with the same route and ETag handling.
		/// </summary>
		public Task<CachedResponse<bool>> StartCachedIsSearchRunning(string id, string knownETag)
		{
			var uriTemplate = new UriTemplate(@"search/{id}/isRunning");
			var parameters = new NameValueCollection();
			parameters.Add(@"id", ParameterEncoder.Encode(id));
			var parameterValues = new List<object>();
			parameterValues.Add(id);
			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.IsSearchRunning()");
			var result = base.StartExecuteServiceCall<bool>(uriTemplate.BindByName(this.Uri, parameters), @"GET", knownETag);
			result.ContinueWith( t => performanceLogger.EndMark(tag));
			return result;
		}

		/// <summary>
		/// Creates a restore session and returns it as an MrRestoreSession. Its inputs are split:
		/// displayName goes into the path createRestoreSession/{displayName}, and credentials go as
		/// the POST body. The in-memory path gets both, displayName first.
		/// </summary>
		public Replay.Core.Contracts.MailboxRestore.Restore.MrRestoreSession CreateRestoreSession(string displayName, BaseCredentials credentials)
		{
			var uriTemplate = new UriTemplate(@"createRestoreSession/{displayName}");
			var parameters = new NameValueCollection();
			parameters.Add(@"displayName", ParameterEncoder.Encode(displayName));
			var parameterValues = new List<object>();
			parameterValues.Add(displayName);
			parameterValues.Add(credentials);
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.CreateRestoreSession()");
				var result = base.ExecuteInMemoryServiceCall<Replay.Core.Contracts.MailboxRestore.Restore.MrRestoreSession>(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"CreateRestoreSession", parameterValues);
				performanceLogger.EndMark(tag);
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.CreateRestoreSession()");
				// Response type MrRestoreSession and body type BaseCredentials; the encoded
				// display name is already part of the address.
				var result = base.ExecuteServiceCall<Replay.Core.Contracts.MailboxRestore.Restore.MrRestoreSession, BaseCredentials>(uriTemplate.BindByName(this.Uri, parameters), credentials, @"POST");
				performanceLogger.EndMark(tag);
				return result;
			}
		}

		/// <summary>
		/// Task-returning twin of CreateRestoreSession, with the same path binding and credentials
		/// body.
		/// </summary>
		public Task<Replay.Core.Contracts.MailboxRestore.Restore.MrRestoreSession> StartCreateRestoreSession(string displayName, BaseCredentials credentials)
		{
			var uriTemplate = new UriTemplate(@"createRestoreSession/{displayName}");
			var parameters = new NameValueCollection();
			parameters.Add(@"displayName", ParameterEncoder.Encode(displayName));
			var parameterValues = new List<object>();
			parameterValues.Add(displayName);
			parameterValues.Add(credentials);
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.CreateRestoreSession()");
				var result = base.StartExecuteInMemoryServiceCall<Replay.Core.Contracts.MailboxRestore.Restore.MrRestoreSession>(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"CreateRestoreSession", parameterValues);
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.CreateRestoreSession()");
				var result = base.StartExecuteServiceCall<Replay.Core.Contracts.MailboxRestore.Restore.MrRestoreSession, BaseCredentials>(uriTemplate.BindByName(this.Uri, parameters), credentials, @"POST");
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
		}

		/// <summary>
		/// Lists restore sessions with a GET on getRestoreSessions and no arguments, returning an
		/// MrRestoreSessionCollection.
		/// </summary>
		public Replay.Core.Contracts.MailboxRestore.Restore.MrRestoreSessionCollection GetRestoreSessions()
		{
			var uriTemplate = new UriTemplate(@"getRestoreSessions");
			var parameters = new NameValueCollection();
			var parameterValues = new List<object>();
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetRestoreSessions()");
				var result = base.ExecuteInMemoryServiceCall<Replay.Core.Contracts.MailboxRestore.Restore.MrRestoreSessionCollection>(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"GetRestoreSessions", parameterValues);
				performanceLogger.EndMark(tag);
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetRestoreSessions()");
				// Plain GET with no ETag; the list form that a Cached variant can later
				// revalidate.
				var result = base.ExecuteServiceCall<Replay.Core.Contracts.MailboxRestore.Restore.MrRestoreSessionCollection>(uriTemplate.BindByName(this.Uri, parameters), @"GET");
				performanceLogger.EndMark(tag);
				return result;
			}
		}

		/// <summary>
		/// Task-returning twin of GetRestoreSessions.
		/// </summary>
		public Task<Replay.Core.Contracts.MailboxRestore.Restore.MrRestoreSessionCollection> StartGetRestoreSessions()
		{
			var uriTemplate = new UriTemplate(@"getRestoreSessions");
			var parameters = new NameValueCollection();
			var parameterValues = new List<object>();
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetRestoreSessions()");
				var result = base.StartExecuteInMemoryServiceCall<Replay.Core.Contracts.MailboxRestore.Restore.MrRestoreSessionCollection>(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"GetRestoreSessions", parameterValues);
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetRestoreSessions()");
				var result = base.StartExecuteServiceCall<Replay.Core.Contracts.MailboxRestore.Restore.MrRestoreSessionCollection>(uriTemplate.BindByName(this.Uri, parameters), @"GET");
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
		}

		/// <summary>
		/// Conditional form of GetRestoreSessions. It has no in-memory branch and sends knownETag
		/// with the GET.
		/// </summary>
		public CachedResponse<Replay.Core.Contracts.MailboxRestore.Restore.MrRestoreSessionCollection> CachedGetRestoreSessions(string knownETag)
		{
			var uriTemplate = new UriTemplate(@"getRestoreSessions");
			var parameters = new NameValueCollection();
			var parameterValues = new List<object>();
			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetRestoreSessions()");
			var result = base.ExecuteServiceCall<Replay.Core.Contracts.MailboxRestore.Restore.MrRestoreSessionCollection>(uriTemplate.BindByName(this.Uri, parameters), @"GET", knownETag);
			performanceLogger.EndMark(tag);
			return result;
		}

		/// <summary>
		/// Asynchronous Cached form of GetRestoreSessions; the task yields a
		/// CachedResponse&lt;MrRestoreSessionCollection&gt;.
		/// </summary>
		public Task<CachedResponse<Replay.Core.Contracts.MailboxRestore.Restore.MrRestoreSessionCollection>> StartCachedGetRestoreSessions(string knownETag)
		{
			var uriTemplate = new UriTemplate(@"getRestoreSessions");
			var parameters = new NameValueCollection();
			var parameterValues = new List<object>();
			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetRestoreSessions()");
			var result = base.StartExecuteServiceCall<Replay.Core.Contracts.MailboxRestore.Restore.MrRestoreSessionCollection>(uriTemplate.BindByName(this.Uri, parameters), @"GET", knownETag);
			result.ContinueWith( t => performanceLogger.EndMark(tag));
			return result;
		}

		/// <summary>
		/// Removes a restore session. The session id travels as a POST body string rather than in
		/// the address, so removeRestoreSession has no placeholders and the parameters collection
		/// stays empty.
		/// </summary>
		public void RemoveRestoreSession(string restoreSessionId)
		{
			var uriTemplate = new UriTemplate(@"removeRestoreSession");
			var parameters = new NameValueCollection();
			var parameterValues = new List<object>();
			parameterValues.Add(restoreSessionId);
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.RemoveRestoreSession()");
				base.ExecuteInMemoryServiceCall(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"RemoveRestoreSession", parameterValues);
				performanceLogger.EndMark(tag);
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.RemoveRestoreSession()");
				// The single type argument string names the body type, and no reply value is kept.
				// Unlike CloseDatabase, the identifier is not URL-encoded because it never enters
				// the URL.
				base.ExecuteServiceCall<string>(uriTemplate.BindByName(this.Uri, parameters), restoreSessionId, @"POST");
				performanceLogger.EndMark(tag);
			}
		}

		/// <summary>
		/// Task-returning twin of RemoveRestoreSession. The returned Task carries no value.
		/// </summary>
		public Task StartRemoveRestoreSession(string restoreSessionId)
		{
			var uriTemplate = new UriTemplate(@"removeRestoreSession");
			var parameters = new NameValueCollection();
			var parameterValues = new List<object>();
			parameterValues.Add(restoreSessionId);
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.RemoveRestoreSession()");
				var result = base.StartExecuteInMemoryServiceCall(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"RemoveRestoreSession", parameterValues);
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.RemoveRestoreSession()");
				var result = base.StartExecuteServiceCall<string>(uriTemplate.BindByName(this.Uri, parameters), restoreSessionId, @"POST");
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
		}

		/// <summary>
		/// Fetches MAPI profiles for a restore session, with the session id sent as the POST body
		/// string to getMapiProfiles, and returns a MapiProfileCollection.
		/// </summary>
		public Replay.Core.Contracts.MailboxRestore.Restore.MapiProfileCollection GetMapiProfiles(string restoreSessionId)
		{
			var uriTemplate = new UriTemplate(@"getMapiProfiles");
			var parameters = new NameValueCollection();
			var parameterValues = new List<object>();
			parameterValues.Add(restoreSessionId);
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetMapiProfiles()");
				var result = base.ExecuteInMemoryServiceCall<Replay.Core.Contracts.MailboxRestore.Restore.MapiProfileCollection>(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"GetMapiProfiles", parameterValues);
				performanceLogger.EndMark(tag);
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetMapiProfiles()");
				// Response MapiProfileCollection and body string, so the id reaches the service
				// only in the body.
				var result = base.ExecuteServiceCall<Replay.Core.Contracts.MailboxRestore.Restore.MapiProfileCollection, string>(uriTemplate.BindByName(this.Uri, parameters), restoreSessionId, @"POST");
				performanceLogger.EndMark(tag);
				return result;
			}
		}

		/// <summary>
		/// Task-returning twin of GetMapiProfiles, with the same string body.
		/// </summary>
		public Task<Replay.Core.Contracts.MailboxRestore.Restore.MapiProfileCollection> StartGetMapiProfiles(string restoreSessionId)
		{
			var uriTemplate = new UriTemplate(@"getMapiProfiles");
			var parameters = new NameValueCollection();
			var parameterValues = new List<object>();
			parameterValues.Add(restoreSessionId);
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetMapiProfiles()");
				var result = base.StartExecuteInMemoryServiceCall<Replay.Core.Contracts.MailboxRestore.Restore.MapiProfileCollection>(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"GetMapiProfiles", parameterValues);
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetMapiProfiles()");
				var result = base.StartExecuteServiceCall<Replay.Core.Contracts.MailboxRestore.Restore.MapiProfileCollection, string>(uriTemplate.BindByName(this.Uri, parameters), restoreSessionId, @"POST");
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
		}

		/// <summary>
		/// Fetches the global address book with a GET carrying two query values. The query keys are
		/// session and profile, but the braces hold restoreSessionId and profileName. For session
		/// id abc and profile P the address ends in getGlobalAddressBook?session=abc&amp;profile=P.
		/// </summary>
		public Replay.Core.Contracts.MailboxRestore.Restore.AddressBookEntryCollection GetGlobalAddressBook(string restoreSessionId, string profileName)
		{
			var uriTemplate = new UriTemplate(@"getGlobalAddressBook?session={restoreSessionId}&profile={profileName}");
			var parameters = new NameValueCollection();
			// The keys added to parameters are the placeholder names restoreSessionId and
			// profileName, not the query keys session and profile. BindByName matches on the names
			// inside the braces.
			parameters.Add(@"restoreSessionId", ParameterEncoder.Encode(restoreSessionId));
			parameters.Add(@"profileName", ParameterEncoder.Encode(profileName));
			var parameterValues = new List<object>();
			parameterValues.Add(restoreSessionId);
			parameterValues.Add(profileName);
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetGlobalAddressBook()");
				var result = base.ExecuteInMemoryServiceCall<Replay.Core.Contracts.MailboxRestore.Restore.AddressBookEntryCollection>(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"GetGlobalAddressBook", parameterValues);
				performanceLogger.EndMark(tag);
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetGlobalAddressBook()");
				// GET with no body; both values reach the service only through the bound query
				// string.
				var result = base.ExecuteServiceCall<Replay.Core.Contracts.MailboxRestore.Restore.AddressBookEntryCollection>(uriTemplate.BindByName(this.Uri, parameters), @"GET");
				performanceLogger.EndMark(tag);
				return result;
			}
		}

		/// <summary>
		/// Task-returning twin of GetGlobalAddressBook, with the same placeholder-to-query mapping.
		/// </summary>
		public Task<Replay.Core.Contracts.MailboxRestore.Restore.AddressBookEntryCollection> StartGetGlobalAddressBook(string restoreSessionId, string profileName)
		{
			var uriTemplate = new UriTemplate(@"getGlobalAddressBook?session={restoreSessionId}&profile={profileName}");
			var parameters = new NameValueCollection();
			parameters.Add(@"restoreSessionId", ParameterEncoder.Encode(restoreSessionId));
			parameters.Add(@"profileName", ParameterEncoder.Encode(profileName));
			var parameterValues = new List<object>();
			parameterValues.Add(restoreSessionId);
			parameterValues.Add(profileName);
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetGlobalAddressBook()");
				var result = base.StartExecuteInMemoryServiceCall<Replay.Core.Contracts.MailboxRestore.Restore.AddressBookEntryCollection>(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"GetGlobalAddressBook", parameterValues);
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetGlobalAddressBook()");
				var result = base.StartExecuteServiceCall<Replay.Core.Contracts.MailboxRestore.Restore.AddressBookEntryCollection>(uriTemplate.BindByName(this.Uri, parameters), @"GET");
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
		}

		/// <summary>
		/// Conditional form of GetGlobalAddressBook. It binds both query values the same way and
		/// passes knownETag, always over HTTP.
		/// </summary>
		public CachedResponse<Replay.Core.Contracts.MailboxRestore.Restore.AddressBookEntryCollection> CachedGetGlobalAddressBook(string restoreSessionId, string profileName, string knownETag)
		{
			var uriTemplate = new UriTemplate(@"getGlobalAddressBook?session={restoreSessionId}&profile={profileName}");
			var parameters = new NameValueCollection();
			parameters.Add(@"restoreSessionId", ParameterEncoder.Encode(restoreSessionId));
			parameters.Add(@"profileName", ParameterEncoder.Encode(profileName));
			var parameterValues = new List<object>();
			parameterValues.Add(restoreSessionId);
			parameterValues.Add(profileName);
			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetGlobalAddressBook()");
			var result = base.ExecuteServiceCall<Replay.Core.Contracts.MailboxRestore.Restore.AddressBookEntryCollection>(uriTemplate.BindByName(this.Uri, parameters), @"GET", knownETag);
			performanceLogger.EndMark(tag);
			return result;
		}

		/// <summary>
		/// Asynchronous Cached form; the task yields a
		/// CachedResponse&lt;AddressBookEntryCollection&gt;.
		/// </summary>
		public Task<CachedResponse<Replay.Core.Contracts.MailboxRestore.Restore.AddressBookEntryCollection>> StartCachedGetGlobalAddressBook(string restoreSessionId, string profileName, string knownETag)
		{
			var uriTemplate = new UriTemplate(@"getGlobalAddressBook?session={restoreSessionId}&profile={profileName}");
			var parameters = new NameValueCollection();
			parameters.Add(@"restoreSessionId", ParameterEncoder.Encode(restoreSessionId));
			parameters.Add(@"profileName", ParameterEncoder.Encode(profileName));
			var parameterValues = new List<object>();
			parameterValues.Add(restoreSessionId);
			parameterValues.Add(profileName);
			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.GetGlobalAddressBook()");
			var result = base.StartExecuteServiceCall<Replay.Core.Contracts.MailboxRestore.Restore.AddressBookEntryCollection>(uriTemplate.BindByName(this.Uri, parameters), @"GET", knownETag);
			result.ContinueWith( t => performanceLogger.EndMark(tag));
			return result;
		}

		/// <summary>
		/// Submits an MrRestoreJobRequest as the POST body to startRestore and returns a Guid from
		/// the service. This is the blocking form; StartStartRestore is its task-returning twin.
		/// </summary>
		public Guid StartRestore(Replay.Core.Contracts.MailboxRestore.Restore.MrRestoreJobRequest request)
		{
			var uriTemplate = new UriTemplate(@"startRestore");
			var parameters = new NameValueCollection();
			var parameterValues = new List<object>();
			parameterValues.Add(request);
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.StartRestore()");
				var result = base.ExecuteInMemoryServiceCall<Guid>(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"StartRestore", parameterValues);
				performanceLogger.EndMark(tag);
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.StartRestore()");
				// Response Guid and body MrRestoreJobRequest, posted to an address with no
				// placeholders.
				var result = base.ExecuteServiceCall<Guid, Replay.Core.Contracts.MailboxRestore.Restore.MrRestoreJobRequest>(uriTemplate.BindByName(this.Uri, parameters), request, @"POST");
				performanceLogger.EndMark(tag);
				return result;
			}
		}

		/// <summary>
		/// Task&lt;Guid&gt; twin of StartRestore; the doubled prefix follows the same naming rule
		/// as StartStartSearch.
		/// </summary>
		public Task<Guid> StartStartRestore(Replay.Core.Contracts.MailboxRestore.Restore.MrRestoreJobRequest request)
		{
			var uriTemplate = new UriTemplate(@"startRestore");
			var parameters = new NameValueCollection();
			var parameterValues = new List<object>();
			parameterValues.Add(request);
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.StartRestore()");
				var result = base.StartExecuteInMemoryServiceCall<Guid>(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"StartRestore", parameterValues);
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.StartRestore()");
				var result = base.StartExecuteServiceCall<Guid, Replay.Core.Contracts.MailboxRestore.Restore.MrRestoreJobRequest>(uriTemplate.BindByName(this.Uri, parameters), request, @"POST");
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
		}

		/// <summary>
		/// Continues a restore job, with restoreJobId sent as the POST body string to
		/// continueRestore; returns nothing.
		/// </summary>
		public void ContinueRestore(string restoreJobId)
		{
			var uriTemplate = new UriTemplate(@"continueRestore");
			var parameters = new NameValueCollection();
			var parameterValues = new List<object>();
			parameterValues.Add(restoreJobId);
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.ContinueRestore()");
				base.ExecuteInMemoryServiceCall(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"ContinueRestore", parameterValues);
				performanceLogger.EndMark(tag);
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.ContinueRestore()");
				// As in RemoveRestoreSession, the id is the body and the address has no
				// placeholders, so nothing is added to parameters.
				base.ExecuteServiceCall<string>(uriTemplate.BindByName(this.Uri, parameters), restoreJobId, @"POST");
				performanceLogger.EndMark(tag);
			}
		}

		/// <summary>
		/// Task-returning twin of ContinueRestore. Completion or failure of the POST or in-memory
		/// call is reported only through the returned Task.
		/// </summary>
		public Task StartContinueRestore(string restoreJobId)
		{
			var uriTemplate = new UriTemplate(@"continueRestore");
			var parameters = new NameValueCollection();
			var parameterValues = new List<object>();
			parameterValues.Add(restoreJobId);
			if (base.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.ContinueRestore()");
				var result = base.StartExecuteInMemoryServiceCall(@"Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement", @"ContinueRestore", parameterValues);
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.MailboxRestore.IMailboxRestoreManagement.ContinueRestore()");
				var result = base.StartExecuteServiceCall<string>(uriTemplate.BindByName(this.Uri, parameters), restoreJobId, @"POST");
				result.ContinueWith( t => performanceLogger.EndMark(tag));
				return result;
			}
		}
	}
}
