/*
 * Fetches and prints self-backup information from the agent for a given base snapshot directory.
 * Both entry points gather arguments and server info, then call GetBackups and pass the result to
 * DisplayBackups. GetBackups checks its input, builds an HTTPS agent client with the parsed
 * credentials and asks it for all backups under the last argument. A null or empty result is
 * printed as a no-backups message, and each backup is printed on its own line otherwise. Both
 * constructors mark the command as needing server credentials.
 */
using Replay.Agent.Client;
using Replay.Agent.Contracts.Transfer.SelfBackup;
using Replay.Quanevex.Commands;
using System;
using System.Linq;

namespace Replay.Quanevex.Handlers
{
    public class ListSnapshotAgentCommandHandler : CommandHandler
    {
        public ListSnapshotAgentCommandHandler(CommandParser parser) : base(parser)
        {
            RequiresServerCredentials = true;
        }

        public ListSnapshotAgentCommandHandler(InteractiveStateManager manager) : base(manager)
        {
            RequiresServerCredentials = true;
        }

        public override void HandleCommand()
        {
            // Arguments holds every original token joined with spaces, so splitting restores them.
            // A directory containing a space would also be split, and only its final piece would
            // be used.
            string[] args = Parser.CommandArguments.Arguments.Split(' ');
            var backupsCollection = GetBackups(args, Parser.ServerInformation);
            DisplayBackups(backupsCollection);
        }

        public override void HandleInteractiveCommand()
        {
            LogDebugInfo();

            var backupsCollection = GetBackups(StateManager.CommandParameters, StateManager.ServerInformation);
            DisplayBackups(backupsCollection);
        }

        public VolumeSelfBackupInfoCollection GetBackups(string[] args, ServerInformation serverInfo)
        {
            if (args == null || args.Count() < 1 || serverInfo == null)
            {
                Console.WriteLine("Invalid arguments for list snapshot agent command.  Please enter valid arguments or type help for more information.");
                return null;
            }

            var endpoint = new Uri(string.Format("https://{0}:{1}/ralridor/api/agent/", serverInfo.Server, serverInfo.Port));
            // Only the last token is used as the base snapshot directory.
            string baseSnapshotDirectory = args[args.Length - 1];
            AgentClient client = new AgentClient(endpoint);

            client.UseSpecificCredentials(serverInfo.Credentials);
            return client.TransferManagementSelfBackup.GetAllBackups(baseSnapshotDirectory);
        }

        /// <summary>
        /// The no-backups message reads the server name from StateManager on both the command-line
        /// and the interactive path. A non-empty collection prints a count header followed by one
        /// ToString line per backup.
        /// </summary>
        public void DisplayBackups(VolumeSelfBackupInfoCollection backups)
        {
            if (backups == null || backups.Count <= 0)
            {
                Console.WriteLine("No machines backups by the Rapid Recovery Agent '{0}'", StateManager.ServerInformation.Server);
            }
            else
            {
                Console.WriteLine("Found {0} backup(s):", backups.Count);
                Console.WriteLine();
                Console.WriteLine();

                for (var i = 0; i < backups.Count; i++)
                {
                    Console.WriteLine(backups[i].ToString());
                }
            }

            Console.WriteLine();
        }
    }
}
