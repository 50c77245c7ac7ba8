using System;
using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Web;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Core.Contracts.Reporting.Configuring;
using Replay.Reporting.Contracts;
using Replay.Reporting.Contracts.SummaryReport;
using Replay.ServiceHost.Contracts.Hosting;
using WCFClientBase;

namespace Replay.Core.Contracts.Reporting
{
	[ServiceContract(Namespace = "http://vendor.example/management/api/2010/05")]
	[ManagementService("report/")]
	[Description("Interface implemented by core reports management service, which provides reporting functionality")]
	public interface IReportingManagement
	{
		/// <summary>
		/// Gets a report for this core
		/// </summary>
		/// <returns></returns>
		[WebInvoke(UriTemplate = "reportDocument", Method = "PUT")]
		[Description("Gets a report for this core")]
		[FaultContract(typeof(ServerError))]
		ReportDocument GetReportDocument(ReportDocumentRequest request);

		/// <summary>
		/// Gets a report for this core
		/// </summary>
		/// <returns></returns>
		[WebInvoke(UriTemplate = "selfReport", Method = "PUT")]
		[Description("Gets a report for this core")]
		[FaultContract(typeof(ServerError))]
		Report GetSelfReport(SelfReportRequest request);

		/// <summary>
		/// Gets a report for a particular set of cores
		/// </summary>
		/// <returns></returns>
		[WebInvoke(UriTemplate = "coreReport", Method = "PUT")]
		[Description("Gets a report for a particular set of cores")]
		[FaultContract(typeof(ServerError))]
		Report GetCoreReport(CoreReportRequest request);

		/// <summary>
		/// Gets a report for a particular agent
		/// </summary>
		/// <returns></returns>
		[WebInvoke(UriTemplate = "agentReport", Method = "PUT")]
		[Description("Gets a report for a particular agent")]
		[FaultContract(typeof(ServerError))]
		Report GetAgentReport(AgentReportRequest request);
    

		/// <summary>
		/// Gets a failure report for this core
		/// </summary>
		/// <returns></returns>
		[WebInvoke(UriTemplate = "selfFailureReport", Method = "PUT")]
		[Description("Gets a failure report for this core")]
		[FaultContract(typeof(ServerError))]
		Report GetSelfFailureReport(SelfReportRequest request);

		/// <summary>
		/// Gets a failure report for a particular set of cores
		/// </summary>
		/// <returns></returns>
		[WebInvoke(UriTemplate = "coreFailureReport", Method = "PUT")]
		[Description("Gets a failure report for a particular set of cores")]
		[FaultContract(typeof(ServerError))]
		Report GetCoreFailureReport(CoreReportRequest request);

		/// <summary>
		/// Gets a failure report for a particular agent
		/// </summary>
		/// <returns></returns>
		[WebInvoke(UriTemplate = "agentFailureReport", Method = "PUT")]
		[Description("Gets a failure report for a particular agent")]
		[FaultContract(typeof(ServerError))]
		Report GetAgentFailureReport(AgentReportRequest request);

		/// <summary>
		/// Gets a summary report for this core
		/// </summary>
		/// <returns></returns>
		[WebInvoke(UriTemplate = "summaryReport", Method = "PUT")]
		[Description("Gets a summary report for this core")]
		[FaultContract(typeof(ServerError))]
		SummaryCoresReport GetSummaryReport(SummaryReportRequest request);

		/// <summary>
		/// Gets a job summary report for this core
		/// </summary>
		/// <returns></returns>
		[WebInvoke(UriTemplate = "jobSummaryReport", Method = "PUT")]
		[Description("Gets a job summary report for this core")]
		[FaultContract(typeof(ServerError))]
		JobSummaryReportItem GetJobSummaryReport(SelfReportRequest request);

		/// <summary>
		/// Gets a report for particular repositories on this core
		/// </summary>
		/// <returns></returns>
		[WebInvoke(UriTemplate = "repositoryReport", Method = "PUT")]
		[Description("Gets a report for particular repositories on this core")]
		[FaultContract(typeof(ServerError))]
		RepositoryReport GetRepositoryReport(RepositoryReportRequest request);

