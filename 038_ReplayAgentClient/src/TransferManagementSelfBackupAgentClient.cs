/*
 * Client for the self-backup operations of an agent service. Each operation either makes an
 * in-memory service call or sends an HTTP request to a route under a "selfbackup/" base URI, and
 * it times that call with a WebPerformanceLogger mark. Every operation builds two inputs in the
 * same way: a UriTemplate plus a collection of encoded values for the HTTP route, and a list of
 * the raw arguments in parameter order for the in-memory route. DoInMemoryCalls, set by the
 * constructor, chooses the route in the plain and Start-prefixed Task variants. The Cached
 * variants take a known ETag and go through ExecuteServiceCall on every call.
 */
#pragma warning disable 0618 //This call is obsolete? => it is intended this way

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.Threading.Tasks;
using Replay.Profiling;
using Replay.Common.Contracts;
using WCFClientBase;

namespace Replay.Agent.Client
{
	/// <summary>
	/// Wraps the self-backup contract operations for callers. For each operation there is a
	/// blocking form, a Start-prefixed form that returns a Task, and for the GET operations two
	/// more forms with a Cached prefix that pass an ETag. The route strings are repeated in every
	/// variant of an operation, so a route change has to be made in all of them.
	/// </summary>
	public class TransferManagementSelfBackupAgentClient : ClientBase, ITransferManagementSelfBackupAgentClient
	{
		#region constructor and initalization
		
		internal TransferManagementSelfBackupAgentClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest) :
			base(clientProxy, new Uri(uri, "selfbackup/"))
		{
			// Read by the non-cached operations to pick ExecuteInMemoryServiceCall over the HTTP
			// route.
			this.DoInMemoryCalls = doInMemoryCalls;
			// Stored for the base class. The operations below only branch on DoInMemoryCalls.
			this.IncludeTimestampIntoRequest = includeTimestampIntoRequest;
		}
		
		/// <summary>
		/// Passes the Uri this client already holds, which has "selfbackup/" combined in, so the
		/// reset connection keeps the same base the constructor set up.
		/// </summary>
		public void ResetConnection()
		{
			this.ResetConnection(this.Uri);
		}
		#endregion
		
		#region methods Replay.Agent.Contracts.Transfer.SelfBackup.ITransferManagementSelfBackup
		
		/// <summary>
		/// Blocking call that sends a backup request. In-memory mode passes the request object
		/// directly. HTTP mode sends the request object with the POST to "backup" under the base
		/// URI.
		/// </summary>
		public void StartSelfBackup(global::Replay.Agent.Contracts.Transfer.SelfBackup.TransferRequestSelfBackup request)
		{
			var template = new UriTemplate("backup");
			var parameters = new NameValueCollection();
			var parametersList = new List<object>();
			// The in-memory route gets its arguments only from this list, in the order of the
			// method's parameters. Here that is just the request.
			parametersList.Add(request);
			if (this.DoInMemoryCalls)
			{
				var logger = WebPerformanceLogger.Current;
				// A fresh Guid is created only when the current logger is a
				// WebPerformanceLoggerImplementation. The same tag value is then passed to both
				// StartMark and EndMark so the two calls pair up.
				var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.SelfBackup.ITransferManagementSelfBackup.StartSelfBackup()");
				// The interface and method names are passed as strings. A rename of the contract
				// method has to be matched here and in the label above.
				this.ExecuteInMemoryServiceCall("Replay.Agent.Contracts.Transfer.SelfBackup.ITransferManagementSelfBackup", "StartSelfBackup", parametersList);
				// EndMark comes after the call and is not in a finally block. If the call throws,
				// the exception propagates and this mark is not ended.
				logger.EndMark(tag);
			}
			else
			{
				var logger = WebPerformanceLogger.Current;
				var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.SelfBackup.ITransferManagementSelfBackup.StartSelfBackup()");
				// The request object goes as the POST body argument. The NameValueCollection only
				// fills route variables, and it is empty for this route.
				this.ExecuteServiceCall(template.BindByName(Uri, parameters), request, "POST");
				logger.EndMark(tag);
			}
		}
		
