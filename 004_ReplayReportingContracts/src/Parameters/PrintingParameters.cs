/*
 * Carries the page, font and output format choices for a printed report.
 */
namespace Replay.Reporting.Contracts.Parameters
{
    public class PrintingParameters
    {
        public PageOrientation PageOrientation { get; set; }
        public PaperKind PaperKind { get; set; }
        public ReportFormat ReportFormat { get; set; }
        public string Font { get; set; }

        /// <summary>
        /// Joins paper kind, orientation, font and format in that order, e.g. "A4, Landscape,
        /// Arial, Pdf"; a null font leaves an empty slot.
        /// </summary>
        public override string ToString()
        {
            return string.Join(", ", PaperKind, PageOrientation, Font, ReportFormat);
        }
    }
}
