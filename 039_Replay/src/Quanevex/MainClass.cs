/*
 * Console entry point for the utility: it logs version information, then runs one command from the
 * command-line arguments, or an interactive prompt loop when there are none. A CommandParser's
 * Command selects the matching handler, which does the work. In interactive mode,
 * InteractiveStateManager reads and runs each input line, and the loop turns authorization,
 * connection and other failures into console messages so that one bad command does not end the
 * session. The logger is flushed after either mode returns.
 */
using System;
using System.IO;
using System.Net;
using System.Reflection;
using Replay.Logging;
using Replay.Quanevex.Commands;
using Replay.Quanevex.Handlers;
using Replay.Core.Client;
using WCFClientBase;

namespace Replay.Quanevex
{
    class MainClass
    {
        public static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        /// <summary>
        /// The mode depends only on whether any argument is present; an exception escaping
        /// command-line mode skips the final Flush.
        /// </summary>
        public static void Main(string[] args)
        {         
            LogExecutionInfo(_logger);

            var output = Console.Out;

            if (args.Length == 0)
            {
                HandleInteractiveMode();
            }
            else
            {
                HandleCommandLineMode(args);
            }

            LoggerFactory.Instance.Flush();
        }

        /// <summary>
        /// Maps each listed command value to a new handler built from the same parser; any command
        /// not listed in the switch returns null.
        /// </summary>
        public static CommandHandler GetCommandHandler(CommandParser parser)
        {
            CommandHandler handler = null;

            switch (parser.Command)
            {
                case QuanevexCommand.ListAgents:
                    handler = new ListAgentHandler(parser);
                    break;
                case QuanevexCommand.ListRecoveryPoints:
                    handler = new ListRecoveryPointHandler(parser);
                    break;
                case QuanevexCommand.Mount:
                    handler = new MountCommandHandler(parser);
                    break;
                case QuanevexCommand.Unmount:
                    handler = new UnmountCommandHandler(parser);
                    break;
                case QuanevexCommand.ListMounts:
                    handler = new ListLocalMountsHandler(parser);
                    break;
                case QuanevexCommand.Rollback:
                    handler = new RollbackCommandHandler(parser);
                    break;
                case QuanevexCommand.Snapshot:
                    handler = new SnapshotCommandHandler(parser);
                    break;
                case QuanevexCommand.RollbackSnapshot:
                    handler = new RollbackSnapshotCommandHandler(parser);
                    break;
                case QuanevexCommand.RollbackSnapshotAgent:
                    handler = new RollbackSnapshotAgentCommandHandler(parser);
                    break;
                case QuanevexCommand.SnapshotAgent:
                    handler = new SnapshotAgentCommandHandler(parser);
                    break;
                case QuanevexCommand.ListSnapshotAgent:
                    handler = new ListSnapshotAgentCommandHandler(parser);
                    break;

            }//End switch

            return handler;
        }

        public static void HandleCommand(CommandParser parser)
        {
            var handler = GetCommandHandler(parser);
            handler.HandleCommand();
        }

        /// <summary>
        /// An invalid parse prints the help text instead of running anything.
        /// </summary>
        private static void HandleCommandLineMode(string[] args)
        {
            CommandParser parser = new CommandParser(args);

            if (parser.IsValid)
            {
                HandleCommand(parser);
            }
            else
            {
                PrintHelp();
            }
        }

