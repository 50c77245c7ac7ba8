/*
 * Names a core, by id, display name and host name, whose report is missing, and why.
 */
using System;

namespace Replay.Reporting.Contracts.Parameters
{
    public class MissingReportDetails
    {
        public Guid CoreId { get; set; }
        public string CoreDisplayName { get; set; }
        public string CoreHostName { get; set; }
        public string Reason { get; set; }
    }
}
