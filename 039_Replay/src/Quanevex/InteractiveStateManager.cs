using Mono.Terminal;
using Replay.Quanevex.Data;
using Replay.Quanevex.Handlers;
using Replay.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;

namespace Replay.Quanevex
{
    /// <summary>
    /// Manages the interactive state of the local_mount create comamnd.  Keeps track of server connection info, 
    /// issues the required prompts, and processes the commands as the user enteres them.  A user stays in this 
    /// mode until they exit the process.
    /// </summary>
    public class InteractiveStateManager
    {
        public static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        /// <summary>
        /// This is the prompt issued to the user when waiting for a command.
        /// </summary>
        private const string DefaultPrompt = "(Rapid Recovery mount) ";


        /// <summary>
        /// Maps the command name lookup to the command handler instance
        /// </summary>
        private readonly Dictionary<string, CommandHandler> commandHandlers;

        /// <summary>
        /// This holds alternative name aliases for commands.  
        /// </summary>
        private readonly Dictionary<string, List<string>> commandAliases;

        /// <summary>
        /// Gets command line input
        /// </summary>
        private readonly LineEditor _lineEditor;

        private AgentSummary[] _agentInfoList;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="serverInformation">Information the user has already supplied for connecting to the server</param>
        public InteractiveStateManager(ServerInformation serverInformation = null)
        {
            ServerInformation = serverInformation;

            Prompt = DefaultPrompt;

            IsRunning = true;

            // Fill in the command handlers and state transitions
            commandHandlers = new Dictionary<string, CommandHandler>
            {
                {"lm", new ListAgentHandler(this) },
                {"rp", new ListRecoveryPointHandler(this) },
                {"m", new MountCommandHandler(this) },
                {"l", new ListLocalMountsHandler(this) },
                {"u", new UnmountCommandHandler(this) },
                {"rb", new RollbackCommandHandler(this) },
                {"w", new MbrWriterCommandHandler(this) },
                {"h", new HelpHandler(this) },
                {"si", new ServerInfoHandler(this) },
                {"s", new SnapshotCommandHandler(this) },
                {"rs", new RollbackSnapshotCommandHandler(this) },
                {"rsa", new RollbackSnapshotAgentCommandHandler(this) },
                {"sa", new SnapshotAgentCommandHandler(this) },
                {"lsa", new ListSnapshotAgentCommandHandler(this) },
                {"exit", new ExitHandler(this) },
            };

            commandAliases = new Dictionary<string, List<string>>()
            {
                { "lm", new List<string>(new string[] { "list-machines" }) },
                { "rp", new List<string>(new string[] { "list-recovery", "lr" }) },
                { "m", new List<string>(new string[] { "mount" }) },
                { "l", new List<string>(new string[] { "list" }) },
                { "u", new List<string>(new string[] { "unmount" }) },
                { "rb", new List<string>(new string[] { "rollback", "r", "restore" }) },
                { "w", new List<string>(new string[] { "write-mbr" }) },
                { "h", new List<string>(new string[] { "help", "?" }) },
                { "si", new List<string>(new string[] { "server-information", "server", "user" }) },
                { "s", new List<string>(new string[] { "snapshot", "snap" }) },
                { "rs", new List<string>(new string[] { "rollbacksnap", "restoresnap" }) },
                { "rsa", new List<string>(new string[] { "rollbacksnapagent", "restoresnapagent" }) },
                { "sa", new List<string>(new string[] { "snapshotagent", "snapagent" }) },
                { "lsa", new List<string>(new string[] { "listsnapshotagent", "listsnapagent" }) },
                { "exit", new List<string>(new string[] { "quit", "x", "close", "q" }) },
            };

            _lineEditor = new LineEditor("local_mount", 100);
        }

        #region Public Properties

        /// <summary>
        /// Gets or sets the parsed command-lines for command
        /// </summary>
        public string[] CommandParameters { get; private set; }

        /// <summary>
        /// Gets or sets whether or not the interactive mode is still running
        /// </summary>
        public bool IsRunning { get; set; }

        /// <summary>
        /// Gets or sets the prompt issued to the user to provide commands.
        /// </summary>
        public string Prompt { get; set; }

        /// <summary>
        /// Gets information (Server, Port, Username, Password) that each command can use to request a connection to the server.
        /// </summary>
        public ServerInformation ServerInformation { get; private set; }

        #endregion

        #region Public methods