		/// <summary>
		/// Task form of StartSelfBackup with the same two routes and the same timing label. The
		/// caller gets back the task from the underlying call itself.
		/// </summary>
		public Task StartStartSelfBackup(global::Replay.Agent.Contracts.Transfer.SelfBackup.TransferRequestSelfBackup request)
		{
			var template = new UriTemplate("backup");
			var parameters = new NameValueCollection();
			var parametersList = new List<object>();
			parametersList.Add(request);
			if (this.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString(): string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.SelfBackup.ITransferManagementSelfBackup.StartSelfBackup()");
				// The logger is captured in a local before the call, so the continuation ends the
				// mark on the same logger instance that started it, even if
				// WebPerformanceLogger.Current changes later.
				var task = this.StartExecuteInMemoryServiceCall("Replay.Agent.Contracts.Transfer.SelfBackup.ITransferManagementSelfBackup", "StartSelfBackup", parametersList);
				// ContinueWith with default options runs whether the task succeeds, faults or is
				// cancelled, so the mark is always ended. The continuation task is discarded and
				// the original task is returned, so callers see its own result and exceptions.
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.SelfBackup.ITransferManagementSelfBackup.StartSelfBackup()");
				// The HTTP route matches the blocking form: POST to the bound "backup" URI with
				// the request as body.
				var task = this.StartExecuteServiceCall(template.BindByName(Uri, parameters), request, "POST");
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
		}
		/// <summary>
		/// Blocking GET of progress for one volume, returned as TransferProgressInfoSelfBackup. The
		/// volume name goes into the route on the HTTP path and travels as a raw string on the
		/// in-memory path.
		/// </summary>
		public global::Replay.Agent.Contracts.Transfer.SelfBackup.TransferProgressInfoSelfBackup GetVolumeTransferProgress(string volumeName)
		{
			var template = new UriTemplate("backup/{volumeName}/progress");
			var parameters = new NameValueCollection();
			// Only the HTTP route gets the value after ParameterEncoder.Encode. The in-memory list
			// below gets the unencoded string.
			parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
			var parametersList = new List<object>();
			parametersList.Add(volumeName);
			if (this.DoInMemoryCalls)
			{
				var logger = WebPerformanceLogger.Current;
				var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.SelfBackup.ITransferManagementSelfBackup.GetVolumeTransferProgress()");
				// The generic argument fixes the type the in-memory result is returned as.
				var result = this.ExecuteInMemoryServiceCall<global::Replay.Agent.Contracts.Transfer.SelfBackup.TransferProgressInfoSelfBackup>("Replay.Agent.Contracts.Transfer.SelfBackup.ITransferManagementSelfBackup", "GetVolumeTransferProgress", parametersList);
				logger.EndMark(tag);
				return result;
			}
			else
			{
				var logger = WebPerformanceLogger.Current;
				var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.SelfBackup.ITransferManagementSelfBackup.GetVolumeTransferProgress()");
				// GET with no body. The result is typed through the generic argument of
				// ExecuteServiceCall.
				var result = this.ExecuteServiceCall<global::Replay.Agent.Contracts.Transfer.SelfBackup.TransferProgressInfoSelfBackup>(template.BindByName(Uri, parameters), "GET");
				logger.EndMark(tag);
				return result;
			}
		}
		
		/// <summary>
		/// Task form of GetVolumeTransferProgress. It builds the same route, raw list and timing
		/// label, and returns the task of the chosen route.
		/// </summary>
		public Task<global::Replay.Agent.Contracts.Transfer.SelfBackup.TransferProgressInfoSelfBackup> StartGetVolumeTransferProgress(string volumeName)
		{
			var template = new UriTemplate("backup/{volumeName}/progress");
			var parameters = new NameValueCollection();
			parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
			var parametersList = new List<object>();
			parametersList.Add(volumeName);
			if (this.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.SelfBackup.ITransferManagementSelfBackup.GetVolumeTransferProgress()");
				var task = this.StartExecuteInMemoryServiceCall<global::Replay.Agent.Contracts.Transfer.SelfBackup.TransferProgressInfoSelfBackup>("Replay.Agent.Contracts.Transfer.SelfBackup.ITransferManagementSelfBackup", "GetVolumeTransferProgress", parametersList);
				// The mark ends on any task outcome. The returned task is the original one, not
				// this continuation.
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.SelfBackup.ITransferManagementSelfBackup.GetVolumeTransferProgress()");
				// The HTTP route is the same GET to "backup/{volumeName}/progress" as in the
				// blocking form.
				var task = this.StartExecuteServiceCall<global::Replay.Agent.Contracts.Transfer.SelfBackup.TransferProgressInfoSelfBackup>(template.BindByName(Uri, parameters), "GET");
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
		}
		/// <summary>
		/// Progress lookup that passes knownETag to ExecuteServiceCall and returns a
		/// CachedResponse. It has no DoInMemoryCalls branch, so it uses the HTTP route even when
		/// in-memory calls are set. The raw argument list is built but not passed to any call here.
		/// </summary>
		public CachedResponse<global::Replay.Agent.Contracts.Transfer.SelfBackup.TransferProgressInfoSelfBackup> CachedGetVolumeTransferProgress(string volumeName, string knownETag)
		{
			var template = new UriTemplate("backup/{volumeName}/progress");
			var parameters = new NameValueCollection();
			parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
			var parametersList = new List<object>();
			parametersList.Add(volumeName);
			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			// The label is the same one used by GetVolumeTransferProgress, so cached and uncached
			// timings are logged under one name.
			performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.SelfBackup.ITransferManagementSelfBackup.GetVolumeTransferProgress()");
			// The ETag is the third argument. The ExecuteServiceCall overload taking it returns a
			// CachedResponse instead of the bare TransferProgressInfoSelfBackup.
			var response = this.ExecuteServiceCall<global::Replay.Agent.Contracts.Transfer.SelfBackup.TransferProgressInfoSelfBackup>(template.BindByName(Uri, parameters), "GET", knownETag);
			performanceLogger.EndMark(tag);
			return response;

		}
		
		/// <summary>
		/// Task form of CachedGetVolumeTransferProgress. It uses only the HTTP route and returns
		/// the underlying task of CachedResponse.
		/// </summary>
		public Task<CachedResponse<global::Replay.Agent.Contracts.Transfer.SelfBackup.TransferProgressInfoSelfBackup>> StartCachedGetVolumeTransferProgress(string volumeName, string knownETag)
		{
			var template = new UriTemplate("backup/{volumeName}/progress");
			var parameters = new NameValueCollection();
			parameters.Add("volumeName", ParameterEncoder.Encode(volumeName));
			var parametersList = new List<object>();
			parametersList.Add(volumeName);
			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.SelfBackup.ITransferManagementSelfBackup.GetVolumeTransferProgress()");
			var task = this.StartExecuteServiceCall<global::Replay.Agent.Contracts.Transfer.SelfBackup.TransferProgressInfoSelfBackup>(template.BindByName(Uri, parameters), "GET", knownETag);
			// This ends the mark whatever the outcome of the task. The caller awaits the original
			// task.
			task.ContinueWith(t => performanceLogger.EndMark(tag));
			return task;

		}
		/// <summary>
		/// Blocking query for the backups under one snapshot directory, returned as a
		/// VolumeSelfBackupInfoCollection.
		/// </summary>
		public global::Replay.Agent.Contracts.Transfer.SelfBackup.VolumeSelfBackupInfoCollection GetAllBackups(string baseSnapshotDirectory)
		{
			// The plural "backups" route is separate from the singular "backup" route that
			// StartSelfBackup and the progress calls use.
			var template = new UriTemplate("backups/{baseSnapshotDirectory}");
			var parameters = new NameValueCollection();
			// The directory value is encoded before it fills the single route segment. The
			// in-memory list gets it unencoded.
			parameters.Add("baseSnapshotDirectory", ParameterEncoder.Encode(baseSnapshotDirectory));
			var parametersList = new List<object>();
			parametersList.Add(baseSnapshotDirectory);
			if (this.DoInMemoryCalls)
			{
				var logger = WebPerformanceLogger.Current;
				var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.SelfBackup.ITransferManagementSelfBackup.GetAllBackups()");
				// The in-memory call passes "GetAllBackups" with the one raw directory string as
				// its argument.
				var result = this.ExecuteInMemoryServiceCall<global::Replay.Agent.Contracts.Transfer.SelfBackup.VolumeSelfBackupInfoCollection>("Replay.Agent.Contracts.Transfer.SelfBackup.ITransferManagementSelfBackup", "GetAllBackups", parametersList);
				logger.EndMark(tag);
				return result;
			}
			else
			{
				var logger = WebPerformanceLogger.Current;
				var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.SelfBackup.ITransferManagementSelfBackup.GetAllBackups()");
				// GET with no body. The answer is read as a VolumeSelfBackupInfoCollection.
				var result = this.ExecuteServiceCall<global::Replay.Agent.Contracts.Transfer.SelfBackup.VolumeSelfBackupInfoCollection>(template.BindByName(Uri, parameters), "GET");
				logger.EndMark(tag);
				return result;
			}
		}
		
		/// <summary>
		/// Task form of GetAllBackups, which uses the same route choice and the same timing label.
		/// </summary>
		public Task<global::Replay.Agent.Contracts.Transfer.SelfBackup.VolumeSelfBackupInfoCollection> StartGetAllBackups(string baseSnapshotDirectory)
		{
			var template = new UriTemplate("backups/{baseSnapshotDirectory}");
			var parameters = new NameValueCollection();
			parameters.Add("baseSnapshotDirectory", ParameterEncoder.Encode(baseSnapshotDirectory));
			var parametersList = new List<object>();
			parametersList.Add(baseSnapshotDirectory);
			if (this.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.SelfBackup.ITransferManagementSelfBackup.GetAllBackups()");
				var task = this.StartExecuteInMemoryServiceCall<global::Replay.Agent.Contracts.Transfer.SelfBackup.VolumeSelfBackupInfoCollection>("Replay.Agent.Contracts.Transfer.SelfBackup.ITransferManagementSelfBackup", "GetAllBackups", parametersList);
				// The mark ends on completion, fault or cancellation, and the original task is
				// what the caller receives.
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.SelfBackup.ITransferManagementSelfBackup.GetAllBackups()");
				// The HTTP route is the same GET as the blocking form, bound from the same
				// one-entry collection.
				var task = this.StartExecuteServiceCall<global::Replay.Agent.Contracts.Transfer.SelfBackup.VolumeSelfBackupInfoCollection>(template.BindByName(Uri, parameters), "GET");
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
		}
		/// <summary>
		/// Cached form of GetAllBackups. It always takes the HTTP route and passes knownETag along.
		/// It is timed under the same label as the uncached call.
		/// </summary>
		public CachedResponse<global::Replay.Agent.Contracts.Transfer.SelfBackup.VolumeSelfBackupInfoCollection> CachedGetAllBackups(string baseSnapshotDirectory, string knownETag)
		{
			var template = new UriTemplate("backups/{baseSnapshotDirectory}");
			var parameters = new NameValueCollection();
			parameters.Add("baseSnapshotDirectory", ParameterEncoder.Encode(baseSnapshotDirectory));
			var parametersList = new List<object>();
			parametersList.Add(baseSnapshotDirectory);
			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.SelfBackup.ITransferManagementSelfBackup.GetAllBackups()");
			// The ETag overload returns a CachedResponse that wraps the collection.
			var response = this.ExecuteServiceCall<global::Replay.Agent.Contracts.Transfer.SelfBackup.VolumeSelfBackupInfoCollection>(template.BindByName(Uri, parameters), "GET", knownETag);
			performanceLogger.EndMark(tag);
			return response;

		}
		
		/// <summary>
		/// Task form of CachedGetAllBackups. It uses only the HTTP route and returns the underlying
		/// task.
		/// </summary>
		public Task<CachedResponse<global::Replay.Agent.Contracts.Transfer.SelfBackup.VolumeSelfBackupInfoCollection>> StartCachedGetAllBackups(string baseSnapshotDirectory, string knownETag)
		{
			var template = new UriTemplate("backups/{baseSnapshotDirectory}");
			var parameters = new NameValueCollection();
			parameters.Add("baseSnapshotDirectory", ParameterEncoder.Encode(baseSnapshotDirectory));
			var parametersList = new List<object>();
			parametersList.Add(baseSnapshotDirectory);
			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.SelfBackup.ITransferManagementSelfBackup.GetAllBackups()");
			var task = this.StartExecuteServiceCall<global::Replay.Agent.Contracts.Transfer.SelfBackup.VolumeSelfBackupInfoCollection>(template.BindByName(Uri, parameters), "GET", knownETag);
			// The continuation only ends the mark. Its own task is not returned.
			task.ContinueWith(t => performanceLogger.EndMark(tag));
			return task;

		}
		/// <summary>
		/// Blocking query for the backups of one volume directory inside a snapshot directory. Both
		/// names go into the route, and both are also passed raw in this order on the in-memory
		/// path.
		/// </summary>
		public global::Replay.Agent.Contracts.Transfer.SelfBackup.VolumeSelfBackupInfoCollection GetVolumeBackups(string baseSnapshotDirectory, string volumeDirectoryName)
		{
			// With "D" and "V" this binds to the base plus "backups/D/V". Both keys added below
			// have to match these brace names.
			var template = new UriTemplate("backups/{baseSnapshotDirectory}/{volumeDirectoryName}");
			var parameters = new NameValueCollection();
			parameters.Add("baseSnapshotDirectory", ParameterEncoder.Encode(baseSnapshotDirectory));
			// Each value is encoded on its own, so each one stays in its own route segment.
			parameters.Add("volumeDirectoryName", ParameterEncoder.Encode(volumeDirectoryName));
			var parametersList = new List<object>();
			parametersList.Add(baseSnapshotDirectory);
			// The list order, directory then volume, matches the method's parameter order.
			parametersList.Add(volumeDirectoryName);
			if (this.DoInMemoryCalls)
			{
				var logger = WebPerformanceLogger.Current;
				var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.SelfBackup.ITransferManagementSelfBackup.GetVolumeBackups()");
				var result = this.ExecuteInMemoryServiceCall<global::Replay.Agent.Contracts.Transfer.SelfBackup.VolumeSelfBackupInfoCollection>("Replay.Agent.Contracts.Transfer.SelfBackup.ITransferManagementSelfBackup", "GetVolumeBackups", parametersList);
				logger.EndMark(tag);
				return result;
			}
			else
			{
				var logger = WebPerformanceLogger.Current;
				var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.SelfBackup.ITransferManagementSelfBackup.GetVolumeBackups()");
				// GET to the two-segment route, read as a VolumeSelfBackupInfoCollection.
				var result = this.ExecuteServiceCall<global::Replay.Agent.Contracts.Transfer.SelfBackup.VolumeSelfBackupInfoCollection>(template.BindByName(Uri, parameters), "GET");
				logger.EndMark(tag);
				return result;
			}
		}
		
		/// <summary>
		/// Task form of GetVolumeBackups with the same two-variable binding and the same raw list
		/// order.
		/// </summary>
		public Task<global::Replay.Agent.Contracts.Transfer.SelfBackup.VolumeSelfBackupInfoCollection> StartGetVolumeBackups(string baseSnapshotDirectory, string volumeDirectoryName)
		{
			var template = new UriTemplate("backups/{baseSnapshotDirectory}/{volumeDirectoryName}");
			var parameters = new NameValueCollection();
			parameters.Add("baseSnapshotDirectory", ParameterEncoder.Encode(baseSnapshotDirectory));
			parameters.Add("volumeDirectoryName", ParameterEncoder.Encode(volumeDirectoryName));
			var parametersList = new List<object>();
			parametersList.Add(baseSnapshotDirectory);
			parametersList.Add(volumeDirectoryName);
			if (this.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.SelfBackup.ITransferManagementSelfBackup.GetVolumeBackups()");
				var task = this.StartExecuteInMemoryServiceCall<global::Replay.Agent.Contracts.Transfer.SelfBackup.VolumeSelfBackupInfoCollection>("Replay.Agent.Contracts.Transfer.SelfBackup.ITransferManagementSelfBackup", "GetVolumeBackups", parametersList);
				// The mark ends whatever the task outcome, and the returned task is the original.
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.SelfBackup.ITransferManagementSelfBackup.GetVolumeBackups()");
				// The HTTP route is the same GET as the blocking form.
				var task = this.StartExecuteServiceCall<global::Replay.Agent.Contracts.Transfer.SelfBackup.VolumeSelfBackupInfoCollection>(template.BindByName(Uri, parameters), "GET");
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
		}
		/// <summary>
		/// Cached form of GetVolumeBackups. It always takes the HTTP route, ignores
		/// DoInMemoryCalls, and hands knownETag to ExecuteServiceCall.
		/// </summary>
		public CachedResponse<global::Replay.Agent.Contracts.Transfer.SelfBackup.VolumeSelfBackupInfoCollection> CachedGetVolumeBackups(string baseSnapshotDirectory, string volumeDirectoryName, string knownETag)
		{
			var template = new UriTemplate("backups/{baseSnapshotDirectory}/{volumeDirectoryName}");
			var parameters = new NameValueCollection();
			parameters.Add("baseSnapshotDirectory", ParameterEncoder.Encode(baseSnapshotDirectory));
			parameters.Add("volumeDirectoryName", ParameterEncoder.Encode(volumeDirectoryName));
			var parametersList = new List<object>();
			parametersList.Add(baseSnapshotDirectory);
			parametersList.Add(volumeDirectoryName);
			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.SelfBackup.ITransferManagementSelfBackup.GetVolumeBackups()");
			// The returned CachedResponse wraps the VolumeSelfBackupInfoCollection from the ETag
			// overload.
			var response = this.ExecuteServiceCall<global::Replay.Agent.Contracts.Transfer.SelfBackup.VolumeSelfBackupInfoCollection>(template.BindByName(Uri, parameters), "GET", knownETag);
			performanceLogger.EndMark(tag);
			return response;

		}
		
		/// <summary>
		/// Task form of CachedGetVolumeBackups, which uses only the HTTP route.
		/// </summary>
		public Task<CachedResponse<global::Replay.Agent.Contracts.Transfer.SelfBackup.VolumeSelfBackupInfoCollection>> StartCachedGetVolumeBackups(string baseSnapshotDirectory, string volumeDirectoryName, string knownETag)
		{
			var template = new UriTemplate("backups/{baseSnapshotDirectory}/{volumeDirectoryName}");
			var parameters = new NameValueCollection();
			parameters.Add("baseSnapshotDirectory", ParameterEncoder.Encode(baseSnapshotDirectory));
			parameters.Add("volumeDirectoryName", ParameterEncoder.Encode(volumeDirectoryName));
			var parametersList = new List<object>();
			parametersList.Add(baseSnapshotDirectory);
			parametersList.Add(volumeDirectoryName);
			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.SelfBackup.ITransferManagementSelfBackup.GetVolumeBackups()");
			var task = this.StartExecuteServiceCall<global::Replay.Agent.Contracts.Transfer.SelfBackup.VolumeSelfBackupInfoCollection>(template.BindByName(Uri, parameters), "GET", knownETag);
			// Ends the mark when the task finishes, and leaves the returned task unchanged.
			task.ContinueWith(t => performanceLogger.EndMark(tag));
			return task;

		}
		/// <summary>
		/// Blocking lookup of a single VolumeSelfBackupInfo, addressed by snapshot directory,
		/// volume directory and epoch. The epoch is a string and is placed in the route the same
		/// way as the two names.
		/// </summary>
		public global::Replay.Agent.Contracts.Transfer.SelfBackup.VolumeSelfBackupInfo GetBackupInfo(string baseSnapshotDirectory, string volumeDirectoryName, string epoch)
		{
			// With "D", "V" and "E" this binds to the base plus "backups/D/V/E". It is one segment
			// deeper than the GetVolumeBackups route.
			var template = new UriTemplate("backups/{baseSnapshotDirectory}/{volumeDirectoryName}/{epoch}");
			var parameters = new NameValueCollection();
			parameters.Add("baseSnapshotDirectory", ParameterEncoder.Encode(baseSnapshotDirectory));
			parameters.Add("volumeDirectoryName", ParameterEncoder.Encode(volumeDirectoryName));
			// The epoch is encoded like the other segments. On the in-memory path it is passed as
			// the raw string.
			parameters.Add("epoch", ParameterEncoder.Encode(epoch));
			var parametersList = new List<object>();
			parametersList.Add(baseSnapshotDirectory);
			parametersList.Add(volumeDirectoryName);
			// The three raw values keep the method's parameter order: directory, volume, epoch.
			parametersList.Add(epoch);
			if (this.DoInMemoryCalls)
			{
				var logger = WebPerformanceLogger.Current;
				var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.SelfBackup.ITransferManagementSelfBackup.GetBackupInfo()");
				var result = this.ExecuteInMemoryServiceCall<global::Replay.Agent.Contracts.Transfer.SelfBackup.VolumeSelfBackupInfo>("Replay.Agent.Contracts.Transfer.SelfBackup.ITransferManagementSelfBackup", "GetBackupInfo", parametersList);
				logger.EndMark(tag);
				return result;
			}
			else
			{
				var logger = WebPerformanceLogger.Current;
				var tag = logger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.SelfBackup.ITransferManagementSelfBackup.GetBackupInfo()");
				// GET to the three-segment route, read as a single VolumeSelfBackupInfo.
				var result = this.ExecuteServiceCall<global::Replay.Agent.Contracts.Transfer.SelfBackup.VolumeSelfBackupInfo>(template.BindByName(Uri, parameters), "GET");
				logger.EndMark(tag);
				return result;
			}
		}
		
		/// <summary>
		/// Task form of GetBackupInfo, with the same three-variable binding and raw argument order.
		/// </summary>
		public Task<global::Replay.Agent.Contracts.Transfer.SelfBackup.VolumeSelfBackupInfo> StartGetBackupInfo(string baseSnapshotDirectory, string volumeDirectoryName, string epoch)
		{
			var template = new UriTemplate("backups/{baseSnapshotDirectory}/{volumeDirectoryName}/{epoch}");
			var parameters = new NameValueCollection();
			parameters.Add("baseSnapshotDirectory", ParameterEncoder.Encode(baseSnapshotDirectory));
			parameters.Add("volumeDirectoryName", ParameterEncoder.Encode(volumeDirectoryName));
			parameters.Add("epoch", ParameterEncoder.Encode(epoch));
			var parametersList = new List<object>();
			parametersList.Add(baseSnapshotDirectory);
			parametersList.Add(volumeDirectoryName);
			parametersList.Add(epoch);
			if (this.DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.SelfBackup.ITransferManagementSelfBackup.GetBackupInfo()");
				var task = this.StartExecuteInMemoryServiceCall<global::Replay.Agent.Contracts.Transfer.SelfBackup.VolumeSelfBackupInfo>("Replay.Agent.Contracts.Transfer.SelfBackup.ITransferManagementSelfBackup", "GetBackupInfo", parametersList);
				// The mark ends on completion, fault or cancellation, and the original task is
				// returned.
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.SelfBackup.ITransferManagementSelfBackup.GetBackupInfo()");
				// The HTTP route is the same three-segment GET as the blocking form.
				var task = this.StartExecuteServiceCall<global::Replay.Agent.Contracts.Transfer.SelfBackup.VolumeSelfBackupInfo>(template.BindByName(Uri, parameters), "GET");
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
		}
		/// <summary>
		/// Cached form of GetBackupInfo. It always takes the HTTP route, passes knownETag, and
		/// returns a CachedResponse that wraps the single VolumeSelfBackupInfo.
		/// </summary>
		public CachedResponse<global::Replay.Agent.Contracts.Transfer.SelfBackup.VolumeSelfBackupInfo> CachedGetBackupInfo(string baseSnapshotDirectory, string volumeDirectoryName, string epoch, string knownETag)
		{
			var template = new UriTemplate("backups/{baseSnapshotDirectory}/{volumeDirectoryName}/{epoch}");
			var parameters = new NameValueCollection();
			parameters.Add("baseSnapshotDirectory", ParameterEncoder.Encode(baseSnapshotDirectory));
			parameters.Add("volumeDirectoryName", ParameterEncoder.Encode(volumeDirectoryName));
			parameters.Add("epoch", ParameterEncoder.Encode(epoch));
			var parametersList = new List<object>();
			parametersList.Add(baseSnapshotDirectory);
			parametersList.Add(volumeDirectoryName);
			parametersList.Add(epoch);
			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.SelfBackup.ITransferManagementSelfBackup.GetBackupInfo()");
			// The ETag goes in as the third argument, after the bound URI and the method.
			var response = this.ExecuteServiceCall<global::Replay.Agent.Contracts.Transfer.SelfBackup.VolumeSelfBackupInfo>(template.BindByName(Uri, parameters), "GET", knownETag);
			performanceLogger.EndMark(tag);
			return response;

		}
		
		/// <summary>
		/// Task form of CachedGetBackupInfo. It uses only the HTTP route and returns the task of
		/// the underlying call.
		/// </summary>
		public Task<CachedResponse<global::Replay.Agent.Contracts.Transfer.SelfBackup.VolumeSelfBackupInfo>> StartCachedGetBackupInfo(string baseSnapshotDirectory, string volumeDirectoryName, string epoch, string knownETag)
		{
			var template = new UriTemplate("backups/{baseSnapshotDirectory}/{volumeDirectoryName}/{epoch}");
			var parameters = new NameValueCollection();
			parameters.Add("baseSnapshotDirectory", ParameterEncoder.Encode(baseSnapshotDirectory));
			parameters.Add("volumeDirectoryName", ParameterEncoder.Encode(volumeDirectoryName));
			parameters.Add("epoch", ParameterEncoder.Encode(epoch));
			var parametersList = new List<object>();
			parametersList.Add(baseSnapshotDirectory);
			parametersList.Add(volumeDirectoryName);
			parametersList.Add(epoch);
			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Agent.Contracts.Transfer.SelfBackup.ITransferManagementSelfBackup.GetBackupInfo()");
			var task = this.StartExecuteServiceCall<global::Replay.Agent.Contracts.Transfer.SelfBackup.VolumeSelfBackupInfo>(template.BindByName(Uri, parameters), "GET", knownETag);
			// This ends the GetBackupInfo mark whatever the outcome. The returned task is not this
			// continuation.
			task.ContinueWith(t => performanceLogger.EndMark(tag));
			return task;

		}

		#endregion
		
	}
}
