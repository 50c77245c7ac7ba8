/*
 * Common base for report requests, holding the start and end of the reporting period. The
 * KnownType list lets the serializer send any of the five listed request types where this base
 * type is declared.
 */
namespace Replay.Reporting.Contracts
{
    using System;
    using System.Runtime.Serialization;
    using Replay.Reporting.Contracts.SummaryReport;

    [DataContract(Name = "reportRequestBase",Namespace = ManagementNamespace.Namespace)]
    [KnownType(typeof(AgentReportRequest))]
    [KnownType(typeof(CoreReportRequest))]
    [KnownType(typeof(SelfReportRequest))]
    [KnownType(typeof(SummaryReportRequest))]
    [KnownType(typeof(RepositoryReportRequest))]
    public class ReportRequestBase
    {
        [DataMember(Name = "startTime")]
        public DateTime StartTime { get; set; }

        [DataMember(Name = "endTime")]
        public DateTime EndTime { get; set; }
    }
}