        /// <summary>
        /// Handles a state transition based on the command recieved.  When a user provides input, the interaciveManager
        /// relays the input to this.  It checks to see if there is a command handler for the first input of the entire line. 
        /// The command handler may require the server connection information.  This method prompts the user for those
        /// credentials if needed before issuing commands that require them.
        /// </summary>
        /// <param name="commandLine">What the user provided before issuing the ENTER key</param>
        public void HandleStateCommand(string commandLine)
        {
            // Parsing also sets CommandParameters; a bare command clears them, as at the start of
            // the session.
            string command = GetCommandFromCommandLine(commandLine);

            if (string.IsNullOrWhiteSpace(command))
            {
                return;
            }

            // Lookup is by canonical key only, so an alias must already have been mapped to its
            // key by GetCommandFromCommandLine.
            if (!commandHandlers.ContainsKey(command))
            {
                Console.WriteLine("Invalid command.  Please type a valid command or type help for an available list.");

                _logger.Debug("Invalid user command '{0}' was entered.  No match was found. Full command: '{1}'", command, commandLine);
                return;
            }

            // Credentials are prompted only once per session; after that ServerInformation stays
            // non-null until PromptUserForCredentials runs again.
            var commandHandler = commandHandlers[command];

            // Check to see if we are missing connection information
            if (commandHandler.RequiresServerCredentials && ServerInformation == null)
            {
                // Prompt for the information
                PromptUserForCredentials();
                Console.WriteLine();

                // There's a new set of machines to look at
                ResetAgents();
            }

            // Handle and change state if needed
            commandHandler.HandleInteractiveCommand();
        }

        /// <summary>
        /// Waits for the user to type a command
        /// </summary>
        public string WaitForCommand()
        {
            // The editor starts with an empty line and returns whatever the user typed, including
            // only whitespace, which HandleStateCommand ignores.
            return _lineEditor.Edit(Prompt, string.Empty);
        }

        /// <summary>
        /// Validates the port value to be an integer between 1024 and 65535
        /// </summary>
        /// <param name="port"></param>
        /// <returns></returns>>
        public int GetPortValue(string port)
        {
            // Returns 0 for any invalid input (non-numeric, below 1024, above 65535); callers
            // treat 0 as the rejection signal.
            var value = 0;

            if (!int.TryParse(port, out value))
            {
                return 0;
            }

            // Ports below 1024 are rejected even though they are valid TCP ports, so "host:443"
            // fails here.
            if ((value < 1024) || (value > 65535))
            {
                return 0;
            }

            return value;
        }

        /// <summary>
        /// If we notice the user has not typed in server connection information, and there is a command that will 
        /// greatly benefit from that information (mount, unmount, etc), we will call this method to prompt for the server
        /// connection information.
        /// </summary>
        public void PromptUserForCredentials()
        {
            // Prints a prompt without hitting enter
            string server = _lineEditor.Edit("Please enter the RapidRecovery server IP address or hostname and ports (optional): ", string.Empty);

            // Use default port if not specified otherwise
            var port = 8006;

            // Use default daemon port if not specified otherwise
            var daemonPort = 8007;

            // Check of daemon port was specified in the server name
            if (server.Contains(","))
            {
                // The daemon port is split off first, so the expected input shape is
                // "host:port,daemonPort", e.g. "core1:8006,8007". A comma placed before the colon
                // would leave the colon part inside the daemon port string and fail parsing.
                var commaIndex = server.IndexOf(",");
                var daemonPortString = server.Substring(commaIndex + 1).TrimEnd();
                daemonPort = GetPortValue(daemonPortString);
                if (daemonPort == 0)
                {
                    // Throwing here abandons the prompt before any credentials are read, and
                    // ServerInformation is left unchanged.
                    throw new ArgumentOutOfRangeException(string.Format("Invalid daemon port value '{0}'. Value must be in range 1024...65535", daemonPortString));
                }

                // Everything after the first comma has already been consumed, so only "host" or
                // "host:port" remains.
                server = server.Substring(0, commaIndex);
            }

            // Check if port was specified in the server name
            if (server.Contains(":"))
            {
                // The first colon is used, so an IPv6 literal such as "fe80::1" would be cut at
                // its first colon and the rest read as a port.
                var colonIndex = server.IndexOf(":");
                var portString = server.Substring(colonIndex + 1).TrimEnd();
                port = GetPortValue(portString);
                if (port == 0)
                {
                    throw new ArgumentOutOfRangeException(string.Format("Invalid server port value '{0}'. Value must be in range 1024...65535", portString));
                }

                server = server.Substring(0, colonIndex);
            }

            Console.Write("Domain (optional): ");
            // Console.ReadLine returns null at end of input, and Trim would then throw.
            var domain = Console.ReadLine().Trim();

            Console.Write("User: ");
            var user = Console.ReadLine().Trim();

            Console.Write("Password: ");
            // Masked input; the password is held as a plain string and passed into
            // NetworkCredential.
            var password = GetSecureConsoleInput();

            // Construct a NetworkCredential object from the inputs
            NetworkCredential credential;
            // An empty or whitespace domain produces a credential without a domain, rather than
            // one with an empty domain.
            if (string.IsNullOrWhiteSpace(domain))
            {
                credential = new NetworkCredential(user, password);
            }
            else
            {
                credential = new NetworkCredential(user, password, domain);
            }

            // Stores the instance of the seerver information for use inside of this interactive mode session.
            ServerInformation = new ServerInformation(server, port, daemonPort, credential);

            // There's a new set of machines to look at
            ResetAgents();
        }

