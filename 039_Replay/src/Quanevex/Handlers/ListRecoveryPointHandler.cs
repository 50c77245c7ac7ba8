/*
 * Lists a machine's recovery points on the console. Both entry points turn their arguments into a
 * ListRecoveryCommandArgument, fetch the recovery points through an InteractiveStateManager, and
 * hand them to DisplayRPs. The command-line path builds a new manager from the parser's server
 * information. The interactive path reuses the session's StateManager and its already split
 * parameters.
 */
using Replay.Quanevex.Commands;
using Replay.Quanevex.Data;
using Replay.Common.Containers.Implementation.Buffers;
using Replay.Common.Contracts.Utilities.Converters;
using System;

namespace Replay.Quanevex.Handlers
{
    public class ListRecoveryPointHandler : CommandHandler
    {
        public ListRecoveryPointHandler(CommandParser parser)
            : base(parser)
        {
            RequiresServerCredentials = true;
        }

        public ListRecoveryPointHandler(InteractiveStateManager manager)
            : base(manager)
        {
            RequiresServerCredentials = true;
        }

        /// <summary>
        /// Prints one header row, then one row per recovery point (number, local time, status)
        /// followed by an indented row for each of its volume images. A null or empty array prints
        /// a not-found message instead.
        /// </summary>
        public void DisplayRPs(string machineId, RecoveryPointSummary[] rps)
        {
            Console.WriteLine();
            if (rps == null || rps == null || rps.Length == 0)
            {
                Console.WriteLine("No recovery points were found for '{0}'.", machineId);
                return;
            }

            Console.WriteLine("Found {0} recovery points:", rps.Length);
            Console.WriteLine();
            // Width specifiers right-align the header in columns of 4, 25 and 51 characters,
            // matching the recovery point rows below.
            Console.WriteLine("{0,4}{1,25}{2,51}", string.Empty, "Date", "Status");

            foreach (var rp in rps)
            {
                Console.WriteLine();
                Console.WriteLine("{0,4}{1,25}{2,51}", rp.Number, rp.DateTimestamp.ToLocalTime(), rp.Status);

                foreach (var vi in rp.VolumeImages)
                {
                    // Volume rows use a width of 5 for the number, left-aligned widths of 20, 6
                    // and 11 for name, file system and formatted size, and a right-aligned width
                    // of 43 for the id.
                    Console.WriteLine("{0,5}   {1,-20}  {2,-6}{3,-11}{4,43}", 
                        vi.Number, vi.DisplayName, vi.FsType.ToFileSystemName(), ByteCount.Format(vi.Size), vi.Id);
                }
            }
        }

        public override void HandleCommand()
        {
            var manager = new InteractiveStateManager(Parser.ServerInformation);
            manager.GetAgents();

            // Splitting on single spaces leaves empty entries where spaces repeat. A null result
            // means the arguments were rejected.
            var mArgs = ListRecoveryCommandArgument.CreateFromInteractive(Parser.CommandArguments.Arguments.Split(' '), manager.GetAgents());
            if (mArgs != null)
            {
                var rps = manager.GetRecoveryPoints(mArgs.MachineId, mArgs.NumberOfRecoveryPoints, 1);

                DisplayRPs(mArgs.MachineId, rps);
            }
            else
                Console.WriteLine("Invalid arguments for list-recoverypoints command");
        }

        public override void HandleInteractiveCommand()
        {
            var mArgs = ListRecoveryCommandArgument.CreateFromInteractive(StateManager.CommandParameters, StateManager.GetAgents());

            if (mArgs != null)
            {
                Console.WriteLine("Listing recovery points for '{0}'...", mArgs.MachineId);
                var rps = StateManager.GetRecoveryPoints(mArgs.MachineId, mArgs.NumberOfRecoveryPoints, 1);

                DisplayRPs(mArgs.MachineId, rps); 
            }
            else
                Console.WriteLine("Invalid arguments for listing recovery points.  Please enter valid arguments or type help for more information.");
        }
    }
}
