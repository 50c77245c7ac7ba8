using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Reporting.Contracts.SummaryReport
{
    /// <summary>
    /// Gets a request object for a summary report.
    /// </summary>
    [DataContract(Name = "summaryReportRequest", Namespace = "http://reporting.example/management/api/2010/05")]
    public class SummaryReportRequest : ReportRequestBase
    {
        #region properties

        /// <summary>
        /// Gets or sets the list of agent identifiers for which to fetch reports.
        /// </summary>
        [DataMember(Name = "agentIds")]
        public Collection<Guid> AgentIds { get; set; }

        #endregion

    }
}
