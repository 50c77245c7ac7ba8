/*
 * Settings for the core summary report, filtered by agent and label identifiers; both lists start
 * empty and print as "any" in the description.
 */
using System;
using System.Runtime.Serialization;
using System.Text;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Core.Contracts.Reporting.Extensions;

namespace Replay.Core.Contracts.Reporting
{
    [Serializable]
    [DataContract(Name = "summaryReportSettings", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class SummaryReportSettings : ReportSettings
    {
        public SummaryReportSettings()
        {
            AgentIds = new GuidCollection();
            LabelIds = new GuidCollection();
        }

        [DataMember(Name = "agentIds")]
        public GuidCollection AgentIds { get; set; }

        [DataMember(Name = "labelIds")]
        public GuidCollection LabelIds { get; set; }

        /// <summary>
        /// The kind is fixed; unlike the job settings, there is no failure variant to switch to.
        /// </summary>
        public override ReportKind ReportKind
        {
            get { return ReportKind.CoreSummaryReport; }
        }

        protected override StringBuilder AppendDescriptionDetails(StringBuilder description)
        {
            // Labels are printed before agents, each as a tab-indented named line whose items wrap
            // as AppendCollection describes.
            description
                .AppendCollection("Labels", LabelIds)
                .AppendCollection("Agents", AgentIds);
            return description;
        }
    }
}
