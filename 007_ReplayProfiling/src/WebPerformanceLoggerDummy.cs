/*
 * A logger that ignores every call. It is handed out when logging is disabled or no real logger is
 * registered for the request.
 */
namespace Replay.Profiling
{
    using System.Collections.Generic;

    internal class WebPerformanceLoggerDummy : WebPerformanceLogger
    {
        public static WebPerformanceLogger Instance = new WebPerformanceLoggerDummy();

        public override void StartMark(string tag, string group, string additionalInfo = null)
        {
        }

        public override void EndMark(string tag)
        {
        }

        public override void EndActionMark(string additionalInfo)
        {
        }

        public override void WriteLog()
        {
        }

        public override IEnumerable<Mark> GetCurrentMarks()
        {
            // A fresh empty list is returned each call, so no caller sees another caller's
            // changes.
            return new List<Mark>();
        }
    }
}
