using System;

namespace Replay.Logging
{
    /// <summary>
    /// The statistics a performance counter gathers and reports.
    /// </summary>
    [Flags]
    public enum CounterFlags
    {
        Count = 1,
        Total = 2,
        Range = 4,
        Average = 8,
        Elapsed = 16,
        Rate = 32
    }
}
