/*
 * Maps the overall recovery point check flags onto the narrower read-check flags, keeping only the
 * three read-related ones.
 */
namespace Replay.Core.Contracts.RecoveryPoints.Checks
{
    public static class RecoveryPointsCheckTargetsExtensions
    {
        public static ReadCheckTargets ToReadCheckTargets(this RecoveryPointsCheckTargets targets)
        {
            // Any other input flag is dropped. For example, ReadData | Mount gives Data, and input
            // with none of the three read flags gives None.
            var result = ReadCheckTargets.None;
            if (targets.HasFlag(RecoveryPointsCheckTargets.ReadData))
            {
                result |= ReadCheckTargets.Data;
            }

            if (targets.HasFlag(RecoveryPointsCheckTargets.ReadKeys))
            {
                result |= ReadCheckTargets.Keys;
            }

            // Each test is independent, so all three flags together give Data | Keys |
            // ReferenceCounters.
            if (targets.HasFlag(RecoveryPointsCheckTargets.CheckReferenceCounters))
            {
                result |= ReadCheckTargets.ReferenceCounters;
            }

            return result;
        }
    }
}
