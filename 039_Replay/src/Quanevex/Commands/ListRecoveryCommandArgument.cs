/*
 * Parses list-recovery-points arguments into a machine identifier and a count of recovery points,
 * which defaults to 25. The command-line constructor takes the last token as the machine id
 * verbatim. The interactive path pads two placeholder slots and resolves the last token against
 * the agent list, accepting either a GUID or a 1-based number. Both factories catch every
 * exception and return null, which CommandParser treats as an invalid command.
 */
using Replay.Quanevex.Data;
using System;
using System.Collections.Generic;

namespace Replay.Quanevex.Commands
{
    public class ListRecoveryCommandArgument : CommandArguments
    {
        /// <summary>
        /// Both counts include the two leading slots. Three means placeholders plus machine, and
        /// five means placeholders, flag, count and machine.
        /// </summary>
        private const int ARG_COUNT = 3;
        private const int ARG_COUNT_WITH_NUMBER = 5;
        private const int DefaultNumberOfRecoveryPoints = 25;

        /// <summary>
        /// A length other than 3 or 5 throws. With five elements but no --number or -n flag at
        /// index 2, the count silently stays at 25.
        /// </summary>
        private ListRecoveryCommandArgument(string[] args, AgentSummary[] agents) : base(args, skip: true)
        {
            NumberOfRecoveryPoints = DefaultNumberOfRecoveryPoints;

            if (args.Length != ARG_COUNT)
            {
                if (args.Length == ARG_COUNT_WITH_NUMBER)
                {
                    if (args[2] == "--number" || args[2] == "-n")
                    {
                        NumberOfRecoveryPoints = Int32.Parse(args[3]);
                    }
                }
                else
                {
                    throw new ArgumentException("Invalid arguments for list recovery points command.");
                }
            }

            var machineArg = args[args.Length - 1];

            MachineId = GetMachineIdFromArgument(machineArg, agents);
        }

        /// <summary>
        /// No length check is made here. Reading args[2] fails on arrays shorter than three, and a
        /// flag with no value after it fails on args[3]; Create turns both failures into null.
        /// {"srv","lr","id"} gives 25 and "id", while {"srv","lr","-n","10","id"} gives 10 and
        /// "id".
        /// </summary>
        private ListRecoveryCommandArgument(string[] args) : base(args, skip: true)
        {
            if (args[2] == "--number" || args[2] == "-n")
            {
                NumberOfRecoveryPoints = Int32.Parse(args[3]);
            }
            else
            {
                NumberOfRecoveryPoints = DefaultNumberOfRecoveryPoints;
            }

            MachineId = args[args.Length - 1];
        }

        public string MachineId { get; private set; }

        public int NumberOfRecoveryPoints { get; private set; }

        public static ListRecoveryCommandArgument Create(string[] args)
        {
            try
            {
                return new ListRecoveryCommandArgument(args);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// The two " " entries fill the server-info and command positions, so the interactive
        /// tokens land at the same indices as on the command line.
        /// </summary>
        public static ListRecoveryCommandArgument CreateFromInteractive(string[] args, AgentSummary[] agents)
        {
            try
            {
                var argsToPass = new List<string>(args);
                argsToPass.Insert(0, " ");
                argsToPass.Insert(0, " ");

                return new ListRecoveryCommandArgument(argsToPass.ToArray(), agents);
            }
            catch
            {
                return null;
            }
        }
    }
}
