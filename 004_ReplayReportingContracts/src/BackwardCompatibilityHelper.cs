namespace Replay.Reporting.Contracts
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Provides mapping of the new fields to the old ones
    /// </summary>
    public static class BackwardCompatibilityHelper
    {
        /// <summary>
        /// Maps new fields ReportItem.AgentIds to ReportItem.AgentId.
        /// </summary>
        public static ReportItem ToOld(ReportItem reportItem)
        {
            // A null list leaves the old field as it is, but an empty list sets it to Guid.Empty.
            if (reportItem.AgentIds != null)
            {
                // Only the first id survives, so a job with several machines shows just one to old
                // clients.
                reportItem.AgentId = reportItem.AgentIds.FirstOrDefault();
            }

            if (reportItem.AgentNames != null)
            {
                // An empty name list sets Agent to null.
                reportItem.Agent = reportItem.AgentNames.FirstOrDefault();
            }

            // The same instance is changed in place and returned; no copy is made.
            return reportItem;
        }

        /// <summary>
        /// Cast Old Reportitem to new
        /// </summary>
        public static ReportItem FromOld(ReportItem reportItem)
        {
            // Guid.Empty means no old id was sent, so AgentIds is left as it is.
            if (reportItem.AgentId != Guid.Empty)
            {
                // This replaces any AgentIds already set with a one-element list.
                reportItem.AgentIds = new List<Guid> { reportItem.AgentId };
            }

            // An empty string still passes and becomes a one-element name list.
            if (reportItem.Agent != null)
            {
                reportItem.AgentNames = new List<string> { reportItem.Agent };
            }

            return reportItem;
        }
    }
}
