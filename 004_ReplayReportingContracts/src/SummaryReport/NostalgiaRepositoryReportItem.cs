/*
 * Timestamped repository usage entry. It reuses BaseReportItem's core and time fields and adds a
 * list of DVM repository items.
 */
namespace Replay.Reporting.Contracts.SummaryReport
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    public class NostalgiaRepositoryReportItem : BaseReportItem
    {
        [DataMember(Name = "utcTimeStamp")]
        public DateTime UtcTimestamp { get; set; }
        
        public IList<DvmRepositoryReportItem> RepositoryInfo { get; set; }
    }
}
