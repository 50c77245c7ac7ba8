/*
 * Base report selection holding the start and end of the reported period.
 */
using System;

namespace Replay.Reporting.Contracts.Parameters
{
    public class ReportDataDescription
    {
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
    }
}
