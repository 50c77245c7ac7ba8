namespace Replay.Reporting.Contracts
{
    using System;
    using System.Runtime.Serialization;
    using Replay.Reporting.Contracts.SummaryReport;

    /// <summary>
    /// The known types let the serializer read these subclasses where BaseReportItem is declared;
    /// each new subclass sent this way must be listed here.
    /// </summary>
    [DataContract(Name = "baseReportItem", Namespace = ManagementNamespace.Namespace)]
    [KnownType(typeof(SummaryReportItem))]
    [KnownType(typeof(ReportItem))]
    public class BaseReportItem
    {
        /// <summary>
        /// Core Id
        /// </summary>
        [DataMember(Name = "coreId")]
        public Guid CoreId { get; set; }

        /// <summary>
        /// Core Display Name
        /// </summary>
        [DataMember(Name = "coreDisplayName")]
        public String CoreDisplayName { get; set; }

        /// <summary>
        /// Core hostname
        /// </summary>
        [DataMember(Name = "coreHostName")]
        public string CoreHostName { get; set; }

        /// <summary>
        /// Job start time
        /// </summary>
        [DataMember(Name = "startTime")]
        public DateTime StartTime { get; set; }

        /// <summary>
        /// Job end time
        /// </summary>
        [DataMember(Name = "endTime")]
        public DateTime EndTime { get; set; }

        /// <summary>
        /// Error message
        /// </summary>
        [DataMember(Name = "errorMessage")]
        public String ErrorMessage { get; set; }

        /// <summary>
        /// Error details
        /// </summary>
        [DataMember(Name = "errorDetails")]
        public string ErrorDetails { get; set; }
    }
}
