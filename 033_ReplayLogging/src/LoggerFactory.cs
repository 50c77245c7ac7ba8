/*
 * Builds loggers backed by NLog and changes NLog's routing rules while the program runs. Instance
 * creates one factory on its first read, unless SetInstanceExternally supplied one before that.
 * Constructing the factory loads an NLog configuration from a file beside the assembly or from an
 * embedded default. Loggers requested by type are cached, but loggers requested by name are not.
 * The rule methods edit the shared LogManager.Configuration and then call ReconfigExistingLoggers,
 * so loggers already handed out follow the new rules. DisableLogger and the trace, file-settings
 * and target-settings methods need a configuration to be present.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using NLog.Config;
using NLog.Layouts;

using NLog.Targets;

using NLog;


namespace Replay.Logging
{
  public class LoggerFactory : ILoggerFactory
  {
    private const string DefaultTargetName = "logfile";

    /// <summary>
    /// Lazy runs GetInstance once, thread-safely, on the first read of Instance; an external
    /// instance set after that read is never used.
    /// </summary>
    private static readonly Lazy<ILoggerFactory> _instance = new Lazy<ILoggerFactory>(GetInstance);

    private static readonly IDictionary<Type, ILogger> _loggersForType = new Dictionary<Type, ILogger>();

    /// <summary>
    /// Holds a copy of the targets DisableRules removed from each rule, so that EnableAllRules can
    /// put them back.
    /// </summary>
    private static readonly IDictionary<LoggingRule, IList<Target>> _loggingDisabledRules =
      new Dictionary<LoggingRule, IList<Target>>();

    private static IEnumerable<string> _disabledLoggingNamePatterns;

    private static ILoggerFactory _externalInstance;

    private LoggerFactory()
    {
      Configure();

      InitializeComLoggerFactory();
    }

    public static ILoggerFactory Instance
    {
      get
      {
        return _instance.Value;
      }
    }

    /// <summary>
    /// Returns the first FileTarget among the named targets, with its file name rendered against an
    /// empty event. It returns null when there is no configuration or no file target.
    /// </summary>
    public string LogFilePath
    {
      get
      {
        if (LogManager.Configuration != null)
        {
          foreach (var target in LogManager.Configuration.ConfiguredNamedTargets)
          {
            var fileTarget = target as FileTarget;

            if (fileTarget != null)
            {
              return fileTarget.FileName.Render(new LogEventInfo());
            }
          }
        }
        
        return null;
      }
    }

    public static void SetInstanceExternally(ILoggerFactory loggerFactory)
    {
      _externalInstance = loggerFactory;
    }

    /// <summary>
    /// Restores every saved target, then clears the record of removed targets. When no
    /// configuration is loaded, nothing is restored and the record is kept.
    /// </summary>
    public static void EnableAllRules()
    {
      if (LogManager.Configuration != null)
      {
        foreach (var rule in _loggingDisabledRules)
        {
          foreach (var target in rule.Value)
          {
            rule.Key.Targets.Add(target);
          }
        }

        _loggingDisabledRules.Clear();

        LogManager.ReconfigExistingLoggers();
      }
    }

    /// <summary>
    /// Patterns are compared with the rules' LoggerNamePattern by plain string equality, not
    /// wildcard matching. The Targets.Any() check skips rules that are already emptied, so
    /// repeating a call with the same patterns does not add a duplicate dictionary key.
    /// </summary>
    public static void DisableRules(IEnumerable<string> loggingNamePatterns)
    {
      _disabledLoggingNamePatterns = loggingNamePatterns;
      
      if (LogManager.Configuration != null)
      {
        foreach (var rule in
          LogManager.Configuration.LoggingRules.Where(
            lr => _disabledLoggingNamePatterns.Contains(lr.LoggerNamePattern) && lr.Targets.Any()))
        {
          // The targets are copied first, because the Clear on the next line empties the rule's
          // own list.
          _loggingDisabledRules.Add(rule, new List<Target>(rule.Targets));
          rule.Targets.Clear();
        }

        LogManager.ReconfigExistingLoggers();
      }
    }

    public ILogger GetLogger(Type type)
    {
      return GetLoggerForType(type);
    }

    public ILogger GetLogger(string name)
    {
      return GetLoggerForName(name);
    }

    /// <summary>
    /// Without inlining, frame 1 is always the method that called GetCurrentClassLogger, and its
    /// declaring type becomes the cache key.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ILogger GetCurrentClassLogger()
    {
      return GetLoggerForType(new StackFrame(1, false).GetMethod().DeclaringType);
    }

    public void Flush()
    {
      LogManager.Flush();
      // After this the configuration is null, so the methods that dereference it need a new
      // configuration to be assigned first.
      LogManager.Configuration = null;
    }

    public void DisableLogger(ILogger logger)
    {
      // Only the Logger implementation is accepted; any other ILogger makes this cast throw.
      var nlogLogger = ((Logger) logger).InternalLogger;
      var rule = new LoggingRule
                   {
                     LoggerNamePattern = nlogLogger.Name,
                     Final = true
                   };
      
      // NLog ordinals run from 0 for Trace to 5 for Fatal, so all six levels are enabled.
      for (var ordinal = NLog.LogLevel.Trace.Ordinal; ordinal <= NLog.LogLevel.Fatal.Ordinal; ordinal++)
      {
        rule.EnableLoggingForLevel(NLog.LogLevel.FromOrdinal(ordinal));
      }
      
      // The rule has no targets, sits at index 0 and is final, so every event from this exact
      // logger name matches it first and goes nowhere.
      LogManager.Configuration.LoggingRules.Insert(0, rule);
      LogManager.ReconfigExistingLoggers();
    }
    
    public void ResetFilters()
    {
      // Reloads the embedded default configuration and overwrites the file beside the assembly
      // where possible, which drops every rule added at run time.
      SetLogConfiguration(true);
      LogManager.ReconfigExistingLoggers();
    }

    public void EnableTraceLogsFor(IEnumerable<string> filters, bool disableAllPreviousTraceLogs)
    {
      // This removes every rule whose levels include Trace, including rules from the loaded
      // configuration. ToList takes a snapshot, so the live collection can be changed while
      // looping.
      if (disableAllPreviousTraceLogs)
      {
        // Remove existing trace log filters
        foreach (var rule in
          LogManager.Configuration
            .LoggingRules
            .Where(rule => rule.Levels.Contains(NLog.LogLevel.Trace))
            .ToList())
        {
          LogManager.Configuration.LoggingRules.Remove(rule);
        }
      }

      foreach (var filter in filters)
      {
        // Add a new filter
        var traceRule = new LoggingRule(filter, LogManager.Configuration.FindTargetByName(DefaultTargetName));
        // When there is no target named "console", the lookup returns null and nothing is added.
        var consoleTarget = LogManager.Configuration.FindTargetByName("console");
        if (consoleTarget != null)
        {
          traceRule.Targets.Add(consoleTarget);
        }
        
        traceRule.EnableLoggingForLevel(NLog.LogLevel.Trace);
        // Each new rule goes to the front, so the rules end up in the reverse order of the
        // filters.
        LogManager.Configuration.LoggingRules.Insert(0, traceRule);
      }

      LogManager.ReconfigExistingLoggers();
      LogManager.Configuration.Reload();
    }

    public void DisableTraceLogsFor(IEnumerable<string> filters)
    {
      // Only rules that include Trace and whose pattern exactly equals one of the filters are
      // removed.
      foreach (var rule in
        LogManager.Configuration
          .LoggingRules
          .Where(rule => rule.Levels.Contains(NLog.LogLevel.Trace) && filters.Contains(rule.LoggerNamePattern))
          .ToList())
      {
        LogManager.Configuration.LoggingRules.Remove(rule);
      }

      LogManager.ReconfigExistingLoggers();
      LogManager.Configuration.Reload();
    }

    public void ChangeLogFileSettings(TargetSettings targetSettings)
    {
      // Applies to every named FileTarget, not only the one named "logfile".
      foreach (var target in LogManager.Configuration.ConfiguredNamedTargets)
      {
        var fileTarget = target as FileTarget;
        if (fileTarget != null)
        {
          fileTarget.MaxArchiveFiles = targetSettings.MaxArchiveFiles;
          fileTarget.ArchiveAboveSize = targetSettings.ArchiveAboveSize;
        }
      }

      LogManager.ReconfigExistingLoggers();
    }

    public TargetSettings GetDefaultTargetSettings()
    {
      // Returns null when there is no target named "logfile" or when that target is not a
      // FileTarget.
      var fileTarget = LogManager.Configuration.FindTargetByName(DefaultTargetName) as FileTarget;
      
      if (fileTarget != null)
      {
        return new TargetSettings
                   {
                     MaxArchiveFiles = fileTarget.MaxArchiveFiles,
                     ArchiveAboveSize = fileTarget.ArchiveAboveSize
                   };
      }

      return null;
    }

    private static ILoggerFactory GetInstance()
    {
      return _externalInstance ?? new LoggerFactory();
    }

    private static ILogger GetLoggerForType(Type type)
    {
      ILogger loggerForType;

      // The lock keeps the check and the add together, so two threads asking for the same type get
      // the same logger; the key's logger name is the type's full name.
      lock (_loggersForType)
      {
        if (!_loggersForType.TryGetValue(type, out loggerForType))
        {
          loggerForType = GetLoggerForName(type.FullName);
          _loggersForType.Add(type, loggerForType);
        }
      }

      return loggerForType;
    }

    private static ILogger GetLoggerForName(string name)
    {
      // Each call wraps a new Logger, though NLog itself returns one logger per name.
      return new Logger(LogManager.GetLogger(name));
    }

    private static void Configure()
    {
      // A configuration that already has named targets, such as one from the application's config,
      // is kept unchanged.
      if (LogManager.Configuration == null || LogManager.Configuration.ConfiguredNamedTargets.Count == 0)
      {
        SetLogConfiguration(false);
      }
    }

    private static void SetLogConfiguration(bool useDefault)
    {
      var logFileName = ConfigurationManager.AppSettings["logFileName"] ?? string.Empty;

      // The config file path is the assembly path plus ".nlog.config".
      var nLogConfigFile = Assembly.GetExecutingAssembly().Location + ".nlog.config";
      var runtimeConfigForMono = @"Replay.Logging.App.nlog.config.Mono";

      // Check for config file
      if (File.Exists(nLogConfigFile) && LogManager.Configuration == null)
      {
        LogManager.Configuration = new XmlLoggingConfiguration(nLogConfigFile);
      }
      
      // The embedded default is used when the file is missing, when a reset is asked for, or when
      // loading left no configuration. If no resource is found, nothing changes here.
      if (!File.Exists(nLogConfigFile) || useDefault || LogManager.Configuration == null) 
      {
        using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(runtimeConfigForMono))
        {
          if (stream != null)
          {
            var reader = new StreamReader(stream);
            try
            {
              // File.CreateText replaces any existing file with the embedded text, and the
              // configuration is then loaded from that file.
              using (var writer = File.CreateText(nLogConfigFile))
              {
                writer.Write(reader.ReadToEnd());
              }
              LogManager.Configuration = new XmlLoggingConfiguration(nLogConfigFile);
            }
            catch (IOException)
            {
              // Cannot overwrite existing file
              stream.Position = 0;
              // ReadToEnd consumed the stream, so it is rewound and the configuration is read
              // straight from the resource, with no file behind it.
              LogManager.Configuration = new XmlLoggingConfiguration(System.Xml.XmlReader.Create(stream), null/*fileMoniker*/);
            }
            catch (UnauthorizedAccessException)
            {
              // Cannot write to the assembly folder
              stream.Position = 0;
              LogManager.Configuration = new XmlLoggingConfiguration(System.Xml.XmlReader.Create(stream), null/*fileMoniker*/);
            }
          }
        }
      }


      // Add the log file name to the target configuration
      var targetLogFile = LogManager.Configuration.FindTargetByName(DefaultTargetName) as FileTarget;

      // Swap out the log file name for one specified in the application settings

      if (targetLogFile != null && !string.IsNullOrEmpty(logFileName))
      {
        // Renaming only works on SimpleLayout file names; other layout types are left as they are.
        var fileNameLayout = targetLogFile.FileName as SimpleLayout;

        if (fileNameLayout != null)
        {
          // Example: text "${basedir}/logs/AppRecovery.log" with the setting "Replay.log" becomes
          // "${basedir}/logs/Replay.log". logFileName then holds this full text, and the next call
          // still takes "Replay" from it.
          logFileName = CorrectFileName(fileNameLayout.Text, Path.GetFileNameWithoutExtension(logFileName));
          fileNameLayout.Text = logFileName;
          targetLogFile.FileName = fileNameLayout;
        }

        var archiveFileNameLayout = targetLogFile.ArchiveFileName as SimpleLayout;

        if (archiveFileNameLayout != null)
        {
          var text = archiveFileNameLayout.Text;
          text = CorrectFileName(text, Path.GetFileNameWithoutExtension(logFileName));
          
          archiveFileNameLayout.Text = text;
          targetLogFile.ArchiveFileName = archiveFileNameLayout;
        }
      }
    }

    /// <summary>
    /// Only the last path segment is searched, and every "AppRecovery" in it is replaced, so
    /// "arch/AppRecovery.{#}.log" with "Replay" gives "arch/Replay.{#}.log"; the directory part is
    /// left untouched.
    /// </summary>
    private static string CorrectFileName(string oldvalue, string newValue)
    {
      var fileName = Path.GetFileName(oldvalue);

      if (fileName != null)
      {
        return oldvalue.Substring(0, oldvalue.Length - fileName.Length) + fileName.Replace("AppRecovery", newValue);
      }

      return oldvalue;
    }

    private static void InitializeComLoggerFactory()
    {
    }
  }
}
