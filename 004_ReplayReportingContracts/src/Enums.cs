using System.ComponentModel.DataAnnotations;
using Replay.Reporting.Contracts.Resources;

namespace Replay.Reporting.Contracts
{
    /// <summary>
    /// Unit names sent as plain strings; the values, not the constant names, are what goes out, so
    /// Agents is sent as "machines" and DataBlocks as "blocks".
    /// </summary>
    public static class JobProgressUnitName
    {
        public const string Bytes = "bytes";
        public const string Percent = "percent";
        public const string Agents = "machines";
        public const string None = "none";
        public const string Snapshots = "snapshots";
        public const string DataBlocks = "blocks";
    }

    /// <summary>
    /// Status of the <see cref="IJob" /> that will be shown in the User Interface.
    /// </summary>
    public enum JobStatus
    {
        /// <summary>
        /// The current status of the job can't be determined
        /// </summary>
        [Display(Name = "JobStatus_Unknown", ResourceType = typeof (ReportingContractsEnumLocalization))]
        Unknown,

        /// <summary>
        /// The job is in the process of starting
        /// </summary>
        [Display(Name = "JobStatus_Starting", ResourceType = typeof (ReportingContractsEnumLocalization))]
        Starting,

        /// <summary>
        /// The job is running successfully
        /// </summary>
        [Display(Name = "JobStatus_Running", ResourceType = typeof (ReportingContractsEnumLocalization))]
        Running,

        /// <summary>
        /// The job is in the process of completing
        /// </summary>
        [Display(Name = "JobStatus_Completing", ResourceType = typeof (ReportingContractsEnumLocalization))]
        Completing,

        /// <summary>
        /// The job has finished successfully
        /// </summary>
        [Display(Name = "JobStatus_Succeeded", ResourceType = typeof (ReportingContractsEnumLocalization))]
        Succeeded,

        /// <summary>
        /// The job has finished with errors
        /// </summary>
        [Display(Name = "JobStatus_Failed", ResourceType = typeof (ReportingContractsEnumLocalization))]
        Failed,

        /// <summary>
        /// The job has been cancelled by the user
        /// </summary>
        [Display(Name = "JobStatus_Canceled", ResourceType = typeof (ReportingContractsEnumLocalization))]
        Canceled,

        /// <summary>
        /// The job is waiting for the user's intervention or an external event
        /// </summary>
        [Display(Name = "JobStatus_Waiting", ResourceType = typeof (ReportingContractsEnumLocalization))]
        Waiting,

        /// <summary>
        /// The job has been scheduled but not yet started
        /// </summary>
        [Display(Name = "JobStatus_Pending", ResourceType = typeof (ReportingContractsEnumLocalization))]
        Pending,

        /// <summary>
        /// The job has been enqueued but not yet started
        /// </summary>
        [Display(Name = "JobStatus_Enqueued", ResourceType = typeof (ReportingContractsEnumLocalization))]
        Queued,

        /// <summary>
        /// The job has been paused by the user
        /// </summary>
        [Display(Name = "JobStatus_Paused", ResourceType = typeof (ReportingContractsEnumLocalization))]
        Paused,
    }

    /// <summary>
    /// Paper kinds to be available to for printing
    /// </summary>
    public enum PaperKind
    {
        /// <summary>
        /// Each Display name is a key into the localization resource, so a missing resource entry
        /// breaks the display name, not the value.
        /// </summary>
        [Display(Name = "PaperKind_Letter", ResourceType = typeof (ReportingContractsEnumLocalization))]
        Letter,
        [Display(Name = "PaperKind_Tabloid", ResourceType = typeof (ReportingContractsEnumLocalization))]
        Tabloid,
        [Display(Name = "PaperKind_Ledger", ResourceType = typeof (ReportingContractsEnumLocalization))]
        Ledger,
        [Display(Name = "PaperKind_Legal", ResourceType = typeof (ReportingContractsEnumLocalization))]
        Legal,
        [Display(Name = "PaperKind_A3", ResourceType = typeof (ReportingContractsEnumLocalization))]
        A3,
        [Display(Name = "PaperKind_A4", ResourceType = typeof (ReportingContractsEnumLocalization))]
        A4,
        [Display(Name = "PaperKind_Executive", ResourceType = typeof (ReportingContractsEnumLocalization))]
        Executive,
        [Display(Name = "PaperKind_B4", ResourceType = typeof (ReportingContractsEnumLocalization))]
        B4,
    }

    /// <summary>
    /// Possible Page Orientations to be selected for printing.
    /// </summary>
    public enum PageOrientation
    {
        /// <summary>
        /// Page orientation is selected from the device that will print
        /// </summary>
        [Display(Name = "PageOrientation_Default", ResourceType = typeof (ReportingContractsEnumLocalization))]
        Default,
        /// <summary>
        /// Prints the document in portrait mode
        /// </summary>
        [Display(Name = "PageOrientation_Portrait", ResourceType = typeof (ReportingContractsEnumLocalization))]
        Portrait,
        /// <summary>
        /// Prints the document in landscape mode
        /// </summary>
        [Display(Name = "PageOrientation_Landscape", ResourceType = typeof (ReportingContractsEnumLocalization))]
        Landscape,
    }

    /// <summary>
    /// Formats a user may pick for a report. The member order sets the underlying numbers, so new
    /// values belong at the end.
    /// </summary>
    public enum ReportFormat
    {
        [Display(Name = "ReportFormat_Pdf", ResourceType = typeof (ReportingContractsEnumLocalization))]
        Pdf,
        [Display(Name = "ReportFormat_Html", ResourceType = typeof (ReportingContractsEnumLocalization))]
        Html,
        [Display(Name = "ReportFormat_Csv", ResourceType = typeof (ReportingContractsEnumLocalization))]
        Csv,
        [Display(Name = "ReportFormat_Xls", ResourceType = typeof (ReportingContractsEnumLocalization))]
        Xls,
        [Display(Name = "ReportFormat_Xlsx", ResourceType = typeof (ReportingContractsEnumLocalization))]
        Xlsx
    }

    /// <summary>
    /// Output file formats; unlike ReportFormat it adds Zip and has no display names. The shared
    /// members keep the same numbers as in ReportFormat, so keep the order the same if a cast
    /// between them is used.
    /// </summary>
    public enum ReportDocumentFormat
    {
        /// <summary>
        /// Pdf is 0 and so is the default for an unset field.
        /// </summary>
        Pdf,
        Html,
        Csv,
        Xls,
        Xlsx,
        Zip
    }
}