        #endregion

        #region Implementation

        /// <summary>
        /// Isolates the first work in the command line (after splitting)
        /// </summary>
        /// <param name="commandLine"></param>
        /// <returns></returns>
        private string GetCommandFromCommandLine(string commandLine)
        {
            // Any run of whitespace separates tokens, so "m   1-1:1" yields two tokens.
            var splitLine = TokenizeCommandline(commandLine);

            var command = string.Empty;
            if (splitLine.Length >= 1)
            {
                // Commands and aliases are matched case-insensitively by lowercasing; parameters
                // keep their case.
                command = splitLine[0].ToLower();
            }

            if (splitLine.Length > 1)
            {
                var commandParameters = new string[splitLine.Length - 1];
                Array.Copy(splitLine, 1, commandParameters, 0, splitLine.Length - 1);

                CommandParameters = commandParameters;
            }
            else
            {
                CommandParameters = null;
            }

            var commandFound = false;

            foreach (var key in commandAliases.Keys)
            {
                // Once a key matches or an alias has been mapped, the outer loop stops. An unknown
                // word is returned unchanged, and HandleStateCommand then rejects it.
                if ((key == command) || commandFound)
                {
                    commandFound = true;
                    break;
                }

                var aliases = commandAliases[key];

                foreach (var variation in aliases)
                {
                    if (command == variation)
                    {
                        commandFound = true;
                        // The command is replaced by its canonical key, e.g. "restore" becomes
                        // "rb". Aliases must stay unique across keys or the first key in
                        // enumeration order wins.
                        command = key;
                        break;
                    }
                }
            }

            return command;
        }

        /// <summary>
        /// Tokenizes the command line argument from the command line
        /// </summary>
        /// <param name="commandLine"></param>
        /// <returns></returns>
        internal string[] TokenizeCommandline(string commandLine)
        {
            // Split() with no arguments splits on all whitespace characters and leaves empty
            // entries for consecutive separators, which the loop below drops.
            var tokens = commandLine.Split();
            var parsedTokens = new List<string>();

            foreach (var token in tokens)
            {
                if (string.IsNullOrEmpty(token))
                {
                    continue;
                }

                parsedTokens.Add(token);
            }

            return parsedTokens.ToArray();
        }

        /// <summary>
        /// Writes out * while handling backspaces
        /// </summary>
        /// <returns></returns>
        private string GetSecureConsoleInput()
        {
            var passwordBuilder = new StringBuilder();

            ConsoleKeyInfo key;

            do
            {
                // Keys are not echoed; true suppresses display so only the asterisks below are
                // shown.
                key = Console.ReadKey(true);

                if (key.Key == ConsoleKey.Enter)
                {
                    break;
                }

                else if (key.Key == ConsoleKey.Backspace)
                {
                    if (passwordBuilder.Length > 0)
                    {
                        passwordBuilder.Remove(passwordBuilder.Length - 1, 1);
                        // "\b" only moves the cursor back one column; the asterisk stays visible
                        // until it is overwritten.
                        Console.Write("\b");
                    }
                }
                else
                {
                    // Every other key is appended as typed, including control keys such as Tab or
                    // arrows, whose KeyChar may be '\0'.
                    passwordBuilder.Append(key.KeyChar);
                    Console.Write("*");
                }
            }

            while (key.Key != ConsoleKey.Enter);

            return passwordBuilder.ToString();
        }



