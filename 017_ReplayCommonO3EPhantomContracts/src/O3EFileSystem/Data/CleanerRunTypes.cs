/*
 * Cleaner run modes; E_AUTO_CLEAN and E_MANUAL_CLEAN alias Auto and RunOnce.
 */
namespace Replay.Common.O3E.Phantom.Contracts.O3EFileSystem.Data
{
    using System;

    [Flags]
    public enum CleanerRunTypes
    {
        None,
        Auto,
        RunOnce,
        Disabled,
        E_AUTO_CLEAN = Auto,
        E_MANUAL_CLEAN = RunOnce
    }
}
