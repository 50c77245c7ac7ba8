/*
 * Declares enums for transfer settings: the ways protection can be paused, and a bit-flag set of
 * weekdays for snapshots.
 */
namespace Replay.Core.Contracts.Transfer
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using Replay.Common.Contracts.Resources;
    using Replay.Core.Contracts.Repositories;
    using Replay.Core.Contracts.Replication;
    using Replay.Core.Contracts.Resources;
    using Replay.Core.Contracts.Rollup;
    using Replay.Core.Contracts.Scheduling;
    using Replay.Core.Contracts.Validation;
    using Replay.Core.Contracts.Transfer;

#pragma warning disable 1591  //warnings for no XML Comment, a lot of them present.
    #region Enums

    /// <summary>
    /// Options for the pause type
    /// </summary>
    public enum ProtectionPauseType
    {
        /// <summary>
        /// No pause configured
        /// </summary>
        None,

        /// <summary>
        /// Indefinitely pase
        /// </summary>
        PauseUntilResumed,

        /// <summary>
        /// Scheduled pause
        /// </summary>
        PauseUntilTime,
    }

    /// <summary>
    /// Each day is one bit, so days combine with bitwise OR; Monday | Friday is 0x02 | 0x20 = 0x22,
    /// and (days &amp; Friday) != 0 tests for Friday.
    /// </summary>
    [Flags]
    public enum SnapshotDays
    {
        None = 0x00,
        Sunday = 0x01,
        Monday = 0x02,
        Tuesday = 0x04,
        Wednesday = 0x08,
        Thursday = 0x10,
        Friday = 0x20,
        Saturday = 0x40,
        /// <summary>
        /// FirstDay and LastDay are aliases that share the Sunday and Saturday bits and add no
        /// flags of their own.
        /// </summary>
        FirstDay = Sunday,
        LastDay = Saturday,
        /// <summary>
        /// AllDays sets all seven low bits, 0x7F or 127.
        /// </summary>
        AllDays = Sunday | Monday | Tuesday | Wednesday | Thursday | Friday | Saturday
    }

    #endregion
}
