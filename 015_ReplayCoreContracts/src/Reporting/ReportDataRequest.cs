/*
 * Request for report data over a time span. Its text form starts from the settings description
 * with the time frame appended, and subclasses then add lines through AppendDescriptionDetails.
 */
using System;
using System.Runtime.Serialization;
using System.Text;

namespace Replay.Core.Contracts.Reporting
{
    [DataContract(Name = "reportRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class ReportDataRequest
    {
        [DataMember(Name = "startTime")]
        public DateTime StartTime { get; set; }

        [DataMember(Name = "endTime")]
        public DateTime EndTime { get; set; }

        [DataMember(Name = "reportSettings")]
        public ReportSettings ReportSettings { get; set; }

        public override string ToString()
        {
            return ComposeDescription().ToString();
        }

        protected virtual StringBuilder AppendDescriptionDetails(StringBuilder description)
        {
            return description;
        }

        private StringBuilder ComposeDescription()
        {
            // ReportSettings must be set before ToString is called, because it is dereferenced
            // here.
            var description = new StringBuilder(ReportSettings.ToStringWithTimeframe(StartTime, EndTime));

            AppendDescriptionDetails(description);

            return description;
        }
    }
}
