using System;

namespace Replay.Logging
{
    /// <summary>
    /// Gathers samples of one measured value and reports the statistics its flags select.
    /// </summary>
    public interface IPerformanceCounter
    {
        void RecordValue(UInt64 value);

        string Report();

        void Reset();
    }
}
