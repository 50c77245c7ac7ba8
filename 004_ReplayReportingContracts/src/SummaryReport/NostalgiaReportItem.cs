/*
 * Summary-report payload combining a RepositoryReport, per-agent report items, per-agent job
 * statistics keyed by agent id, and repository usage snapshots. A longer constructor also sets
 * license details and a version. AgentReports, AgentStatistics and the license properties have
 * private setters, so the constructors are the only place to set them. Only RepositoryReport and
 * RepositoryUsage can be reassigned afterwards.
 */
namespace Replay.Reporting.Contracts.SummaryReport
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    public class NostalgiaReportItem : BaseReportItem
    {
        /// <summary>
        /// Only AgentReports starts as an empty list. RepositoryReport, AgentStatistics,
        /// RepositoryUsage, LicenseIdentifier and CurrentVersion stay null, and IsLegacyKey stays
        /// false.
        /// </summary>
        public NostalgiaReportItem()
        {
            AgentReports = new AgentReportCollection();
        }

        public NostalgiaReportItem(
            RepositoryReport repositoryReport,
            IEnumerable<AgentReportItem> agentReports,
            IDictionary<Guid, JobStatistic> agentsStatistics,
            IEnumerable<NostalgiaRepositoryReportItem> repositoryUsage)
        {
            RepositoryReport = repositoryReport;
            // agentReports is copied into a new list, and a null value throws
            // ArgumentNullException. The statistics dictionary and usage sequence are stored as
            // given, so the caller's later changes show through.
            AgentReports = new AgentReportCollection(agentReports);
            AgentStatistics = agentsStatistics;
            RepositoryUsage = repositoryUsage;
        }

        /// <summary>
        /// Sets the same members as the four-argument form, then also records the license
        /// identifier, the legacy-key flag and the version.
        /// </summary>
        public NostalgiaReportItem(
            RepositoryReport repositoryReport,
            IEnumerable<AgentReportItem> agentReports,
            IDictionary<Guid, JobStatistic> agentsStatistics,
            IEnumerable<NostalgiaRepositoryReportItem> repositoryUsage,
            String licenseIdentifier,
            bool isLegacyKey,
            Version currentVersion)
        {
            RepositoryReport = repositoryReport;
            AgentReports = new AgentReportCollection(agentReports);
            AgentStatistics = agentsStatistics;
            RepositoryUsage = repositoryUsage;
            IsLegacyKey = isLegacyKey;
            LicenseIdentifier = licenseIdentifier;
            CurrentVersion = currentVersion;
        }

        [DataMember(Name = "repositoryReports")]
        public RepositoryReport RepositoryReport { get; set; }

        [DataMember(Name = "agentReports")]
        public AgentReportCollection AgentReports { get; private set; }

        [DataMember(Name = "agentStatistics")]
        public IDictionary<Guid, JobStatistic> AgentStatistics { get; private set; }

        [DataMember(Name = "licenseIdentifier")]
        public String LicenseIdentifier { get; private set; }

        [DataMember(Name = "currentVersion")]
        public Version CurrentVersion { get; private set; }

        [DataMember(Name = "isLegacyKey")]
        public bool IsLegacyKey { get; private set; }

        [DataMember(Name = "repositoryUsage")]
        public IEnumerable<NostalgiaRepositoryReportItem> RepositoryUsage { get; set; }
    }
}
