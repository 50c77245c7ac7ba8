/*
 * Settings for a core report, narrowed by lists of core, agent and label IDs. Its description
 * lists each of those three collections under its own heading.
 */
using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Reporting.Extensions;

namespace Replay.Core.Contracts.Reporting
{
    [Serializable]
    [DataContract(Name = "nostalgiaReportSettings", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class NostalgiaReportSettings : ReportSettings
    {
        /// <summary>
        /// Each list starts empty rather than null on instances built in code.
        /// </summary>
        public NostalgiaReportSettings()
        {
            CoreIds = new Common.Contracts.CollectionDataContracts.GuidCollection();
            AgentIds = new Common.Contracts.CollectionDataContracts.GuidCollection();
            LabelIds = new Common.Contracts.CollectionDataContracts.GuidCollection();
        }

        [DataMember(Name = "coreIds")]
        public Common.Contracts.CollectionDataContracts.GuidCollection CoreIds { get; set; }

        [DataMember(Name = "agentIds")]
        public Common.Contracts.CollectionDataContracts.GuidCollection AgentIds { get; set; }

        [DataMember(Name = "labelIds")]
        public Common.Contracts.CollectionDataContracts.GuidCollection LabelIds { get; set; }

        public override ReportKind ReportKind => ReportKind.CoreNostalgiaReport;

        /// <summary>
        /// Writes cores, then labels, then agents, which is not the order the properties are
        /// declared in. It returns the builder without calling the base implementation, unlike the
        /// agent job report settings.
        /// </summary>
        protected override System.Text.StringBuilder AppendDescriptionDetails(System.Text.StringBuilder description)
        {
            description.AppendCollection("Cores", CoreIds);
            description.AppendCollection("Labels", LabelIds);
            description.AppendCollection("Agents", AgentIds);
            return description;
        }
    }
}
