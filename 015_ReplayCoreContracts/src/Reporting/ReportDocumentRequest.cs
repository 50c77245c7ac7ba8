/*
 * Report request that also names the output document format and adds it to the request description
 * as one tab-indented line.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Text;
using Replay.Core.Contracts.Reporting.Extensions;
using Replay.Reporting.Contracts;

namespace Replay.Core.Contracts.Reporting
{
    [DataContract(Name = "coreReportDocumentRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class ReportDocumentRequest : ReportDataRequest
    {
        [DataMember(Name = "documentFormat")]
        public ReportFormat DocumentFormat { get; set; }

        /// <inheritdoc />
        protected override StringBuilder AppendDescriptionDetails(StringBuilder description)
        {
            // Appended after the settings and time frame text built in ReportDataRequest, ending
            // with a newline like the other detail lines.
            return description.AppendTab().AppendFormat(CultureInfo.InvariantCulture, "Document format: {0}{1}", DocumentFormat, Environment.NewLine);
        }
    }
}
