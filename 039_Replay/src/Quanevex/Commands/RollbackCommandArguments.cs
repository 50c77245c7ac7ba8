/*
 * Parses rollback arguments with the same two layouts and the same checks as mounting, counted
 * with two leading slots. A volume image id takes 4 slots, or 5 with flags. Machine, recovery
 * point and volume numbers take 6 slots, or 7 with flags. The final token is the target path, and
 * an optional flag code sits just before it. Create lets parse and lookup failures propagate,
 * while CreateFromInteractive pads two empty slots and returns null on any failure.
 */
using Replay.Common.Contracts.VirtualDiskDriver;
using System;
using System.Collections.Generic;

namespace Replay.Quanevex.Commands
{
    public class RollbackCommandArguments : CommandArguments
    {
        /// <summary>
        /// Counts and indices include the two leading slots, and the flag variants add one to each
        /// count.
        /// </summary>
        private const int ARG_COUNT_WITH_VOLUME_ID = 4;
        private const int ARG_VOLUME_ID = 2;

        private const int ARG_COUNT_WITH_VOLUME_NUMBERS = 6;
        private const int ARG_MACHINE_NUMBER = 2;
        private const int ARG_RECOVERY_POINT_NUMBER = 3;
        private const int ARG_VOLUME_NUMBER = 4;

        private RollbackCommandArguments(string[] args, InteractiveStateManager stateManager) : base(args, skip: true)
        {
            // default the flags to mounting operations as read-only in case none are specified
            Flags = Replay.Common.Contracts.VirtualDiskDriver.MountFlags.ReadOnly;

            // For example, {"srv","rb",id,"/target"} has four elements, and a flag code before the
            // target makes five.
            if (args.Length == ARG_COUNT_WITH_VOLUME_ID || args.Length == 5)
            {
                VolumeImageId = args[ARG_VOLUME_ID];

                // After splitting on '#' and ':', the last three parts must be GUID, GUID and
                // integer. A fourth part from the end, if present, must also be a GUID.
                var imageParts = VolumeImageId.Split('#', ':');

                int volumeNumber = 0;
                if (imageParts.Length < 3
                    || !IsGuid(imageParts[imageParts.Length - 3])
                    || !IsGuid(imageParts[imageParts.Length - 2])
                    || !int.TryParse(imageParts[imageParts.Length - 1], out volumeNumber)
                    || (imageParts.Length >= 4 && !IsGuid(imageParts[imageParts.Length - 4])))
                {
                    throw new ArgumentException(string.Format("Invalid argument for mount command. Can not get GUID from volume image id '{0}'.", VolumeImageId));
                }

                // The flag code is read only when the extra token is present; otherwise the
                // ReadOnly default stays.
                if (args.Length == ARG_COUNT_WITH_VOLUME_ID + 1)
                {
                    Flags = GetMountFlags(args[args.Length - 2]);
                }
            }
            else if (args.Length == ARG_COUNT_WITH_VOLUME_NUMBERS || args.Length == 7)
            {
                // The machine token is a GUID or a 1-based number, resolved against the agent list
                // from the server.
                string machineId = GetMachineIdFromArgument(args[ARG_MACHINE_NUMBER], stateManager.GetAgents());
                string recoveryPointNumber = args[ARG_RECOVERY_POINT_NUMBER];
                string volumeNumber = args[ARG_VOLUME_NUMBER];

                // Both numbers are 1-based and looked up within the first page of recovery points;
                // out-of-range or non-numeric values throw.
                VolumeImageId = GetVolumeImageIdFromArguments(machineId, recoveryPointNumber, volumeNumber, stateManager);

                if (args.Length == ARG_COUNT_WITH_VOLUME_NUMBERS + 1)
                {
                    Flags = GetMountFlags(args[args.Length - 2]);
                }
            }
            else
            {
                throw new ArgumentException("Invalid arguments count for rollback command.");
            }

            // The target path is always the last token in either layout.
            TargetPath = args[args.Length - 1];
        }

        public string VolumeImageId { get; private set; }

        public Replay.Common.Contracts.VirtualDiskDriver.MountFlags Flags { get; private set; }

        public string TargetPath { get; private set; }

        /// <summary>
        /// Exceptions are not caught here, so they reach CommandParser's constructor.
        /// </summary>
        public static RollbackCommandArguments Create(string[] args, InteractiveStateManager stateManager)
        {
            return new RollbackCommandArguments(args, stateManager);
        }

        public static RollbackCommandArguments CreateFromInteractive(string[] args, InteractiveStateManager stateManager)
        {
            try
            {
                List<string> argsToPass = new List<string>(args);
                argsToPass.Insert(0, string.Empty);
                argsToPass.Insert(0, string.Empty);
                return new RollbackCommandArguments(argsToPass.ToArray(), stateManager);
            }
            catch
            {
                return null;
            }
        }
    }
}