        /// <summary>
        /// Each loop pass handles one input line inside its own try, so an exception is reported
        /// and the loop continues until the state manager stops running.
        /// </summary>
        private static void HandleInteractiveMode()
        {
            InteractiveStateManager stateManager = new InteractiveStateManager(null);
            while (stateManager.IsRunning)
            {
                var input = stateManager.WaitForCommand();

                try
                {
                    Console.WriteLine();

                    // Empty input is not passed to the state manager; the blank lines are still
                    // printed.
                    if (!String.IsNullOrEmpty(input))
                    {
                        stateManager.HandleStateCommand(input);
                    }
                }
                catch (HttpUnauthorizedRequestException)
                {
                    // Shows the user as Domain\UserName when a domain is set, e.g. domain "CORP"
                    // and user "bob" give "CORP\bob", and UserName alone otherwise.
                    if (stateManager.ServerInformation != null && stateManager.ServerInformation.Credentials != null)
                    {
                        var cred = stateManager.ServerInformation.Credentials;
                        var username = String.IsNullOrEmpty(cred.Domain) ? cred.UserName : cred.Domain + "\\" + cred.UserName;
                        Console.WriteLine("Failed to authorize request to server '{0}' and user '{1}'",
                            stateManager.ServerInformation.Server, username);
                    }
                    else
                    {
                        Console.WriteLine("Invalid server information.  Please use the 'server' command to enter your server and network credentials.");
                    }
                }
                catch (ClientServerErrorException ex)
                {
                    // Only a WebException two levels down gets a specific message; every other
                    // wrapping falls through to the generic report.
                    if (ex.InnerException != null &&
                        ex.InnerException.InnerException != null &&
                        ex.InnerException.InnerException is WebException)
                    {
                        var webException = (WebException)(ex.InnerException.InnerException);
                        switch (webException.Status)
                        {
                            case WebExceptionStatus.NameResolutionFailure:
                                Console.WriteLine("Failed to resolve server '{0}'.",
                                    stateManager.ServerInformation.Server);
                                break;
                            case WebExceptionStatus.ConnectFailure:
                                Console.WriteLine("Cannot connect to server '{0}'.",
                                    stateManager.ServerInformation.ServerUri);
                                break;
                            default:
                                HandleDefaultException(webException, input);
                                break;

                        }//End switch

                    }//End if
                    else
                    {
                        HandleDefaultException(ex, input);
                    }//End else
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    // This exception type prints only its message, with no log entry.
                    Console.WriteLine(ex.Message);
                }
                catch (Exception ex)
                {
                    HandleDefaultException(ex, input);
                }
                Console.WriteLine();
            }
        }

        /// <summary>
        /// The console sees only the exception's type name, while the full exception and the
        /// command text go to the log.
        /// </summary>
        public static void HandleDefaultException(Exception exception, string command)
        {
            Console.WriteLine("Exception of type: {0}.  See log for details.", exception.GetType().ToString());
            _logger.ErrorException(exception, "Error encountered when executing '{0}' command", command);
        }

        public static void PrintHelp()
        {
            // Reads help.txt from the executable's folder, not the current working directory;
            // a missing file throws.
            Console.Write(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "help.txt")));
        }

        /// <summary>
        /// Writes a separator line and both versions at Info level, so each run begins with an
        /// identifiable block in the log.
        /// </summary>
        static void LogExecutionInfo(ILogger log)
        {
            string appVersion = GetApplicationVersion();
            string monoVersion = GetMonoVersion();
             
            log.Info("-------------------------------------");
            log.Info("Starting the QuaneVex utility");
            log.Info("Application version = '{0}'", appVersion);
            log.Info("Mono version = '{0}'", monoVersion);
        }

        static string GetApplicationVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        /// <summary>
        /// Looks up Mono.Runtime by reflection, trying a public GetDisplayName first and then a
        /// non-public static one; "Unknown" is returned when the type or either method is absent.
        /// </summary>
        static string GetMonoVersion()
        {
            Type type = Type.GetType("Mono.Runtime");

            if (type != null)
            {
                MethodInfo displayNameMethod = type.GetMethod("GetDisplayName");

                if (displayNameMethod == null)
                {
                    displayNameMethod = type.GetMethod("GetDisplayName", BindingFlags.NonPublic | BindingFlags.Static);
                }

                if (displayNameMethod != null)
                {
                    return (string)displayNameMethod.Invoke(null, null);
                }
            }//End if

            return "Unknown";
        }
    }//End class
}//End namespace
