/*
 * Job report settings filtered by cores, agents, labels and job types. The failure flag maps to
 * the core job or core failure report kind. The filter lists are added to the description text
 * that ReportSettings composes.
 */
using System;
using System.Runtime.Serialization;
using System.Text;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.Reporting.Extensions;

namespace Replay.Core.Contracts.Reporting
{
    [Serializable]
    [DataContract(Name = "coreJobReportSettings", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class CoreJobReportSettings : JobReportSettings
    {
        /// <summary>
        /// Every filter list starts empty, and AppendCollection prints an empty list as "any". The
        /// base constructor already set JobTypes; this line replaces it with another empty
        /// collection.
        /// </summary>
        public CoreJobReportSettings()
        {
            CoreIds = new GuidCollection();
            AgentIds = new GuidCollection();
            JobTypes = new BackgroundJobTypeCollection();
            LabelIds = new GuidCollection();
        }

        [DataMember(Name = "coreIds")]
        public GuidCollection CoreIds { get; set; }

        [DataMember(Name = "agentIds")]
        public GuidCollection AgentIds { get; set; }

        [DataMember(Name = "labelIds")]
        public GuidCollection LabelIds { get; set; }

        protected override ReportKind GeneralReportKind
        {
            get { return ReportKind.CoreJobReport; }
        }

        protected override ReportKind FailureReportKind
        {
            get { return ReportKind.CoreFailureReport; }
        }

        protected override StringBuilder AppendDescriptionDetails(StringBuilder description)
        {
            // Cores, labels and agents are printed in this order, before the job types and preview
            // line that the base call below adds.
            description
                .AppendCollection("Cores", CoreIds)
                .AppendCollection("Labels", LabelIds)
                .AppendCollection("Agents", AgentIds);

            return base.AppendDescriptionDetails(description);
        }
    }
}
