/*
 * Wraps each tape backup operation in a client call that either dispatches in process or sends a
 * request with an HTTP verb under the tapeBackup/ path of the core URI. DoInMemoryCalls chooses
 * between the two on every call. Every operation is built the same way: a UriTemplate and
 * parameter collection for the HTTP route, a content list holding the arguments in order for the
 * in-process route, and a performance mark opened before the call and closed after it. Blocking
 * methods close the mark in finally. The Start-prefixed forms close it in a continuation of the
 * returned task, or in catch when starting throws. Cached forms take a known ETag and always use
 * the HTTP route.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading.Tasks;
using Replay.Core.Contracts.Tapes;
using Replay.Common.Contracts.NetVaultClient;
using Replay.Profiling;
using WCFClientBase;

namespace Replay.Core.Client
{
	/// <summary>
	/// Implements ITapeBackupManagementCoreClient on top of ClientBase, with a blocking and a
	/// task-returning form for each operation and cached forms for most GET reads. The in-process
	/// route names the contract interface and method as plain strings, so renaming a service
	/// operation means editing the label string and the method-name string by hand in both forms;
	/// the compiler checks neither.
	/// </summary>
	public class TapeBackupManagementCoreClient: ClientBase, ITapeBackupManagementCoreClient
	{
		/// <summary>
		/// Internal, so instances are created only from inside this assembly. The base receives new
		/// Uri(uri, "tapeBackup/"), resolved by the standard relative-URI rules. A base ending in
		/// core/ becomes core/tapeBackup/, while a base ending in core without the slash loses that
		/// last segment and gets tapeBackup/ beside it instead. The trailing slash on tapeBackup/
		/// matters in the same way for every route bound later, because each route is appended
		/// after it.
		/// </summary>
		internal TapeBackupManagementCoreClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
			: base(clientProxy, new Uri(uri, "tapeBackup/"))
		{
			// Read at the start of every operation rather than once, so changing it later switches
			// the route of all following calls on this instance.
			DoInMemoryCalls = doInMemoryCalls;
			IncludeTimestampIntoRequest = includeTimestampIntoRequest;
		}

		/// <summary>
		/// Passes this client's own Uri, the one already ending in tapeBackup/, so the reset
		/// targets the same address that every route below binds against.
		/// </summary>
		public void ResetConnection()
		{
			ResetConnection(Uri);
		}

		/// <summary>
		/// Sends the credentials and returns the service's Boolean verdict. In process, the
		/// credentials are the only item of the content list. Over HTTP they are the POST body sent
		/// to tapeBackup/validateCredentials, which has no path parameters.
		/// </summary>
		public Boolean ValidateCredentials(NetVaultCredentials credentials)
		{
			#region Building uri
			// Relative template with no placeholders; BindByName joins it onto Uri at call time,
			// giving tapeBackup/validateCredentials because Uri ends with a slash.
			var uri = new UriTemplate("validateCredentials");
			// Stays empty because the template has no {name} placeholders, but BindByName still
			// takes the collection as its second argument.
			var parameters = new NameValueCollection();
			#endregion

			#region Building content
			// Argument list for the in-process route only, in the order of the service method's
			// parameters; here it holds the single credentials object.
			var content = new List<Object>();
			content.Add(credentials);
			#endregion

			// The route is decided per call from the inherited flag; both branches build the same
			// mark and differ only in which base method is called.
			if (DoInMemoryCalls)
			{
				// Fetched on each call rather than kept in a field, so the call is timed by
				// whatever logger is current at that moment.
				var performanceLogger = WebPerformanceLogger.Current;
				// Only a WebPerformanceLoggerImplementation gets a fresh GUID tag, a 36-character
				// string in the default format, so overlapping marks from it stay apart. Any other
				// logger receives an empty tag. The same tag value is handed to EndMark later,
				// which is what pairs the start and end of one call.
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				// Category WCF plus a label made of the contract interface and method; the HTTP
				// branch uses the identical label, so timings from both routes are recorded under
				// one name.
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.ValidateCredentials()");
				try
				{
					// The interface and method are named by strings and the argument list is
					// passed untyped, so a misspelt name or a wrong argument count shows up only
					// when this call runs; the generic argument fixes the expected result type as
					// Boolean.
					return ExecuteInMemoryServiceCall<Boolean>("Replay.Core.Contracts.Tapes.ITapeBackupManagement", "ValidateCredentials", content);
				}
				finally
				{
					// In finally so the mark closes whether the call returns or throws; without it
					// a failing call would leave its mark open.
					performanceLogger.EndMark(tag);
				}
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.ValidateCredentials()");
				try
				{
					// Generic arguments give the result type Boolean first and the body type
					// NetVaultCredentials second; the content list built above plays no part on
					// this route.
					return ExecuteServiceCall<Boolean, NetVaultCredentials>(uri.BindByName(Uri, parameters), credentials, "POST");
				}
				finally
				{
					performanceLogger.EndMark(tag);
				}
			}
		}
	
		/// <summary>
		/// Task form of ValidateCredentials with the same routes, body and label. The caller
		/// receives the task produced by the base method, not the logging continuation attached to
		/// it.
		/// </summary>
		public Task<Boolean> StartValidateCredentials(NetVaultCredentials credentials)
		{
			#region Building uri
			var uri = new UriTemplate("validateCredentials");
			var parameters = new NameValueCollection();
			#endregion

			#region Building content
			var content = new List<Object>();
			content.Add(credentials);
			#endregion
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.ValidateCredentials()");
				try
				{
					// The task comes back as soon as the call is started, so the mark spans the
					// time until that task finishes rather than only the time spent inside this
					// method.
					Task<Boolean> task = StartExecuteInMemoryServiceCall<Boolean>("Replay.Core.Contracts.Tapes.ITapeBackupManagement", "ValidateCredentials", content);
					// ContinueWith with no options runs when the task completes, faults or is
					// cancelled, so the mark closes in every outcome. The continuation task itself
					// is not kept, so code awaiting the returned task may resume before EndMark
					// has run.
					task.ContinueWith(t => performanceLogger.EndMark(tag));
					return task;
				}
				catch
				{
					// Reached only when starting the call throws synchronously; no task exists
					// then to carry the continuation, so the mark is closed here instead.
					performanceLogger.EndMark(tag);
					// A bare throw rethrows the same exception with its original stack trace.
					throw;
				}
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.ValidateCredentials()");
				try
				{
					// The same POST as the blocking form, but through the Start-prefixed base
					// method that returns Task<Boolean> instead of the value.
					Task<Boolean> task = StartExecuteServiceCall<Boolean, NetVaultCredentials>(uri.BindByName(Uri, parameters), credentials, "POST");
					task.ContinueWith(t => performanceLogger.EndMark(tag));
					return task;
				}
				catch
				{
					performanceLogger.EndMark(tag);
					throw;
				}
			}
		}
	
		/// <summary>
		/// Pushes a whole TapeBackupConfiguration and reads nothing back. Over HTTP the
		/// configuration is the POST body sent to setConfiguration; in process it is the single
		/// item of the content list.
		/// </summary>
		public void SetConfiguration(TapeBackupConfiguration configuration)
		{
			#region Building uri
			var uri = new UriTemplate("setConfiguration");
			var parameters = new NameValueCollection();
			#endregion

			#region Building content
			var content = new List<Object>();
			// The configuration object is added as is; the in-process route receives this same
			// reference in the list.
			content.Add(configuration);
			#endregion

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.SetConfiguration()");
				try
				{
					// Non-generic overload, matching a service method that returns nothing.
					ExecuteInMemoryServiceCall("Replay.Core.Contracts.Tapes.ITapeBackupManagement", "SetConfiguration", content);
				}
				finally
				{
					performanceLogger.EndMark(tag);
				}
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.SetConfiguration()");
				try
				{
					// Only the body type is given as generic argument because no result is read
					// from the response.
					ExecuteServiceCall<TapeBackupConfiguration>(uri.BindByName(Uri, parameters), configuration, "POST");
				}
				finally
				{
					performanceLogger.EndMark(tag);
				}
			}
		}
	
		/// <summary>
		/// Returns a plain Task that carries no value, only completion or failure of the
		/// configuration call.
		/// </summary>
		public Task StartSetConfiguration(TapeBackupConfiguration configuration)
		{
			#region Building uri
			var uri = new UriTemplate("setConfiguration");
			var parameters = new NameValueCollection();
			#endregion

			#region Building content
			var content = new List<Object>();
			content.Add(configuration);
			#endregion
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.SetConfiguration()");
				try
				{
					// Non-generic in-process start, for the same void service method as the
					// blocking form.
					Task task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Tapes.ITapeBackupManagement", "SetConfiguration", content);
					task.ContinueWith(t => performanceLogger.EndMark(tag));
					return task;
				}
				catch
				{
					performanceLogger.EndMark(tag);
					throw;
				}
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.SetConfiguration()");
				try
				{
					// Task form of the POST above; failures of the request appear as a faulted
					// task, not as an exception from this method.
					Task task = StartExecuteServiceCall<TapeBackupConfiguration>(uri.BindByName(Uri, parameters), configuration, "POST");
					task.ContinueWith(t => performanceLogger.EndMark(tag));
					return task;
				}
				catch
				{
					performanceLogger.EndMark(tag);
					throw;
				}
			}
		}
	
		/// <summary>
		/// Reads the current configuration. Unlike the other reads in this class it goes out as
		/// POST rather than GET, with no body, to getConfiguration, and it has no cached form
		/// taking an ETag.
		/// </summary>
		public TapeBackupConfiguration GetConfiguration()
		{
			#region Building uri
			var uri = new UriTemplate("getConfiguration");
			var parameters = new NameValueCollection();
			#endregion

			#region Building content
			// Empty list, not null: the service method takes no arguments.
			var content = new List<Object>();
			#endregion

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.GetConfiguration()");
				try
				{
					// The result type TapeBackupConfiguration is fixed by the generic argument;
					// the in-process name GetConfiguration matches the label, while the HTTP route
					// is getConfiguration.
					return ExecuteInMemoryServiceCall<TapeBackupConfiguration>("Replay.Core.Contracts.Tapes.ITapeBackupManagement", "GetConfiguration", content);
				}
				finally
				{
					performanceLogger.EndMark(tag);
				}
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.GetConfiguration()");
				try
				{
					// Overload with a verb but no body, so the POST carries only the bound URI.
					return ExecuteServiceCall<TapeBackupConfiguration>(uri.BindByName(Uri, parameters), "POST");
				}
				finally
				{
					performanceLogger.EndMark(tag);
				}
			}
		}
	
		/// <summary>
		/// Task form of GetConfiguration; like the blocking form it uses POST on the HTTP route.
		/// </summary>
		public Task<TapeBackupConfiguration> StartGetConfiguration()
		{
			#region Building uri
			var uri = new UriTemplate("getConfiguration");
			var parameters = new NameValueCollection();
			#endregion

			#region Building content
			var content = new List<Object>();
			#endregion
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.GetConfiguration()");
				try
				{
					// Empty content list again, since the service method takes no arguments.
					Task<TapeBackupConfiguration> task = StartExecuteInMemoryServiceCall<TapeBackupConfiguration>("Replay.Core.Contracts.Tapes.ITapeBackupManagement", "GetConfiguration", content);
					task.ContinueWith(t => performanceLogger.EndMark(tag));
					return task;
				}
				catch
				{
					performanceLogger.EndMark(tag);
					throw;
				}
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.GetConfiguration()");
				try
				{
					// Yields the configuration once the POST completes; the mark closes in the
					// continuation attached on the next line.
					Task<TapeBackupConfiguration> task = StartExecuteServiceCall<TapeBackupConfiguration>(uri.BindByName(Uri, parameters), "POST");
					task.ContinueWith(t => performanceLogger.EndMark(tag));
					return task;
				}
				catch
				{
					performanceLogger.EndMark(tag);
					throw;
				}
			}
		}
	
		/// <summary>
		/// Lists existing virtual devices with a GET. The route name existingVirtualDevices drops
		/// the Get prefix, while the label and the in-process method name keep
		/// GetExistingVirtualDevices.
		/// </summary>
		public ExistingVirtualDeviceCollection GetExistingVirtualDevices()
		{
			#region Building uri
			var uri = new UriTemplate("existingVirtualDevices");
			var parameters = new NameValueCollection();
			#endregion

			#region Building content
			// Empty for the same reason as in GetConfiguration: no arguments reach the service
			// method.
			var content = new List<Object>();
			#endregion

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.GetExistingVirtualDevices()");
				try
				{
					return ExecuteInMemoryServiceCall<ExistingVirtualDeviceCollection>("Replay.Core.Contracts.Tapes.ITapeBackupManagement", "GetExistingVirtualDevices", content);
				}
				finally
				{
					performanceLogger.EndMark(tag);
				}
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.GetExistingVirtualDevices()");
				try
				{
					// GET with no body; the response is read as ExistingVirtualDeviceCollection.
					return ExecuteServiceCall<ExistingVirtualDeviceCollection>(uri.BindByName(Uri, parameters), "GET");
				}
				finally
				{
					performanceLogger.EndMark(tag);
				}
			}
		}
	
		/// <summary>
		/// Task form of GetExistingVirtualDevices with the same route and result type.
		/// </summary>
		public Task<ExistingVirtualDeviceCollection> StartGetExistingVirtualDevices()
		{
			#region Building uri
			var uri = new UriTemplate("existingVirtualDevices");
			var parameters = new NameValueCollection();
			#endregion

			#region Building content
			var content = new List<Object>();
			#endregion
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.GetExistingVirtualDevices()");
				try
				{
					// The in-process start returns Task<ExistingVirtualDeviceCollection> directly,
					// with no wrapping.
					Task<ExistingVirtualDeviceCollection> task = StartExecuteInMemoryServiceCall<ExistingVirtualDeviceCollection>("Replay.Core.Contracts.Tapes.ITapeBackupManagement", "GetExistingVirtualDevices", content);
					task.ContinueWith(t => performanceLogger.EndMark(tag));
					return task;
				}
				catch
				{
					performanceLogger.EndMark(tag);
					throw;
				}
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.GetExistingVirtualDevices()");
				try
				{
					// The GET starts here; a synchronous throw while starting it is handled by the
					// catch below.
					Task<ExistingVirtualDeviceCollection> task = StartExecuteServiceCall<ExistingVirtualDeviceCollection>(uri.BindByName(Uri, parameters), "GET");
					task.ContinueWith(t => performanceLogger.EndMark(tag));
					return task;
				}
				catch
				{
					performanceLogger.EndMark(tag);
					throw;
				}
			}
		}
	
		/// <summary>
		/// Conditional form of GetExistingVirtualDevices. It takes the HTTP route even when
		/// DoInMemoryCalls is set, and passes knownETag along with the GET. It returns
		/// CachedResponse&lt;ExistingVirtualDeviceCollection&gt; rather than the bare collection.
		/// </summary>
		public CachedResponse<ExistingVirtualDeviceCollection> CachedGetExistingVirtualDevices(string knownETag)
		{
			#region Building uri
			var uri = new UriTemplate("existingVirtualDevices");
			var parameters = new NameValueCollection();
			#endregion

			#region Building content
			var content = new List<Object>();
			#endregion

			// Same label as the uncached read, so cached and uncached calls are timed under one
			// name.
			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.GetExistingVirtualDevices()");
			try
			{
				// The three-argument overload whose last argument is the ETag string returns
				// CachedResponse<T> rather than T.
				return ExecuteServiceCall<ExistingVirtualDeviceCollection>(uri.BindByName(Uri, parameters), "GET", knownETag);
			}
			finally
			{
				performanceLogger.EndMark(tag);
			}
		}
	
		/// <summary>
		/// Task form of the cached read; with no in-process branch, DoInMemoryCalls has no effect
		/// on it either.
		/// </summary>
		public Task<CachedResponse<ExistingVirtualDeviceCollection>> StartCachedGetExistingVirtualDevices(string knownETag)
		{
			#region Building uri
			var uri = new UriTemplate("existingVirtualDevices");
			var parameters = new NameValueCollection();
			#endregion

			#region Building content
			var content = new List<Object>();
			#endregion
			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.GetExistingVirtualDevices()");
			try
			{
				// The generic argument names the inner collection type, and the task result wraps
				// it in CachedResponse.
				Task<CachedResponse<ExistingVirtualDeviceCollection>> task = StartExecuteServiceCall<ExistingVirtualDeviceCollection>(uri.BindByName(Uri, parameters), "GET", knownETag);
				// Same closing pattern as the uncached task forms: the mark ends when the GET task
				// finishes in any state.
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
			catch
			{
				performanceLogger.EndMark(tag);
				throw;
			}
		}
	
		/// <summary>
		/// Returns ExistingVirtualDeviceCollection, the same type as GetExistingVirtualDevices, but
		/// from a separate route getExistingVirtualTapeLibraries, which keeps the get prefix that
		/// the device route drops.
		/// </summary>
		public ExistingVirtualDeviceCollection GetExistingVirtualTapeLibraries()
		{
			#region Building uri
			var uri = new UriTemplate("getExistingVirtualTapeLibraries");
			var parameters = new NameValueCollection();
			#endregion

			#region Building content
			var content = new List<Object>();
			#endregion

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.GetExistingVirtualTapeLibraries()");
				try
				{
					// In process the method is named GetExistingVirtualTapeLibraries, matching the
					// label string used on both routes.
					return ExecuteInMemoryServiceCall<ExistingVirtualDeviceCollection>("Replay.Core.Contracts.Tapes.ITapeBackupManagement", "GetExistingVirtualTapeLibraries", content);
				}
				finally
				{
					performanceLogger.EndMark(tag);
				}
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.GetExistingVirtualTapeLibraries()");
				try
				{
					// GET to getExistingVirtualTapeLibraries; the path differs from
					// existingVirtualDevices even though the result type is shared.
					return ExecuteServiceCall<ExistingVirtualDeviceCollection>(uri.BindByName(Uri, parameters), "GET");
				}
				finally
				{
					performanceLogger.EndMark(tag);
				}
			}
		}
	
		/// <summary>
		/// Task form of GetExistingVirtualTapeLibraries.
		/// </summary>
		public Task<ExistingVirtualDeviceCollection> StartGetExistingVirtualTapeLibraries()
		{
			#region Building uri
			var uri = new UriTemplate("getExistingVirtualTapeLibraries");
			var parameters = new NameValueCollection();
			#endregion

			#region Building content
			var content = new List<Object>();
			#endregion
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.GetExistingVirtualTapeLibraries()");
				try
				{
					Task<ExistingVirtualDeviceCollection> task = StartExecuteInMemoryServiceCall<ExistingVirtualDeviceCollection>("Replay.Core.Contracts.Tapes.ITapeBackupManagement", "GetExistingVirtualTapeLibraries", content);
					task.ContinueWith(t => performanceLogger.EndMark(tag));
					return task;
				}
				catch
				{
					performanceLogger.EndMark(tag);
					throw;
				}
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.GetExistingVirtualTapeLibraries()");
				try
				{
					// Starts the GET; the returned task yields the libraries as an
					// ExistingVirtualDeviceCollection.
					Task<ExistingVirtualDeviceCollection> task = StartExecuteServiceCall<ExistingVirtualDeviceCollection>(uri.BindByName(Uri, parameters), "GET");
					task.ContinueWith(t => performanceLogger.EndMark(tag));
					return task;
				}
				catch
				{
					performanceLogger.EndMark(tag);
					throw;
				}
			}
		}
	
		/// <summary>
		/// Cached form of the library read, HTTP only, passing knownETag with the GET to the same
		/// getExistingVirtualTapeLibraries route.
		/// </summary>
		public CachedResponse<ExistingVirtualDeviceCollection> CachedGetExistingVirtualTapeLibraries(string knownETag)
		{
			#region Building uri
			var uri = new UriTemplate("getExistingVirtualTapeLibraries");
			var parameters = new NameValueCollection();
			#endregion

			#region Building content
			var content = new List<Object>();
			#endregion

			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.GetExistingVirtualTapeLibraries()");
			try
			{
				// Same route and verb as the uncached read; only the extra ETag argument differs.
				return ExecuteServiceCall<ExistingVirtualDeviceCollection>(uri.BindByName(Uri, parameters), "GET", knownETag);
			}
			finally
			{
				performanceLogger.EndMark(tag);
			}
		}
	
		/// <summary>
		/// Task form of the cached library read.
		/// </summary>
		public Task<CachedResponse<ExistingVirtualDeviceCollection>> StartCachedGetExistingVirtualTapeLibraries(string knownETag)
		{
			#region Building uri
			var uri = new UriTemplate("getExistingVirtualTapeLibraries");
			var parameters = new NameValueCollection();
			#endregion

			#region Building content
			var content = new List<Object>();
			#endregion
			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.GetExistingVirtualTapeLibraries()");
			try
			{
				// Result wrapped in CachedResponse, as for the other cached reads.
				Task<CachedResponse<ExistingVirtualDeviceCollection>> task = StartExecuteServiceCall<ExistingVirtualDeviceCollection>(uri.BindByName(Uri, parameters), "GET", knownETag);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
			catch
			{
				performanceLogger.EndMark(tag);
				throw;
			}
		}
	
		/// <summary>
		/// GET to availablePhysicalTapeDrives returning a TapeDeviceCollection, the same type that
		/// GetDevices returns from the devices route.
		/// </summary>
		public TapeDeviceCollection GetAvailablePhysicalTapeDrives()
		{
			#region Building uri
			var uri = new UriTemplate("availablePhysicalTapeDrives");
			var parameters = new NameValueCollection();
			#endregion

			#region Building content
			var content = new List<Object>();
			#endregion

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.GetAvailablePhysicalTapeDrives()");
				try
				{
					// The in-process name GetAvailablePhysicalTapeDrives keeps the Get prefix that
					// the HTTP route drops.
					return ExecuteInMemoryServiceCall<TapeDeviceCollection>("Replay.Core.Contracts.Tapes.ITapeBackupManagement", "GetAvailablePhysicalTapeDrives", content);
				}
				finally
				{
					performanceLogger.EndMark(tag);
				}
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.GetAvailablePhysicalTapeDrives()");
				try
				{
					// GET with no body and no path parameters.
					return ExecuteServiceCall<TapeDeviceCollection>(uri.BindByName(Uri, parameters), "GET");
				}
				finally
				{
					performanceLogger.EndMark(tag);
				}
			}
		}
	
		/// <summary>
		/// Task form of GetAvailablePhysicalTapeDrives.
		/// </summary>
		public Task<TapeDeviceCollection> StartGetAvailablePhysicalTapeDrives()
		{
			#region Building uri
			var uri = new UriTemplate("availablePhysicalTapeDrives");
			var parameters = new NameValueCollection();
			#endregion

			#region Building content
			var content = new List<Object>();
			#endregion
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.GetAvailablePhysicalTapeDrives()");
				try
				{
					Task<TapeDeviceCollection> task = StartExecuteInMemoryServiceCall<TapeDeviceCollection>("Replay.Core.Contracts.Tapes.ITapeBackupManagement", "GetAvailablePhysicalTapeDrives", content);
					task.ContinueWith(t => performanceLogger.EndMark(tag));
					return task;
				}
				catch
				{
					performanceLogger.EndMark(tag);
					throw;
				}
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.GetAvailablePhysicalTapeDrives()");
				try
				{
					// The task yields the TapeDeviceCollection once the GET completes.
					Task<TapeDeviceCollection> task = StartExecuteServiceCall<TapeDeviceCollection>(uri.BindByName(Uri, parameters), "GET");
					task.ContinueWith(t => performanceLogger.EndMark(tag));
					return task;
				}
				catch
				{
					performanceLogger.EndMark(tag);
					throw;
				}
			}
		}
	
		/// <summary>
		/// Cached form of the physical drive read: HTTP only, with knownETag passed along with the
		/// GET.
		/// </summary>
		public CachedResponse<TapeDeviceCollection> CachedGetAvailablePhysicalTapeDrives(string knownETag)
		{
			#region Building uri
			var uri = new UriTemplate("availablePhysicalTapeDrives");
			var parameters = new NameValueCollection();
			#endregion

			#region Building content
			var content = new List<Object>();
			#endregion

			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.GetAvailablePhysicalTapeDrives()");
			try
			{
				// Returns CachedResponse<TapeDeviceCollection> instead of the bare collection.
				return ExecuteServiceCall<TapeDeviceCollection>(uri.BindByName(Uri, parameters), "GET", knownETag);
			}
			finally
			{
				performanceLogger.EndMark(tag);
			}
		}
	
		/// <summary>
		/// Task form of the cached physical drive read.
		/// </summary>
		public Task<CachedResponse<TapeDeviceCollection>> StartCachedGetAvailablePhysicalTapeDrives(string knownETag)
		{
			#region Building uri
			var uri = new UriTemplate("availablePhysicalTapeDrives");
			var parameters = new NameValueCollection();
			#endregion

			#region Building content
			var content = new List<Object>();
			#endregion
			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.GetAvailablePhysicalTapeDrives()");
			try
			{
				// The mark opened above stays open until this task finishes.
				Task<CachedResponse<TapeDeviceCollection>> task = StartExecuteServiceCall<TapeDeviceCollection>(uri.BindByName(Uri, parameters), "GET", knownETag);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
			catch
			{
				performanceLogger.EndMark(tag);
				throw;
			}
		}
	
		/// <summary>
		/// Sends an AddTapeDevice object and reads no result. The parameter type has the same name
		/// as this method; in a type position such as the generic argument below, that name refers
		/// to the type, not the method.
		/// </summary>
		public void AddTapeDevice(AddTapeDevice device)
		{
			#region Building uri
			var uri = new UriTemplate("addTapeDevice");
			var parameters = new NameValueCollection();
			#endregion

			#region Building content
			var content = new List<Object>();
			// The device object is the single in-process argument and, on the HTTP route, the POST
			// body.
			content.Add(device);
			#endregion

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.AddTapeDevice()");
				try
				{
					// Non-generic in-process call, since the service method returns nothing.
					ExecuteInMemoryServiceCall("Replay.Core.Contracts.Tapes.ITapeBackupManagement", "AddTapeDevice", content);
				}
				finally
				{
					performanceLogger.EndMark(tag);
				}
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.AddTapeDevice()");
				try
				{
					// Body-only generic argument, as in SetConfiguration, because nothing is read
					// back.
					ExecuteServiceCall<AddTapeDevice>(uri.BindByName(Uri, parameters), device, "POST");
				}
				finally
				{
					performanceLogger.EndMark(tag);
				}
			}
		}
	
		/// <summary>
		/// Task form of AddTapeDevice, completing without a value.
		/// </summary>
		public Task StartAddTapeDevice(AddTapeDevice device)
		{
			#region Building uri
			var uri = new UriTemplate("addTapeDevice");
			var parameters = new NameValueCollection();
			#endregion

			#region Building content
			var content = new List<Object>();
			content.Add(device);
			#endregion
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.AddTapeDevice()");
				try
				{
					Task task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Tapes.ITapeBackupManagement", "AddTapeDevice", content);
					task.ContinueWith(t => performanceLogger.EndMark(tag));
					return task;
				}
				catch
				{
					performanceLogger.EndMark(tag);
					throw;
				}
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.AddTapeDevice()");
				try
				{
					// Starts the POST with the device as body; the plain Task signals only
					// completion or failure.
					Task task = StartExecuteServiceCall<AddTapeDevice>(uri.BindByName(Uri, parameters), device, "POST");
					task.ContinueWith(t => performanceLogger.EndMark(tag));
					return task;
				}
				catch
				{
					performanceLogger.EndMark(tag);
					throw;
				}
			}
		}
	
		/// <summary>
		/// Lists devices with a GET to the route devices. It has the same result type as
		/// GetAvailablePhysicalTapeDrives but a different route and service method.
		/// </summary>
		public TapeDeviceCollection GetDevices()
		{
			#region Building uri
			var uri = new UriTemplate("devices");
			var parameters = new NameValueCollection();
			#endregion

			#region Building content
			var content = new List<Object>();
			#endregion

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.GetDevices()");
				try
				{
					// In process the method name is GetDevices, which matches the label.
					return ExecuteInMemoryServiceCall<TapeDeviceCollection>("Replay.Core.Contracts.Tapes.ITapeBackupManagement", "GetDevices", content);
				}
				finally
				{
					performanceLogger.EndMark(tag);
				}
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.GetDevices()");
				try
				{
					// GET with no body, to tapeBackup/devices.
					return ExecuteServiceCall<TapeDeviceCollection>(uri.BindByName(Uri, parameters), "GET");
				}
				finally
				{
					performanceLogger.EndMark(tag);
				}
			}
		}
	
		/// <summary>
		/// Task form of GetDevices.
		/// </summary>
		public Task<TapeDeviceCollection> StartGetDevices()
		{
			#region Building uri
			var uri = new UriTemplate("devices");
			var parameters = new NameValueCollection();
			#endregion

			#region Building content
			var content = new List<Object>();
			#endregion
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.GetDevices()");
				try
				{
					Task<TapeDeviceCollection> task = StartExecuteInMemoryServiceCall<TapeDeviceCollection>("Replay.Core.Contracts.Tapes.ITapeBackupManagement", "GetDevices", content);
					task.ContinueWith(t => performanceLogger.EndMark(tag));
					return task;
				}
				catch
				{
					performanceLogger.EndMark(tag);
					throw;
				}
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.GetDevices()");
				try
				{
					// Starts the GET; the result type TapeDeviceCollection is fixed by the generic
					// argument.
					Task<TapeDeviceCollection> task = StartExecuteServiceCall<TapeDeviceCollection>(uri.BindByName(Uri, parameters), "GET");
					task.ContinueWith(t => performanceLogger.EndMark(tag));
					return task;
				}
				catch
				{
					performanceLogger.EndMark(tag);
					throw;
				}
			}
		}
	
		/// <summary>
		/// Cached form of GetDevices, HTTP only, passing knownETag with the GET to devices.
		/// </summary>
		public CachedResponse<TapeDeviceCollection> CachedGetDevices(string knownETag)
		{
			#region Building uri
			var uri = new UriTemplate("devices");
			var parameters = new NameValueCollection();
			#endregion

			#region Building content
			var content = new List<Object>();
			#endregion

			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.GetDevices()");
			try
			{
				// Same route as the uncached read, through the overload that takes an ETag.
				return ExecuteServiceCall<TapeDeviceCollection>(uri.BindByName(Uri, parameters), "GET", knownETag);
			}
			finally
			{
				performanceLogger.EndMark(tag);
			}
		}
	
		/// <summary>
		/// Task form of the cached device read.
		/// </summary>
		public Task<CachedResponse<TapeDeviceCollection>> StartCachedGetDevices(string knownETag)
		{
			#region Building uri
			var uri = new UriTemplate("devices");
			var parameters = new NameValueCollection();
			#endregion

			#region Building content
			var content = new List<Object>();
			#endregion
			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.GetDevices()");
			try
			{
				// Returns the base task directly; the continuation below only closes the mark.
				Task<CachedResponse<TapeDeviceCollection>> task = StartExecuteServiceCall<TapeDeviceCollection>(uri.BindByName(Uri, parameters), "GET", knownETag);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
			catch
			{
				performanceLogger.EndMark(tag);
				throw;
			}
		}
	
		/// <summary>
		/// Submits a backup job and returns the Guid that the service reports for it. The operation
		/// name already begins with Start, so its task form is StartStartBackup under the rule of
		/// prefixing Start to every operation.
		/// </summary>
		public Guid StartBackup(TapeBackupJobRequest request)
		{
			#region Building uri
			var uri = new UriTemplate("backup");
			var parameters = new NameValueCollection();
			#endregion

			#region Building content
			var content = new List<Object>();
			// The job request is the only argument on both routes: a list item in process, the
			// POST body over HTTP.
			content.Add(request);
			#endregion

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.StartBackup()");
				try
				{
					// The in-process result is read as Guid; the method name StartBackup is passed
					// as a string.
					return ExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.Tapes.ITapeBackupManagement", "StartBackup", content);
				}
				finally
				{
					performanceLogger.EndMark(tag);
				}
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.StartBackup()");
				try
				{
					// Result type Guid comes first and body type TapeBackupJobRequest second, the
					// same order used for ValidateCredentials.
					return ExecuteServiceCall<Guid, TapeBackupJobRequest>(uri.BindByName(Uri, parameters), request, "POST");
				}
				finally
				{
					performanceLogger.EndMark(tag);
				}
			}
		}
	
		/// <summary>
		/// The outer Start marks the task form and the inner one belongs to the operation name. The
		/// task yields the job Guid once the call completes.
		/// </summary>
		public Task<Guid> StartStartBackup(TapeBackupJobRequest request)
		{
			#region Building uri
			var uri = new UriTemplate("backup");
			var parameters = new NameValueCollection();
			#endregion

			#region Building content
			var content = new List<Object>();
			content.Add(request);
			#endregion
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.StartBackup()");
				try
				{
					// Starts the in-process backup call; the Guid arrives through the task.
					Task<Guid> task = StartExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.Tapes.ITapeBackupManagement", "StartBackup", content);
					task.ContinueWith(t => performanceLogger.EndMark(tag));
					return task;
				}
				catch
				{
					performanceLogger.EndMark(tag);
					throw;
				}
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.StartBackup()");
				try
				{
					// POST to backup with the request body; the returned Task<Guid> is handed
					// straight to the caller.
					Task<Guid> task = StartExecuteServiceCall<Guid, TapeBackupJobRequest>(uri.BindByName(Uri, parameters), request, "POST");
					task.ContinueWith(t => performanceLogger.EndMark(tag));
					return task;
				}
				catch
				{
					performanceLogger.EndMark(tag);
					throw;
				}
			}
		}
	
		/// <summary>
		/// Counterpart of StartBackup for restore jobs: a POST to restore with the
		/// TapeRestoreJobRequest as body, returning a Guid.
		/// </summary>
		public Guid StartRestore(TapeRestoreJobRequest request)
		{
			#region Building uri
			var uri = new UriTemplate("restore");
			var parameters = new NameValueCollection();
			#endregion

			#region Building content
			var content = new List<Object>();
			// Restore request as the single argument, in the same way as the backup request above.
			content.Add(request);
			#endregion

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.StartRestore()");
				try
				{
					return ExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.Tapes.ITapeBackupManagement", "StartRestore", content);
				}
				finally
				{
					performanceLogger.EndMark(tag);
				}
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.StartRestore()");
				try
				{
					// Same generic shape as StartBackup, with TapeRestoreJobRequest as the body
					// type.
					return ExecuteServiceCall<Guid, TapeRestoreJobRequest>(uri.BindByName(Uri, parameters), request, "POST");
				}
				finally
				{
					performanceLogger.EndMark(tag);
				}
			}
		}
	
		/// <summary>
		/// Task form of StartRestore, named StartStartRestore under the same prefix rule as
		/// StartStartBackup.
		/// </summary>
		public Task<Guid> StartStartRestore(TapeRestoreJobRequest request)
		{
			#region Building uri
			var uri = new UriTemplate("restore");
			var parameters = new NameValueCollection();
			#endregion

			#region Building content
			var content = new List<Object>();
			content.Add(request);
			#endregion
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.StartRestore()");
				try
				{
					Task<Guid> task = StartExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.Tapes.ITapeBackupManagement", "StartRestore", content);
					task.ContinueWith(t => performanceLogger.EndMark(tag));
					return task;
				}
				catch
				{
					performanceLogger.EndMark(tag);
					throw;
				}
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.StartRestore()");
				try
				{
					// Starts the restore POST; the task result is the Guid returned by the
					// service.
					Task<Guid> task = StartExecuteServiceCall<Guid, TapeRestoreJobRequest>(uri.BindByName(Uri, parameters), request, "POST");
					task.ContinueWith(t => performanceLogger.EndMark(tag));
					return task;
				}
				catch
				{
					performanceLogger.EndMark(tag);
					throw;
				}
			}
		}
	
		/// <summary>
		/// Triggers a scan of the item with the given id. The id travels differently on each route:
		/// encoded into the URI path over HTTP, and unchanged in the content list in process. The
		/// POST carries no body.
		/// </summary>
		public void Scan(String id)
		{
			#region Building uri
			// {id} is filled from the entry stored under the key id below; the key must match the
			// placeholder name for the value to land in the path. For example, if Encode returns
			// E, the bound address is tapeBackup/scan/E.
			var uri = new UriTemplate("scan/{id}");
			var parameters = new NameValueCollection();
			// The path receives whatever ParameterEncoder.Encode returns for id, applied before
			// binding; the in-process list below gets the raw id instead.
			parameters.Add("id", ParameterEncoder.Encode(id));
			#endregion

			#region Building content
			var content = new List<Object>();
			// Raw id for the in-process route, where no path encoding is involved.
			content.Add(id);
			#endregion

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.Scan()");
				try
				{
					ExecuteInMemoryServiceCall("Replay.Core.Contracts.Tapes.ITapeBackupManagement", "Scan", content);
				}
				finally
				{
					performanceLogger.EndMark(tag);
				}
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.Scan()");
				try
				{
					// Overload with only URI and verb: the id lives in the path, so nothing else
					// is sent.
					ExecuteServiceCall(uri.BindByName(Uri, parameters), "POST");
				}
				finally
				{
					performanceLogger.EndMark(tag);
				}
			}
		}
	
		/// <summary>
		/// Task form of Scan with the same split between the encoded path value and the raw list
		/// value.
		/// </summary>
		public Task StartScan(String id)
		{
			#region Building uri
			var uri = new UriTemplate("scan/{id}");
			var parameters = new NameValueCollection();
			// Encoded again here because each method builds its own collection; nothing is shared
			// with the blocking form.
			parameters.Add("id", ParameterEncoder.Encode(id));
			#endregion

			#region Building content
			var content = new List<Object>();
			content.Add(id);
			#endregion
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.Scan()");
				try
				{
					Task task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Tapes.ITapeBackupManagement", "Scan", content);
					task.ContinueWith(t => performanceLogger.EndMark(tag));
					return task;
				}
				catch
				{
					performanceLogger.EndMark(tag);
					throw;
				}
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.Scan()");
				try
				{
					// POST with no body; the plain Task reports only completion or failure.
					Task task = StartExecuteServiceCall(uri.BindByName(Uri, parameters), "POST");
					task.ContinueWith(t => performanceLogger.EndMark(tag));
					return task;
				}
				catch
				{
					performanceLogger.EndMark(tag);
					throw;
				}
			}
		}
	
		/// <summary>
		/// Same shape as Scan, but keyed by libraryId under the route restartLibrary/{libraryId}.
		/// </summary>
		public void RestartLibrary(String libraryId)
		{
			#region Building uri
			var uri = new UriTemplate("restartLibrary/{libraryId}");
			var parameters = new NameValueCollection();
			// The key libraryId matches the placeholder in the template above; the value is the
			// encoded form of libraryId.
			parameters.Add("libraryId", ParameterEncoder.Encode(libraryId));
			#endregion

			#region Building content
			var content = new List<Object>();
			// The unencoded libraryId for the in-process route.
			content.Add(libraryId);
			#endregion

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.RestartLibrary()");
				try
				{
					ExecuteInMemoryServiceCall("Replay.Core.Contracts.Tapes.ITapeBackupManagement", "RestartLibrary", content);
				}
				finally
				{
					performanceLogger.EndMark(tag);
				}
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.RestartLibrary()");
				try
				{
					// POST with the identifier only in the path.
					ExecuteServiceCall(uri.BindByName(Uri, parameters), "POST");
				}
				finally
				{
					performanceLogger.EndMark(tag);
				}
			}
		}
	
		/// <summary>
		/// Task form of RestartLibrary.
		/// </summary>
		public Task StartRestartLibrary(String libraryId)
		{
			#region Building uri
			var uri = new UriTemplate("restartLibrary/{libraryId}");
			var parameters = new NameValueCollection();
			parameters.Add("libraryId", ParameterEncoder.Encode(libraryId));
			#endregion

			#region Building content
			var content = new List<Object>();
			content.Add(libraryId);
			#endregion
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.RestartLibrary()");
				try
				{
					Task task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Tapes.ITapeBackupManagement", "RestartLibrary", content);
					task.ContinueWith(t => performanceLogger.EndMark(tag));
					return task;
				}
				catch
				{
					performanceLogger.EndMark(tag);
					throw;
				}
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.RestartLibrary()");
				try
				{
					// Starts the POST to restartLibrary/{libraryId}, bound with the encoded value.
					Task task = StartExecuteServiceCall(uri.BindByName(Uri, parameters), "POST");
					task.ContinueWith(t => performanceLogger.EndMark(tag));
					return task;
				}
				catch
				{
					performanceLogger.EndMark(tag);
					throw;
				}
			}
		}
	
		/// <summary>
		/// Removes a device by id with a POST to deleteDevice/{id}; the verb is POST, not DELETE,
		/// and no body is sent.
		/// </summary>
		public void DeleteDevice(String id)
		{
			#region Building uri
			var uri = new UriTemplate("deleteDevice/{id}");
			var parameters = new NameValueCollection();
			// Encoded id for the path; the raw id follows in the content list.
			parameters.Add("id", ParameterEncoder.Encode(id));
			#endregion

			#region Building content
			var content = new List<Object>();
			content.Add(id);
			#endregion

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.DeleteDevice()");
				try
				{
					// In process the method is DeleteDevice with the raw id as its only argument.
					ExecuteInMemoryServiceCall("Replay.Core.Contracts.Tapes.ITapeBackupManagement", "DeleteDevice", content);
				}
				finally
				{
					performanceLogger.EndMark(tag);
				}
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.DeleteDevice()");
				try
				{
					ExecuteServiceCall(uri.BindByName(Uri, parameters), "POST");
				}
				finally
				{
					performanceLogger.EndMark(tag);
				}
			}
		}
	
		/// <summary>
		/// Task form of DeleteDevice, completing without a value.
		/// </summary>
		public Task StartDeleteDevice(String id)
		{
			#region Building uri
			var uri = new UriTemplate("deleteDevice/{id}");
			var parameters = new NameValueCollection();
			parameters.Add("id", ParameterEncoder.Encode(id));
			#endregion

			#region Building content
			var content = new List<Object>();
			content.Add(id);
			#endregion
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.DeleteDevice()");
				try
				{
					Task task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Tapes.ITapeBackupManagement", "DeleteDevice", content);
					task.ContinueWith(t => performanceLogger.EndMark(tag));
					return task;
				}
				catch
				{
					performanceLogger.EndMark(tag);
					throw;
				}
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.DeleteDevice()");
				try
				{
					// Bodyless POST to deleteDevice/{id}; failures surface through the task.
					Task task = StartExecuteServiceCall(uri.BindByName(Uri, parameters), "POST");
					task.ContinueWith(t => performanceLogger.EndMark(tag));
					return task;
				}
				catch
				{
					performanceLogger.EndMark(tag);
					throw;
				}
			}
		}
	
		/// <summary>
		/// Brings a drive online through a POST to onlineDrive/{driveId}, with the encoded drive id
		/// in the path and no body.
		/// </summary>
		public void OnlineDrive(String driveId)
		{
			#region Building uri
			var uri = new UriTemplate("onlineDrive/{driveId}");
			var parameters = new NameValueCollection();
			// The placeholder name here is driveId, not id, so the key must be driveId.
			parameters.Add("driveId", ParameterEncoder.Encode(driveId));
			#endregion

			#region Building content
			var content = new List<Object>();
			content.Add(driveId);
			#endregion

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.OnlineDrive()");
				try
				{
					// Raw driveId as the single in-process argument.
					ExecuteInMemoryServiceCall("Replay.Core.Contracts.Tapes.ITapeBackupManagement", "OnlineDrive", content);
				}
				finally
				{
					performanceLogger.EndMark(tag);
				}
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.OnlineDrive()");
				try
				{
					ExecuteServiceCall(uri.BindByName(Uri, parameters), "POST");
				}
				finally
				{
					performanceLogger.EndMark(tag);
				}
			}
		}
	
		/// <summary>
		/// Task form of OnlineDrive.
		/// </summary>
		public Task StartOnlineDrive(String driveId)
		{
			#region Building uri
			var uri = new UriTemplate("onlineDrive/{driveId}");
			var parameters = new NameValueCollection();
			parameters.Add("driveId", ParameterEncoder.Encode(driveId));
			#endregion

			#region Building content
			var content = new List<Object>();
			content.Add(driveId);
			#endregion
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.OnlineDrive()");
				try
				{
					Task task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Tapes.ITapeBackupManagement", "OnlineDrive", content);
					task.ContinueWith(t => performanceLogger.EndMark(tag));
					return task;
				}
				catch
				{
					performanceLogger.EndMark(tag);
					throw;
				}
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.OnlineDrive()");
				try
				{
					// Starts the POST; the plain Task signals only completion or failure.
					Task task = StartExecuteServiceCall(uri.BindByName(Uri, parameters), "POST");
					task.ContinueWith(t => performanceLogger.EndMark(tag));
					return task;
				}
				catch
				{
					performanceLogger.EndMark(tag);
					throw;
				}
			}
		}
	
		/// <summary>
		/// Pairs with OnlineDrive: same placeholder driveId and same bodyless POST, differing only
		/// in the route offlineDrive and the method name.
		/// </summary>
		public void OfflineDrive(String driveId)
		{
			#region Building uri
			var uri = new UriTemplate("offlineDrive/{driveId}");
			var parameters = new NameValueCollection();
			// Same encoding step as OnlineDrive, under the key driveId.
			parameters.Add("driveId", ParameterEncoder.Encode(driveId));
			#endregion

			#region Building content
			var content = new List<Object>();
			content.Add(driveId);
			#endregion

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.OfflineDrive()");
				try
				{
					ExecuteInMemoryServiceCall("Replay.Core.Contracts.Tapes.ITapeBackupManagement", "OfflineDrive", content);
				}
				finally
				{
					performanceLogger.EndMark(tag);
				}
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.OfflineDrive()");
				try
				{
					// Bodyless POST to offlineDrive/{driveId}.
					ExecuteServiceCall(uri.BindByName(Uri, parameters), "POST");
				}
				finally
				{
					performanceLogger.EndMark(tag);
				}
			}
		}
	
		/// <summary>
		/// Task form of OfflineDrive.
		/// </summary>
		public Task StartOfflineDrive(String driveId)
		{
			#region Building uri
			var uri = new UriTemplate("offlineDrive/{driveId}");
			var parameters = new NameValueCollection();
			parameters.Add("driveId", ParameterEncoder.Encode(driveId));
			#endregion

			#region Building content
			var content = new List<Object>();
			content.Add(driveId);
			#endregion
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.OfflineDrive()");
				try
				{
					Task task = StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Tapes.ITapeBackupManagement", "OfflineDrive", content);
					task.ContinueWith(t => performanceLogger.EndMark(tag));
					return task;
				}
				catch
				{
					performanceLogger.EndMark(tag);
					throw;
				}
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.OfflineDrive()");
				try
				{
					// The mark for this POST closes in the continuation on the next line.
					Task task = StartExecuteServiceCall(uri.BindByName(Uri, parameters), "POST");
					task.ContinueWith(t => performanceLogger.EndMark(tag));
					return task;
				}
				catch
				{
					performanceLogger.EndMark(tag);
					throw;
				}
			}
		}
	
		/// <summary>
		/// Lists tape snapshots with a GET to getSnapshots, a route that keeps the get prefix, and
		/// returns a TapeSnapshotCollection.
		/// </summary>
		public TapeSnapshotCollection GetSnapshots()
		{
			#region Building uri
			var uri = new UriTemplate("getSnapshots");
			var parameters = new NameValueCollection();
			#endregion

			#region Building content
			var content = new List<Object>();
			#endregion

			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.GetSnapshots()");
				try
				{
					// In process the method name GetSnapshots matches the label; the list is
					// empty.
					return ExecuteInMemoryServiceCall<TapeSnapshotCollection>("Replay.Core.Contracts.Tapes.ITapeBackupManagement", "GetSnapshots", content);
				}
				finally
				{
					performanceLogger.EndMark(tag);
				}
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.GetSnapshots()");
				try
				{
					// GET with no body and no path parameters.
					return ExecuteServiceCall<TapeSnapshotCollection>(uri.BindByName(Uri, parameters), "GET");
				}
				finally
				{
					performanceLogger.EndMark(tag);
				}
			}
		}
	
		/// <summary>
		/// Task form of GetSnapshots.
		/// </summary>
		public Task<TapeSnapshotCollection> StartGetSnapshots()
		{
			#region Building uri
			var uri = new UriTemplate("getSnapshots");
			var parameters = new NameValueCollection();
			#endregion

			#region Building content
			var content = new List<Object>();
			#endregion
			if (DoInMemoryCalls)
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.GetSnapshots()");
				try
				{
					Task<TapeSnapshotCollection> task = StartExecuteInMemoryServiceCall<TapeSnapshotCollection>("Replay.Core.Contracts.Tapes.ITapeBackupManagement", "GetSnapshots", content);
					task.ContinueWith(t => performanceLogger.EndMark(tag));
					return task;
				}
				catch
				{
					performanceLogger.EndMark(tag);
					throw;
				}
			}
			else
			{
				var performanceLogger = WebPerformanceLogger.Current;
				var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
				performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.GetSnapshots()");
				try
				{
					// Starts the GET; the task yields the TapeSnapshotCollection.
					Task<TapeSnapshotCollection> task = StartExecuteServiceCall<TapeSnapshotCollection>(uri.BindByName(Uri, parameters), "GET");
					task.ContinueWith(t => performanceLogger.EndMark(tag));
					return task;
				}
				catch
				{
					performanceLogger.EndMark(tag);
					throw;
				}
			}
		}
	
		/// <summary>
		/// Cached form of GetSnapshots: HTTP only, passing knownETag with the GET and returning
		/// CachedResponse&lt;TapeSnapshotCollection&gt;.
		/// </summary>
		public CachedResponse<TapeSnapshotCollection> CachedGetSnapshots(string knownETag)
		{
			#region Building uri
			var uri = new UriTemplate("getSnapshots");
			var parameters = new NameValueCollection();
			#endregion

			#region Building content
			var content = new List<Object>();
			#endregion

			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.GetSnapshots()");
			try
			{
				// Same route as the uncached read, through the overload that takes an ETag.
				return ExecuteServiceCall<TapeSnapshotCollection>(uri.BindByName(Uri, parameters), "GET", knownETag);
			}
			finally
			{
				performanceLogger.EndMark(tag);
			}
		}
	
		/// <summary>
		/// Task form of the cached snapshot read, with no in-process branch like the other cached
		/// forms.
		/// </summary>
		public Task<CachedResponse<TapeSnapshotCollection>> StartCachedGetSnapshots(string knownETag)
		{
			#region Building uri
			var uri = new UriTemplate("getSnapshots");
			var parameters = new NameValueCollection();
			#endregion

			#region Building content
			var content = new List<Object>();
			#endregion
			var performanceLogger = WebPerformanceLogger.Current;
			var tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
			performanceLogger.StartMark(tag, "WCF", "Replay.Core.Contracts.Tapes.ITapeBackupManagement.GetSnapshots()");
			try
			{
				// The task result wraps the snapshot collection in CachedResponse.
				Task<CachedResponse<TapeSnapshotCollection>> task = StartExecuteServiceCall<TapeSnapshotCollection>(uri.BindByName(Uri, parameters), "GET", knownETag);
				task.ContinueWith(t => performanceLogger.EndMark(tag));
				return task;
			}
			catch
			{
				// Closes the mark only when starting the request throws before any task exists;
				// otherwise the continuation closes it.
				performanceLogger.EndMark(tag);
				throw;
			}
		}
	}
}
