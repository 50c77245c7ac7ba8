/*
 * Groups repository report lists by kind: one DVM list and two O3E lists, the second named for
 * phantom repositories. The constructor creates all three empty. Because the setters are private,
 * callers add to these lists instead of replacing them.
 */
namespace Replay.Reporting.Contracts
{
    using System.Runtime.Serialization;
    using Replay.Reporting.Contracts.SummaryReport;

    [DataContract(Name = "repositoryReport", Namespace = ManagementNamespace.Namespace)]
    public class RepositoryReport
    {
        public RepositoryReport()
        {
            DvmRepositoryReports = new DvmRepositoryReportCollection();
            O3ERepositoryReports = new O3ERepositoryReportCollection();
            O3EPhantomRepositoryReports = new O3ERepositoryReportCollection();
        }

        [DataMember(Name = "dvmRepositoryReport")]
        public DvmRepositoryReportCollection DvmRepositoryReports { get; private set; }

        [DataMember(Name = "O3ERepositoryReport")]
        public O3ERepositoryReportCollection O3ERepositoryReports { get; private set; }

        [DataMember(Name = "O3EPhantomRepositoryReport")]
        public O3ERepositoryReportCollection O3EPhantomRepositoryReports { get; private set; }
    }
}
