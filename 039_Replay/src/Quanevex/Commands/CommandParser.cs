/*
 * Turns the raw command-line array into a QuanevexCommand value, optional server connection
 * details and a command-specific arguments object. The constructor works in a fixed order. It
 * first checks that at least one argument exists, then parses server info when the first token
 * looks like user:password@host and another token follows. Next it picks the command token, which
 * is the second token after server info and the first otherwise, and finally builds the arguments
 * object. IsValid becomes false when the array is empty, the token is unknown or the arguments
 * object comes back null. Exceptions thrown by factories that don't catch them, such as the mount,
 * rollback and snapshot ones, escape the constructor.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;

namespace Replay.Quanevex.Commands
{
    public class CommandParser
    {
        /// <summary>
        /// Command and argument parsing run even when the structure check fails. An empty array
        /// then yields Unknown, an empty Arguments string and IsValid false.
        /// </summary>
        public CommandParser(string[] args)
        {
            IsValid = true;
            Command = QuanevexCommand.Unknown;

            if (ValidateStructure(args))
            {
                // A single token that matches the server pattern is read as the command, not as
                // server info, because a command must follow it.
                if (args.Length > 1 && ValidateServerInformation(args[0]))
                {
                    ParseServerInformation(args[0]);
                }
            }
            ParseCommand(args);
            ParseCommandArguments(args);
        }

        public bool IsValid { get; private set; }

        public QuanevexCommand Command { get; private set; }

        public CommandArguments CommandArguments { get; private set; }

        public ServerInformation ServerInformation { get; private set; }

        /// <summary>
        /// The match is an exact, case-sensitive string comparison. For example,
        /// {"u:p@h","lr","-n","10","id"} selects "lr" and so ListRecoveryPoints. An empty or
        /// unmatched token leaves Unknown and clears IsValid.
        /// </summary>
        private void ParseCommand(string[] args)
        {
            var command = string.Empty;

            if (IsValid)
            {
                // This repeats the constructor's server-info test, so the token index agrees with
                // whether ParseServerInformation ran.
                command = (args.Length > 1) && ValidateServerInformation(args[0]) ? args[1] : args[0];
            }

            switch (command)
            {
                case "list-machines":
                case "lm":
                    Command = QuanevexCommand.ListAgents;
                    break;
                case "list-recovery":
                case "lr":
                    Command = QuanevexCommand.ListRecoveryPoints;
                    break;
                case "mount":
                case "m":
                    Command = QuanevexCommand.Mount;
                    break;
                case "unmount":
                case "u":
                    Command = QuanevexCommand.Unmount;
                    break;
                case "r":
                case "rb":
                case "rollback":
                case "restore":
                    Command = QuanevexCommand.Rollback;
                    break;
                case "list":
                case "l":
                    Command = QuanevexCommand.ListMounts;
                    break;
                case "w":
                case "write-mbr":
                    Command = QuanevexCommand.WriteGrubEntry;
                    break;
                case "s":
                case "snap":
                case "snapshot":
                    Command = QuanevexCommand.Snapshot;
                    break;
                case "rs":
                case "rollbacksnap":
                case "restoresnap":
                    Command = QuanevexCommand.RollbackSnapshot;
                    break;
                case "rsa":
                case "rollbacksnapagent":
                case "restoresnapagent":
                    Command = QuanevexCommand.RollbackSnapshotAgent;
                    break;
                case "sa":
                case "snapagent":
                case "snapshotagent":
                    Command = QuanevexCommand.SnapshotAgent;
                    break;
                case "lsa":
                case "listsnapagent":
                case "listsnapshotagent":
                    Command = QuanevexCommand.ListSnapshotAgent;
                    break;
                default:
                    Command = QuanevexCommand.Unknown;
                    IsValid = false;
                    break;
            }
        }

        private void ParseCommandArguments(string[] args)
        {
            switch (Command)
            {
                case QuanevexCommand.ListAgents:
                    // Listing machines needs a server to contact, so without server info the
                    // arguments stay null and the command becomes invalid.
                    CommandArguments = ServerInformation == null ? null : CommandArguments.Create(args);
                    break;
                case QuanevexCommand.ListRecoveryPoints:
                    CommandArguments = ListRecoveryCommandArgument.Create(args);
                    break;
                case QuanevexCommand.Mount:
                    // Mount and rollback may name a machine, recovery point and volume by number,
                    // and those are looked up on the server through this manager, even when
                    // ServerInformation is null.
                    InteractiveStateManager manager = new InteractiveStateManager(ServerInformation);
                    CommandArguments = MountCommandArguments.Create(args, manager);
                    break;
                case QuanevexCommand.Unmount:
                    CommandArguments = UnmountCommandArguments.Create(args);
                    break;
                case QuanevexCommand.Rollback:
                    InteractiveStateManager mgr = new InteractiveStateManager(ServerInformation);
                    CommandArguments = RollbackCommandArguments.Create(args, mgr);
                    break;
                case QuanevexCommand.WriteGrubEntry:
                    CommandArguments = MbrWriterCommandArguments.Create(args);
                    break;
                // Every snapshot-related command shares the same argument class, which only reads
                // the last two tokens.
                case QuanevexCommand.Snapshot:
                    CommandArguments = SnapshotCommandArguments.Create(args);
                    break;
                case QuanevexCommand.RollbackSnapshot:
                    CommandArguments = SnapshotCommandArguments.Create(args);
                    break;
                case QuanevexCommand.RollbackSnapshotAgent:
                    CommandArguments = SnapshotCommandArguments.Create(args);
                    break;
                case QuanevexCommand.SnapshotAgent:
                    CommandArguments = SnapshotCommandArguments.Create(args);
                    break;
                case QuanevexCommand.ListSnapshotAgent:
                    CommandArguments = SnapshotCommandArguments.Create(args);
                    break;
                default:
                    // Unknown and ListMounts get the base argument object, which never comes back
                    // null.
                    CommandArguments = Commands.CommandArguments.Create(args);
                    break;
            }

            // The factories that catch their own failures return null, and that is the signal for
            // an invalid command here.
            if (CommandArguments == null)
            {
                IsValid = false;
            }
        }

        private void ParseServerInformation(string serverInfo)
        {
            var creds = serverInfo.Substring(0, serverInfo.IndexOf("@"));
            var addr = serverInfo.Substring(creds.Length + 1);

            var username = creds.Substring(0, creds.IndexOf(":"));
            var password = creds.Substring(username.Length + 1);

            //if we have a domain, do not use "domain\user" to create the network credential, but instead
            //provide the domain as a separate argument when instantiating the network credential.
            var domain = string.Empty;
            if (username.Contains("\\"))
            {
                // The domain is everything before the first backslash, and the username keeps the
                // rest after it.
                domain = username.Substring(0, username.IndexOf("\\"));
                username = username.Substring(domain.Length + 1);
            }

            NetworkCredential nc;
            if (string.IsNullOrEmpty(domain))
            {
                nc = new NetworkCredential(username, password);
            }
            else
            {
                nc = new NetworkCredential(username, password, domain);
            }

            int port = 8006;
            if (addr.Contains(":"))
            {
                var colonIndex = addr.IndexOf(":");
                // Trailing whitespace is trimmed before parsing, and a non-numeric port throws
                // FormatException out of the constructor.
                port = int.Parse(addr.Substring(colonIndex + 1).TrimEnd());
                addr = addr.Substring(0, colonIndex);
            }

            const int agentPort = 8007;
            ServerInformation = new ServerInformation(addr, port, agentPort, nc);
        }

        /// <summary>
        /// The only structural rule is that at least one token is present.
        /// </summary>
        private bool ValidateArguments(string[] args)
        {
            bool valid = args.Length >= 1;
            IsValid = IsValid && valid;
            return valid;
        }

        /// <summary>
        /// The pattern is not anchored, so it matches any string that contains non-space text, a
        /// colon, non-space text, '@' and more non-space text. UnmountCommandArguments also calls
        /// it to decide whether to pad its array.
        /// </summary>
        public static bool ValidateServerInformation(string serverInfo)
        {
            return Regex.IsMatch(serverInfo, @"\S+:\S+@\S+");
        }

        private bool ValidateStructure(string[] args)
        {
            bool valid = ValidateArguments(args);
            IsValid = IsValid && valid;

            return valid;
        }
    }
}
