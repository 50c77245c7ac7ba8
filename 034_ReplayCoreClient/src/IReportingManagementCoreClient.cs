/*
 * Declares the client contract for reporting: report documents, and self, core and agent reports
 * with failure variants. It also covers summary, job and repository reports, core identities, and
 * the font and page layout settings. StartReportDocumentCreation returns a Guid, and finished
 * results are read back through the GetDoneReport family using a string report id. As with the
 * replication client, each operation other than ResetConnection has a blocking form and a Task
 * form named with a Start prefix, and several reads add Cached forms that take a knownETag and
 * return a CachedResponse.
 */
using System;
using System.Threading.Tasks;

using Replay.Common.Contracts.CollectionDataContracts;

using Replay.Core.Contracts.Reporting;
using Replay.Core.Contracts.Reporting.Configuring;

using Replay.Core.Contracts.Repositories;

using Replay.Reporting.Contracts;
using Replay.Reporting.Contracts.SummaryReport;

using WCFClientBase;



namespace Replay.Core.Client
{
    public interface IReportingManagementCoreClient
    {
        void ResetConnection();

        ReportDocument GetReportDocument(
            ReportDocumentRequest request);

        Task<ReportDocument> StartGetReportDocument(
            ReportDocumentRequest request);

        /// <summary>
        /// Self, core and agent reports each have a normal and a Failure variant that share one
        /// request type and both return Report.
        /// </summary>
        Report GetSelfReport(SelfReportRequest request);

        Task<Report> StartGetSelfReport(SelfReportRequest request);

        Report GetCoreReport(CoreReportRequest request);

        Task<Report> StartGetCoreReport(CoreReportRequest request);

        Report GetAgentReport(AgentReportRequest request);

        Task<Report> StartGetAgentReport(AgentReportRequest request);

        Report GetSelfFailureReport(SelfReportRequest request);

        Task<Report> StartGetSelfFailureReport(SelfReportRequest request);

        Report GetCoreFailureReport(CoreReportRequest request);

        Task<Report> StartGetCoreFailureReport(CoreReportRequest request);

        Report GetAgentFailureReport(AgentReportRequest request);

        Task<Report> StartGetAgentFailureReport(AgentReportRequest request);

        SummaryCoresReport GetSummaryReport(SummaryReportRequest request);

        Task<SummaryCoresReport> StartGetSummaryReport(SummaryReportRequest request);

        /// <summary>
        /// Takes the same SelfReportRequest as GetSelfReport but returns a JobSummaryReportItem
        /// instead of a Report.
        /// </summary>
        JobSummaryReportItem GetJobSummaryReport(SelfReportRequest request);

        Task<JobSummaryReportItem> StartGetJobSummaryReport(SelfReportRequest request);

        RepositoryReport GetRepositoryReport(RepositoryReportRequest request);

        Task<RepositoryReport> StartGetRepositoryReport(RepositoryReportRequest request);

        DatabaseCoresIdentityDictionary GetDatabaseCoreIdentities();

        Task<DatabaseCoresIdentityDictionary> StartGetDatabaseCoreIdentities();

        CachedResponse<DatabaseCoresIdentityDictionary> CachedGetDatabaseCoreIdentities(
            string knownETag);

        Task<CachedResponse<DatabaseCoresIdentityDictionary>> StartCachedGetDatabaseCoreIdentities(
            string knownETag);

        /// <summary>
        /// Font and page-layout settings share one shape: Get, Cached Get, Set, and a Reset that
        /// takes no argument. Fonts travel as StringCollection in both directions.
        /// </summary>
        StringCollection GetFontFamily();

        Task<StringCollection> StartGetFontFamily();

        CachedResponse<StringCollection> CachedGetFontFamily(string knownETag);

        Task<CachedResponse<StringCollection>> StartCachedGetFontFamily(string knownETag);

        void SetFont(StringCollection font);

        Task StartSetFont(StringCollection font);

        void ResetFontConfiguration();

        Task StartResetFontConfiguration();

        StringCollection GetCurrentFont();

        Task<StringCollection> StartGetCurrentFont();

        CachedResponse<StringCollection> CachedGetCurrentFont(string knownETag);

        Task<CachedResponse<StringCollection>> StartCachedGetCurrentFont(string knownETag);

        PageLayoutConfiguration GetPageLayoutConfiguration();

        Task<PageLayoutConfiguration> StartGetPageLayoutConfiguration();

        CachedResponse<PageLayoutConfiguration> CachedGetPageLayoutConfiguration(string knownETag);

        Task<CachedResponse<PageLayoutConfiguration>> StartCachedGetPageLayoutConfiguration(string knownETag);

        void SetPageLayoutConfiguration(PageLayoutConfiguration pageLayoutConfiguration);

        Task StartSetPageLayoutConfiguration(PageLayoutConfiguration pageLayoutConfiguration);

        void ResetPageLayoutConfiguration();

        Task StartResetPageLayoutConfiguration();

        /// <summary>
        /// Returns a Guid, while GetDoneReport and GetDoneReportInfo take reportId as a string, so
        /// the caller converts the id to text. Its Task form is StartStartReportDocumentCreation
        /// because the Start prefix marks the asynchronous twin.
        /// </summary>
        Guid StartReportDocumentCreation(ReportDocumentRequest request);

        Task<Guid> StartStartReportDocumentCreation(ReportDocumentRequest request);

        ReportDocument GetDoneReport(string reportId);

        Task<ReportDocument> StartGetDoneReport(string reportId);

        CachedResponse<ReportDocument> CachedGetDoneReport(
            string reportId,
            string knownETag);

        Task<CachedResponse<ReportDocument>> StartCachedGetDoneReport(
            string reportId,
            string knownETag);

        ReportDocumentInfo GetDoneReportInfo(string reportId);

        Task<ReportDocumentInfo> StartGetDoneReportInfo(string reportId);

        CachedResponse<ReportDocumentInfo> CachedGetDoneReportInfo(
            string reportId,
            string knownETag);

        Task<CachedResponse<ReportDocumentInfo>> StartCachedGetDoneReportInfo(
            string reportId,
            string knownETag);

        /// <summary>
        /// Takes no argument and returns the collection form of what GetDoneReportInfo returns for
        /// a single report.
        /// </summary>
        ReportDocumentInfoCollection GetAllDoneReportsInfo();

        Task<ReportDocumentInfoCollection> StartGetAllDoneReportsInfo();

        CachedResponse<ReportDocumentInfoCollection> CachedGetAllDoneReportsInfo(
            string knownETag);

        Task<CachedResponse<ReportDocumentInfoCollection>> StartCachedGetAllDoneReportsInfo(
            string knownETag);
    };
}
