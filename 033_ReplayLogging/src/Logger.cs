/*
 * Adapts an NLog logger to the ILogger interface. Every per-level shortcut funnels into a Log or
 * LogException overload, which checks IsEnabled, builds a LogEventInfo through CreateLogEventInfo,
 * and hands it to NLog with this type as the wrapper type. When an exception is logged at a level
 * listed by the "ProductionExceptions" rule (Info and above by default) and no .pdb sits beside
 * this assembly, the exception's production-string rendering is appended to the message as an
 * extra format argument instead of attaching the exception object. The level set is computed
 * lazily and rebuilt after each NLog configuration change, and symbol-file presence is cached in a
 * static locked dictionary. Formatting uses the invariant culture and falls back to the raw
 * template on format errors.
 */
#region using

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using NLog;
using NLog.Config;
using ProductionStackTrace;

#endregion

namespace Replay.Logging
{
    /// <summary>
    /// Each instance holds only the wrapped NLog logger; the extended-trace level set and the
    /// symbol-file cache are static and shared by all instances and threads.
    /// </summary>
    internal class Logger : ILogger
    {
        #region Constants

        /// <summary>
        ///     Production exceptions logger rule name
        /// </summary>
        public const string ProductionExceptionsLoggerRuleName = "ProductionExceptions";

        #endregion

        #region Static

        // cache of symbol file presence per assembly
        private readonly static Dictionary<string, bool> _pdbFilesPresent = new Dictionary<string, bool>();

        /// <summary>
        /// Levels at which exceptions get the extended text. They are computed on first use, so a
        /// configuration loaded after this field is created is still seen by the first exception
        /// log.
        /// </summary>
        private static Lazy<ReadOnlyCollection<NLog.LogLevel>> _lazyExtendedExceptionsLogLevels = new Lazy<ReadOnlyCollection<NLog.LogLevel>>(GetExtendedExceptionsLogLevels);

        /// <summary>
        ///     Initializes the <see cref="Logger" /> class.
        /// </summary>
        static Logger()
        {
            // Any NLog configuration change swaps in a fresh Lazy, so the next exception log
            // re-reads the ProductionExceptions rule instead of reusing levels taken from the old
            // configuration.
            LogManager.ConfigurationChanged += (sender, args) => { _lazyExtendedExceptionsLogLevels = new Lazy<ReadOnlyCollection<NLog.LogLevel>>(GetExtendedExceptionsLogLevels); };
        }

        #endregion

        /// <summary>
        /// The wrapped NLog logger; every level check, name lookup and write goes to it.
        /// </summary>
        private readonly NLog.Logger _logger;

