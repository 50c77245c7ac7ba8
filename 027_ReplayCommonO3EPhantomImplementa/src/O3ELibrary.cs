/*
 * Manages the native O3E API: loading, initialization, server status queries, configuration and
 * session creation. The static constructor reads the plugin version with a temporary API and
 * terminates the library at process exit. The first successful Init records an API version in a
 * static field shared by all instances, which InitForReplication reuses. Status and version
 * queries convert failures into return values instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Replay.Common.O3E.Phantom.Contracts;
using Replay.Common.O3E.Phantom.Contracts.O3EFileSystem;
using Replay.Common.O3E.Phantom.Contracts.O3EFileSystem.Data;
using Replay.Common.O3E.Phantom.Implementation.Internal;
using Replay.Common.O3E.Phantom.Native.FileSystem;
using Replay.Logging;

namespace Replay.Common.O3E.Phantom.Implementation
{
	public class O3ELibrary : IO3ELibrary
	{
		private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

		private readonly string _stack;
		/// <summary>
		/// Shared across instances and set only once, by the first Init. Until then
		/// InitForReplication passes ApiVersion.None.
		/// </summary>
		private static ApiVersion _apiVersion = ApiVersion.None;

		private O3EApi _api;
		private bool _disposed;

		static O3ELibrary()
		{
			using (var api = new O3EApi())
			{
				api.InitForInternalUsage(ApiVersion.Last);

                LibraryVersionInfo = api.GetPluginVersionInfo();
            }

			AppDomain.CurrentDomain.ProcessExit += (sender, args) => O3EApi.TerminateLibrary();
		}

		public O3ELibrary()
		{
			_stack = string.Empty;
			_api = new O3EApi();
		}

		~O3ELibrary()
		{
			Dispose(false);
		}

		public IO3EApi Api { get { return _api; } }

		public static O3EPluginVersionInfo LibraryVersionInfo { get; }

		public static bool CheckIfServerIsAvailable(O3ECredentials credentials)
		{
			try
			{
				using (var lib = new O3ELibrary())
				{
					lib.Init(credentials);

					// Any exception during init or the status query yields false. True is returned
					// only for an operational or maintenance server state.
					return lib.GetServerStatus(credentials).ServerState.IsOperationalOrMaintenance();
				}
			}
			catch (Exception)
			{
				return false;
			}
		}

		public void Init(O3ECredentials credentials)
		{
			_api.Init(credentials);

			if (_apiVersion == ApiVersion.None)
				_apiVersion = _api.Version;
		}

		public void Terminate()
		{
			// Terminates the native library as a whole, not just this instance's API.
			O3EApi.TerminateLibrary();
		}

		public void InitForReplication()
		{
			_api.InitForInternalUsage(_apiVersion);
		}

		public ServerStatus GetServerStatus(O3ECredentials credentials)
		{
			try
			{
				return _api.GetServerStatus(credentials.Host, (int)credentials.OstPort, credentials.User, credentials.Password);
			}
			catch (O3EException ex)
			{
				// A SecondaryNotAvailable error code maps to NoRespondingServers; any other
				// failure maps to Unavailable. The exception message becomes the Status.
				return new ServerStatus {
					ServerState = ex.ErrorCode == ErrorCode.SecondaryNotAvailable ? ServerState.NoRespondingServers : ServerState.Unavailable,
					Status = ex.Message
				};
			}
			catch (Exception ex)
			{
				return new ServerStatus {
					ServerState = ServerState.Unavailable,
					Status = ex.Message
				};
			}
		}

		public O3EServerVersionInfo GetServerVersionInfo(O3ECredentials credentials)
		{
			try
			{
				return _api.GetVersionInfo(credentials.Host, (int)credentials.OstPort, credentials.User, credentials.Password);
			}
			catch (Exception)
			{
				// Any failure returns null, so callers must check for it.
				return null;
			}
		}

		public void Configure(uint processorCount, ulong memorySize, O3EDedupeModes dedupeMode, bool captureStackTraces)
		{
			_api.Configure(processorCount, memorySize, dedupeMode, captureStackTraces);

			_logger.Info("O3E library is configured to use '{0}' processors/cores and '{1}' bytes of physical memory", processorCount, memorySize);
		}

		public ISession InitializeSession(O3ECredentials credentials)
		{
			return _api.InitSession(
				credentials.Host,
				(int)credentials.OstPort,
				(int)credentials.O3ERemotePort,
				(int)credentials.OstReplicationPort,
				credentials.User,
				credentials.Password);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (!disposing)
			{
				_logger.Error("O3E Library is disposed from finalizer. Someone forgot dispose. Shame on him. Stack: {0}", _stack);

				// A finalizer-driven dispose is logged, so a missed Dispose is never silent.
				return;
			}

			if (_disposed)
				return;

			if (!_disposed)
			{
				_api.Dispose();
				// After disposal Api returns null.
				_api = null;
				_disposed = true;
			}
		}
	}
}
