/*
 * Holds the joined text of a command's arguments and offers the parsing helpers that the
 * command-specific argument classes call from their constructors. A machine argument is resolved
 * to an agent id, recovery point and volume numbers are resolved to a volume image id through the
 * state manager, and a short letter code is turned into mount flags. Every helper reports bad
 * input by throwing, mostly ArgumentOutOfRangeException, or a parse exception from int.Parse. Some
 * subclass factories catch these and return null, which CommandParser then treats as an invalid
 * command.
 */
using Replay.Quanevex.Data;
using Replay.Common.Contracts.VirtualDiskDriver;
using System;
using System.Linq;

namespace Replay.Quanevex.Commands
{
    public class CommandArguments
    {
        /// <summary>
        /// With skip true the first two elements are dropped whatever they hold, and the rest are
        /// joined with single spaces, so {"u:p@h","mount","a","b"} gives "a b". With skip false
        /// every element is kept, so callers that pad two placeholder slots rely on skip to remove
        /// them again.
        /// </summary>
        protected CommandArguments(string[] args, bool skip = true)
        {
            Arguments = skip ? string.Join(" ", args.Skip(2).Select(a => a)) : string.Join(" ", args.Select(a => a));
        }

        public string Arguments { get; private set; }

        /// <summary>
        /// Always skips the two leading slots; CommandParser uses this for commands that have no
        /// dedicated argument class.
        /// </summary>
        public static CommandArguments Create(string[] args)
        {
            return new CommandArguments(args, skip: true);
        }

        /// <summary>
        /// Null or empty text returns false before parsing; otherwise any format that Guid.TryParse
        /// accepts counts as a GUID.
        /// </summary>
        public bool IsGuid(string possibleGuid)
        {
            if (string.IsNullOrEmpty(possibleGuid))
            {
                return false;
            }

            Guid id;
            return Guid.TryParse(possibleGuid, out id);
        }

        /// <summary>
        /// A GUID is returned unchanged. Any other text must be a 1-based index into agents, so "2"
        /// with three agents returns agents[1].Id. "0", "4" or a non-numeric value throws.
        /// </summary>
        public string GetMachineIdFromArgument(string argument, AgentSummary[] agents)
        {
            string agentId = argument;

            if (!IsGuid(argument))
            {
                var machineNum = -1;

                if (Int32.TryParse(argument, out machineNum))
                {
                    if (machineNum < 1 || machineNum > agents.Count())
                    {
                        throw new ArgumentOutOfRangeException("machineNum", "Specified 'Machine Number' parameter is invalid");
                    }

                    // The user numbers machines from 1, so the index is shifted down by one.
                    agentId = agents[machineNum - 1].Id;
                }
                else
                {
                    throw new ArgumentOutOfRangeException("machineNum", "Failed to parse 'Machine Number' parameter");
                }
            }
            else
            {
                agentId = argument;
            }

            return agentId;
        }

        /// <summary>
        /// Both numbers go through int.Parse, so non-numeric text throws FormatException before any
        /// lookup is made.
        /// </summary>
        public string GetVolumeImageIdFromArguments(string agentId, string recoveryPointNumber, string volumeNumber, InteractiveStateManager stateManager)
        {
            int recoveryPoint = int.Parse(recoveryPointNumber);
            int volume = int.Parse(volumeNumber);

            return LookupVolumeImage(agentId, recoveryPoint, volume, stateManager);
        }

        /// <summary>
        /// An empty argument defaults to ReadOnly. Otherwise up to two letters are read
        /// case-insensitively, where R, W, V and N each add one flag. "N" alone becomes
        /// PreserveVolumeGroup plus ReadOnly, and "R", "W" or "V" alone are accepted as they are.
        /// Two letters must include N and at least one other flag, so "NR" is accepted while "RW"
        /// and "NN" throw.
        /// </summary>
        public Common.Contracts.VirtualDiskDriver.MountFlags GetMountFlags(string arg)
        {
            if (string.IsNullOrEmpty(arg))
            {
                return Common.Contracts.VirtualDiskDriver.MountFlags.ReadOnly;
            }

            Common.Contracts.VirtualDiskDriver.MountFlags mFlags = Common.Contracts.VirtualDiskDriver.MountFlags.None;

            if (arg.Length > 2)
            {
                throw new ArgumentOutOfRangeException("mountFlags", "Specified MountFlags parameters are invalid");
            }

            // Upper-casing lets "nr" and "NR" give the same result.
            arg = arg.ToUpper();
            for (int i = 0; i < arg.Length; i++)
            {
                if (arg[i] == 'R')
                {
                    mFlags |= Common.Contracts.VirtualDiskDriver.MountFlags.ReadOnly;
                }
                else if (arg[i] == 'W')
                {
                    mFlags |= Common.Contracts.VirtualDiskDriver.MountFlags.Writable;
                }
                else if (arg[i] == 'V')
                {
                    mFlags |= Common.Contracts.VirtualDiskDriver.MountFlags.VmMounting;
                }
                else if (arg[i] == 'N')
                {
                    mFlags |= Common.Contracts.VirtualDiskDriver.MountFlags.PreserveVolumeGroup;
                }
                else
                {
                    throw new ArgumentOutOfRangeException("mountFlags", "Specified unknown MountFlags parameter");
                }
            }

            // A lone N has no access mode of its own, so ReadOnly is added to it here, before the
            // combination check below would reject it.
            if ((arg.Length == 1) && (mFlags == MountFlags.PreserveVolumeGroup))
            {
                return (mFlags | MountFlags.ReadOnly);
            }

            // Rejects a result whose only flag is PreserveVolumeGroup, as with "NN", and any
            // two-letter code without N, as with "RW".
            if (((int)mFlags & (~(int)MountFlags.PreserveVolumeGroup)) == 0 || ((arg.Length == 2)
                && (((int)mFlags & (int)MountFlags.PreserveVolumeGroup) != (int)MountFlags.PreserveVolumeGroup)))
            {
                throw new ArgumentOutOfRangeException("mountFlags", "Specified combination of MountFlags parameters are invalid");
            }

            return mFlags;
        }

        /// <summary>
        /// Only the first page of at most 500 recovery points is fetched, so a higher number fails
        /// the range check. Both numbers are 1-based, so recovery point 3 with volume 1 returns
        /// recoveryPoints[2].VolumeImages[0].Id. Each number is checked against its upper bound
        /// first and then against the lower bound, and either failure throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private string LookupVolumeImage(string agentId, int recoveryPointNumber, int volumeNumber, InteractiveStateManager stateManager)
        {
            const int defaultPageSize = 500;
            const int firstPage = 1;
            var recoveryPoints = stateManager.GetRecoveryPoints(agentId, defaultPageSize, firstPage);

            if (recoveryPointNumber > recoveryPoints.Length)
            {
                throw new ArgumentOutOfRangeException("recoveryPointNumber", "recoveryPointNumber was larger than the number of available recovery points");
            }
            if (recoveryPointNumber < 1)
            {
                throw new ArgumentOutOfRangeException("recoveryPointNumber", "recoveryPointNumber must be greater than 0");
            }

            var recoveryPoint = recoveryPoints[recoveryPointNumber - 1];
            if (volumeNumber > recoveryPoint.VolumeImages.Length)
            {
                throw new ArgumentOutOfRangeException("volumeNumber", "volumeNumber was larger than the number of available volume images");
            }
            if (volumeNumber < 1)
            {
                throw new ArgumentOutOfRangeException("volumeNumber", "volumeNumber must be greater than 0");
            }

            var volume = recoveryPoint.VolumeImages[volumeNumber - 1];
            return volume.Id;
        }
    }
}