        /// <summary>
        ///     Initializes a new instance of the <see cref="Logger" /> class.
        /// </summary>
        public Logger(NLog.Logger logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// The wrapped logger's name is also the name stamped on each event built in
        /// CreateLogEventInfo.
        /// </summary>
        public string Name
        {
            get { return _logger.Name; }
        }

        public ILoggerFactory Factory
        {
            get { return LoggerFactory.Instance; }
        }

        /// <summary>
        /// The level flags mirror NLog's, so each read reflects the configuration current at that
        /// moment.
        /// </summary>
        public bool IsTraceEnabled
        {
            get { return _logger.IsTraceEnabled; }
        }

        public bool IsDebugEnabled
        {
            get { return _logger.IsDebugEnabled; }
        }

        public bool IsInfoEnabled
        {
            get { return _logger.IsInfoEnabled; }
        }

        public bool IsWarnEnabled
        {
            get { return _logger.IsWarnEnabled; }
        }

        public bool IsErrorEnabled
        {
            get { return _logger.IsErrorEnabled; }
        }

        public bool IsFatalEnabled
        {
            get { return _logger.IsFatalEnabled; }
        }

        /// <summary>
        ///     Gets the internal NLog instance
        /// </summary>
        internal NLog.Logger InternalLogger
        {
            // Exposes the wrapped logger to code in this assembly that needs NLog directly.
            get { return _logger; }
        }

        /// <summary>
        ///     Creates the performance logger used to log duration of operations (<see cref="IPerformanceLogger" />)
        /// </summary>
        public IPerformanceLogger CreatePerformanceLogger(string name, params object[] args)
        {
            // name is itself a format string, expanded with the invariant culture before the
            // performance logger is built: "Load {0}" with args ["users"] gives "Load users".
            // Literal braces in name must be doubled, or string.Format throws FormatException
            // here.
            return new PerformanceLogger(_logger, string.Format(CultureInfo.InvariantCulture, name, args));
        }

        /// <summary>
        /// The single gate used by every Log and LogException overload below.
        /// </summary>
        public bool IsEnabled(LogLevel level)
        {
            // Because the overloads call this first, passing a null level to any of them throws
            // ArgumentNullException rather than silently skipping the entry.
            if (level == null)
                throw new ArgumentNullException("level");

            // Maps the wrapper's level to NLog's through NLogLevel and asks the wrapped logger.
            return _logger.IsEnabled(level.NLogLevel);
        }

        /// <summary>
        /// When called with no extra arguments, this params overload receives an empty array, not
        /// null, so the message still counts as a format string. Only the non-params overloads pass
        /// null.
        /// </summary>
        public void Log(LogLevel level, string message, params object[] args)
        {
            // Returning early skips building the event and formatting its arguments for disabled
            // levels.
            if (!IsEnabled(level))
                return;

            // Create LogEventInfo (with all dynamic methods handles automatically by NLog)
            var logEvent = CreateLogEventInfo(level.NLogLevel, message, args);
            // We provide source type - because we use our logging wrappers and we need real source type
            _logger.Log(typeof(Replay.Logging.Logger), logEvent);
        }

        /// <summary>
        /// Follows the same flow as Log but passes the exception on, which may switch
        /// CreateLogEventInfo to embedding the extended trace text.
        /// </summary>
        public void LogException(LogLevel level, Exception exception, string message, params object[] args)
        {
            if (!IsEnabled(level))
                return;

            var logEvent = CreateLogEventInfo(level.NLogLevel, message, args, exception);
            // Passing this type as the wrapper type lets NLog skip these frames when it resolves
            // call-site information, as in Log.
            _logger.Log(typeof(Replay.Logging.Logger), logEvent);
        }

        public void Trace(string message, params object[] args)
        {
            // The per-level shortcuts only fix the level and delegate. The params forms reach Log
            // or LogException above, and the fixed-arity forms reach the generic overloads in the
            // ILogger region.
            Log(LogLevel.Trace, message, args);
        }

        public void TraceException(Exception exception, string message, params object[] args)
        {
            LogException(LogLevel.Trace, exception, message, args);
        }

        public void Debug(string message, params object[] args)
        {
            Log(LogLevel.Debug, message, args);
        }

        public void DebugException(Exception exception, string message, params object[] args)
        {
            LogException(LogLevel.Debug, exception, message, args);
        }

        public void Info(string message, params object[] args)
        {
            Log(LogLevel.Info, message, args);
        }

        public void InfoException(Exception exception, string message, params object[] args)
        {
            LogException(LogLevel.Info, exception, message, args);
        }

        public void Warn(string message, params object[] args)
        {
            Log(LogLevel.Warn, message, args);
        }

        public void WarnException(Exception exception, string message, params object[] args)
        {
            LogException(LogLevel.Warn, exception, message, args);
        }

        public void Error(string message, params object[] args)
        {
            Log(LogLevel.Error, message, args);
        }

        public void ErrorException(Exception exception, string message, params object[] args)
        {
            LogException(LogLevel.Error, exception, message, args);
        }

        public void Fatal(string message, params object[] args)
        {
            Log(LogLevel.Fatal, message, args);
        }

        public void FatalException(Exception exception, string message, params object[] args)
        {
            LogException(LogLevel.Fatal, exception, message, args);
        }

        #region Log (logic)

        /// <summary>
        ///     Creates the log event info based on given data
        /// </summary>
        /// <param name="level">NLog level</param>
        /// <param name="message">Event message</param>
        /// <param name="args">Event arguments (when <c>null</c> - message is considered as user message only)</param>
        /// <returns>NLog <see cref="LogEventInfo" /></returns>
        private LogEventInfo CreateLogEventInfo(NLog.LogLevel level, string message, object[] args)
        {
            // A null exception means the extended stack trace branch is never taken for these
            // callers.
            return CreateLogEventInfo(level, message, args, null);
        }

        /// <summary>
        ///     Creates the log event info based on given data
        /// </summary>
        /// <param name="level">NLog level</param>
        /// <param name="message">Event message</param>
        /// <param name="args">Event arguments (when <c>null</c> - message is considered as user message only)</param>
        /// <param name="exception">Additional exception information</param>
        /// <returns>NLog <see cref="LogEventInfo" /></returns>
        private LogEventInfo CreateLogEventInfo(NLog.LogLevel level, string message, object[] args, Exception exception)
        {
            // Build the extended stack trace message when necessary
            if (exception != null && _lazyExtendedExceptionsLogLevels.Value.Contains(level) && !CheckIfSymbolFilesExist())
            {
                // Any failure while building the extended message is caught below and logged at
                // Debug. The event is then built the ordinary way, with the exception object
                // attached.
                try
                {
                    // Add more arguments
                    var extendedArgs = args != null && args.Any()
                        ? new List<object>(args)
                        : new List<object>();

                    // The rendered exception becomes the last argument, at index args.Length, and
                    // the original arguments keep their indices. With the message built next,
                    // "Failed {0}" with args ["job"] becomes "Failed {0}\n{1}" with args ["job",
                    // text]. With args null the message is literal, so its braces are doubled
                    // first: "Set {a}" becomes "Set {{a}}\n{0}" with args [text], and a null
                    // message becomes just "\n{0}".
                    extendedArgs.Add(exception.ToProductionString());

                    // Extend the produced message (starts with 0)
                    var extendedMessage = args != null
                        ? string.Concat(message, "\n{", args.Length, "}")
                        : (message ?? string.Empty).Replace("{", "{{").Replace("}", "}}") + "\n{0}";

                    // Create the log message (without exception object - we've forwarded the message)
                    return CreateLogEventInfo(_logger, level, extendedMessage, extendedArgs.ToArray(), null);
                }
                catch (Exception ex)
                {
                    // When we can't create the message - log the issue using standard exception log
                    _logger.Debug(ex, "Unable to log an exception with extended stack trace. Default algorithm will be used.");
                }
            }

            // Create the log message with as much information as possible (without level - because we know it already)
            return CreateLogEventInfo(_logger, level, message, args, exception);
        }

        /// <summary>
        ///     Exception handling in NLog (CreateLogEventInfo).
        /// </summary>
        /// <remarks>
        ///     Used instead of unage because here we have to specify FormatProvider - because our LogIds (as arguments) can
        ///     also indirectly use FormatProvider - causing lock or format exceptions.
        /// </remarks>
        private static LogEventInfo CreateLogEventInfo(NLog.Logger logger, NLog.LogLevel level, string message, object[] args, Exception exception)
        {
            // If constructing the event throws FormatException, the message is formatted eagerly
            // by FormatMessage and wrapped in a plain event. The level, logger name and exception
            // object are kept on both paths.
            try
            {
                // The invariant culture is given as the format provider.
                return new LogEventInfo(level, logger.Name, CultureInfo.InvariantCulture, message, args, exception);
            }
            catch (FormatException)
            {
                // Handle argument format (build exception message when used)
                return LogEventInfo.Create(level, logger.Name, exception, null, FormatMessage(logger, message, args));
            }
        }

        /// <summary>
        ///     Formats the message in safe way (without of <see cref="FormatException" />.
        /// </summary>
        /// <returns>Returns <paramref name="message" /> if it can't be formatted.</returns>
        private static string FormatMessage(NLog.Logger logger, string message, object[] args)
        {
            // Used as the fallback when the event constructor rejects the template. A
            // FormatException here is absorbed, so a bad template still produces an entry.
            try
            {
                // For example, "Value {1}" with a single argument throws FormatException and leads
                // to the catch below.
                return string.Format(CultureInfo.InvariantCulture, message, args);
            }
            catch (FormatException)
            {
                // The warning goes through the same wrapped logger and passes the template as an
                // argument, so the template's own braces are not parsed again.
                logger.Warn(CultureInfo.InvariantCulture, "Encountered an error attempting to format the following message: {0}", message);
                // The template is returned unformatted, with its placeholders left in place.
                return message;
            }
        }

        /// <summary>
        /// Reports whether a .pdb named after this assembly sits in the assembly's directory.
        /// CreateLogEventInfo embeds the extended trace only when this returns false.
        /// </summary>
        private static bool CheckIfSymbolFilesExist()
        {
            try
            {
                // GetExecutingAssembly resolves to the assembly that holds this method, so every
                // call uses the same cache key.
                var executingAssembly = Assembly.GetExecutingAssembly();

                // The static dictionary is shared across threads; the lock keeps the lookup and
                // the insertion together.
                lock (_pdbFilesPresent)
                {
                    // A cached answer avoids a file-system probe on every exception log.
                    if (_pdbFilesPresent.ContainsKey(executingAssembly.FullName))
                        return _pdbFilesPresent[executingAssembly.FullName];

                    // The simple name, without version or culture, is what names the symbol file;
                    // the full name serves only as the cache key.
                    var assemblyName = executingAssembly.GetName().Name;
                    // An assembly named Foo loaded from directory D is checked for D\Foo.pdb.
                    var symbolFilePresent = File.Exists(Path.Combine(Path.GetDirectoryName(executingAssembly.Location), assemblyName + ".pdb"));
                    // Add cannot collide with an existing key, because the ContainsKey check and
                    // this insert run under the same lock.
                    _pdbFilesPresent.Add(executingAssembly.FullName, symbolFilePresent);

                    return symbolFilePresent;
                }
            }
            catch (Exception)
            {
                // Any failure, such as reading the location or probing the file, counts as no
                // symbols, so the extended trace is used. Nothing is cached in that case, so the
                // next call probes again.
                return false;
            }
        }

        /// <summary>
        /// Supplies the lazy level set. It runs on the first exception log after start-up and again
        /// after each configuration change. With no configuration, no matching rule, or an
        /// exception while reading, the default of Info, Warn, Error and Fatal is returned.
        /// </summary>
        private static ReadOnlyCollection<NLog.LogLevel> GetExtendedExceptionsLogLevels()
        {
            // Get the logger log levels for extended exceptions
            try
            {
                LoggingRule rule = null;
                if (LogManager.Configuration != null)
                {
                    // Rules are matched by logger-name pattern against
                    // ProductionExceptionsLoggerRuleName, compared ordinally while ignoring case.
                    // The first matching rule wins.
                    rule = LogManager.Configuration.LoggingRules
                        .FirstOrDefault(lr => lr.LoggerNamePattern.Equals(ProductionExceptionsLoggerRuleName, StringComparison.OrdinalIgnoreCase));
                }

                // The rule's Levels are used as configured, so a rule that lists only Error and
                // Fatal limits the extended trace to those two levels.
                if (rule != null)
                    return rule.Levels;
            }
            catch (Exception)
            {
                //Done on purpose
            }

            // Default - use info and above
            return new List<NLog.LogLevel> {NLog.LogLevel.Info, NLog.LogLevel.Warn, NLog.LogLevel.Error, NLog.LogLevel.Fatal}.AsReadOnly();
        }

        #endregion Log (logic)

        #region ILogger

        /// <summary>
        /// This non-params overload passes null arguments. No exception is involved, so the
        /// extended-trace branch is never considered here.
        /// </summary>
        public void Log(LogLevel level, string message)
        {
            if (!IsEnabled(level))
                return;

            // Create LogEventInfo (with all dynamic methods handles automatically by NLog)
            var logEvent = CreateLogEventInfo(level.NLogLevel, message, null);
            // We provide source type - because we use our logging wrappers and we need real source type
            _logger.Log(typeof(Replay.Logging.Logger), logEvent);
        }

        /// <summary>
        /// The generic overloads box their arguments into a new array only after the level check,
        /// so disabled levels never build that array.
        /// </summary>
        public void Log<T1>(LogLevel level, string message, T1 arg1)
        {
            if (!IsEnabled(level))
                return;

            // Create LogEventInfo (with all dynamic methods handles automatically by NLog)
            var logEvent = CreateLogEventInfo(level.NLogLevel, message, new object[] {arg1});
            // We provide source type - because we use our logging wrappers and we need real source type
            _logger.Log(typeof(Replay.Logging.Logger), logEvent);
        }

        /// <summary>
        /// Arguments keep their order as {0} and {1} in the template.
        /// </summary>
        public void Log<T1, T2>(LogLevel level, string message, T1 arg1, T2 arg2)
        {
            if (!IsEnabled(level))
                return;

            // Create LogEventInfo (with all dynamic methods handles automatically by NLog)
            var logEvent = CreateLogEventInfo(level.NLogLevel, message, new object[] {arg1, arg2});
            // We provide source type - because we use our logging wrappers and we need real source type
            _logger.Log(typeof(Replay.Logging.Logger), logEvent);
        }

        public void Log<T1, T2, T3>(LogLevel level, string message, T1 arg1, T2 arg2, T3 arg3)
        {
            if (!IsEnabled(level))
                return;

            // Create LogEventInfo (with all dynamic methods handles automatically by NLog)
            var logEvent = CreateLogEventInfo(level.NLogLevel, message, new object[] {arg1, arg2, arg3});
            // We provide source type - because we use our logging wrappers and we need real source type
            _logger.Log(typeof(Replay.Logging.Logger), logEvent);
        }

        public void Log<T1, T2, T3, T4>(LogLevel level, string message, T1 arg1, T2 arg2, T3 arg3, T4 arg4)
        {
            if (!IsEnabled(level))
                return;

            // Create LogEventInfo (with all dynamic methods handles automatically by NLog)
            var logEvent = CreateLogEventInfo(level.NLogLevel, message, new object[] {arg1, arg2, arg3, arg4});
            // We provide source type - because we use our logging wrappers and we need real source type
            _logger.Log(typeof(Replay.Logging.Logger), logEvent);
        }

        /// <summary>
        /// This overload passes null arguments. If the extended trace applies, the braces are
        /// escaped and the message is treated as literal text: "Bad {x}" logs as "Bad {x}", then a
        /// line break and the trace.
        /// </summary>
        public void LogException(LogLevel level, Exception exception, string message)
        {
            if (!IsEnabled(level))
                return;

            var logEvent = CreateLogEventInfo(level.NLogLevel, message, null, exception);
            _logger.Log(typeof(Replay.Logging.Logger), logEvent);
        }

        /// <summary>
        /// With one argument, an extended trace would be appended as placeholder {1}.
        /// </summary>
        public void LogException<T1>(LogLevel level, Exception exception, string message, T1 arg1)
        {
            if (!IsEnabled(level))
                return;

            var logEvent = CreateLogEventInfo(level.NLogLevel, message, new object[] {arg1}, exception);
            _logger.Log(typeof(Replay.Logging.Logger), logEvent);
        }

        /// <summary>
        /// With two arguments, an extended trace would be appended as placeholder {2}.
        /// </summary>
        public void LogException<T1, T2>(LogLevel level, Exception exception, string message, T1 arg1, T2 arg2)
        {
            if (!IsEnabled(level))
                return;

            var logEvent = CreateLogEventInfo(level.NLogLevel, message, new object[] {arg1, arg2}, exception);
            _logger.Log(typeof(Replay.Logging.Logger), logEvent);
        }

        /// <summary>
        /// With three arguments, an extended trace would be appended as placeholder {3}.
        /// </summary>
        public void LogException<T1, T2, T3>(LogLevel level, Exception exception, string message, T1 arg1, T2 arg2, T3 arg3)
        {
            if (!IsEnabled(level))
                return;

            var logEvent = CreateLogEventInfo(level.NLogLevel, message, new object[] {arg1, arg2, arg3}, exception);
            _logger.Log(typeof(Replay.Logging.Logger), logEvent);
        }

        /// <summary>
        /// With four arguments, an extended trace would be appended as placeholder {4}.
        /// </summary>
        public void LogException<T1, T2, T3, T4>(LogLevel level, Exception exception, string message, T1 arg1, T2 arg2, T3 arg3, T4 arg4)
        {
            if (!IsEnabled(level))
                return;

            var logEvent = CreateLogEventInfo(level.NLogLevel, message, new object[] {arg1, arg2, arg3, arg4}, exception);
            _logger.Log(typeof(Replay.Logging.Logger), logEvent);
        }

        /// <summary>
        /// Resolves to the non-params Log(LogLevel, string) as the exact match, so the
        /// null-arguments path is taken.
        /// </summary>
        public void Trace(string message)
        {
            Log(LogLevel.Trace, message);
        }

        /// <summary>
        /// The generic shortcuts forward typed arguments unchanged to the matching Log overload,
        /// which boxes them only when Trace is enabled.
        /// </summary>
        public void Trace<T1>(string message, T1 arg1)
        {
            Log(LogLevel.Trace, message, arg1);
        }

        public void Trace<T1, T2>(string message, T1 arg1, T2 arg2)
        {
            Log(LogLevel.Trace, message, arg1, arg2);
        }

        public void Trace<T1, T2, T3>(string message, T1 arg1, T2 arg2, T3 arg3)
        {
            Log(LogLevel.Trace, message, arg1, arg2, arg3);
        }

        public void Trace<T1, T2, T3, T4>(string message, T1 arg1, T2 arg2, T3 arg3, T4 arg4)
        {
            Log(LogLevel.Trace, message, arg1, arg2, arg3, arg4);
        }

        /// <summary>
        /// Trace is not in the default extended-trace levels, so unless a ProductionExceptions rule
        /// lists Trace, the exception object is attached as is.
        /// </summary>
        public void TraceException(Exception exception, string message)
        {
            LogException(LogLevel.Trace, exception, message);
        }

        public void TraceException<T1>(Exception exception, string message, T1 arg1)
        {
            LogException(LogLevel.Trace, exception, message, arg1);
        }

        public void TraceException<T1, T2>(Exception exception, string message, T1 arg1, T2 arg2)
        {
            LogException(LogLevel.Trace, exception, message, arg1, arg2);
        }

        public void TraceException<T1, T2, T3>(Exception exception, string message, T1 arg1, T2 arg2, T3 arg3)
        {
            LogException(LogLevel.Trace, exception, message, arg1, arg2, arg3);
        }

        public void TraceException<T1, T2, T3, T4>(Exception exception, string message, T1 arg1, T2 arg2, T3 arg3, T4 arg4)
        {
            LogException(LogLevel.Trace, exception, message, arg1, arg2, arg3, arg4);
        }

        public void Debug(string message)
        {
            Log(LogLevel.Debug, message);
        }

        public void Debug<T1>(string message, T1 arg1)
        {
            Log(LogLevel.Debug, message, arg1);
        }

        public void Debug<T1, T2>(string message, T1 arg1, T2 arg2)
        {
            Log(LogLevel.Debug, message, arg1, arg2);
        }

        public void Debug<T1, T2, T3>(string message, T1 arg1, T2 arg2, T3 arg3)
        {
            Log(LogLevel.Debug, message, arg1, arg2, arg3);
        }

        public void Debug<T1, T2, T3, T4>(string message, T1 arg1, T2 arg2, T3 arg3, T4 arg4)
        {
            Log(LogLevel.Debug, message, arg1, arg2, arg3, arg4);
        }

        /// <summary>
        /// Debug is also outside the default extended levels and behaves like TraceException unless
        /// a rule includes it.
        /// </summary>
        public void DebugException(Exception exception, string message)
        {
            LogException(LogLevel.Debug, exception, message);
        }

        public void DebugException<T1>(Exception exception, string message, T1 arg1)
        {
            LogException(LogLevel.Debug, exception, message, arg1);
        }

        public void DebugException<T1, T2>(Exception exception, string message, T1 arg1, T2 arg2)
        {
            LogException(LogLevel.Debug, exception, message, arg1, arg2);
        }

        public void DebugException<T1, T2, T3>(Exception exception, string message, T1 arg1, T2 arg2, T3 arg3)
        {
            LogException(LogLevel.Debug, exception, message, arg1, arg2, arg3);
        }

        public void DebugException<T1, T2, T3, T4>(Exception exception, string message, T1 arg1, T2 arg2, T3 arg3, T4 arg4)
        {
            LogException(LogLevel.Debug, exception, message, arg1, arg2, arg3, arg4);
        }

        public void Info(string message)
        {
            Log(LogLevel.Info, message);
        }

        public void Info<T1>(string message, T1 arg1)
        {
            Log(LogLevel.Info, message, arg1);
        }

        public void Info<T1, T2>(string message, T1 arg1, T2 arg2)
        {
            Log(LogLevel.Info, message, arg1, arg2);
        }

        public void Info<T1, T2, T3>(string message, T1 arg1, T2 arg2, T3 arg3)
        {
            Log(LogLevel.Info, message, arg1, arg2, arg3);
        }

        public void Info<T1, T2, T3, T4>(string message, T1 arg1, T2 arg2, T3 arg3, T4 arg4)
        {
            Log(LogLevel.Info, message, arg1, arg2, arg3, arg4);
        }

        /// <summary>
        /// Info is the lowest default extended level. With no rule configured and no .pdb present,
        /// the rendered trace goes inside the message instead of the exception object.
        /// </summary>
        public void InfoException(Exception exception, string message)
        {
            LogException(LogLevel.Info, exception, message);
        }

        public void InfoException<T1>(Exception exception, string message, T1 arg1)
        {
            LogException(LogLevel.Info, exception, message, arg1);
        }

        public void InfoException<T1, T2>(Exception exception, string message, T1 arg1, T2 arg2)
        {
            LogException(LogLevel.Info, exception, message, arg1, arg2);
        }

        public void InfoException<T1, T2, T3>(Exception exception, string message, T1 arg1, T2 arg2, T3 arg3)
        {
            LogException(LogLevel.Info, exception, message, arg1, arg2, arg3);
        }

        public void InfoException<T1, T2, T3, T4>(Exception exception, string message, T1 arg1, T2 arg2, T3 arg3, T4 arg4)
        {
            LogException(LogLevel.Info, exception, message, arg1, arg2, arg3, arg4);
        }

        public void Warn(string message)
        {
            Log(LogLevel.Warn, message);
        }

        public void Warn<T1>(string message, T1 arg1)
        {
            Log(LogLevel.Warn, message, arg1);
        }

        public void Warn<T1, T2>(string message, T1 arg1, T2 arg2)
        {
            Log(LogLevel.Warn, message, arg1, arg2);
        }

        public void Warn<T1, T2, T3>(string message, T1 arg1, T2 arg2, T3 arg3)
        {
            Log(LogLevel.Warn, message, arg1, arg2, arg3);
        }

        public void Warn<T1, T2, T3, T4>(string message, T1 arg1, T2 arg2, T3 arg3, T4 arg4)
        {
            Log(LogLevel.Warn, message, arg1, arg2, arg3, arg4);
        }

        public void WarnException(Exception exception, string message)
        {
            LogException(LogLevel.Warn, exception, message);
        }

        public void WarnException<T1>(Exception exception, string message, T1 arg1)
        {
            LogException(LogLevel.Warn, exception, message, arg1);
        }

        public void WarnException<T1, T2>(Exception exception, string message, T1 arg1, T2 arg2)
        {
            LogException(LogLevel.Warn, exception, message, arg1, arg2);
        }

        public void WarnException<T1, T2, T3>(Exception exception, string message, T1 arg1, T2 arg2, T3 arg3)
        {
            LogException(LogLevel.Warn, exception, message, arg1, arg2, arg3);
        }

        public void WarnException<T1, T2, T3, T4>(Exception exception, string message, T1 arg1, T2 arg2, T3 arg3, T4 arg4)
        {
            LogException(LogLevel.Warn, exception, message, arg1, arg2, arg3, arg4);
        }

        public void Error(string message)
        {
            Log(LogLevel.Error, message);
        }

        public void Error<T1>(string message, T1 arg1)
        {
            Log(LogLevel.Error, message, arg1);
        }

        public void Error<T1, T2>(string message, T1 arg1, T2 arg2)
        {
            Log(LogLevel.Error, message, arg1, arg2);
        }

        public void Error<T1, T2, T3>(string message, T1 arg1, T2 arg2, T3 arg3)
        {
            Log(LogLevel.Error, message, arg1, arg2, arg3);
        }

        public void Error<T1, T2, T3, T4>(string message, T1 arg1, T2 arg2, T3 arg3, T4 arg4)
        {
            Log(LogLevel.Error, message, arg1, arg2, arg3, arg4);
        }

        /// <summary>
        /// Error is in the default extended set, so whether the trace is embedded here depends only
        /// on the symbol-file check unless a rule narrows the levels.
        /// </summary>
        public void ErrorException(Exception exception, string message)
        {
            LogException(LogLevel.Error, exception, message);
        }

        public void ErrorException<T1>(Exception exception, string message, T1 arg1)
        {
            LogException(LogLevel.Error, exception, message, arg1);
        }

        public void ErrorException<T1, T2>(Exception exception, string message, T1 arg1, T2 arg2)
        {
            LogException(LogLevel.Error, exception, message, arg1, arg2);
        }

        public void ErrorException<T1, T2, T3>(Exception exception, string message, T1 arg1, T2 arg2, T3 arg3)
        {
            LogException(LogLevel.Error, exception, message, arg1, arg2, arg3);
        }

        public void ErrorException<T1, T2, T3, T4>(Exception exception, string message, T1 arg1, T2 arg2, T3 arg3, T4 arg4)
        {
            LogException(LogLevel.Error, exception, message, arg1, arg2, arg3, arg4);
        }

        public void Fatal(string message)
        {
            Log(LogLevel.Fatal, message);
        }

        public void Fatal<T1>(string message, T1 arg1)
        {
            Log(LogLevel.Fatal, message, arg1);
        }

        public void Fatal<T1, T2>(string message, T1 arg1, T2 arg2)
        {
            Log(LogLevel.Fatal, message, arg1, arg2);
        }

        public void Fatal<T1, T2, T3>(string message, T1 arg1, T2 arg2, T3 arg3)
        {
            Log(LogLevel.Fatal, message, arg1, arg2, arg3);
        }

        public void Fatal<T1, T2, T3, T4>(string message, T1 arg1, T2 arg2, T3 arg3, T4 arg4)
        {
            Log(LogLevel.Fatal, message, arg1, arg2, arg3, arg4);
        }

        /// <summary>
        /// Fatal is in the default extended set as well, with the same rule and symbol-file
        /// conditions as the other levels.
        /// </summary>
        public void FatalException(Exception exception, string message)
        {
            LogException(LogLevel.Fatal, exception, message);
        }

        public void FatalException<T1>(Exception exception, string message, T1 arg1)
        {
            LogException(LogLevel.Fatal, exception, message, arg1);
        }

        public void FatalException<T1, T2>(Exception exception, string message, T1 arg1, T2 arg2)
        {
            LogException(LogLevel.Fatal, exception, message, arg1, arg2);
        }

        public void FatalException<T1, T2, T3>(Exception exception, string message, T1 arg1, T2 arg2, T3 arg3)
        {
            LogException(LogLevel.Fatal, exception, message, arg1, arg2, arg3);
        }

        /// <summary>
        /// This is the highest-arity typed form; more than four arguments must go through the
        /// params FatalException overload.
        /// </summary>
        public void FatalException<T1, T2, T3, T4>(Exception exception, string message, T1 arg1, T2 arg2, T3 arg3, T4 arg4)
        {
            LogException(LogLevel.Fatal, exception, message, arg1, arg2, arg3, arg4);
        }

        #endregion
    }
}
