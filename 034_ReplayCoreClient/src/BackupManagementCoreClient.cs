/*
 * Exposes the Core's backup, restore, schedule and backup-metadata operations as typed methods.
 * Each comes in a blocking form and a Task-returning form prefixed with Start; two GET routes also
 * get Cached forms that take a knownETag. Every method prepares two request shapes: a UriTemplate
 * with named path values for the HTTP route, and an ordered argument list for the in-memory route.
 * The DoInMemoryCalls flag set in the constructor picks which one ClientBase executes, except in
 * the Cached forms, which always use the HTTP route. Each call sits between a StartMark and an
 * EndMark on WebPerformanceLogger.Current, keyed by a per-call tag.
 */
using System;
using WCFClientBase;

namespace Replay.Core.Client
{
	using Common.Contracts.CollectionDataContracts;

	// ReSharper disable RedundantNameQualifier
	// ReSharper disable InconsistentNaming
	public class BackupManagementCoreClient: ClientBase, IBackupManagementCoreClient
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="BackupManagementCoreClient"/> class.
		/// </summary>
		/// <param name="doInMemoryCalls">True, if the calls should be executed locally on the remote agent.</param>
		/// <param name="includeTimestampIntoRequest">True, if there should be a timestamp included in the remote request (used to invalidate proxy caches).</param>
		internal  BackupManagementCoreClient(IClientAuthentication clientProxy, System.Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
            : base(clientProxy, new System.Uri(uri, "backup/"))
		{
			// The base address handed to ClientBase is the caller's uri resolved against the
			// relative reference "backup/", so every template below binds under that segment.
			// Standard System.Uri resolution makes the trailing slash matter. A caller uri whose
			// path is /core/ becomes /core/backup/, while /core without the slash loses its last
			// segment and becomes /backup/. DoInMemoryCalls is read afresh inside each non-Cached
			// method on every call rather than captured per method.
			DoInMemoryCalls = doInMemoryCalls;
			IncludeTimestampIntoRequest = includeTimestampIntoRequest;
		}

        /// <summary>
        /// Resets the state after an authentication failed.
        /// </summary>
        public void ResetConnection()
        {
            // Passes the client's own Uri property to the base overload, the same base address
            // that every BindByName call in this class binds its templates onto.
            ResetConnection(Uri);
        }

		/// <summary>
		/// Begins a new backup (return backgroundtask id!)
		/// </summary>
		/// <param name="request">No documentation available</param>
		/// <remarks>Auto-generated client proxy</remarks>
		public System.Guid StartBackup(Replay.Core.Contracts.Backup.BackupJobRequest request)
		{
			// The template is relative to the client's Uri, and BindByName appends it to that base
			// path. With a base path ending in /core/backup/, this POST goes to
			// /core/backup/backup. The template has no variables, so uriParts stays empty and
			// binding needs no values.
			var templ = new System.UriTemplate("backup");
			var uriParts = new System.Collections.Specialized.NameValueCollection();
			
			// The argument list is used only by the in-memory branch, which hands the contract
			// method its arguments by position; the HTTP branch ignores it and sends request as
			// the body instead.
			var operationParameters = new System.Collections.Generic.List<object>();
			operationParameters.Add(request);
			
			// The route is chosen on each call from DoInMemoryCalls. Both branches log the same
			// mark name, so a profile does not show which route served the call.
			if (DoInMemoryCalls)
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				// A fresh Guid string tags the mark only when the current logger is a
				// WebPerformanceLoggerImplementation. Any other logger gets string.Empty, so its
				// StartMark and EndMark calls for overlapping operations all share that one empty
				// key.
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
					? Guid.NewGuid().ToString()
					: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.StartBackup()");
				// The operation is addressed by the contract interface's full name and the method
				// name, both plain string literals. Renaming or moving the contract method leaves
				// these strings untouched, so they must be edited by hand to keep matching.
				var retVal = ExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.Backup.IBackupManagement", "StartBackup", operationParameters);
				// The same tag value captured before the call pairs this EndMark with the
				// StartMark above.
				performanceLogger.EndMark(tag);
				return retVal;
			}
			else
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
					? Guid.NewGuid().ToString()
					: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.StartBackup()");
				// ExecuteServiceCall<TResult, TBody> is the overload for a request that both sends
				// a body and reads a result. Here TResult is Guid and TBody is BackupJobRequest,
				// sent with the POST verb.
				var retVal = ExecuteServiceCall<Guid, Replay.Core.Contracts.Backup.BackupJobRequest>(templ.BindByName(Uri, uriParts), request, "POST");
				performanceLogger.EndMark(tag);
				return retVal;
			}
		}
		
		/// <summary>
		/// Begins a new backup (return backgroundtask id!)
		/// </summary>
		/// <param name="request">No documentation available</param>
		/// <remarks>Auto-generated client proxy</remarks>
		public System.Threading.Tasks.Task<Guid> StartStartBackup(Replay.Core.Contracts.Backup.BackupJobRequest request)
		{
			// Task form of StartBackup. The Start prefix marks the Task-returning variant, which
			// is why the name reads StartStartBackup. Template, argument list and mark name are
			// identical to the blocking form, so an edit to one must be copied to the other.
			var templ = new System.UriTemplate("backup");
			var uriParts = new System.Collections.Specialized.NameValueCollection();
			
			var operationParameters = new System.Collections.Generic.List<object>();
			operationParameters.Add(request);
			
			if (DoInMemoryCalls)
			{
				// The logger is read once into a local that the continuation lambda captures.
				// EndMark therefore runs on the same instance that started the mark, even if
				// Current would yield a different one on the thread where the task completes.
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
				        	? Guid.NewGuid().ToString()
				        	: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.StartBackup()");
				// This only starts the call; the Guid becomes available when the returned task
				// completes.
				var task = StartExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.Backup.IBackupManagement", "StartBackup", operationParameters);
				// ContinueWith with no options runs its lambda whether the task succeeds, faults
				// or is cancelled, so the mark is closed in every outcome. The continuation task
				// itself is discarded. The caller gets the original task, which may complete
				// before EndMark has run.
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
			else
			{
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
				        	? Guid.NewGuid().ToString()
				        	: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.StartBackup()");
				// Same POST as the blocking form. The continuation on the next line is attached
				// after the call has started, and ContinueWith still runs it if the task has
				// already finished by then.
				var task = StartExecuteServiceCall<Guid, Replay.Core.Contracts.Backup.BackupJobRequest>(templ.BindByName(Uri, uriParts), request, "POST");
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
		}
		/// <summary>
		/// Begins a restore job
		/// </summary>
		/// <param name="request">No documentation available</param>
		/// <remarks>Auto-generated client proxy</remarks>
		public System.Guid StartRestore(Replay.Core.Contracts.Backup.RestoreJobRequest request)
		{
			// Binds to restore under the client's base, for example /core/backup/restore. The
			// RestoreJobRequest is posted, and a Guid is read back exactly as in StartBackup.
			var templ = new System.UriTemplate("restore");
			var uriParts = new System.Collections.Specialized.NameValueCollection();
			
			var operationParameters = new System.Collections.Generic.List<object>();
			// The single element is the request, matching a contract method that takes one
			// parameter.
			operationParameters.Add(request);
			
			if (DoInMemoryCalls)
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
					? Guid.NewGuid().ToString()
					: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.StartRestore()");
				// The in-memory target name StartRestore must match the contract method's name
				// exactly, since dispatch goes by these strings rather than by a compiled
				// reference.
				var retVal = ExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.Backup.IBackupManagement", "StartRestore", operationParameters);
				performanceLogger.EndMark(tag);
				return retVal;
			}
			else
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
					? Guid.NewGuid().ToString()
					: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.StartRestore()");
				// The HTTP branch sends request as the body with POST and deserializes the Guid
				// from the response, using the two-type-argument overload.
				var retVal = ExecuteServiceCall<Guid, Replay.Core.Contracts.Backup.RestoreJobRequest>(templ.BindByName(Uri, uriParts), request, "POST");
				performanceLogger.EndMark(tag);
				return retVal;
			}
		}
		
		/// <summary>
		/// Begins a restore job
		/// </summary>
		/// <param name="request">No documentation available</param>
		/// <remarks>Auto-generated client proxy</remarks>
		public System.Threading.Tasks.Task<Guid> StartStartRestore(Replay.Core.Contracts.Backup.RestoreJobRequest request)
		{
			// Task form of StartRestore, with the same template, body, argument list and mark
			// name.
			var templ = new System.UriTemplate("restore");
			var uriParts = new System.Collections.Specialized.NameValueCollection();
			
			var operationParameters = new System.Collections.Generic.List<object>();
			operationParameters.Add(request);
			
			if (DoInMemoryCalls)
			{
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
				        	? Guid.NewGuid().ToString()
				        	: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.StartRestore()");
				var task = StartExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.Backup.IBackupManagement", "StartRestore", operationParameters);
				// EndMark runs when the task completes, not when this method returns. The method
				// returns right after attaching the continuation.
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
			else
			{
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
				        	? Guid.NewGuid().ToString()
				        	: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.StartRestore()");
				// The POST is started here; faults surface through the returned task rather than
				// as an exception from this method, unless starting the call itself throws.
				var task = StartExecuteServiceCall<Guid, Replay.Core.Contracts.Backup.RestoreJobRequest>(templ.BindByName(Uri, uriParts), request, "POST");
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
		}
		/// <param name="scheduledBackupSettings">No documentation available</param>
		/// <remarks>Auto-generated client proxy</remarks>
		public void SaveScheduledBackupSettings(Replay.Core.Contracts.Backup.ScheduledBackupJobConfiguration scheduledBackupSettings)
		{
			// The operation returns nothing, so the in-memory branch uses the non-generic
			// ExecuteInMemoryServiceCall. The HTTP branch uses the single-type-argument
			// ExecuteServiceCall, whose type argument here is the body type.
			var templ = new System.UriTemplate("saveScheduledBackupSettings");
			var uriParts = new System.Collections.Specialized.NameValueCollection();
			
			var operationParameters = new System.Collections.Generic.List<object>();
			operationParameters.Add(scheduledBackupSettings);
			
			if (DoInMemoryCalls)
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
					? Guid.NewGuid().ToString()
					: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.SaveScheduledBackupSettings()");
				// The non-generic in-memory call reads no return value, matching a contract method
				// with no result.
				ExecuteInMemoryServiceCall("Replay.Core.Contracts.Backup.IBackupManagement", "SaveScheduledBackupSettings", operationParameters);
				performanceLogger.EndMark(tag);
			}
			else
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
					? Guid.NewGuid().ToString()
					: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.SaveScheduledBackupSettings()");
				// The lone type argument here is ScheduledBackupJobConfiguration, the body. In the
				// GET methods further down, the lone type argument is the result type instead. The
				// two overloads are told apart by their argument lists: body and verb here, verb
				// only there.
				ExecuteServiceCall<Replay.Core.Contracts.Backup.ScheduledBackupJobConfiguration>(templ.BindByName(Uri, uriParts), scheduledBackupSettings, "POST");
				performanceLogger.EndMark(tag);
			}
		}
		
		/// <param name="scheduledBackupSettings">No documentation available</param>
		/// <remarks>Auto-generated client proxy</remarks>
		public System.Threading.Tasks.Task StartSaveScheduledBackupSettings(Replay.Core.Contracts.Backup.ScheduledBackupJobConfiguration scheduledBackupSettings)
		{
			// Task form of SaveScheduledBackupSettings. It returns a plain Task because the
			// operation has no result, so the task carries only completion or failure.
			var templ = new System.UriTemplate("saveScheduledBackupSettings");
			var uriParts = new System.Collections.Specialized.NameValueCollection();
			
			var operationParameters = new System.Collections.Generic.List<object>();
			operationParameters.Add(scheduledBackupSettings);
			
			if (DoInMemoryCalls)
			{
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
				        	? Guid.NewGuid().ToString()
				        	: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.SaveScheduledBackupSettings()");
				// The non-generic start call yields a Task with no value, which is returned as is
				// once the EndMark continuation is attached.
				var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Backup.IBackupManagement", "SaveScheduledBackupSettings", operationParameters);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
			else
			{
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
				        	? Guid.NewGuid().ToString()
				        	: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.SaveScheduledBackupSettings()");
				// POSTs the configuration as the body; the returned Task completes when the HTTP
				// call finishes.
				var task = StartExecuteServiceCall<Replay.Core.Contracts.Backup.ScheduledBackupJobConfiguration>(templ.BindByName(Uri, uriParts), scheduledBackupSettings, "POST");
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
		}
		/// <param name="scheduledRestoreSettings">No documentation available</param>
		/// <remarks>Auto-generated client proxy</remarks>
		public void SaveScheduledRestoreSettings(Replay.Core.Contracts.Backup.ScheduledRestoreJobConfiguration scheduledRestoreSettings)
		{
			// Same shape as SaveScheduledBackupSettings, but it posts a
			// ScheduledRestoreJobConfiguration to saveScheduledRestoreSettings and reads no
			// result.
			var templ = new System.UriTemplate("saveScheduledRestoreSettings");
			var uriParts = new System.Collections.Specialized.NameValueCollection();
			
			var operationParameters = new System.Collections.Generic.List<object>();
			operationParameters.Add(scheduledRestoreSettings);
			
			if (DoInMemoryCalls)
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
					? Guid.NewGuid().ToString()
					: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.SaveScheduledRestoreSettings()");
				// Dispatches to the contract's SaveScheduledRestoreSettings by name, with the
				// configuration as the only positional argument.
				ExecuteInMemoryServiceCall("Replay.Core.Contracts.Backup.IBackupManagement", "SaveScheduledRestoreSettings", operationParameters);
				performanceLogger.EndMark(tag);
			}
			else
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
					? Guid.NewGuid().ToString()
					: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.SaveScheduledRestoreSettings()");
				// The configuration is the body and the single type argument; nothing is read from
				// the response.
				ExecuteServiceCall<Replay.Core.Contracts.Backup.ScheduledRestoreJobConfiguration>(templ.BindByName(Uri, uriParts), scheduledRestoreSettings, "POST");
				performanceLogger.EndMark(tag);
			}
		}
		
		/// <param name="scheduledRestoreSettings">No documentation available</param>
		/// <remarks>Auto-generated client proxy</remarks>
		public System.Threading.Tasks.Task StartSaveScheduledRestoreSettings(Replay.Core.Contracts.Backup.ScheduledRestoreJobConfiguration scheduledRestoreSettings)
		{
			// Task form of SaveScheduledRestoreSettings, with the same route and body.
			var templ = new System.UriTemplate("saveScheduledRestoreSettings");
			var uriParts = new System.Collections.Specialized.NameValueCollection();
			
			var operationParameters = new System.Collections.Generic.List<object>();
			operationParameters.Add(scheduledRestoreSettings);
			
			if (DoInMemoryCalls)
			{
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
				        	? Guid.NewGuid().ToString()
				        	: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.SaveScheduledRestoreSettings()");
				// Non-generic start call, so the returned Task carries completion and any failure
				// only.
				var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Backup.IBackupManagement", "SaveScheduledRestoreSettings", operationParameters);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
			else
			{
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
				        	? Guid.NewGuid().ToString()
				        	: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.SaveScheduledRestoreSettings()");
				// Same POST as the blocking form, started without waiting.
				var task = StartExecuteServiceCall<Replay.Core.Contracts.Backup.ScheduledRestoreJobConfiguration>(templ.BindByName(Uri, uriParts), scheduledRestoreSettings, "POST");
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
		}
		/// <remarks>Auto-generated client proxy</remarks>
		public Replay.Core.Contracts.Backup.ScheduledArchivesSettings GetScheduledBackups()
		{
			// GET route with no path variables and no body. The argument list stays empty,
			// matching a contract operation that takes no parameters.
			var templ = new System.UriTemplate("scheduledBackups");
			var uriParts = new System.Collections.Specialized.NameValueCollection();
			
			var operationParameters = new System.Collections.Generic.List<object>();
			
			if (DoInMemoryCalls)
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
					? Guid.NewGuid().ToString()
					: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.GetScheduledBackups()");
				// The generic in-memory call names ScheduledArchivesSettings as the result type
				// the contract method returns.
				var retVal = ExecuteInMemoryServiceCall<Replay.Core.Contracts.Backup.ScheduledArchivesSettings>("Replay.Core.Contracts.Backup.IBackupManagement", "GetScheduledBackups", operationParameters);
				performanceLogger.EndMark(tag);
				return retVal;
			}
			else
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
					? Guid.NewGuid().ToString()
					: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.GetScheduledBackups()");
				// ExecuteServiceCall<TResult>(uri, "GET") sends no body. Its one type argument is
				// the result type ScheduledArchivesSettings, unlike the single-argument POST calls
				// above, where it is the body type.
				var retVal = ExecuteServiceCall<Replay.Core.Contracts.Backup.ScheduledArchivesSettings>(templ.BindByName(Uri, uriParts), "GET");
				performanceLogger.EndMark(tag);
				return retVal;
			}
		}
		
		/// <remarks>Auto-generated client proxy</remarks>
		public System.Threading.Tasks.Task<Replay.Core.Contracts.Backup.ScheduledArchivesSettings> StartGetScheduledBackups()
		{
			// Task form of GetScheduledBackups; the settings arrive as the result of the returned
			// task.
			var templ = new System.UriTemplate("scheduledBackups");
			var uriParts = new System.Collections.Specialized.NameValueCollection();
			
			var operationParameters = new System.Collections.Generic.List<object>();
			
			if (DoInMemoryCalls)
			{
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
				        	? Guid.NewGuid().ToString()
				        	: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.GetScheduledBackups()");
				var task = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Backup.ScheduledArchivesSettings>("Replay.Core.Contracts.Backup.IBackupManagement", "GetScheduledBackups", operationParameters);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
			else
			{
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
				        	? Guid.NewGuid().ToString()
				        	: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.GetScheduledBackups()");
				// Starts the GET without a body; the continuation on the next line closes the mark
				// when it completes.
				var task = StartExecuteServiceCall<Replay.Core.Contracts.Backup.ScheduledArchivesSettings>(templ.BindByName(Uri, uriParts), "GET");
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
		}
		/// <param name="knownETag">could be null or empty</param>
		/// <remarks>Auto-generated client proxy</remarks>
		public CachedResponse<Replay.Core.Contracts.Backup.ScheduledArchivesSettings> CachedGetScheduledBackups(string knownETag)
		{
			// This method has no DoInMemoryCalls check and no argument list, so it always binds
			// the HTTP route even on an in-memory client. It passes knownETag as a third argument
			// and returns a CachedResponse wrapper instead of the bare settings object.
			var templ = new System.UriTemplate("scheduledBackups");
			var uriParts = new System.Collections.Specialized.NameValueCollection();
			
			var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
			var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
				? Guid.NewGuid().ToString()
				: string.Empty;
			// The mark reuses the GetScheduledBackups name, so cached and uncached reads are
			// logged under one label.
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.GetScheduledBackups()");
			// The three-argument overload takes the tag value after the verb, and its result type
			// is CachedResponse of the single type argument.
			var retVal = ExecuteServiceCall<Replay.Core.Contracts.Backup.ScheduledArchivesSettings>(templ.BindByName(Uri, uriParts), "GET", knownETag);
			performanceLogger.EndMark(tag);
			return retVal;
		}
		
		/// <param name="knownETag">could be null or empty</param>
		/// <remarks>Auto-generated client proxy</remarks>
		public System.Threading.Tasks.Task<CachedResponse<Replay.Core.Contracts.Backup.ScheduledArchivesSettings>> StartCachedGetScheduledBackups(string knownETag)
		{
			// Task form of CachedGetScheduledBackups; it also always goes over HTTP, regardless of
			// DoInMemoryCalls.
			var templ = new System.UriTemplate("scheduledBackups");
			var uriParts = new System.Collections.Specialized.NameValueCollection();
			
			Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
			var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
			        	? Guid.NewGuid().ToString()
			        	: string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.GetScheduledBackups()");
			// The task's result is the CachedResponse wrapper, and the mark is closed on
			// completion by the next line.
			var task = StartExecuteServiceCall<Replay.Core.Contracts.Backup.ScheduledArchivesSettings>(templ.BindByName(Uri, uriParts), "GET", knownETag);
			task.ContinueWith(t => performanceLogger.EndMark(tag));
			return task;
		}
		/// <summary>
		/// Creates acheduled backup immediatelly
		/// </summary>
		/// <param name="schedules">No documentation available</param>
		/// <remarks>Auto-generated client proxy</remarks>
		public void ForceScheduledBackup(Replay.Common.Contracts.CollectionDataContracts.GuidCollection schedules)
		{
			// The route text is plural, forceScheduledBackups, while the method and the in-memory
			// name are singular. The two strings are independent, so each must be kept in line
			// with its own side. The GuidCollection of schedule ids is the whole body.
			var templ = new System.UriTemplate("forceScheduledBackups");
			var uriParts = new System.Collections.Specialized.NameValueCollection();
			
			var operationParameters = new System.Collections.Generic.List<object>();
			operationParameters.Add(schedules);
			
			if (DoInMemoryCalls)
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
					? Guid.NewGuid().ToString()
					: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.ForceScheduledBackup()");
				// No result is read; the in-memory call passes the GuidCollection as the only
				// argument.
				ExecuteInMemoryServiceCall("Replay.Core.Contracts.Backup.IBackupManagement", "ForceScheduledBackup", operationParameters);
				performanceLogger.EndMark(tag);
			}
			else
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
					? Guid.NewGuid().ToString()
					: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.ForceScheduledBackup()");
				// The GuidCollection is the single type argument because it is the body of a POST
				// that returns nothing.
				ExecuteServiceCall<Replay.Common.Contracts.CollectionDataContracts.GuidCollection>(templ.BindByName(Uri, uriParts), schedules, "POST");
				performanceLogger.EndMark(tag);
			}
		}
		
		/// <summary>
		/// Creates acheduled backup immediatelly
		/// </summary>
		/// <param name="schedules">No documentation available</param>
		/// <remarks>Auto-generated client proxy</remarks>
		public System.Threading.Tasks.Task StartForceScheduledBackup(Replay.Common.Contracts.CollectionDataContracts.GuidCollection schedules)
		{
			// Task form of ForceScheduledBackup, with the same plural route and the same body.
			var templ = new System.UriTemplate("forceScheduledBackups");
			var uriParts = new System.Collections.Specialized.NameValueCollection();
			
			var operationParameters = new System.Collections.Generic.List<object>();
			operationParameters.Add(schedules);
			
			if (DoInMemoryCalls)
			{
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
				        	? Guid.NewGuid().ToString()
				        	: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.ForceScheduledBackup()");
				var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Backup.IBackupManagement", "ForceScheduledBackup", operationParameters);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
			else
			{
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
				        	? Guid.NewGuid().ToString()
				        	: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.ForceScheduledBackup()");
				// Started POST; the returned Task carries no value.
				var task = StartExecuteServiceCall<Replay.Common.Contracts.CollectionDataContracts.GuidCollection>(templ.BindByName(Uri, uriParts), schedules, "POST");
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
		}
		/// <summary>
		/// Pauses scheduled backup(s)
		/// </summary>
		/// <param name="schedules">No documentation available</param>
		/// <remarks>Auto-generated client proxy</remarks>
		public void PauseScheduledBackup(Replay.Common.Contracts.CollectionDataContracts.GuidCollection schedules)
		{
			// Same POST-of-GuidCollection shape as ForceScheduledBackup, on pauseScheduledBackups,
			// with no result. An empty collection is sent as is; nothing here checks its size.
			var templ = new System.UriTemplate("pauseScheduledBackups");
			var uriParts = new System.Collections.Specialized.NameValueCollection();
			
			var operationParameters = new System.Collections.Generic.List<object>();
			operationParameters.Add(schedules);
			
			if (DoInMemoryCalls)
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
					? Guid.NewGuid().ToString()
					: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.PauseScheduledBackup()");
				// Dispatches to the contract's PauseScheduledBackup by name with the collection as
				// its one argument.
				ExecuteInMemoryServiceCall("Replay.Core.Contracts.Backup.IBackupManagement", "PauseScheduledBackup", operationParameters);
				performanceLogger.EndMark(tag);
			}
			else
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
					? Guid.NewGuid().ToString()
					: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.PauseScheduledBackup()");
				ExecuteServiceCall<Replay.Common.Contracts.CollectionDataContracts.GuidCollection>(templ.BindByName(Uri, uriParts), schedules, "POST");
				performanceLogger.EndMark(tag);
			}
		}
		
		/// <summary>
		/// Pauses scheduled backup(s)
		/// </summary>
		/// <param name="schedules">No documentation available</param>
		/// <remarks>Auto-generated client proxy</remarks>
		public System.Threading.Tasks.Task StartPauseScheduledBackup(Replay.Common.Contracts.CollectionDataContracts.GuidCollection schedules)
		{
			// Task form of PauseScheduledBackup; completion of the returned Task is the only
			// signal the caller gets.
			var templ = new System.UriTemplate("pauseScheduledBackups");
			var uriParts = new System.Collections.Specialized.NameValueCollection();
			
			var operationParameters = new System.Collections.Generic.List<object>();
			operationParameters.Add(schedules);
			
			if (DoInMemoryCalls)
			{
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
				        	? Guid.NewGuid().ToString()
				        	: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.PauseScheduledBackup()");
				var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Backup.IBackupManagement", "PauseScheduledBackup", operationParameters);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
			else
			{
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
				        	? Guid.NewGuid().ToString()
				        	: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.PauseScheduledBackup()");
				var task = StartExecuteServiceCall<Replay.Common.Contracts.CollectionDataContracts.GuidCollection>(templ.BindByName(Uri, uriParts), schedules, "POST");
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
		}
		/// <summary>
		/// Resumes scheduled backup(s)
		/// </summary>
		/// <param name="schedules">No documentation available</param>
		/// <remarks>Auto-generated client proxy</remarks>
		public void ResumeScheduledBackup(Replay.Common.Contracts.CollectionDataContracts.GuidCollection schedules)
		{
			// Same shape again on resumeScheduledBackups: the GuidCollection is posted and nothing
			// is read back.
			var templ = new System.UriTemplate("resumeScheduledBackups");
			var uriParts = new System.Collections.Specialized.NameValueCollection();
			
			var operationParameters = new System.Collections.Generic.List<object>();
			operationParameters.Add(schedules);
			
			if (DoInMemoryCalls)
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
					? Guid.NewGuid().ToString()
					: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.ResumeScheduledBackup()");
				// In-memory dispatch to ResumeScheduledBackup; the interface name string is the
				// same for every operation in this class.
				ExecuteInMemoryServiceCall("Replay.Core.Contracts.Backup.IBackupManagement", "ResumeScheduledBackup", operationParameters);
				performanceLogger.EndMark(tag);
			}
			else
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
					? Guid.NewGuid().ToString()
					: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.ResumeScheduledBackup()");
				ExecuteServiceCall<Replay.Common.Contracts.CollectionDataContracts.GuidCollection>(templ.BindByName(Uri, uriParts), schedules, "POST");
				performanceLogger.EndMark(tag);
			}
		}
		
		/// <summary>
		/// Resumes scheduled backup(s)
		/// </summary>
		/// <param name="schedules">No documentation available</param>
		/// <remarks>Auto-generated client proxy</remarks>
		public System.Threading.Tasks.Task StartResumeScheduledBackup(Replay.Common.Contracts.CollectionDataContracts.GuidCollection schedules)
		{
			// Task form of ResumeScheduledBackup, with the same template and body.
			var templ = new System.UriTemplate("resumeScheduledBackups");
			var uriParts = new System.Collections.Specialized.NameValueCollection();
			
			var operationParameters = new System.Collections.Generic.List<object>();
			operationParameters.Add(schedules);
			
			if (DoInMemoryCalls)
			{
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
				        	? Guid.NewGuid().ToString()
				        	: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.ResumeScheduledBackup()");
				var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Backup.IBackupManagement", "ResumeScheduledBackup", operationParameters);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
			else
			{
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
				        	? Guid.NewGuid().ToString()
				        	: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.ResumeScheduledBackup()");
				var task = StartExecuteServiceCall<Replay.Common.Contracts.CollectionDataContracts.GuidCollection>(templ.BindByName(Uri, uriParts), schedules, "POST");
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
		}
		/// <summary>
		/// Deletes scheduled backup
		/// </summary>
		/// <param name="schedules">No documentation available</param>
		/// <remarks>Auto-generated client proxy</remarks>
		public void DeleteScheduledBackup(Replay.Common.Contracts.CollectionDataContracts.GuidCollection schedules)
		{
			// Same POST-of-GuidCollection shape on deleteScheduledBackups, with no result. The
			// route text is plural while the method name is singular, as with force, pause and
			// resume.
			var templ = new System.UriTemplate("deleteScheduledBackups");
			var uriParts = new System.Collections.Specialized.NameValueCollection();
			
			var operationParameters = new System.Collections.Generic.List<object>();
			operationParameters.Add(schedules);
			
			if (DoInMemoryCalls)
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
					? Guid.NewGuid().ToString()
					: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.DeleteScheduledBackup()");
				// Dispatches to DeleteScheduledBackup by name; the collection is its one argument.
				ExecuteInMemoryServiceCall("Replay.Core.Contracts.Backup.IBackupManagement", "DeleteScheduledBackup", operationParameters);
				performanceLogger.EndMark(tag);
			}
			else
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
					? Guid.NewGuid().ToString()
					: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.DeleteScheduledBackup()");
				ExecuteServiceCall<Replay.Common.Contracts.CollectionDataContracts.GuidCollection>(templ.BindByName(Uri, uriParts), schedules, "POST");
				performanceLogger.EndMark(tag);
			}
		}
		
		/// <summary>
		/// Deletes scheduled backup
		/// </summary>
		/// <param name="schedules">No documentation available</param>
		/// <remarks>Auto-generated client proxy</remarks>
		public System.Threading.Tasks.Task StartDeleteScheduledBackup(Replay.Common.Contracts.CollectionDataContracts.GuidCollection schedules)
		{
			// Task form of DeleteScheduledBackup; the returned Task carries no value.
			var templ = new System.UriTemplate("deleteScheduledBackups");
			var uriParts = new System.Collections.Specialized.NameValueCollection();
			
			var operationParameters = new System.Collections.Generic.List<object>();
			operationParameters.Add(schedules);
			
			if (DoInMemoryCalls)
			{
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
				        	? Guid.NewGuid().ToString()
				        	: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.DeleteScheduledBackup()");
				var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Backup.IBackupManagement", "DeleteScheduledBackup", operationParameters);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
			else
			{
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
				        	? Guid.NewGuid().ToString()
				        	: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.DeleteScheduledBackup()");
				var task = StartExecuteServiceCall<Replay.Common.Contracts.CollectionDataContracts.GuidCollection>(templ.BindByName(Uri, uriParts), schedules, "POST");
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
		}
		/// <param name="jobId">No documentation available</param>
		/// <param name="location">No documentation available</param>
		/// <remarks>Auto-generated client proxy</remarks>
		public void UpdateBackup(string jobId, Replay.Core.Contracts.Backup.Locations.BackupLocation location)
		{
			// The template has one variable. With jobId "42" and a base path ending in
			// /core/backup/, BindByName yields /core/backup/backup/update/42.
			var templ = new System.UriTemplate("backup/update/{jobId}");
			var uriParts = new System.Collections.Specialized.NameValueCollection();
			// The path value is passed through ParameterEncoder.Encode before binding, while the
			// in-memory argument list below keeps the raw jobId.
			uriParts.Add("jobId", ParameterEncoder.Encode(jobId));
			
			var operationParameters = new System.Collections.Generic.List<object>();
			// The order jobId then location must follow the contract method's parameter order,
			// because the in-memory call passes arguments by position.
			operationParameters.Add(jobId);
			operationParameters.Add(location);
			
			if (DoInMemoryCalls)
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
					? Guid.NewGuid().ToString()
					: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.UpdateBackup()");
				// Both jobId and location reach the contract method directly on this route.
				ExecuteInMemoryServiceCall("Replay.Core.Contracts.Backup.IBackupManagement", "UpdateBackup", operationParameters);
				performanceLogger.EndMark(tag);
			}
			else
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
					? Guid.NewGuid().ToString()
					: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.UpdateBackup()");
				// Over HTTP, jobId travels only in the path and location is the body.
				// BackupLocation is the single type argument because no result is read.
				ExecuteServiceCall<Replay.Core.Contracts.Backup.Locations.BackupLocation>(templ.BindByName(Uri, uriParts), location, "POST");
				performanceLogger.EndMark(tag);
			}
		}
		
		/// <param name="jobId">No documentation available</param>
		/// <param name="location">No documentation available</param>
		/// <remarks>Auto-generated client proxy</remarks>
		public System.Threading.Tasks.Task StartUpdateBackup(string jobId, Replay.Core.Contracts.Backup.Locations.BackupLocation location)
		{
			// Task form of UpdateBackup, binding the same encoded jobId into the same template.
			var templ = new System.UriTemplate("backup/update/{jobId}");
			var uriParts = new System.Collections.Specialized.NameValueCollection();
			// Encoded exactly as in the blocking form, so both variants produce the same path for
			// the same jobId.
			uriParts.Add("jobId", ParameterEncoder.Encode(jobId));
			
			var operationParameters = new System.Collections.Generic.List<object>();
			operationParameters.Add(jobId);
			operationParameters.Add(location);
			
			if (DoInMemoryCalls)
			{
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
				        	? Guid.NewGuid().ToString()
				        	: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.UpdateBackup()");
				var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Backup.IBackupManagement", "UpdateBackup", operationParameters);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
			else
			{
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
				        	? Guid.NewGuid().ToString()
				        	: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.UpdateBackup()");
				// Starts the POST of the location to the bound update path.
				var task = StartExecuteServiceCall<Replay.Core.Contracts.Backup.Locations.BackupLocation>(templ.BindByName(Uri, uriParts), location, "POST");
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
		}
		/// <param name="jobId">No documentation available</param>
		/// <param name="location">No documentation available</param>
		/// <remarks>Auto-generated client proxy</remarks>
		public void UpdateRestore(string jobId, Replay.Core.Contracts.Backup.Locations.BackupLocation location)
		{
			// Same shape as UpdateBackup under restore/update. For example, jobId "42" binds to
			// /core/backup/restore/update/42 with a base path ending in /core/backup/.
			var templ = new System.UriTemplate("restore/update/{jobId}");
			var uriParts = new System.Collections.Specialized.NameValueCollection();
			// The encoded value goes into the URL; the raw one goes into the in-memory argument
			// list.
			uriParts.Add("jobId", ParameterEncoder.Encode(jobId));
			
			var operationParameters = new System.Collections.Generic.List<object>();
			operationParameters.Add(jobId);
			operationParameters.Add(location);
			
			if (DoInMemoryCalls)
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
					? Guid.NewGuid().ToString()
					: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.UpdateRestore()");
				// Arguments are passed positionally as jobId then location to the contract's
				// UpdateRestore.
				ExecuteInMemoryServiceCall("Replay.Core.Contracts.Backup.IBackupManagement", "UpdateRestore", operationParameters);
				performanceLogger.EndMark(tag);
			}
			else
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
					? Guid.NewGuid().ToString()
					: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.UpdateRestore()");
				// Only location is sent as the body; jobId is carried by the bound path.
				ExecuteServiceCall<Replay.Core.Contracts.Backup.Locations.BackupLocation>(templ.BindByName(Uri, uriParts), location, "POST");
				performanceLogger.EndMark(tag);
			}
		}
		
		/// <param name="jobId">No documentation available</param>
		/// <param name="location">No documentation available</param>
		/// <remarks>Auto-generated client proxy</remarks>
		public System.Threading.Tasks.Task StartUpdateRestore(string jobId, Replay.Core.Contracts.Backup.Locations.BackupLocation location)
		{
			// Task form of UpdateRestore; its route, encoding and argument order match the
			// blocking form.
			var templ = new System.UriTemplate("restore/update/{jobId}");
			var uriParts = new System.Collections.Specialized.NameValueCollection();
			uriParts.Add("jobId", ParameterEncoder.Encode(jobId));
			
			var operationParameters = new System.Collections.Generic.List<object>();
			operationParameters.Add(jobId);
			operationParameters.Add(location);
			
			if (DoInMemoryCalls)
			{
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
				        	? Guid.NewGuid().ToString()
				        	: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.UpdateRestore()");
				var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Backup.IBackupManagement", "UpdateRestore", operationParameters);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
			else
			{
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
				        	? Guid.NewGuid().ToString()
				        	: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.UpdateRestore()");
				// POST started here, and the mark is closed by the continuation on the next line.
				var task = StartExecuteServiceCall<Replay.Core.Contracts.Backup.Locations.BackupLocation>(templ.BindByName(Uri, uriParts), location, "POST");
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
		}
		/// <param name="location">No documentation available</param>
		/// <remarks>Auto-generated client proxy</remarks>
		public Replay.Core.Contracts.Backup.BackupManifestCollection GetBackupManifests(Replay.Core.Contracts.Backup.Locations.BackupLocation location)
		{
			// This read is sent as a POST because the BackupLocation has to travel in the request
			// body. ExecuteServiceCall<TResult, TBody> then reads back the
			// BackupManifestCollection.
			var templ = new System.UriTemplate("metadataAll");
			var uriParts = new System.Collections.Specialized.NameValueCollection();
			
			var operationParameters = new System.Collections.Generic.List<object>();
			operationParameters.Add(location);
			
			if (DoInMemoryCalls)
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
					? Guid.NewGuid().ToString()
					: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.GetBackupManifests()");
				// In memory, the location is the only argument and the collection is the typed
				// result.
				var retVal = ExecuteInMemoryServiceCall<Replay.Core.Contracts.Backup.BackupManifestCollection>("Replay.Core.Contracts.Backup.IBackupManagement", "GetBackupManifests", operationParameters);
				performanceLogger.EndMark(tag);
				return retVal;
			}
			else
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
					? Guid.NewGuid().ToString()
					: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.GetBackupManifests()");
				// The result type comes first and the body type second in the type argument list.
				var retVal = ExecuteServiceCall<Replay.Core.Contracts.Backup.BackupManifestCollection, Replay.Core.Contracts.Backup.Locations.BackupLocation>(templ.BindByName(Uri, uriParts), location, "POST");
				performanceLogger.EndMark(tag);
				return retVal;
			}
		}
		
		/// <param name="location">No documentation available</param>
		/// <remarks>Auto-generated client proxy</remarks>
		public System.Threading.Tasks.Task<Replay.Core.Contracts.Backup.BackupManifestCollection> StartGetBackupManifests(Replay.Core.Contracts.Backup.Locations.BackupLocation location)
		{
			// Task form of GetBackupManifests; the collection arrives as the task's result.
			var templ = new System.UriTemplate("metadataAll");
			var uriParts = new System.Collections.Specialized.NameValueCollection();
			
			var operationParameters = new System.Collections.Generic.List<object>();
			operationParameters.Add(location);
			
			if (DoInMemoryCalls)
			{
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
				        	? Guid.NewGuid().ToString()
				        	: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.GetBackupManifests()");
				var task = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Backup.BackupManifestCollection>("Replay.Core.Contracts.Backup.IBackupManagement", "GetBackupManifests", operationParameters);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
			else
			{
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
				        	? Guid.NewGuid().ToString()
				        	: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.GetBackupManifests()");
				// Same POST with a body and result as the blocking form, started without waiting.
				var task = StartExecuteServiceCall<Replay.Core.Contracts.Backup.BackupManifestCollection, Replay.Core.Contracts.Backup.Locations.BackupLocation>(templ.BindByName(Uri, uriParts), location, "POST");
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
		}
		/// <param name="requestedCoreId">No documentation available</param>
		/// <param name="location">No documentation available</param>
		/// <remarks>Auto-generated client proxy</remarks>
		public Replay.Core.Contracts.Backup.BackupManifest GetBackupManifest(string requestedCoreId, Replay.Core.Contracts.Backup.Locations.BackupLocation location)
		{
			// requestedCoreId fills the single path variable, so "core1" binds to
			// /core/backup/metadataByCore/core1 under a base path ending in /core/backup/. The
			// location is posted as the body.
			var templ = new System.UriTemplate("metadataByCore/{requestedCoreId}");
			var uriParts = new System.Collections.Specialized.NameValueCollection();
			// The encoded value is what appears in the URL.
			uriParts.Add("requestedCoreId", ParameterEncoder.Encode(requestedCoreId));
			
			var operationParameters = new System.Collections.Generic.List<object>();
			// Positional order requestedCoreId then location must match the contract method for
			// the in-memory route.
			operationParameters.Add(requestedCoreId);
			operationParameters.Add(location);
			
			if (DoInMemoryCalls)
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
					? Guid.NewGuid().ToString()
					: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.GetBackupManifest()");
				var retVal = ExecuteInMemoryServiceCall<Replay.Core.Contracts.Backup.BackupManifest>("Replay.Core.Contracts.Backup.IBackupManagement", "GetBackupManifest", operationParameters);
				performanceLogger.EndMark(tag);
				return retVal;
			}
			else
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
					? Guid.NewGuid().ToString()
					: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.GetBackupManifest()");
				// Returns a single BackupManifest; requestedCoreId reaches the server only through
				// the path.
				var retVal = ExecuteServiceCall<Replay.Core.Contracts.Backup.BackupManifest, Replay.Core.Contracts.Backup.Locations.BackupLocation>(templ.BindByName(Uri, uriParts), location, "POST");
				performanceLogger.EndMark(tag);
				return retVal;
			}
		}
		
		/// <param name="requestedCoreId">No documentation available</param>
		/// <param name="location">No documentation available</param>
		/// <remarks>Auto-generated client proxy</remarks>
		public System.Threading.Tasks.Task<Replay.Core.Contracts.Backup.BackupManifest> StartGetBackupManifest(string requestedCoreId, Replay.Core.Contracts.Backup.Locations.BackupLocation location)
		{
			// Task form of GetBackupManifest, with the same template, encoding and argument order.
			var templ = new System.UriTemplate("metadataByCore/{requestedCoreId}");
			var uriParts = new System.Collections.Specialized.NameValueCollection();
			uriParts.Add("requestedCoreId", ParameterEncoder.Encode(requestedCoreId));
			
			var operationParameters = new System.Collections.Generic.List<object>();
			operationParameters.Add(requestedCoreId);
			operationParameters.Add(location);
			
			if (DoInMemoryCalls)
			{
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
				        	? Guid.NewGuid().ToString()
				        	: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.GetBackupManifest()");
				var task = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Backup.BackupManifest>("Replay.Core.Contracts.Backup.IBackupManagement", "GetBackupManifest", operationParameters);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
			else
			{
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
				        	? Guid.NewGuid().ToString()
				        	: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.GetBackupManifest()");
				// The POST is started and its BackupManifest result surfaces through the returned
				// task.
				var task = StartExecuteServiceCall<Replay.Core.Contracts.Backup.BackupManifest, Replay.Core.Contracts.Backup.Locations.BackupLocation>(templ.BindByName(Uri, uriParts), location, "POST");
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
		}
		/// <param name="agentId">No documentation available</param>
		/// <param name="location">No documentation available</param>
		/// <remarks>Auto-generated client proxy</remarks>
		public Replay.Core.Contracts.Backup.RecoveryPointBackupInfoCollection GetBackupAgentRecoveryPointsInfo(string agentId, Replay.Core.Contracts.Backup.Locations.BackupLocation location)
		{
			// Literal segments metadataByCore/agents come before the variable, so agent "a7" binds
			// to /core/backup/metadataByCore/agents/a7. The location is the body.
			var templ = new System.UriTemplate("metadataByCore/agents/{agentId}");
			var uriParts = new System.Collections.Specialized.NameValueCollection();
			uriParts.Add("agentId", ParameterEncoder.Encode(agentId));
			
			var operationParameters = new System.Collections.Generic.List<object>();
			// agentId first, then location, matching the contract method's parameter order on the
			// in-memory route.
			operationParameters.Add(agentId);
			operationParameters.Add(location);
			
			if (DoInMemoryCalls)
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
					? Guid.NewGuid().ToString()
					: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.GetBackupAgentRecoveryPointsInfo()");
				var retVal = ExecuteInMemoryServiceCall<Replay.Core.Contracts.Backup.RecoveryPointBackupInfoCollection>("Replay.Core.Contracts.Backup.IBackupManagement", "GetBackupAgentRecoveryPointsInfo", operationParameters);
				performanceLogger.EndMark(tag);
				return retVal;
			}
			else
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
					? Guid.NewGuid().ToString()
					: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.GetBackupAgentRecoveryPointsInfo()");
				// Reads a RecoveryPointBackupInfoCollection in response to a POST carrying the
				// location.
				var retVal = ExecuteServiceCall<Replay.Core.Contracts.Backup.RecoveryPointBackupInfoCollection, Replay.Core.Contracts.Backup.Locations.BackupLocation>(templ.BindByName(Uri, uriParts), location, "POST");
				performanceLogger.EndMark(tag);
				return retVal;
			}
		}
		
		/// <param name="agentId">No documentation available</param>
		/// <param name="location">No documentation available</param>
		/// <remarks>Auto-generated client proxy</remarks>
		public System.Threading.Tasks.Task<Replay.Core.Contracts.Backup.RecoveryPointBackupInfoCollection> StartGetBackupAgentRecoveryPointsInfo(string agentId, Replay.Core.Contracts.Backup.Locations.BackupLocation location)
		{
			// Task form of GetBackupAgentRecoveryPointsInfo; binding and arguments match the
			// blocking form.
			var templ = new System.UriTemplate("metadataByCore/agents/{agentId}");
			var uriParts = new System.Collections.Specialized.NameValueCollection();
			uriParts.Add("agentId", ParameterEncoder.Encode(agentId));
			
			var operationParameters = new System.Collections.Generic.List<object>();
			operationParameters.Add(agentId);
			operationParameters.Add(location);
			
			if (DoInMemoryCalls)
			{
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
				        	? Guid.NewGuid().ToString()
				        	: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.GetBackupAgentRecoveryPointsInfo()");
				var task = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Backup.RecoveryPointBackupInfoCollection>("Replay.Core.Contracts.Backup.IBackupManagement", "GetBackupAgentRecoveryPointsInfo", operationParameters);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
			else
			{
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
				        	? Guid.NewGuid().ToString()
				        	: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.GetBackupAgentRecoveryPointsInfo()");
				var task = StartExecuteServiceCall<Replay.Core.Contracts.Backup.RecoveryPointBackupInfoCollection, Replay.Core.Contracts.Backup.Locations.BackupLocation>(templ.BindByName(Uri, uriParts), location, "POST");
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
		}
		/// <param name="requestedCoreId">No documentation available</param>
		/// <param name="agentId">No documentation available</param>
		/// <param name="location">No documentation available</param>
		/// <remarks>Auto-generated client proxy</remarks>
		public Replay.Core.Contracts.Backup.RecoveryPointBackupInfoCollection GetBackupAgentRecoveryPointsInfoByCore(string requestedCoreId, string agentId, Replay.Core.Contracts.Backup.Locations.BackupLocation location)
		{
			// The template has two variables. requestedCoreId "core1" and agentId "a7" bind to
			// /core/backup/metadataByCore/core1/agents/a7. Both names are added to uriParts
			// because BindByName needs a value for each variable in the template.
			var templ = new System.UriTemplate("metadataByCore/{requestedCoreId}/agents/{agentId}");
			var uriParts = new System.Collections.Specialized.NameValueCollection();
			uriParts.Add("requestedCoreId", ParameterEncoder.Encode(requestedCoreId));
			uriParts.Add("agentId", ParameterEncoder.Encode(agentId));
			
			var operationParameters = new System.Collections.Generic.List<object>();
			// Three positional arguments in contract order: requestedCoreId, agentId, then
			// location.
			operationParameters.Add(requestedCoreId);
			operationParameters.Add(agentId);
			operationParameters.Add(location);
			
			if (DoInMemoryCalls)
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
					? Guid.NewGuid().ToString()
					: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.GetBackupAgentRecoveryPointsInfoByCore()");
				var retVal = ExecuteInMemoryServiceCall<Replay.Core.Contracts.Backup.RecoveryPointBackupInfoCollection>("Replay.Core.Contracts.Backup.IBackupManagement", "GetBackupAgentRecoveryPointsInfoByCore", operationParameters);
				performanceLogger.EndMark(tag);
				return retVal;
			}
			else
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
					? Guid.NewGuid().ToString()
					: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.GetBackupAgentRecoveryPointsInfoByCore()");
				// Over HTTP, both ids travel in the path and only the location is sent as the
				// body.
				var retVal = ExecuteServiceCall<Replay.Core.Contracts.Backup.RecoveryPointBackupInfoCollection, Replay.Core.Contracts.Backup.Locations.BackupLocation>(templ.BindByName(Uri, uriParts), location, "POST");
				performanceLogger.EndMark(tag);
				return retVal;
			}
		}
		
		/// <param name="requestedCoreId">No documentation available</param>
		/// <param name="agentId">No documentation available</param>
		/// <param name="location">No documentation available</param>
		/// <remarks>Auto-generated client proxy</remarks>
		public System.Threading.Tasks.Task<Replay.Core.Contracts.Backup.RecoveryPointBackupInfoCollection> StartGetBackupAgentRecoveryPointsInfoByCore(string requestedCoreId, string agentId, Replay.Core.Contracts.Backup.Locations.BackupLocation location)
		{
			// Task form of GetBackupAgentRecoveryPointsInfoByCore, binding the same two encoded
			// ids.
			var templ = new System.UriTemplate("metadataByCore/{requestedCoreId}/agents/{agentId}");
			var uriParts = new System.Collections.Specialized.NameValueCollection();
			uriParts.Add("requestedCoreId", ParameterEncoder.Encode(requestedCoreId));
			uriParts.Add("agentId", ParameterEncoder.Encode(agentId));
			
			var operationParameters = new System.Collections.Generic.List<object>();
			operationParameters.Add(requestedCoreId);
			operationParameters.Add(agentId);
			operationParameters.Add(location);
			
			if (DoInMemoryCalls)
			{
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
				        	? Guid.NewGuid().ToString()
				        	: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.GetBackupAgentRecoveryPointsInfoByCore()");
				var task = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Backup.RecoveryPointBackupInfoCollection>("Replay.Core.Contracts.Backup.IBackupManagement", "GetBackupAgentRecoveryPointsInfoByCore", operationParameters);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
			else
			{
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
				        	? Guid.NewGuid().ToString()
				        	: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.GetBackupAgentRecoveryPointsInfoByCore()");
				// The result collection surfaces through the returned task once the POST
				// completes.
				var task = StartExecuteServiceCall<Replay.Core.Contracts.Backup.RecoveryPointBackupInfoCollection, Replay.Core.Contracts.Backup.Locations.BackupLocation>(templ.BindByName(Uri, uriParts), location, "POST");
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
		}
		/// <remarks>Auto-generated client proxy</remarks>
		public Replay.Core.Contracts.BackgroundJobs.BackgroundJobInfoCollection GetWaitingJobs()
		{
			// GET on waiting with no body and no path values. The result type comes from the
			// BackgroundJobs contracts even though the operation belongs to the backup contract
			// interface, as the mark name shows.
			var templ = new System.UriTemplate("waiting");
			var uriParts = new System.Collections.Specialized.NameValueCollection();
			
			var operationParameters = new System.Collections.Generic.List<object>();
			
			if (DoInMemoryCalls)
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
					? Guid.NewGuid().ToString()
					: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.GetWaitingJobs()");
				// The empty argument list matches a contract method with no parameters.
				var retVal = ExecuteInMemoryServiceCall<Replay.Core.Contracts.BackgroundJobs.BackgroundJobInfoCollection>("Replay.Core.Contracts.Backup.IBackupManagement", "GetWaitingJobs", operationParameters);
				performanceLogger.EndMark(tag);
				return retVal;
			}
			else
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
					? Guid.NewGuid().ToString()
					: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.GetWaitingJobs()");
				// GET overload: the single type argument is the result type, and no body is sent.
				var retVal = ExecuteServiceCall<Replay.Core.Contracts.BackgroundJobs.BackgroundJobInfoCollection>(templ.BindByName(Uri, uriParts), "GET");
				performanceLogger.EndMark(tag);
				return retVal;
			}
		}
		
		/// <remarks>Auto-generated client proxy</remarks>
		public System.Threading.Tasks.Task<Replay.Core.Contracts.BackgroundJobs.BackgroundJobInfoCollection> StartGetWaitingJobs()
		{
			// Task form of GetWaitingJobs, with the same empty argument list and template.
			var templ = new System.UriTemplate("waiting");
			var uriParts = new System.Collections.Specialized.NameValueCollection();
			
			var operationParameters = new System.Collections.Generic.List<object>();
			
			if (DoInMemoryCalls)
			{
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
				        	? Guid.NewGuid().ToString()
				        	: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.GetWaitingJobs()");
				var task = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.BackgroundJobs.BackgroundJobInfoCollection>("Replay.Core.Contracts.Backup.IBackupManagement", "GetWaitingJobs", operationParameters);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
			else
			{
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
				        	? Guid.NewGuid().ToString()
				        	: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.GetWaitingJobs()");
				var task = StartExecuteServiceCall<Replay.Core.Contracts.BackgroundJobs.BackgroundJobInfoCollection>(templ.BindByName(Uri, uriParts), "GET");
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
		}
		/// <param name="knownETag">could be null or empty</param>
		/// <remarks>Auto-generated client proxy</remarks>
		public CachedResponse<Replay.Core.Contracts.BackgroundJobs.BackgroundJobInfoCollection> CachedGetWaitingJobs(string knownETag)
		{
			// Like CachedGetScheduledBackups, this method always uses the HTTP route and passes
			// knownETag along with the GET. It returns a CachedResponse wrapper around the job
			// collection.
			var templ = new System.UriTemplate("waiting");
			var uriParts = new System.Collections.Specialized.NameValueCollection();
			
			var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
			var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
				? Guid.NewGuid().ToString()
				: string.Empty;
			// Logged under the plain GetWaitingJobs label, shared with the uncached forms.
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.GetWaitingJobs()");
			var retVal = ExecuteServiceCall<Replay.Core.Contracts.BackgroundJobs.BackgroundJobInfoCollection>(templ.BindByName(Uri, uriParts), "GET", knownETag);
			performanceLogger.EndMark(tag);
			return retVal;
		}
		
		/// <param name="knownETag">could be null or empty</param>
		/// <remarks>Auto-generated client proxy</remarks>
		public System.Threading.Tasks.Task<CachedResponse<Replay.Core.Contracts.BackgroundJobs.BackgroundJobInfoCollection>> StartCachedGetWaitingJobs(string knownETag)
		{
			// Task form of CachedGetWaitingJobs; it also skips the DoInMemoryCalls check.
			var templ = new System.UriTemplate("waiting");
			var uriParts = new System.Collections.Specialized.NameValueCollection();
			
			Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
			var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
			        	? Guid.NewGuid().ToString()
			        	: string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.GetWaitingJobs()");
			// The task's result is the CachedResponse wrapper; EndMark is attached on the next
			// line.
			var task = StartExecuteServiceCall<Replay.Core.Contracts.BackgroundJobs.BackgroundJobInfoCollection>(templ.BindByName(Uri, uriParts), "GET", knownETag);
			task.ContinueWith(t => performanceLogger.EndMark(tag));
			return task;
		}
		/// <param name="backupLocation">No documentation available</param>
		/// <remarks>Auto-generated client proxy</remarks>
		public void VerifyBackupLocation(Replay.Core.Contracts.Backup.Locations.BackupLocation backupLocation)
		{
			// Posts the location to verifyBackupLocation and reads no result, so a caller sees
			// only a normal return or whatever the call throws.
			var templ = new System.UriTemplate("verifyBackupLocation");
			var uriParts = new System.Collections.Specialized.NameValueCollection();
			
			var operationParameters = new System.Collections.Generic.List<object>();
			operationParameters.Add(backupLocation);
			
			if (DoInMemoryCalls)
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
					? Guid.NewGuid().ToString()
					: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.VerifyBackupLocation()");
				// In-memory dispatch to VerifyBackupLocation with the location as its one
				// argument.
				ExecuteInMemoryServiceCall("Replay.Core.Contracts.Backup.IBackupManagement", "VerifyBackupLocation", operationParameters);
				performanceLogger.EndMark(tag);
			}
			else
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
					? Guid.NewGuid().ToString()
					: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.VerifyBackupLocation()");
				ExecuteServiceCall<Replay.Core.Contracts.Backup.Locations.BackupLocation>(templ.BindByName(Uri, uriParts), backupLocation, "POST");
				performanceLogger.EndMark(tag);
			}
		}
		
		/// <param name="backupLocation">No documentation available</param>
		/// <remarks>Auto-generated client proxy</remarks>
		public System.Threading.Tasks.Task StartVerifyBackupLocation(Replay.Core.Contracts.Backup.Locations.BackupLocation backupLocation)
		{
			// Task form of VerifyBackupLocation; the outcome is carried by the task's completion
			// state alone.
			var templ = new System.UriTemplate("verifyBackupLocation");
			var uriParts = new System.Collections.Specialized.NameValueCollection();
			
			var operationParameters = new System.Collections.Generic.List<object>();
			operationParameters.Add(backupLocation);
			
			if (DoInMemoryCalls)
			{
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
				        	? Guid.NewGuid().ToString()
				        	: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.VerifyBackupLocation()");
				var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Backup.IBackupManagement", "VerifyBackupLocation", operationParameters);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
			else
			{
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
				        	? Guid.NewGuid().ToString()
				        	: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.VerifyBackupLocation()");
				var task = StartExecuteServiceCall<Replay.Core.Contracts.Backup.Locations.BackupLocation>(templ.BindByName(Uri, uriParts), backupLocation, "POST");
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
		}
		/// <param name="backupLocation">No documentation available</param>
		/// <remarks>Auto-generated client proxy</remarks>
		public void VerifyRestoreLocation(Replay.Core.Contracts.Backup.Locations.BackupLocation backupLocation)
		{
			// The route text verifyCanStartRestore differs from the method name, while the
			// in-memory name stays VerifyRestoreLocation, so each string must match its own side.
			// The location is posted and nothing is read back.
			var templ = new System.UriTemplate("verifyCanStartRestore");
			var uriParts = new System.Collections.Specialized.NameValueCollection();
			
			var operationParameters = new System.Collections.Generic.List<object>();
			operationParameters.Add(backupLocation);
			
			if (DoInMemoryCalls)
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
					? Guid.NewGuid().ToString()
					: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.VerifyRestoreLocation()");
				// Dispatches to VerifyRestoreLocation by name, not by the route text above.
				ExecuteInMemoryServiceCall("Replay.Core.Contracts.Backup.IBackupManagement", "VerifyRestoreLocation", operationParameters);
				performanceLogger.EndMark(tag);
			}
			else
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
					? Guid.NewGuid().ToString()
					: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.VerifyRestoreLocation()");
				ExecuteServiceCall<Replay.Core.Contracts.Backup.Locations.BackupLocation>(templ.BindByName(Uri, uriParts), backupLocation, "POST");
				performanceLogger.EndMark(tag);
			}
		}
		
		/// <param name="backupLocation">No documentation available</param>
		/// <remarks>Auto-generated client proxy</remarks>
		public System.Threading.Tasks.Task StartVerifyRestoreLocation(Replay.Core.Contracts.Backup.Locations.BackupLocation backupLocation)
		{
			// Task form of VerifyRestoreLocation, posting to the same verifyCanStartRestore route.
			var templ = new System.UriTemplate("verifyCanStartRestore");
			var uriParts = new System.Collections.Specialized.NameValueCollection();
			
			var operationParameters = new System.Collections.Generic.List<object>();
			operationParameters.Add(backupLocation);
			
			if (DoInMemoryCalls)
			{
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
				        	? Guid.NewGuid().ToString()
				        	: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.VerifyRestoreLocation()");
				var task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Backup.IBackupManagement", "VerifyRestoreLocation", operationParameters);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
			else
			{
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
				        	? Guid.NewGuid().ToString()
				        	: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.VerifyRestoreLocation()");
				var task = StartExecuteServiceCall<Replay.Core.Contracts.Backup.Locations.BackupLocation>(templ.BindByName(Uri, uriParts), backupLocation, "POST");
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
		}
		/// <param name="request">No documentation available</param>
		/// <remarks>Auto-generated client proxy</remarks>
		public System.Guid StartCheckBackup(Replay.Core.Contracts.Backup.Checks.CheckBackupJobRequest request)
		{
			// Posts a CheckBackupJobRequest to checkBackup and reads back a Guid, the same shape
			// as StartBackup and StartRestore.
			var templ = new System.UriTemplate("checkBackup");
			var uriParts = new System.Collections.Specialized.NameValueCollection();
			
			var operationParameters = new System.Collections.Generic.List<object>();
			operationParameters.Add(request);
			
			if (DoInMemoryCalls)
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
					? Guid.NewGuid().ToString()
					: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.StartCheckBackup()");
				// In memory, the contract's StartCheckBackup receives the request and returns the
				// Guid directly.
				var retVal = ExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.Backup.IBackupManagement", "StartCheckBackup", operationParameters);
				performanceLogger.EndMark(tag);
				return retVal;
			}
			else
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
					? Guid.NewGuid().ToString()
					: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.StartCheckBackup()");
				var retVal = ExecuteServiceCall<Guid, Replay.Core.Contracts.Backup.Checks.CheckBackupJobRequest>(templ.BindByName(Uri, uriParts), request, "POST");
				performanceLogger.EndMark(tag);
				return retVal;
			}
		}
		
		/// <param name="request">No documentation available</param>
		/// <remarks>Auto-generated client proxy</remarks>
		public System.Threading.Tasks.Task<Guid> StartStartCheckBackup(Replay.Core.Contracts.Backup.Checks.CheckBackupJobRequest request)
		{
			// Task form of StartCheckBackup; the doubled prefix follows the same Start-plus-name
			// rule as StartStartBackup.
			var templ = new System.UriTemplate("checkBackup");
			var uriParts = new System.Collections.Specialized.NameValueCollection();
			
			var operationParameters = new System.Collections.Generic.List<object>();
			operationParameters.Add(request);
			
			if (DoInMemoryCalls)
			{
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
				        	? Guid.NewGuid().ToString()
				        	: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.StartCheckBackup()");
				var task = StartExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.Backup.IBackupManagement", "StartCheckBackup", operationParameters);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
			else
			{
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
				        	? Guid.NewGuid().ToString()
				        	: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.StartCheckBackup()");
				// Started POST whose Guid result arrives through the returned task.
				var task = StartExecuteServiceCall<Guid, Replay.Core.Contracts.Backup.Checks.CheckBackupJobRequest>(templ.BindByName(Uri, uriParts), request, "POST");
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
		}
		/// <param name="defaultRepositoryId">No documentation available</param>
		/// <param name="agentIds">No documentation available</param>
		/// <remarks>Auto-generated client proxy</remarks>
		public Replay.Core.Contracts.Replication.AgentRepositoryRelationshipCollection GetAgentsRepositoriesForRestore(string defaultRepositoryId, Replay.Core.Contracts.Agents.AgentIdsCollection agentIds)
		{
			// defaultRepositoryId goes into the path and agentIds into the body. Repository "r1"
			// binds to /core/backup/agentsRepositoriesForRestore/r1 while the AgentIdsCollection
			// is posted.
			var templ = new System.UriTemplate("agentsRepositoriesForRestore/{defaultRepositoryId}");
			var uriParts = new System.Collections.Specialized.NameValueCollection();
			uriParts.Add("defaultRepositoryId", ParameterEncoder.Encode(defaultRepositoryId));
			
			var operationParameters = new System.Collections.Generic.List<object>();
			// In memory, both values are passed, path value first and collection second, in the
			// contract's parameter order.
			operationParameters.Add(defaultRepositoryId);
			operationParameters.Add(agentIds);
			
			if (DoInMemoryCalls)
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
					? Guid.NewGuid().ToString()
					: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.GetAgentsRepositoriesForRestore()");
				var retVal = ExecuteInMemoryServiceCall<Replay.Core.Contracts.Replication.AgentRepositoryRelationshipCollection>("Replay.Core.Contracts.Backup.IBackupManagement", "GetAgentsRepositoriesForRestore", operationParameters);
				performanceLogger.EndMark(tag);
				return retVal;
			}
			else
			{
				var performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
					? Guid.NewGuid().ToString()
					: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.GetAgentsRepositoriesForRestore()");
				// The result type AgentRepositoryRelationshipCollection comes first and the body
				// type AgentIdsCollection second.
				var retVal = ExecuteServiceCall<Replay.Core.Contracts.Replication.AgentRepositoryRelationshipCollection, Replay.Core.Contracts.Agents.AgentIdsCollection>(templ.BindByName(Uri, uriParts), agentIds, "POST");
				performanceLogger.EndMark(tag);
				return retVal;
			}
		}
		
		/// <param name="defaultRepositoryId">No documentation available</param>
		/// <param name="agentIds">No documentation available</param>
		/// <remarks>Auto-generated client proxy</remarks>
		public System.Threading.Tasks.Task<Replay.Core.Contracts.Replication.AgentRepositoryRelationshipCollection> StartGetAgentsRepositoriesForRestore(string defaultRepositoryId, Replay.Core.Contracts.Agents.AgentIdsCollection agentIds)
		{
			// Task form of GetAgentsRepositoriesForRestore, with the same encoded path value and
			// body.
			var templ = new System.UriTemplate("agentsRepositoriesForRestore/{defaultRepositoryId}");
			var uriParts = new System.Collections.Specialized.NameValueCollection();
			uriParts.Add("defaultRepositoryId", ParameterEncoder.Encode(defaultRepositoryId));
			
			var operationParameters = new System.Collections.Generic.List<object>();
			operationParameters.Add(defaultRepositoryId);
			operationParameters.Add(agentIds);
			
			if (DoInMemoryCalls)
			{
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
				        	? Guid.NewGuid().ToString()
				        	: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.GetAgentsRepositoriesForRestore()");
				var task = StartExecuteInMemoryServiceCall<Replay.Core.Contracts.Replication.AgentRepositoryRelationshipCollection>("Replay.Core.Contracts.Backup.IBackupManagement", "GetAgentsRepositoriesForRestore", operationParameters);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
			else
			{
				Replay.Profiling.WebPerformanceLogger performanceLogger = Replay.Profiling.WebPerformanceLogger.Current;
				var tag = performanceLogger is Replay.Profiling.WebPerformanceLoggerImplementation
				        	? Guid.NewGuid().ToString()
				        	: string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Backup.IBackupManagement.GetAgentsRepositoriesForRestore()");
				// The POST is started and the relationship collection surfaces through the
				// returned task; the continuation on the next line closes the mark in every
				// outcome.
				var task = StartExecuteServiceCall<Replay.Core.Contracts.Replication.AgentRepositoryRelationshipCollection, Replay.Core.Contracts.Agents.AgentIdsCollection>(templ.BindByName(Uri, uriParts), agentIds, "POST");
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
		}
	}
	// ReSharper restore RedundantNameQualifier
	// ReSharper restore InconsistentNaming
	
}