        /// <summary>
        /// Gets a list of agent information (name, ID, platform, alive status) for the target server
        /// </summary>
        /// <returns></returns>
        public AgentSummary[] GetAgents()
        {
            // Double-checked locking: the list is built once per server connection and reused
            // until ResetAgents clears it. The lock is static, so it is shared by every manager
            // instance.
            if (_agentInfoList == null)
            {
                lock (_objLock)
                {
                    if (_agentInfoList == null)
                    {
                        // Requires ServerInformation to be set; a null ServerInformation throws
                        // here.
                        var agents = ServerInformation.CoreClient.AgentsManagement.GetAgents().ToArray();
                        _agentInfoList = new AgentSummary[agents.Length];
                        var i = 0;

                        foreach (var agentInfo in agents)
                        {
                            var summary = new AgentSummary();
                            summary.DisplayName = agentInfo.DisplayName;
                            summary.Guid = agentInfo.Id;
                            // Numbers are assigned in server order before sorting, so after the
                            // ordinal sort by DisplayName, Number no longer matches array
                            // position.
                            summary.Number = i + 1;

                            _agentInfoList[i] = summary;
                            i++;
                        }

                        // Ordinal comparison makes the order case-sensitive, e.g. "Zeta" sorts
                        // before "alpha".
                        Array.Sort<AgentSummary>(_agentInfoList, (x, y) => string.CompareOrdinal(x.DisplayName, y.DisplayName));
                    }
                }
            }

            return _agentInfoList;
        }

        /// <summary>
        /// Gets recovery point information for the target agent paging the results per maxNumberOfRecoveryPoints specification
        /// </summary>
        /// <param name="agentId">Target agent id</param>
        /// <param name="maxNumberOfRecoveryPointsPerPage">Number of RPs per page returned by core</param>
        /// <param name="pageNumber">Page number</param>
        /// <returns>List of recovery points</returns>
        public RecoveryPointSummary[] GetRecoveryPoints(string agentId, int maxNumberOfRecoveryPointsPerPage = 25, int pageNumber = 1)
        {
            // Relies on _agentInfoList being filled by GetAgents; if it is null, the loop in
            // GetAgentNumberFromId throws. An unknown agent yields 0 in the volume codes.
            var agentNumber = GetAgentNumberFromId(agentId);
            // Numbers are recounted from 1 on every page, so recovery point 1 on page 2 has the
            // same Number as recovery point 1 on page 1.
            var repoints = ServerInformation.CoreClient.RecoveryPointsManagement.GetRecoveryPointsByPage(agentId, maxNumberOfRecoveryPointsPerPage.ToString(), pageNumber.ToString()).RecoveryPoints;

            var recoveryPoints = new RecoveryPointSummary[repoints.Count];
            var i = 0;
            foreach (var recoveryPoint in repoints)
            {
                var info = new RecoveryPointSummary();

                info.DateTimestamp = recoveryPoint.DateTimestamp;
                info.Id = recoveryPoint.Id;
                info.Status = recoveryPoint.Status.ToString();
                info.Number = i + 1;

                var volumeImages = recoveryPoint.VolumeImageSummaries;

                var volumeInfo = new VolumeImageSummary[volumeImages.Count];

                var j = 0;

                foreach (var image in volumeImages)
                {
                    var volumeSummary = new VolumeImageSummary();

                    volumeSummary.DisplayName = image.VolumeDisplayName;
                    volumeSummary.Id = image.Id;
                    volumeSummary.FsType = image.FileSystem;
                    volumeSummary.Size = image.Size;
                    volumeSummary.Number = j + 1;
                    // For example, agent 3, recovery point 2 and volume 1 give the code "3-2:1".
                    volumeSummary.Code = formatVolumeCode(agentNumber, info.Number, volumeSummary.Number);

                    volumeInfo[j] = volumeSummary;

                    j++;
                }

                info.VolumeImages = volumeInfo;

                recoveryPoints[i] = info;

                i++;
            }

            return recoveryPoints;
        }

        private string formatVolumeCode(int agentNumber, int rpNumber, int viNumber)
        {
            // The format is {agent}-{rp}:{volume}, and it must match the Code format described in
            // VolumeImageSummary.
            return string.Format("{0}-{1}:{2}", agentNumber, rpNumber, viNumber);
        }

        /// <summary>
        /// Looks up the number of the agent with the given id in the cached agent list
        /// </summary>
        /// <param name="agentId"></param>
        /// <returns></returns>
        private int GetAgentNumberFromId(string agentId)
        {
            foreach (var agent in _agentInfoList)
            {
                // Id is the Guid formatted with Guid.ToString, so the caller's agentId must use
                // the same lowercase, hyphenated form for the comparison to succeed.
                if (agent.Id == agentId)
                {
                    return agent.Number;
                }
            }
            // agent not found
            return 0;
        }


        /// <summary>
        /// Clears the state on agents so that the next query will require grabbing them again.
        /// </summary>
        private void ResetAgents()
        {
            lock (_objLock)
            {
                // The lock pairs with the one in GetAgents so that a reset cannot interleave with
                // a rebuild.
                _agentInfoList = null;
            }
        }

        private static readonly object _objLock = new object();

        #endregion


    }
}
