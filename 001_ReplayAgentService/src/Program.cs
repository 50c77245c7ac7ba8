/*
 * Runs the agent as a console process on Mono under Unix. Main handles the arguments and fixes the
 * thread culture. StartService then logs version, Mono, OS and kernel details, sets owner-only
 * permissions on the configuration folders, starts an Agent and blocks until SIGINT or SIGUSR1
 * arrives. On SIGUSR1 it also waits for the agent's busy state to clear before stopping. If start
 * fails, the wait is skipped, so the agent is disposed, the logs are flushed and the process ends.
 * The version, OS and kernel helpers return "Unknown" when they cannot get their value.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Mono.Unix;
using Mono.Unix.Native;
using Replay.Logging;

namespace Replay.Agent.Service
{
    internal static class Program
    {
        private static ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        internal static void Main(string[] args)
        {
            // Returns early for a version flag and for bad arguments. Only no argument, or /debug
            // in any letter case, reaches startup.
            if (HandleArgumentsAndExit(args))
            {
                return;
            }

            // Need to set culture - since docker containers typically run by default with an English (Invariant) culture
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");

            StartService(args);
        }

        private static void StartService(string[] args)
        {
            var assemblyVersion = Assembly.GetEntryAssembly().GetName().Version;
            _logger.Info("Agent Version: {0}\nMono Version: {1}\nOS: {2}\nCurrent kernel: {3}", assemblyVersion, GetMonoVersion(), GetOSInfo(), GetCurrentKernel());

            _logger.Info("Running Rapid Recovery Agent.  Press Control-C to quit.");

            // Runs before Agent.Start, so the folders exist with owner-only permissions by the
            // time the agent starts.
            FixMonoConfigurationDirectoryPermissions();

            // Run the Agent
            using (var agent = new Agent())
            using (new ManualResetEvent(false))
            {
                // Stop is called only after a successful start and after a signal. On a failed
                // start, the using blocks dispose the agent right away.
                if (StartAgentSafe(() => agent.Start()))
                {
                    WaitForShutdownEvent();
                    agent.Stop();
                }

                // Flushes buffered log entries while still inside the using block, before the
                // agent is disposed and Main returns.
                LoggerFactory.Instance.Flush();
            }
        }

        /// <summary>
        /// Turns any exception from the start action into a logged error and a false result,
        /// instead of letting it escape Main.
        /// </summary>
        private static bool StartAgentSafe(Action startAction)
        {
            var result = true;
            try
            {
                startAction.Invoke();
            }
            catch (Exception e)
            {
                LoggerFactory.Instance.GetCurrentClassLogger().ErrorException(e, "Error occurred trying to start agent. Dying gracefully...");
                result = false;
            }

            return result;
        }

        private static void WaitForShutdownEvent()
        {
            _logger.Debug("Waiting for the program to end.");
            // CTRL-C = SIGINT, SIGUSR1 = shutdown after the current work is finished
            var signals = new[] { new UnixSignal(Signum.SIGINT), new UnixSignal(Signum.SIGUSR1) };

            // The delivery of the signal only causes WaitAny to return,
            // the normal UNIX action or any actions set via libsigsegv will continue.
            int signalIndex = UnixSignal.WaitAny(signals, Timeout.Infinite);
            // WaitAny, with no timeout, returns an index into signals; for example, 1 selects
            // SIGUSR1.
            var signal = signals[signalIndex].Signum;
            _logger.Trace("Caught signal {0}, index# {1}", signal.ToString(), signalIndex);

            // SIGINT returns at once, so only SIGUSR1 waits for current work first.
            if (signal == Signum.SIGUSR1)
            {
                WaitUntilTheSystemIsNotBusy();
            }
        }

        /// <summary>
        /// Checks the busy flag first, so an idle agent stops without logging a wait.
        /// </summary>
        private static void WaitUntilTheSystemIsNotBusy()
        {
            _logger.Debug("Checking if the system is busy with a transfer or restore");
            if (Implementation.Utilities.AgentState.IsBusy)
            {
                _logger.Info("Waiting until the system is finished with existing work.");
                Implementation.Utilities.AgentState.WaitUntilNotBusy();
            }
        }

        /// <summary>
        /// For each folder under the application data path, creates the folder if it is missing. If
        /// any group or other permission bit is set, it resets the mode to owner
        /// read/write/execute, so 0755 becomes 0700. A folder with no group or other bits, such as
        /// 0600, is left unchanged. The log level tells a newly created folder apart from an
        /// existing one that needed repair.
        /// </summary>
        private static void FixMonoConfigurationDirectoryPermissions()
        {
            // MONO bug with EC crypto
            var rootFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            var configurationFoldersList = new List<string>
            {
                Path.Combine(rootFolderPath, ".mono"),
                Path.Combine(rootFolderPath, ".mono", "httplistener"),
                Path.Combine(rootFolderPath, ".mono", "certs"),
                Path.Combine(rootFolderPath, ".mono", "keypairs"),
                Path.Combine(rootFolderPath, "apprecovery"),
            };

            foreach (var folder in configurationFoldersList)
            {
                var isNewFolder = false;
                if (!Directory.Exists(folder))
                {
                    _logger.Trace("Creating configuration folder '{0}'", folder);
                    Directory.CreateDirectory(folder);
                    isNewFolder = true;
                }

                UnixFileSystemInfo info = UnixFileSystemInfo.GetFileSystemEntry(folder);
                if (info.FileAccessPermissions.HasFlag(FileAccessPermissions.OtherRead) ||
                    info.FileAccessPermissions.HasFlag(FileAccessPermissions.OtherWrite) ||
                    info.FileAccessPermissions.HasFlag(FileAccessPermissions.OtherExecute) ||
                    info.FileAccessPermissions.HasFlag(FileAccessPermissions.GroupRead) ||
                    info.FileAccessPermissions.HasFlag(FileAccessPermissions.GroupWrite) ||
                    info.FileAccessPermissions.HasFlag(FileAccessPermissions.GroupExecute))
                {
                    if (isNewFolder)
                    {
                        _logger.Trace("Setting permissions to UserReadWriteExecute for '{0}'", folder);
                    }
                    else
                    {
                        _logger.Warn("Permissions for folder '{0}' are invalid, repairing...", folder);
                    }
                    // Assigning replaces the whole mode, so the owner bits also become read, write
                    // and execute.
                    info.FileAccessPermissions = FileAccessPermissions.UserReadWriteExecute;
                }
            }
        }

        /// <summary>
        /// Finds Mono.Runtime by reflection. It tries a public GetDisplayName first, then a
        /// non-public static one. It returns "Unknown" when the type or both methods are absent, as
        /// on other runtimes.
        /// </summary>
        private static string GetMonoVersion()
        {
            var type = Type.GetType("Mono.Runtime");
            if (type != null)
            {
                var displayNameMethod = type.GetMethod("GetDisplayName");
                if (displayNameMethod == null)
                {
                    displayNameMethod = type.GetMethod("GetDisplayName", BindingFlags.NonPublic | BindingFlags.Static);
                }

                if (displayNameMethod != null)
                {
                    return (string)displayNameMethod.Invoke(null, null);
                }
            }

            return "Unknown";
        }

        /// <summary>
        /// Returns true when Main should exit: more than one argument, a version flag (after
        /// printing the version), or any single argument other than /debug. The version flags are
        /// matched case-sensitively, while /debug is matched in any letter case. Returns false for
        /// no arguments or /debug.
        /// </summary>
        private static bool HandleArgumentsAndExit(string[] args)
        {
            if (args.Length > 1)
            {
                Console.WriteLine("Too many arguments: {0}.", string.Join(", ", args));
                return true;
            }

            if (args.Length == 1)
            {
                if (args[0] == "--version" || args[0] == "-v")
                {
                    Console.WriteLine($"Rapid Recovery Agent Version: {Assembly.GetEntryAssembly().GetName().Version}\nMono Version: {GetMonoVersion()}");
                    return true;
                }

                if (args[0].ToLower() != "/debug")
                {
                    Console.WriteLine(string.Format("Unknown argument: {0}", args[0]));
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Uses the first release file found, in a fixed order. The Oracle, CentOS, Red Hat and
        /// SUSE files come before the generic os-release, and lsb-release is last. An os-release
        /// file without both NAME and VERSION falls through to lsb-release. Finding none of the
        /// files, or any read error (logged at trace level), gives "Unknown".
        /// </summary>
        private static string GetOSInfo()
        {
            try
            {
                // Characters removed from parsed values, such as the quotes around a value like
                // VERSION="20.04".
                var charsToTrim = new[] { '\n', '"', ' ' };
                // This file isn't cross distro compatible, but prefer it over others.
                if (File.Exists("/etc/oracle-release"))
                {
                    return File.ReadAllText("/etc/oracle-release").TrimEnd("\n".ToCharArray());
                }

                // This file isn't cross distro compatible, but prefer it over others.
                if (File.Exists("/etc/centos-release"))
                {
                    return File.ReadAllText("/etc/centos-release").TrimEnd("\n".ToCharArray());
                }

                // This file isn't cross distro compatible, but prefer it over others.
                if (File.Exists("/etc/redhat-release"))
                {
                    return File.ReadAllText("/etc/redhat-release").TrimEnd("\n".ToCharArray());
                }

                // This file isn't cross distro compatible, but prefer it over others.
                if (File.Exists("/etc/SuSE-release"))
                {
                    var lines = File.ReadAllLines("/etc/SuSE-release");
                    var osName = lines.FirstOrDefault(line => line.StartsWith("SUSE", StringComparison.InvariantCultureIgnoreCase));
                    var osVersion = lines.FirstOrDefault(line => line.StartsWith("VERSION", StringComparison.InvariantCultureIgnoreCase));
                    var osPatchLevel = lines.FirstOrDefault(line => line.StartsWith("PATCH", StringComparison.InvariantCultureIgnoreCase));

                    // Need to verify that the first line is present in /etc/SuSE-release as there are cases where it might be missing or non-standard.
                    if (!string.IsNullOrEmpty(osName))
                    {
                        if (!string.IsNullOrEmpty(osVersion) && osVersion.Contains('='))
                        {
                            // Takes the text between the first and second '=' and trims it, so
                            // "VERSION = 12" gives "12". The version is appended only if the name
                            // line doesn't already contain it.
                            osVersion = osVersion.Split('=')[1].Trim(charsToTrim);

                            // Need to verify that the version number isnt already in the listed name as there are cases
                            // where the first line already has the version number, ex: SUSE Linux Enterprise Server 15 (x86_64)
                            if (!osName.Contains(osVersion))
                            {
                                osName = string.Format("{0} Version {1}", osName, osVersion);
                            }
                        }

                        if (!string.IsNullOrEmpty(osPatchLevel) && osPatchLevel.Contains('='))
                        {
                            osPatchLevel = osPatchLevel.Split('=')[1].Trim(charsToTrim);
                            // "PATCHLEVEL = 3" gives "3", so a name of "SUSE Linux Enterprise
                            // Server 12 (x86_64)" becomes "SUSE Linux Enterprise Server 12
                            // (x86_64) SP 3".
                            osName = string.Format("{0} SP {1}", osName, osPatchLevel);
                        }

                        return osName;
                    }

                    // Falls back to the whole file, minus trailing newlines, when no line starts
                    // with SUSE.
                    return File.ReadAllText("/etc/SuSE-release").TrimEnd("\n".ToCharArray());
                }

                // This file is now recommended by many distros, and is supported by ubuntu/debian
                if (File.Exists("/etc/os-release"))
                {
                    var lines = File.ReadAllLines("/etc/os-release");
                    var name = lines.FirstOrDefault(line => line.StartsWith("NAME=", StringComparison.InvariantCultureIgnoreCase));
                    var version = lines.FirstOrDefault(line => line.StartsWith("VERSION=", StringComparison.InvariantCultureIgnoreCase));

                    if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(version))
                    {
                        // The offsets skip the key plus an opening quote: 6 for NAME=" and 9 for
                        // VERSION=". TrimEnd then drops the closing quote, so NAME="Ubuntu" gives
                        // Ubuntu.
                        name = name.Substring(6).TrimEnd(charsToTrim);
                        version = version.Substring(9).TrimEnd(charsToTrim);
                        return string.Format("{0} {1}", name, version);
                    }
                }

                // The LSB spec/lsb_release binary is supported by ubuntu/debian, is rarely available on other
                // distros and usually points to patchy provided os-release or redhat-release files.
                if (File.Exists("/etc/lsb-release"))
                {
                    var lines = File.ReadAllLines("/etc/lsb-release");
                    var line = lines.FirstOrDefault(distribDescriptionLine =>
                        distribDescriptionLine.Contains("DISTRIB_DESCRIPTION") && distribDescriptionLine.Contains('='));

                    if (!string.IsNullOrEmpty(line))
                    {
                        // Keeps everything after the first '=' and trims quotes and spaces, so
                        // DISTRIB_DESCRIPTION="Ubuntu 20.04 LTS" gives Ubuntu 20.04 LTS.
                        return line.Substring(line.IndexOf("=") + 1).Trim(charsToTrim);
                    }

                    // Falls back to the whole file when no DISTRIB_DESCRIPTION line with '='
                    // exists.
                    return File.ReadAllText("/etc/lsb-release").TrimEnd("\n".ToCharArray());
                }
            }
            catch (Exception ex)
            {
                _logger.TraceException(ex, "Failed to determinate OS version.");
            }

            return "Unknown";
        }

        /// <summary>
        /// Runs uname -srm and returns its standard output as read, including any trailing newline.
        /// It waits up to 3000 ms for uname to exit before reading. Any exception, such as uname
        /// not being found, is swallowed and gives "Unknown".
        /// </summary>
        private static string GetCurrentKernel()
        {
            try
            {
                using (var process = new Process())
                {
                    process.StartInfo.FileName = "uname";
                    process.StartInfo.Arguments = "-srm";
                    process.StartInfo.UseShellExecute = false;
                    process.StartInfo.RedirectStandardOutput = true;
                    process.StartInfo.RedirectStandardInput = false;
                    process.StartInfo.RedirectStandardError = true;
                    process.Start();
                    _logger.Trace("The process '{0}' with PID {1} has been started.", process.StartInfo.FileName, process.Id);
                    process.WaitForExit(3000);
                    return process.StandardOutput.ReadToEnd();
                }
            }
            catch (Exception)
            {
            }

            return "Unknown";
        }
    }
}
