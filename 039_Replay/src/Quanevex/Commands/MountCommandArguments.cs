/*
 * Parses mount arguments in one of two layouts, each counted with two leading slots. The first
 * names a volume image id, with 4 slots or 5 when flags are given. The second names machine,
 * recovery point and volume numbers, with 6 slots or 7 with flags. In both layouts the mount path
 * is the last token and an optional flag code sits just before it. The id form is only
 * format-checked locally, while the numeric form queries the server through the state manager.
 * Create lets exceptions propagate, whereas CreateFromInteractive turns them into null.
 */
using Replay.Common.Contracts.VirtualDiskDriver;
using System;
using System.Collections.Generic;

namespace Replay.Quanevex.Commands
{
    public class MountCommandArguments : CommandArguments
    {
        private const int ARG_COUNT_WITH_VOLUME_ID = 4;
        private const int ARG_VOLUME_ID = 2;

        private const int ARG_COUNT_WITH_VOLUME_NUMBERS = 6;
        private const int ARG_MACHINE_NUMBER = 2;
        private const int ARG_RECOVERY_POINT_NUMBER = 3;
        private const int ARG_VOLUME_NUMBER = 4;

        /// <summary>
        /// This is the placeholder for the server-info and command slots in the interactive path.
        /// </summary>
        private const string SPACE = " ";

        private MountCommandArguments(string[] args, InteractiveStateManager stateManager) : base(args, skip: true)
        {
            // default the flags to mounting operations as read-only in case none are specified
            Flags = Replay.Common.Contracts.VirtualDiskDriver.MountFlags.ReadOnly;

            // For example, {"srv","m",id,"/mnt"} has four elements, and {"srv","m",id,"R","/mnt"}
            // adds a flag code.
            if (args.Length == ARG_COUNT_WITH_VOLUME_ID || args.Length == 5)
            {
                VolumeImageId = args[ARG_VOLUME_ID];

                // The id is split on both '#' and ':'. The last three parts must be a GUID, a GUID
                // and an integer, and when a fourth part from the end exists it must also be a
                // GUID. So "A:B#C:7" with A, B and C as GUIDs passes, and parts before the fourth
                // from the end are not checked.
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

                // Only the five-element form carries flags, at index 3; otherwise the ReadOnly
                // default stays.
                if (args.Length == ARG_COUNT_WITH_VOLUME_ID + 1)
                {
                    Flags = GetMountFlags(args[args.Length - 2]);
                }
            }
            else if (args.Length == ARG_COUNT_WITH_VOLUME_NUMBERS || args.Length == 7)
            {
                // The agent list is fetched only for this layout, and the machine token may be a
                // GUID or a 1-based number.
                string machineId = GetMachineIdFromArgument(args[ARG_MACHINE_NUMBER], stateManager.GetAgents());
                string recoveryPointNumber = args[ARG_RECOVERY_POINT_NUMBER];
                string volumeNumber = args[ARG_VOLUME_NUMBER];

                // Recovery point and volume are 1-based and resolved on the server, among at most
                // the first 500 recovery points.
                VolumeImageId = GetVolumeImageIdFromArguments(machineId, recoveryPointNumber, volumeNumber, stateManager);

                if (args.Length == ARG_COUNT_WITH_VOLUME_NUMBERS + 1)
                {
                    Flags = GetMountFlags(args[args.Length - 2]);
                }
            }
            else
            {
                throw new ArgumentException("Invalid arguments count for mount command.");
            }

            // In both layouts the path is the final token, so it comes after any flag code.
            MountPath = args[args.Length - 1];
        }

        public string MountPath { get; private set; }

        public string VolumeImageId { get; private set; }

        public MountFlags Flags { get; private set; }

        /// <summary>
        /// No try/catch here, so a malformed id or a failed lookup throws out of CommandParser's
        /// constructor.
        /// </summary>
        public static MountCommandArguments Create(string[] args, InteractiveStateManager stateManager)
        {
            return new MountCommandArguments(args, stateManager);
        }

        public static MountCommandArguments CreateFromInteractive(string[] args, InteractiveStateManager stateManager)
        {
            try
            {
                List<string> argsToPass = new List<string>(args);
                argsToPass.Insert(0, SPACE);
                argsToPass.Insert(0, SPACE);

                return new MountCommandArguments(argsToPass.ToArray(), stateManager);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Flags are left out of this text.
        /// </summary>
        public override string ToString()
        {
            return string.Format("[MountCommandArguments: Arguments={0}, MountPath={1}, VolumeImageId={2}]", Arguments, MountPath, VolumeImageId);
        }
    }
}
