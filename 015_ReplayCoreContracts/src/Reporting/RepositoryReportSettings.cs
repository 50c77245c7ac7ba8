/*
 * Settings for the core repository report, filtered by a list of repository identifiers that
 * starts empty and prints as "any" in the description until it is filled.
 */
using System;
using System.Runtime.Serialization;
using System.Text;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Core.Contracts.Reporting.Extensions;

namespace Replay.Core.Contracts.Reporting
{
    [Serializable]
    [DataContract(Name = "repositoryReportSettings", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class RepositoryReportSettings : ReportSettings
    {
        public RepositoryReportSettings()
        {
            RepositoryIds = new GuidCollection();
        }

        [DataMember(Name = "repositoryIds")]
        public GuidCollection RepositoryIds { get; set; }

        public override ReportKind ReportKind
        {
            get { return ReportKind.CoreRepositoryReport; }
        }

        protected override StringBuilder AppendDescriptionDetails(StringBuilder description)
        {
            // Only the repository list is added, because the base method here adds nothing.
            description.AppendCollection("Repositories", RepositoryIds);

            return description;
        }
    }
}
