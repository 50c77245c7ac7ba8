/*
 * Holds one start or end timing entry. A start and its end share a Tag, and times count from the
 * logger's stopwatch start.
 */
using System;
namespace Replay.Profiling
{
    public class Mark
    {
        public string Tag { get; set; }

        public string Group { get; set; }

        public TimeSpan ElapsedFromLoggingStart { get; set; }

        public bool IsStartMark { get; set; }

        public string AdditionalInfo { get; set; }

        public TimeSpan ElapsedWithChildren { get; set; }

        public bool IsAutoClosed { get; set; }
    }
}
