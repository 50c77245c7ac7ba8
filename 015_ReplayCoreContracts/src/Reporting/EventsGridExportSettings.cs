using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.Reporting
{
    /// <summary>
    /// Settings for exporting events from the events grid
    /// </summary>
    public class EventsGridExportSettings: ReportSettings
    {
        /// <summary>
        /// The class has no DataContract attribute, so the search parameters are not part of a
        /// named wire contract here.
        /// </summary>
        public override ReportKind ReportKind => ReportKind.EventsGridExport;

        /// <summary>
        /// All parameters to feed to get events
        /// </summary>
        public BackgroundJobSearchParameters BackgroundJobSearchParameters { get; set; }
    }
}
