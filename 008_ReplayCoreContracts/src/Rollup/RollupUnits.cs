/*
 * Gives units for retention periods and for granularity cell durations; only cell durations can
 * also be counted in recovery points instead of time.
 */
using System.ComponentModel.DataAnnotations;
using Replay.Core.Contracts.Validation;
using Replay.Core.Contracts.Resources;

namespace Replay.Core.Contracts.Rollup
{
    public enum RetentionUnit
    {
        Days,
        Weeks,
        Months,
        Years
    }

    public enum GranularityCellDurationUnit
    {
        RecoveryPoint,
        Hours,
        Days,
        Weeks,
        Months,
        Years
    }

}
