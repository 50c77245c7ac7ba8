using System.Collections.Generic;
using System.Reflection;
using System.Web;
using System.Web.Configuration;

namespace Replay.Profiling
{
    /// <summary>
    /// Entry point for profiling; Current yields the request's logger or a dummy that records
    /// nothing.
    /// </summary>
    public abstract class WebPerformanceLogger
    {
        private static bool? _logRequestsToIgnoredRoutes;
        private static bool _performanceLoggingEnabled;

        /// <summary>
        /// Gets the current performance logger.
        /// </summary>
        /// <value>The current.</value>
        public static WebPerformanceLogger Current
        {
            get
            {
                var httpContext = HttpContext.Current;

                //HttpContext is null => could not have been stored in ASP.Net pipeline
                if (httpContext == null)
                {
                    // Outside a request there is nowhere to look the logger up, so the no-op dummy
                    // is returned.
                    return WebPerformanceLoggerDummy.Instance;
                }

                var store = httpContext.Items["WebPerformanceLogger"];
                
                // Found in HttpContext.Items
                if (store != null)
                {
                    // Loggers created during a request are kept in Items; the cast gives null if
                    // another type sits under this key.
                    return store as WebPerformanceLogger;
                }

                //Check for Request's Header RequestId
                var requestId = httpContext.Request.Headers["RequestId"];

                //RequestId is null => Profiling was disabled upon client request or not thoses kinds of request we want to profile
                if (requestId == null)
                {
                    // Without a RequestId header the cache cannot be searched, so marks are
                    // dropped.
                    return WebPerformanceLoggerDummy.Instance;
                }

                // Loggers created without an HttpContext are kept in the runtime cache under the
                // request id.
                store = System.Web.HttpRuntime.Cache[requestId];

                // Found in HttpRuntime.Cache
                if (store != null)
                {
                    return store as WebPerformanceLogger;
                }

                return WebPerformanceLoggerDummy.Instance;
            }
        }

        /// <summary>
        /// Gets or sets if performance logging is enabled.
        /// </summary>
        public static bool IsPerformanceLoggerEnabled
        {
            get
            {
                return _performanceLoggingEnabled;
            }
            set
            {
                _performanceLoggingEnabled = value;
            }
        }

        /// <summary>
        /// Gets if requests to ignored routes are logged. Read from the app settings.
        /// </summary>
        public static bool LogRequestsToIgnoredRoutes
        {
            get
            {
                // Read once and kept for the process lifetime; config changes need a restart.
                if (_logRequestsToIgnoredRoutes == null)
                {
                    _logRequestsToIgnoredRoutes = GetSettingFromConfigSafe<bool>("LogRequestsToIgnoredRoutes");
                }

                return _logRequestsToIgnoredRoutes.Value;
            }
        }

        /// <summary>
        /// Creates a logger for the request, or the dummy logger when logging is disabled.
        /// </summary>
        public static WebPerformanceLogger Create(string requestId)
        {
            // Checked only at creation; a logger already made keeps recording if logging is later
            // switched off.
            if (!IsPerformanceLoggerEnabled)
            {
                return WebPerformanceLoggerDummy.Instance;
            }

            return new WebPerformanceLoggerImplementation(requestId);
        }

        public abstract void StartMark(string tag, string group, string additionalInfo = null);
        public abstract void EndMark(string tag);
        public abstract void EndActionMark(string additionalInfo);
        public abstract void WriteLog();
        public abstract IEnumerable<Mark> GetCurrentMarks();

        /// <summary>
        /// Calls the static TryParse(string, out T) of T by reflection, so T must have one. Missing
        /// or unparsable values give default(T), for example false or TimeSpan.Zero.
        /// </summary>
        protected static T GetSettingFromConfigSafe<T>(string key)
        {
            var setting = WebConfigurationManager.AppSettings[key];

            if (setting != null)
            {
                var parameters = new object[] { setting, null };
                var wasParsed = (bool)typeof(T).GetMethod("TryParse", new[] { typeof(string), typeof(T).MakeByRefType() }).Invoke(null, parameters);

                if (wasParsed)
                {
                    return (T)parameters[1];
                }
            }

            return default(T);
        }
    }
}