		/// <summary>
		/// Gets identity (id-name pairs) of Cores having reporting data in database currently used by the Core
		/// </summary>
		/// <returns></returns>
		[WebGet(UriTemplate = "databaseCoreIdentities")]
		[Description("Gets identity (id-name pairs) of Cores having reporting data in database currently used by the Core")]
		[FaultContract(typeof(ServerError))]
		DatabaseCoresIdentityDictionary GetDatabaseCoreIdentities();

		/// <summary>
		/// Gets list of current availeble fonts
		/// </summary>
		/// <returns></returns>
		[WebGet(UriTemplate = "fontFamily")]
		[Description("Gets list of current availeble fonts")]
		[FaultContract(typeof(ServerError))]
		StringCollection GetFontFamily();

		/// <summary>
		/// Sets font for Reporting
		/// </summary>
		/// <returns></returns>
		[WebInvoke(UriTemplate = "ReportSettings", Method = "PUT")]
		[Description("Sets font for Reporting")]
		[FaultContract(typeof(ServerError))]
		void SetFont(StringCollection font);

		/// <summary>
		/// Reset custom font
		/// </summary>
		/// <returns></returns>
		[WebGet(UriTemplate = "resetFont")]
		[Description("Reset custom font")]
		[FaultContract(typeof(ServerError))]
		void ResetFontConfiguration();

		/// <summary>
		/// Gets current font
		/// </summary>
		/// <returns></returns>
		[WebGet(UriTemplate = "currentFont")]
		[Description("Gets current font")]
		[FaultContract(typeof(ServerError))]
		StringCollection GetCurrentFont();

		/// <summary>
		/// Gets reporting configuration
		/// </summary>
		/// <returns></returns>
		[WebGet(UriTemplate = "reportingConfiguration")]
		[Description("Gets reporting configuration")]
		[FaultContract(typeof(ServerError))]
		PageLayoutConfiguration GetPageLayoutConfiguration();

		/// <summary>
		/// Sets reporting configuration
		/// </summary>
		/// <returns></returns>
		[WebInvoke(UriTemplate = "reportingConfiguration", Method = "PUT")]
		[Description("Sets reporting configuration")]
		[FaultContract(typeof(ServerError))]
		void SetPageLayoutConfiguration(PageLayoutConfiguration pageLayoutConfiguration);

		/// <summary>
		/// Reset custom paper size and paper orientation
		/// </summary>
		/// <returns></returns>
		[WebGet(UriTemplate = "resetPageLayoutConfiguration")]
		[Description("Reset custom paper size and paper orientation")]
		[FaultContract(typeof(ServerError))]
		void ResetPageLayoutConfiguration();

		/// <summary>
		/// Starts creating a report. When done, an appropriate  event is generated and the report can be
		/// obtained through GetDoneReport() by report id.
		/// </summary>
		/// <param name="request">Parameters of the new report</param>
		/// <returns>Id of the new report</returns>
		[WebInvoke(UriTemplate = "startReportDocumentCreation", Method = "PUT")]
		[Description("Starts creating a report. When done, an appropriate event is generated and the report can be obtained through GetDoneReport() by report id.")]
		[FaultContract(typeof(ServerError))]
		Guid StartReportDocumentCreation(ReportDocumentRequest request);

		/// <summary>
		/// Gets a completed report document stored on the Core server
		/// </summary>
		/// <param name="reportId"></param>
		/// <returns></returns>
		[WebGet(UriTemplate = "doneReportDocument/{reportId}")]
		[Description("Gets a completed report document stored on the Core server")]
		[FaultContract(typeof(ServerError))]
		ReportDocument GetDoneReport(string reportId);

		/// <summary>
		/// Gets information about a completed report stored on the Core server
		/// </summary>
		/// <param name="reportId"></param>
		/// <returns></returns>
		[WebGet(UriTemplate = "doneReportInfo/{reportId}")]
		[Description("Gets information about a completed report stored on the Core server")]
		[FaultContract(typeof(ServerError))]
		ReportDocumentInfo GetDoneReportInfo(string reportId);

		/// <summary>
		/// Gets information about all completed reports stored on the Core server
		/// </summary>
		/// <returns></returns>
		[WebGet(UriTemplate = "doneReportsInfo")]
		[Description("Gets information about all completed reports stored on the Core server")]
		[FaultContract(typeof(ServerError))]
		ReportDocumentInfoCollection GetAllDoneReportsInfo();
	}
}
