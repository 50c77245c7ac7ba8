/*
 * Report settings for one agent's jobs. They select the agent job and agent failure report kinds,
 * and they add the agent's ID to the description text that the base class builds.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Text;
using Replay.Core.Contracts.Reporting.Extensions;

namespace Replay.Core.Contracts.Reporting
{
    [Serializable]
    [DataContract(Name = "agentJobReportSettings", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class AgentJobReportSettings : JobReportSettings
    {
        [DataMember(Name = "agentId")]
        public Guid AgentId { get; set; }

        protected override ReportKind GeneralReportKind => ReportKind.AgentJobReport;

        protected override ReportKind FailureReportKind => ReportKind.AgentFailureReport;

        protected override System.Text.StringBuilder AppendDescriptionDetails(System.Text.StringBuilder description)
        {
            // The agent ID line is written first and the builder is then passed to the base, so
            // the ID comes before the base details.
            description.AppendTab().AppendFormat(CultureInfo.InvariantCulture, "agent ID: {0}{1}",  AgentId, Environment.NewLine);
            return base.AppendDescriptionDetails(description);
        }
    }
}
