using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Replay.Reporting.Contracts.SummaryReport
{
    /// <summary>
    /// Wire names here and on the members are part of the contract; renaming a property is safe,
    /// changing a Name value is not.
    /// </summary>
    [DataContract(Name = "summaryReportItem", Namespace = "http://reporting.example/management/api/2010/05")]
    public class SummaryReportItem : BaseReportItem
    {
        /// <summary>
        /// Gets or sets the repository report.
        /// </summary>
        [DataMember(Name = "repositoryReports")]
        public RepositoryReport RepositoryReport { get; set; }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public SummaryReportItem()
        {
            // RepositoryReport stays null with this constructor; only AgentReports is initialized.
            AgentReports = new AgentReportCollection();
        }

        /// <summary>
        /// Reports summary constructor.
        /// </summary>
        /// <param name="repositoryReport">The repository report.</param>
        /// <param name="agentReports">The agent reports.</param>
        public SummaryReportItem(RepositoryReport repositoryReport, IEnumerable<AgentReportItem> agentReports)
        {
            RepositoryReport = repositoryReport;
            // The agent reports are copied into a new collection, so later changes to the caller's
            // sequence are not seen. A null sequence throws here.
            AgentReports = new AgentReportCollection(agentReports);
        }

        /// <summary>
        /// Reports summary constructor.
        /// </summary>
        /// <param name="repositoryReport">The repository report.</param>
        /// <param name="agentReports">The agent reports.</param>
        /// <param name="licenseIdentifier">Core's license identifier.</param>
        /// <param name="isLegacyKey">Is core using a legacy license key.</param>
        /// <param name="currentVersion">Core version.</param>
        public SummaryReportItem(RepositoryReport repositoryReport, IEnumerable<AgentReportItem> agentReports, string licenseIdentifier, bool isLegacyKey, Version currentVersion) : this(repositoryReport, agentReports)
        {
            // Chains to the two-argument constructor first, so AgentReports and RepositoryReport
            // are already set.
            IsLegacyKey = isLegacyKey;
            LicenseIdentifier = licenseIdentifier;
            CurrentVersion = currentVersion;
        }

        /// <summary>
        /// Gets the changes across the machines in the core.
        /// </summary>
        [DataMember(Name = "agentReports")]
        public AgentReportCollection AgentReports { get; private set; }

        /// <summary>
        /// Gets core's license identifier like: XXXXX-XXXXX-XXXXX-XXXXX-XXXXX
        /// </summary>
        [DataMember(Name = "licenseIdentifier")]
        public string LicenseIdentifier { get; private set; }

        /// <summary>
        /// Gets core version: X-Y-Z-N (X - major, Y - minor, Z - release, N - build).
        /// </summary>
        [DataMember(Name = "currentVersion")]
        public Version CurrentVersion { get; private set; }

        /// <summary>
        /// Gets if the core is using a legacy license key.
        /// </summary>
        [DataMember(Name = "isLegacyKey")]
        public bool IsLegacyKey { get; private set; }
    }
}
