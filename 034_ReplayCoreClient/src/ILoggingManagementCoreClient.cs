using System.ServiceModel;
using System.Threading.Tasks;
using Replay.Core.Contracts.Logging;
using WCFClientBase;
using System.Collections.Specialized;

namespace Replay.Core.Client
{
	/// <summary>
	/// Client contract for trace logging and log target settings. EnableTraceLog both adds a new
	/// trace log and updates an existing one, so calling it twice for the same log is an update,
	/// not a duplicate. UnregisterTraceLogs stops tracing the listed components.
	/// SetEnabledTraceLogs can either enable or disable them, depending on the request.
	/// AllRegisteredTraceLogs and GetEnabledTraceLogs return the same collection type, but they are
	/// separate service calls. Their results are not documented as identical.
	/// </summary>
	public interface ILoggingManagementCoreClient
	{
		#region ResetConnection
		/// <summary>
		/// Closes connection to physical Logging server which was open since last call of AcquireLoggingServer.
		/// </summary>
		void ResetConnection();
		#endregion

		#region AllRegisteredTraceLogs
		/// <summary>
		/// Gets all active trace logs.
		/// </summary>
		/// <returns>List of active trace logs.</returns>
		EnabledTraceLogsCollection AllRegisteredTraceLogs();
		/// <summary>
		/// Gets all active trace logs.
		/// </summary>
		/// <returns>List of active trace logs.</returns>
		Task<EnabledTraceLogsCollection> StartAllRegisteredTraceLogs();
		/// <summary>
		/// Gets all active trace logs.
		/// </summary>
		/// <returns>List of active trace logs.</returns>
		CachedResponse<EnabledTraceLogsCollection> CachedAllRegisteredTraceLogs(string knownETag);
		/// <summary>
		/// Gets all active trace logs.
		/// </summary>
		/// <returns>List of active trace logs.</returns>
		Task<CachedResponse<EnabledTraceLogsCollection>> StartCachedAllRegisteredTraceLogs(string knownETag);
		#endregion

		#region EnabledTraceLogs
		/// <summary>
		/// Gets the enabled trace logs.
		/// </summary>
		EnabledTraceLogsCollection GetEnabledTraceLogs();
		/// <summary>
		/// Gets the enabled trace logs.
		/// </summary>
		Task<EnabledTraceLogsCollection> StartGetEnabledTraceLogs();
		/// <summary>
		/// Gets the enabled trace logs.
		/// </summary>
		CachedResponse<EnabledTraceLogsCollection> CachedGetEnabledTraceLogs(string knownETag);
		/// <summary>
		/// Gets the enabled trace logs.
		/// </summary>
		Task<CachedResponse<EnabledTraceLogsCollection>> StartCachedGetEnabledTraceLogs(string knownETag);
		
		/// <summary>
		/// Activates new trace log or updates existing trace log state.
		/// </summary>
		/// <param name="traceLog">Trace log to activate.</param>
		void EnableTraceLog(EnabledTraceLog traceLog);
		
		/// <summary>
		/// Activates new trace log or updates existing trace log state.
		/// </summary>
		/// <param name="traceLog">Trace log to activate.</param>
		Task StartEnableTraceLog(EnabledTraceLog traceLog);
		
		/// <summary>
		/// Stops tracing a list of specified components.
		/// </summary>
		void UnregisterTraceLogs(DisableTraceLogsRequest disableTraceLogsRequest);
		
		/// <summary>
		/// Stops tracing a list of specified components.
		/// </summary>
		Task StartUnregisterTraceLogs(DisableTraceLogsRequest disableTraceLogsRequest);
		
		/// <summary>
		/// Enables or disables tracing of list of specified components.
		/// </summary>
		void SetEnabledTraceLogs(EnableTraceLogsRequest enableTraceLogsRequest);
		
		/// <summary>
		/// Enables or disables tracing of list of specified components.
		/// </summary>
		Task StartSetEnabledTraceLogs(EnableTraceLogsRequest enableTraceLogsRequest);
		#endregion

		#region TraceLogSuggestions
		/// <summary>
		/// Retrieves tracelog suggestion list.
		/// </summary>
		/// <returns>Tracelog suggestions.</returns>
		StringCollection TraceLogSuggestions();
		/// <summary>
		/// Retrieves tracelog suggestion list.
		/// </summary>
		/// <returns>Tracelog suggestions.</returns>
		Task<StringCollection> StartTraceLogSuggestions();
		/// <summary>
		/// Retrieves tracelog suggestion list.
		/// </summary>
		/// <returns>Tracelog suggestions.</returns>
		CachedResponse<StringCollection> CachedTraceLogSuggestions(string knownETag);
		/// <summary>
		/// Retrieves tracelog suggestion list.
		/// </summary>
		/// <returns>Tracelog suggestions.</returns>
		Task<CachedResponse<StringCollection>> StartCachedTraceLogSuggestions(string knownETag);
		#endregion

		#region Logging

		/// <summary>
		/// Changes the log target settings.
		/// </summary>
		/// <param name="settings">The settings.</param>
		void ChangeLogTargetSettings(LogTargetSettings settings);
		/// <summary>
		/// Changes the log target settings.
		/// </summary>
		/// <param name="settings">The settings.</param>
		Task StartChangeLogTargetSettings(LogTargetSettings settings);
		#endregion

		#region GetLogTargetSettings

		/// <summary>
		/// Gets the log target settings.
		/// </summary>
		LogTargetSettings GetLogTargetSettings();
		/// <summary>
		/// Gets the log target settings.
		/// </summary>
		Task<LogTargetSettings> StartGetLogTargetSettings();
		/// <summary>
		/// Gets the log target settings.
		/// </summary>
		CachedResponse<LogTargetSettings> CachedGetLogTargetSettings(string knownETag);
		/// <summary>
		/// Gets the log target settings.
		/// </summary>
		Task<CachedResponse<LogTargetSettings>> StartCachedGetLogTargetSettings(string knownETag);
		#endregion
	}
}
