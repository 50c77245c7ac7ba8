/*
 * Client-side proxy for the core reporting service: each public method forwards one
 * IReportingManagement operation and returns the service's answer without changing it. The
 * constructor fixes a base address ending in report/, and each operation binds its own relative
 * path onto it with a UriTemplate. For non-cached operations, the DoInMemoryCalls flag set at
 * construction picks the route on every call. The in-memory route names the contract and operation
 * as strings and passes the arguments as an ordered object list. The HTTP route sends a request
 * object as a PUT body, or issues a GET when there is no body. Cached variants always use HTTP and
 * hand a known ETag to the base call. Every call is wrapped in StartMark/EndMark on the current
 * WebPerformanceLogger; task-returning variants close the mark from a continuation on the returned
 * task.
 */
namespace Replay.Core.Client
{
    using System;
    using Replay.Core.Contracts.Reporting;
    using Replay.Profiling;
    using Replay.Reporting.Contracts;

    using System.Collections.Generic;
    using System.Threading.Tasks;

    using Replay.Common.Contracts.CollectionDataContracts;

    using Replay.Core.Contracts.Reporting.Configuring;
    using Replay.Reporting.Contracts.SummaryReport;

    using WCFClientBase;
    using System.Collections.Specialized;
    using StringCollection = Replay.Common.Contracts.CollectionDataContracts.StringCollection;
    /// <summary>
    /// Implements the client proxy of the core service <see cref="Replay.Core.Contracts.Reporting.IReportingManagement"/>.
    /// </summary>
    public class ReportingManagementCoreClient : ClientBase, IReportingManagementCoreClient
    {
		internal ReportingManagementCoreClient(IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest) : base(clientProxy, new Uri(uri, "report/"))
        {
            // Fixed for the lifetime of the instance. Each non-cached method reads it on every
            // call to choose between the in-process dispatcher and an HTTP request. The Cached
            // methods never consult it and always use HTTP.
            DoInMemoryCalls = doInMemoryCalls;
            // Kept as instance state alongside DoInMemoryCalls; no method in this class passes it
            // explicitly to any call.
            IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }
        
        public void ResetConnection()
        {
            // Passes the stored base address, which already ends in report/, back to the base
            // class's ResetConnection. The reset therefore targets the same endpoint this client
            // was built for, and callers never supply a URI.
            base.ResetConnection(base.Uri);
        }
            
        #region Document report

       /// <inheritdoc cref="IReportingManagementCoreClient.GetReportDocument(ReportDocumentRequest)" />
public ReportDocument GetReportDocument(ReportDocumentRequest request)
{
	UriTemplate template = new UriTemplate("reportDocument");
	// Stays empty because this path has no {placeholder}; BindByName still needs a collection to
	// bind against.
	NameValueCollection parameters = new NameValueCollection();
	
	// Ordered argument list read only by the in-memory route; it mirrors the single request
	// parameter of the contract's GetReportDocument. The HTTP route sends request as the body
	// instead. Both the template and this list are built before the branch, so whichever route
	// runs carries one object it does not use.
	List<object> _parameters = new List<object>();
	_parameters.Add(request);
	
	// Chooses the route for this call. Both branches use the same profiling label, so timings from
	// either route are recorded under one name.
	if (DoInMemoryCalls)
	{
		// Captured once into a local so that StartMark and EndMark go to the same logger instance
		// even if WebPerformanceLogger.Current changes while the call is running.
		var logger = WebPerformanceLogger.Current;
		// Only a WebPerformanceLoggerImplementation gets a new GUID string as its tag; any other
		// logger gets string.Empty and no GUID is created. The same tag variable is later passed
		// to EndMark, which links the closing mark to this opening one.
		string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
		// The label is the category "WCF" plus the fully qualified contract method name with "()".
		// The in-memory branch uses the same label, even though no WCF transport is involved
		// there.
		logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetReportDocument()");
		// The contract interface and the operation are identified only by these string literals.
		// The compiler does not check them, so they must be kept in step with the contract by
		// hand. Only the response type is a type argument; the request's type travels with the
		// object inside _parameters.
		ReportDocument response= base.ExecuteInMemoryServiceCall<ReportDocument>("Replay.Core.Contracts.Reporting.IReportingManagement", "GetReportDocument", _parameters);
		// Closes the mark with the same tag before the result is returned, so the measured span
		// covers only the dispatch itself.
		logger.EndMark(tag);
		return response;
	}
	else
	{
		var logger = WebPerformanceLogger.Current;
		string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
		logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetReportDocument()");
		// Calls that carry a request object send it as a PUT body. Calls without a body use GET,
		// as does GetDoneReport, whose id travels in the URL. Here the first type argument is the
		// response type and the second is the body type.
		ReportDocument response = base.ExecuteServiceCall<ReportDocument, ReportDocumentRequest>(template.BindByName(base.Uri,parameters), request, "PUT");
		logger.EndMark(tag);
		return response;
	}
}

		/// <inheritdoc cref="IReportingManagementCoreClient.StartGetReportDocument(ReportDocumentRequest)" />
        public Task<ReportDocument> StartGetReportDocument(ReportDocumentRequest request)
        {
            // Task-returning twin of GetReportDocument: same path, same route choice, same label.
            // Only the way completion is reported differs.
            UriTemplate template = new UriTemplate("reportDocument");
            NameValueCollection parameters = new NameValueCollection();
            
            List<object> _parameters = new List<object>();
            _parameters.Add(request);
            
            if (DoInMemoryCalls)
            {
            	var logger = WebPerformanceLogger.Current;
				string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				// StartMark fires before the base call creates its task, so the measured span
				// includes any work done synchronously before that task is returned.
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetReportDocument()");
				Task<ReportDocument> task = base.StartExecuteInMemoryServiceCall<ReportDocument>("Replay.Core.Contracts.Reporting.IReportingManagement", "GetReportDocument", _parameters);
				// ContinueWith with default options runs EndMark once the task finishes in any
				// state, including faulted or cancelled. The continuation's own task is discarded
				// and the original task is returned. A caller awaiting the returned task may
				// therefore resume before EndMark has run.
				task.ContinueWith(t => { logger.EndMark(tag); });
				return task;
			}
			else
			{
				var logger = WebPerformanceLogger.Current;
				string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetReportDocument()");
				// The URI is bound on the calling thread before the base call starts. The exchange
				// is then represented by the task the base call returns, which is handed back
				// unchanged.
				Task<ReportDocument> task = base.StartExecuteServiceCall<ReportDocument, ReportDocumentRequest>(template.BindByName(base.Uri, parameters), request, "PUT");
				task.ContinueWith(t => { logger.EndMark(tag); });
				return task;
			}
        }
        #endregion
        #region Report Self report

       /// <inheritdoc cref="IReportingManagementCoreClient.GetSelfReport(SelfReportRequest)" />
public Report GetSelfReport(SelfReportRequest request)
{
	UriTemplate template = new UriTemplate("selfReport");
	NameValueCollection parameters = new NameValueCollection();
	
	List<object> _parameters = new List<object>();
	// Single-element list mirroring the one request parameter of the contract's GetSelfReport;
	// only the in-memory branch reads it.
	_parameters.Add(request);
	
	if (DoInMemoryCalls)
	{
		var logger = WebPerformanceLogger.Current;
		string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
		logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetSelfReport()");
		// "GetSelfReport" selects the in-memory target. Six operations return Report, so a wrong
		// literal here would still produce a Report and compile without complaint.
		Report response= base.ExecuteInMemoryServiceCall<Report>("Replay.Core.Contracts.Reporting.IReportingManagement", "GetSelfReport", _parameters);
		logger.EndMark(tag);
		return response;
	}
	else
	{
		var logger = WebPerformanceLogger.Current;
		string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
		logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetSelfReport()");
		// SelfReportRequest is the body type. The same request type is also accepted by
		// GetSelfFailureReport and GetJobSummaryReport, which differ only in path, label and, for
		// the job summary, the response type.
		Report response = base.ExecuteServiceCall<Report, SelfReportRequest>(template.BindByName(base.Uri,parameters), request, "PUT");
		logger.EndMark(tag);
		return response;
	}
}

		/// <inheritdoc cref="IReportingManagementCoreClient.StartGetSelfReport(SelfReportRequest)" />
        public Task<Report> StartGetSelfReport(SelfReportRequest request)
        {
            // Task-returning twin of GetSelfReport. It uses the same selfReport path and PUT body;
            // the mark closes from a continuation instead of before returning.
            UriTemplate template = new UriTemplate("selfReport");
            NameValueCollection parameters = new NameValueCollection();
            
            List<object> _parameters = new List<object>();
            _parameters.Add(request);
            
            if (DoInMemoryCalls)
            {
            	var logger = WebPerformanceLogger.Current;
				string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetSelfReport()");
				// Same contract and operation literals as the synchronous version. The in-memory
				// route returns a Task<Report> that completes when the dispatched operation does.
				Task<Report> task = base.StartExecuteInMemoryServiceCall<Report>("Replay.Core.Contracts.Reporting.IReportingManagement", "GetSelfReport", _parameters);
				task.ContinueWith(t => { logger.EndMark(tag); });
				return task;
			}
			else
			{
				var logger = WebPerformanceLogger.Current;
				string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetSelfReport()");
				// The returned Task<Report> is the base call's own task; the EndMark continuation
				// hangs off it but is not what the caller receives.
				Task<Report> task = base.StartExecuteServiceCall<Report, SelfReportRequest>(template.BindByName(base.Uri, parameters), request, "PUT");
				task.ContinueWith(t => { logger.EndMark(tag); });
				return task;
			}
        }
        #endregion
        #region Report Core report

       /// <inheritdoc cref="IReportingManagementCoreClient.GetCoreReport(CoreReportRequest)" />
public Report GetCoreReport(CoreReportRequest request)
{
	// Sends a CoreReportRequest to coreReport. The same request type feeds GetCoreFailureReport,
	// which differs only in its path (coreFailureReport) and in its label and operation literals.
	UriTemplate template = new UriTemplate("coreReport");
	NameValueCollection parameters = new NameValueCollection();
	
	List<object> _parameters = new List<object>();
	// One request object, placed where the contract's only parameter sits.
	_parameters.Add(request);
	
	if (DoInMemoryCalls)
	{
		var logger = WebPerformanceLogger.Current;
		string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
		logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetCoreReport()");
		// The in-memory target is chosen solely by the "GetCoreReport" literal; the
		// CoreReportRequest instance goes in as the single list element.
		Report response= base.ExecuteInMemoryServiceCall<Report>("Replay.Core.Contracts.Reporting.IReportingManagement", "GetCoreReport", _parameters);
		logger.EndMark(tag);
		return response;
	}
	else
	{
		var logger = WebPerformanceLogger.Current;
		string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
		logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetCoreReport()");
		// PUT to coreReport with the request serialized as the body; the Report result is returned
		// without further processing.
		Report response = base.ExecuteServiceCall<Report, CoreReportRequest>(template.BindByName(base.Uri,parameters), request, "PUT");
		logger.EndMark(tag);
		return response;
	}
}

		/// <inheritdoc cref="IReportingManagementCoreClient.StartGetCoreReport(CoreReportRequest)" />
        public Task<Report> StartGetCoreReport(CoreReportRequest request)
        {
            // Task-returning twin of GetCoreReport, with the same endpoint and label.
            UriTemplate template = new UriTemplate("coreReport");
            NameValueCollection parameters = new NameValueCollection();
            
            List<object> _parameters = new List<object>();
            _parameters.Add(request);
            
            if (DoInMemoryCalls)
            {
            	var logger = WebPerformanceLogger.Current;
				string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetCoreReport()");
				// The in-memory task is returned as-is; EndMark for the GetCoreReport label runs
				// when it settles.
				Task<Report> task = base.StartExecuteInMemoryServiceCall<Report>("Replay.Core.Contracts.Reporting.IReportingManagement", "GetCoreReport", _parameters);
				task.ContinueWith(t => { logger.EndMark(tag); });
				return task;
			}
			else
			{
				var logger = WebPerformanceLogger.Current;
				string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetCoreReport()");
				// HTTP route: the bound coreReport URI, the request body and "PUT", with the task
				// handed straight back.
				Task<Report> task = base.StartExecuteServiceCall<Report, CoreReportRequest>(template.BindByName(base.Uri, parameters), request, "PUT");
				task.ContinueWith(t => { logger.EndMark(tag); });
				return task;
			}
        }
        #endregion
        #region Report Agent report

       /// <inheritdoc cref="IReportingManagementCoreClient.GetAgentReport(AgentReportRequest)" />
public Report GetAgentReport(AgentReportRequest request)
{
	// Sends an AgentReportRequest to agentReport. The same request type is used by
	// GetAgentFailureReport at agentFailureReport.
	UriTemplate template = new UriTemplate("agentReport");
	NameValueCollection parameters = new NameValueCollection();
	
	List<object> _parameters = new List<object>();
	_parameters.Add(request);
	
	if (DoInMemoryCalls)
	{
		var logger = WebPerformanceLogger.Current;
		string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
		logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetAgentReport()");
		// In-memory dispatch of "GetAgentReport" with the request as the only argument.
		Report response= base.ExecuteInMemoryServiceCall<Report>("Replay.Core.Contracts.Reporting.IReportingManagement", "GetAgentReport", _parameters);
		logger.EndMark(tag);
		return response;
	}
	else
	{
		var logger = WebPerformanceLogger.Current;
		string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
		logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetAgentReport()");
		// AgentReportRequest is the body type of this PUT, and Report is the response type.
		Report response = base.ExecuteServiceCall<Report, AgentReportRequest>(template.BindByName(base.Uri,parameters), request, "PUT");
		logger.EndMark(tag);
		return response;
	}
}

		/// <inheritdoc cref="IReportingManagementCoreClient.StartGetAgentReport(AgentReportRequest)" />
        public Task<Report> StartGetAgentReport(AgentReportRequest request)
        {
            // Task-returning twin of GetAgentReport, with the same agentReport path and label.
            UriTemplate template = new UriTemplate("agentReport");
            NameValueCollection parameters = new NameValueCollection();
            
            List<object> _parameters = new List<object>();
            _parameters.Add(request);
            
            if (DoInMemoryCalls)
            {
            	var logger = WebPerformanceLogger.Current;
				string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetAgentReport()");
				Task<Report> task = base.StartExecuteInMemoryServiceCall<Report>("Replay.Core.Contracts.Reporting.IReportingManagement", "GetAgentReport", _parameters);
				// The continuation only closes the mark. It does not observe the task's result or
				// exception, so any failure still surfaces to whoever awaits the returned task.
				task.ContinueWith(t => { logger.EndMark(tag); });
				return task;
			}
			else
			{
				var logger = WebPerformanceLogger.Current;
				string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetAgentReport()");
				// HTTP route for the agent report; the URI is bound before the task exists.
				Task<Report> task = base.StartExecuteServiceCall<Report, AgentReportRequest>(template.BindByName(base.Uri, parameters), request, "PUT");
				task.ContinueWith(t => { logger.EndMark(tag); });
				return task;
			}
        }
        #endregion
        #region Report Self failure report

       /// <inheritdoc cref="IReportingManagementCoreClient.GetSelfFailureReport(SelfReportRequest)" />
public Report GetSelfFailureReport(SelfReportRequest request)
{
	// Failure-report variant of the self report: same SelfReportRequest type, different path
	// (selfFailureReport) and a separate label, so its timings are recorded apart from
	// GetSelfReport's.
	UriTemplate template = new UriTemplate("selfFailureReport");
	NameValueCollection parameters = new NameValueCollection();
	
	List<object> _parameters = new List<object>();
	_parameters.Add(request);
	
	if (DoInMemoryCalls)
	{
		var logger = WebPerformanceLogger.Current;
		string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
		logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetSelfFailureReport()");
		// "GetSelfFailureReport" must match the contract operation name; sharing the request type
		// with GetSelfReport means a mix-up between the two literals would still compile.
		Report response= base.ExecuteInMemoryServiceCall<Report>("Replay.Core.Contracts.Reporting.IReportingManagement", "GetSelfFailureReport", _parameters);
		logger.EndMark(tag);
		return response;
	}
	else
	{
		var logger = WebPerformanceLogger.Current;
		string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
		logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetSelfFailureReport()");
		// PUT to selfFailureReport with the same request shape GetSelfReport uses.
		Report response = base.ExecuteServiceCall<Report, SelfReportRequest>(template.BindByName(base.Uri,parameters), request, "PUT");
		logger.EndMark(tag);
		return response;
	}
}

		/// <inheritdoc cref="IReportingManagementCoreClient.StartGetSelfFailureReport(SelfReportRequest)" />
        public Task<Report> StartGetSelfFailureReport(SelfReportRequest request)
        {
            // Task-returning twin of GetSelfFailureReport.
            UriTemplate template = new UriTemplate("selfFailureReport");
            NameValueCollection parameters = new NameValueCollection();
            
            List<object> _parameters = new List<object>();
            _parameters.Add(request);
            
            if (DoInMemoryCalls)
            {
            	var logger = WebPerformanceLogger.Current;
				string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetSelfFailureReport()");
				// In-memory task for the self failure report; EndMark is attached as a
				// continuation.
				Task<Report> task = base.StartExecuteInMemoryServiceCall<Report>("Replay.Core.Contracts.Reporting.IReportingManagement", "GetSelfFailureReport", _parameters);
				task.ContinueWith(t => { logger.EndMark(tag); });
				return task;
			}
			else
			{
				var logger = WebPerformanceLogger.Current;
				string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetSelfFailureReport()");
				// HTTP task for selfFailureReport, returned without wrapping.
				Task<Report> task = base.StartExecuteServiceCall<Report, SelfReportRequest>(template.BindByName(base.Uri, parameters), request, "PUT");
				task.ContinueWith(t => { logger.EndMark(tag); });
				return task;
			}
        }
        #endregion
        #region Report Core failure report

       /// <inheritdoc cref="IReportingManagementCoreClient.GetCoreFailureReport(CoreReportRequest)" />
public Report GetCoreFailureReport(CoreReportRequest request)
{
	// Failure-report variant of the core report: it reuses CoreReportRequest and sends it to
	// coreFailureReport.
	UriTemplate template = new UriTemplate("coreFailureReport");
	NameValueCollection parameters = new NameValueCollection();
	
	List<object> _parameters = new List<object>();
	_parameters.Add(request);
	
	if (DoInMemoryCalls)
	{
		var logger = WebPerformanceLogger.Current;
		string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
		logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetCoreFailureReport()");
		// In-memory dispatch keyed on "GetCoreFailureReport".
		Report response= base.ExecuteInMemoryServiceCall<Report>("Replay.Core.Contracts.Reporting.IReportingManagement", "GetCoreFailureReport", _parameters);
		logger.EndMark(tag);
		return response;
	}
	else
	{
		var logger = WebPerformanceLogger.Current;
		string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
		logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetCoreFailureReport()");
		// PUT with the CoreReportRequest body to the coreFailureReport path.
		Report response = base.ExecuteServiceCall<Report, CoreReportRequest>(template.BindByName(base.Uri,parameters), request, "PUT");
		logger.EndMark(tag);
		return response;
	}
}

		/// <inheritdoc cref="IReportingManagementCoreClient.StartGetCoreFailureReport(CoreReportRequest)" />
        public Task<Report> StartGetCoreFailureReport(CoreReportRequest request)
        {
            // Task-returning twin of GetCoreFailureReport.
            UriTemplate template = new UriTemplate("coreFailureReport");
            NameValueCollection parameters = new NameValueCollection();
            
            List<object> _parameters = new List<object>();
            _parameters.Add(request);
            
            if (DoInMemoryCalls)
            {
            	var logger = WebPerformanceLogger.Current;
				string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetCoreFailureReport()");
				// In-memory task for the core failure report, with the mark closed when it
				// settles.
				Task<Report> task = base.StartExecuteInMemoryServiceCall<Report>("Replay.Core.Contracts.Reporting.IReportingManagement", "GetCoreFailureReport", _parameters);
				task.ContinueWith(t => { logger.EndMark(tag); });
				return task;
			}
			else
			{
				var logger = WebPerformanceLogger.Current;
				string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetCoreFailureReport()");
				// HTTP task for coreFailureReport.
				Task<Report> task = base.StartExecuteServiceCall<Report, CoreReportRequest>(template.BindByName(base.Uri, parameters), request, "PUT");
				task.ContinueWith(t => { logger.EndMark(tag); });
				return task;
			}
        }
        #endregion
        #region Report Agent failure report

       /// <inheritdoc cref="IReportingManagementCoreClient.GetAgentFailureReport(AgentReportRequest)" />
public Report GetAgentFailureReport(AgentReportRequest request)
{
	// Failure-report variant of the agent report: AgentReportRequest sent to agentFailureReport.
	UriTemplate template = new UriTemplate("agentFailureReport");
	NameValueCollection parameters = new NameValueCollection();
	
	List<object> _parameters = new List<object>();
	_parameters.Add(request);
	
	if (DoInMemoryCalls)
	{
		var logger = WebPerformanceLogger.Current;
		string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
		logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetAgentFailureReport()");
		// In-memory dispatch keyed on "GetAgentFailureReport".
		Report response= base.ExecuteInMemoryServiceCall<Report>("Replay.Core.Contracts.Reporting.IReportingManagement", "GetAgentFailureReport", _parameters);
		logger.EndMark(tag);
		return response;
	}
	else
	{
		var logger = WebPerformanceLogger.Current;
		string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
		logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetAgentFailureReport()");
		// PUT with the AgentReportRequest body; the Report result is returned directly.
		Report response = base.ExecuteServiceCall<Report, AgentReportRequest>(template.BindByName(base.Uri,parameters), request, "PUT");
		logger.EndMark(tag);
		return response;
	}
}

		/// <inheritdoc cref="IReportingManagementCoreClient.StartGetAgentFailureReport(AgentReportRequest)" />
        public Task<Report> StartGetAgentFailureReport(AgentReportRequest request)
        {
            // Task-returning twin of GetAgentFailureReport.
            UriTemplate template = new UriTemplate("agentFailureReport");
            NameValueCollection parameters = new NameValueCollection();
            
            List<object> _parameters = new List<object>();
            _parameters.Add(request);
            
            if (DoInMemoryCalls)
            {
            	var logger = WebPerformanceLogger.Current;
				string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetAgentFailureReport()");
				// In-memory task for the agent failure report.
				Task<Report> task = base.StartExecuteInMemoryServiceCall<Report>("Replay.Core.Contracts.Reporting.IReportingManagement", "GetAgentFailureReport", _parameters);
				task.ContinueWith(t => { logger.EndMark(tag); });
				return task;
			}
			else
			{
				var logger = WebPerformanceLogger.Current;
				string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetAgentFailureReport()");
				// HTTP task for agentFailureReport.
				Task<Report> task = base.StartExecuteServiceCall<Report, AgentReportRequest>(template.BindByName(base.Uri, parameters), request, "PUT");
				task.ContinueWith(t => { logger.EndMark(tag); });
				return task;
			}
        }
        #endregion
        
        #region Summary report

       /// <inheritdoc cref="IReportingManagementCoreClient.GetSummaryReport(SummaryReportRequest)" />
public SummaryCoresReport GetSummaryReport(SummaryReportRequest request)
{
	// Sends a SummaryReportRequest to summaryReport and returns a SummaryCoresReport rather than a
	// Report. It is the only operation here with this request and response pair.
	UriTemplate template = new UriTemplate("summaryReport");
	NameValueCollection parameters = new NameValueCollection();
	
	List<object> _parameters = new List<object>();
	_parameters.Add(request);
	
	if (DoInMemoryCalls)
	{
		var logger = WebPerformanceLogger.Current;
		string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
		logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetSummaryReport()");
		// The response type argument SummaryCoresReport must match what the contract's
		// GetSummaryReport returns for the in-memory result to be typed correctly.
		SummaryCoresReport response= base.ExecuteInMemoryServiceCall<SummaryCoresReport>("Replay.Core.Contracts.Reporting.IReportingManagement", "GetSummaryReport", _parameters);
		logger.EndMark(tag);
		return response;
	}
	else
	{
		var logger = WebPerformanceLogger.Current;
		string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
		logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetSummaryReport()");
		// PUT with SummaryReportRequest as the body type and SummaryCoresReport as the response
		// type.
		SummaryCoresReport response = base.ExecuteServiceCall<SummaryCoresReport, SummaryReportRequest>(template.BindByName(base.Uri,parameters), request, "PUT");
		logger.EndMark(tag);
		return response;
	}
}

		/// <inheritdoc cref="IReportingManagementCoreClient.StartGetSummaryReport(SummaryReportRequest)" />
        public Task<SummaryCoresReport> StartGetSummaryReport(SummaryReportRequest request)
        {
            // Task-returning twin of GetSummaryReport.
            UriTemplate template = new UriTemplate("summaryReport");
            NameValueCollection parameters = new NameValueCollection();
            
            List<object> _parameters = new List<object>();
            _parameters.Add(request);
            
            if (DoInMemoryCalls)
            {
            	var logger = WebPerformanceLogger.Current;
				string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetSummaryReport()");
				// In-memory task typed as Task<SummaryCoresReport>.
				Task<SummaryCoresReport> task = base.StartExecuteInMemoryServiceCall<SummaryCoresReport>("Replay.Core.Contracts.Reporting.IReportingManagement", "GetSummaryReport", _parameters);
				task.ContinueWith(t => { logger.EndMark(tag); });
				return task;
			}
			else
			{
				var logger = WebPerformanceLogger.Current;
				string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetSummaryReport()");
				// HTTP task for summaryReport, returned unchanged.
				Task<SummaryCoresReport> task = base.StartExecuteServiceCall<SummaryCoresReport, SummaryReportRequest>(template.BindByName(base.Uri, parameters), request, "PUT");
				task.ContinueWith(t => { logger.EndMark(tag); });
				return task;
			}
        }
        #endregion
        #region Job summary report

       /// <inheritdoc cref="IReportingManagementCoreClient.GetJobSummaryReport(SelfReportRequest)" />
public JobSummaryReportItem GetJobSummaryReport(SelfReportRequest request)
{
	// Takes a SelfReportRequest, the same type as GetSelfReport, but targets jobSummaryReport and
	// returns a JobSummaryReportItem instead of a Report.
	UriTemplate template = new UriTemplate("jobSummaryReport");
	NameValueCollection parameters = new NameValueCollection();
	
	List<object> _parameters = new List<object>();
	_parameters.Add(request);
	
	if (DoInMemoryCalls)
	{
		var logger = WebPerformanceLogger.Current;
		string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
		logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetJobSummaryReport()");
		// In-memory dispatch keyed on "GetJobSummaryReport", typed to JobSummaryReportItem.
		JobSummaryReportItem response= base.ExecuteInMemoryServiceCall<JobSummaryReportItem>("Replay.Core.Contracts.Reporting.IReportingManagement", "GetJobSummaryReport", _parameters);
		logger.EndMark(tag);
		return response;
	}
	else
	{
		var logger = WebPerformanceLogger.Current;
		string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
		logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetJobSummaryReport()");
		// PUT with SelfReportRequest as the body; the generic arguments pair a response type of
		// JobSummaryReportItem with that request type.
		JobSummaryReportItem response = base.ExecuteServiceCall<JobSummaryReportItem, SelfReportRequest>(template.BindByName(base.Uri,parameters), request, "PUT");
		logger.EndMark(tag);
		return response;
	}
}

		/// <inheritdoc cref="IReportingManagementCoreClient.StartGetJobSummaryReport(SelfReportRequest)" />
        public Task<JobSummaryReportItem> StartGetJobSummaryReport(SelfReportRequest request)
        {
            // Task-returning twin of GetJobSummaryReport.
            UriTemplate template = new UriTemplate("jobSummaryReport");
            NameValueCollection parameters = new NameValueCollection();
            
            List<object> _parameters = new List<object>();
            _parameters.Add(request);
            
            if (DoInMemoryCalls)
            {
            	var logger = WebPerformanceLogger.Current;
				string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetJobSummaryReport()");
				// In-memory task for the job summary.
				Task<JobSummaryReportItem> task = base.StartExecuteInMemoryServiceCall<JobSummaryReportItem>("Replay.Core.Contracts.Reporting.IReportingManagement", "GetJobSummaryReport", _parameters);
				task.ContinueWith(t => { logger.EndMark(tag); });
				return task;
			}
			else
			{
				var logger = WebPerformanceLogger.Current;
				string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetJobSummaryReport()");
				// HTTP task for jobSummaryReport.
				Task<JobSummaryReportItem> task = base.StartExecuteServiceCall<JobSummaryReportItem, SelfReportRequest>(template.BindByName(base.Uri, parameters), request, "PUT");
				task.ContinueWith(t => { logger.EndMark(tag); });
				return task;
			}
        }
        #endregion
        #region Repository report

       /// <inheritdoc cref="IReportingManagementCoreClient.GetRepositoryReport(RepositoryReportRequest)" />
public RepositoryReport GetRepositoryReport(RepositoryReportRequest request)
{
	// Sends a RepositoryReportRequest to repositoryReport and returns a RepositoryReport.
	UriTemplate template = new UriTemplate("repositoryReport");
	NameValueCollection parameters = new NameValueCollection();
	
	List<object> _parameters = new List<object>();
	_parameters.Add(request);
	
	if (DoInMemoryCalls)
	{
		var logger = WebPerformanceLogger.Current;
		string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
		logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetRepositoryReport()");
		// In-memory dispatch keyed on "GetRepositoryReport".
		RepositoryReport response= base.ExecuteInMemoryServiceCall<RepositoryReport>("Replay.Core.Contracts.Reporting.IReportingManagement", "GetRepositoryReport", _parameters);
		logger.EndMark(tag);
		return response;
	}
	else
	{
		var logger = WebPerformanceLogger.Current;
		string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
		logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetRepositoryReport()");
		// PUT with the repository request as body; RepositoryReport is the response type.
		RepositoryReport response = base.ExecuteServiceCall<RepositoryReport, RepositoryReportRequest>(template.BindByName(base.Uri,parameters), request, "PUT");
		logger.EndMark(tag);
		return response;
	}
}

		/// <inheritdoc cref="IReportingManagementCoreClient.StartGetRepositoryReport(RepositoryReportRequest)" />
        public Task<RepositoryReport> StartGetRepositoryReport(RepositoryReportRequest request)
        {
            // Task-returning twin of GetRepositoryReport.
            UriTemplate template = new UriTemplate("repositoryReport");
            NameValueCollection parameters = new NameValueCollection();
            
            List<object> _parameters = new List<object>();
            _parameters.Add(request);
            
            if (DoInMemoryCalls)
            {
            	var logger = WebPerformanceLogger.Current;
				string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetRepositoryReport()");
				// In-memory task typed as Task<RepositoryReport>.
				Task<RepositoryReport> task = base.StartExecuteInMemoryServiceCall<RepositoryReport>("Replay.Core.Contracts.Reporting.IReportingManagement", "GetRepositoryReport", _parameters);
				task.ContinueWith(t => { logger.EndMark(tag); });
				return task;
			}
			else
			{
				var logger = WebPerformanceLogger.Current;
				string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetRepositoryReport()");
				// HTTP task for repositoryReport.
				Task<RepositoryReport> task = base.StartExecuteServiceCall<RepositoryReport, RepositoryReportRequest>(template.BindByName(base.Uri, parameters), request, "PUT");
				task.ContinueWith(t => { logger.EndMark(tag); });
				return task;
			}
        }
        #endregion
        
        #region DatabaseCoresIdentityDictionary

       /// <inheritdoc cref="IReportingManagementCoreClient.GetDatabaseCoreIdentities()" />
public DatabaseCoresIdentityDictionary GetDatabaseCoreIdentities()
{
	// No arguments: the template has no placeholders and the argument list stays empty. The
	// in-memory call therefore receives an empty list, and the HTTP call is a body-less GET to
	// databaseCoreIdentities.
	UriTemplate template = new UriTemplate("databaseCoreIdentities");
	NameValueCollection parameters = new NameValueCollection();
	
	List<object> _parameters = new List<object>();
	
	if (DoInMemoryCalls)
	{
		var logger = WebPerformanceLogger.Current;
		string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
		logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetDatabaseCoreIdentities()");
		// An empty _parameters list matches a contract operation with no parameters.
		DatabaseCoresIdentityDictionary response= base.ExecuteInMemoryServiceCall<DatabaseCoresIdentityDictionary>("Replay.Core.Contracts.Reporting.IReportingManagement", "GetDatabaseCoreIdentities", _parameters);
		logger.EndMark(tag);
		return response;
	}
	else
	{
		var logger = WebPerformanceLogger.Current;
		string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
		logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetDatabaseCoreIdentities()");
		// This overload takes only the response type and the method string; there is no body,
		// unlike the PUT-based report calls.
		DatabaseCoresIdentityDictionary response = base.ExecuteServiceCall<DatabaseCoresIdentityDictionary>(template.BindByName(base.Uri,parameters), "GET");
		logger.EndMark(tag);
		return response;
	}
}

		/// <inheritdoc cref="IReportingManagementCoreClient.StartGetDatabaseCoreIdentities()" />
        public Task<DatabaseCoresIdentityDictionary> StartGetDatabaseCoreIdentities()
        {
            // Task-returning twin of GetDatabaseCoreIdentities: empty argument list, GET, same
            // label.
            UriTemplate template = new UriTemplate("databaseCoreIdentities");
            NameValueCollection parameters = new NameValueCollection();
            
            List<object> _parameters = new List<object>();
            
            if (DoInMemoryCalls)
            {
            	var logger = WebPerformanceLogger.Current;
				string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetDatabaseCoreIdentities()");
				// In-memory task typed as Task<DatabaseCoresIdentityDictionary>.
				Task<DatabaseCoresIdentityDictionary> task = base.StartExecuteInMemoryServiceCall<DatabaseCoresIdentityDictionary>("Replay.Core.Contracts.Reporting.IReportingManagement", "GetDatabaseCoreIdentities", _parameters);
				task.ContinueWith(t => { logger.EndMark(tag); });
				return task;
			}
			else
			{
				var logger = WebPerformanceLogger.Current;
				string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetDatabaseCoreIdentities()");
				// HTTP GET task, returned unchanged.
				Task<DatabaseCoresIdentityDictionary> task = base.StartExecuteServiceCall<DatabaseCoresIdentityDictionary>(template.BindByName(base.Uri, parameters), "GET");
				task.ContinueWith(t => { logger.EndMark(tag); });
				return task;
			}
        }

       /// <inheritdoc cref="IReportingManagementCoreClient.CachedGetDatabaseCoreIdentities(string)" />
public CachedResponse<DatabaseCoresIdentityDictionary>CachedGetDatabaseCoreIdentities(string knownETag)
{
	// Unlike GetDatabaseCoreIdentities, there is no DoInMemoryCalls check here, so this call
	// always goes over HTTP, even on a client constructed for in-memory calls.
	UriTemplate template = new UriTemplate("databaseCoreIdentities");
	NameValueCollection parameters = new NameValueCollection();
	
	List<object> _parameters = new List<object>();
	
	var logger = WebPerformanceLogger.Current;
	string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
	// Uses the same label as the uncached GetDatabaseCoreIdentities, so cached and uncached
	// timings are recorded under one name.
	logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetDatabaseCoreIdentities()");
	// knownETag goes to the three-argument ExecuteServiceCall overload, which returns a
	// CachedResponse wrapper rather than the bare dictionary. This method does not inspect the
	// string, so whatever the caller supplies, null included, is passed through.
	CachedResponse<DatabaseCoresIdentityDictionary> response = base.ExecuteServiceCall<DatabaseCoresIdentityDictionary>(template.BindByName(base.Uri,parameters), "GET", knownETag);
	logger.EndMark(tag);
	return response;
}

		/// <inheritdoc cref="IReportingManagementCoreClient.StartCachedGetDatabaseCoreIdentities(string)" />
        public Task<CachedResponse<DatabaseCoresIdentityDictionary>> StartCachedGetDatabaseCoreIdentities(string knownETag)
        {
            // Task-returning form of the cached read; it is likewise HTTP-only, with no route
            // branch.
            UriTemplate template = new UriTemplate("databaseCoreIdentities");
            NameValueCollection parameters = new NameValueCollection();
            
            List<object> _parameters = new List<object>();
            
			var logger = WebPerformanceLogger.Current;
			string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
			logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetDatabaseCoreIdentities()");
			// The task yields CachedResponse<DatabaseCoresIdentityDictionary>, and its EndMark
			// continuation uses the GetDatabaseCoreIdentities label.
			Task<CachedResponse<DatabaseCoresIdentityDictionary>> task = base.StartExecuteServiceCall<DatabaseCoresIdentityDictionary>(template.BindByName(base.Uri, parameters), "GET", knownETag);
			task.ContinueWith(t => { logger.EndMark(tag); });
			return task;
        }
        #endregion
        
        #region Font

       /// <inheritdoc cref="IReportingManagementCoreClient.GetFontFamily()" />
public StringCollection GetFontFamily()
{
	// Reads the fontFamily list as the aliased StringCollection from
	// Replay.Common.Contracts.CollectionDataContracts. The alias at the top resolves the name
	// clash with System.Collections.Specialized.StringCollection, whose namespace is imported here
	// for NameValueCollection.
	UriTemplate template = new UriTemplate("fontFamily");
	NameValueCollection parameters = new NameValueCollection();
	
	List<object> _parameters = new List<object>();
	
	if (DoInMemoryCalls)
	{
		var logger = WebPerformanceLogger.Current;
		string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
		logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetFontFamily()");
		// In-memory dispatch of "GetFontFamily" with an empty argument list.
		StringCollection response= base.ExecuteInMemoryServiceCall<StringCollection>("Replay.Core.Contracts.Reporting.IReportingManagement", "GetFontFamily", _parameters);
		logger.EndMark(tag);
		return response;
	}
	else
	{
		var logger = WebPerformanceLogger.Current;
		string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
		logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetFontFamily()");
		// Body-less GET to fontFamily.
		StringCollection response = base.ExecuteServiceCall<StringCollection>(template.BindByName(base.Uri,parameters), "GET");
		logger.EndMark(tag);
		return response;
	}
}

		/// <inheritdoc cref="IReportingManagementCoreClient.StartGetFontFamily()" />
        public Task<StringCollection> StartGetFontFamily()
        {
            // Task-returning twin of GetFontFamily.
            UriTemplate template = new UriTemplate("fontFamily");
            NameValueCollection parameters = new NameValueCollection();
            
            List<object> _parameters = new List<object>();
            
            if (DoInMemoryCalls)
            {
            	var logger = WebPerformanceLogger.Current;
				string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetFontFamily()");
				// In-memory task typed as Task<StringCollection>.
				Task<StringCollection> task = base.StartExecuteInMemoryServiceCall<StringCollection>("Replay.Core.Contracts.Reporting.IReportingManagement", "GetFontFamily", _parameters);
				task.ContinueWith(t => { logger.EndMark(tag); });
				return task;
			}
			else
			{
				var logger = WebPerformanceLogger.Current;
				string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetFontFamily()");
				// HTTP GET task for fontFamily.
				Task<StringCollection> task = base.StartExecuteServiceCall<StringCollection>(template.BindByName(base.Uri, parameters), "GET");
				task.ContinueWith(t => { logger.EndMark(tag); });
				return task;
			}
        }

       /// <inheritdoc cref="IReportingManagementCoreClient.CachedGetFontFamily(string)" />
public CachedResponse<StringCollection>CachedGetFontFamily(string knownETag)
{
	// Cached read of fontFamily: same path and label as GetFontFamily, but always over HTTP and
	// carrying the caller's ETag.
	UriTemplate template = new UriTemplate("fontFamily");
	NameValueCollection parameters = new NameValueCollection();
	
	List<object> _parameters = new List<object>();
	
	var logger = WebPerformanceLogger.Current;
	string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
	logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetFontFamily()");
	// knownETag is passed through unchecked; the result comes back as a
	// CachedResponse<StringCollection>.
	CachedResponse<StringCollection> response = base.ExecuteServiceCall<StringCollection>(template.BindByName(base.Uri,parameters), "GET", knownETag);
	logger.EndMark(tag);
	return response;
}

		/// <inheritdoc cref="IReportingManagementCoreClient.StartCachedGetFontFamily(string)" />
        public Task<CachedResponse<StringCollection>> StartCachedGetFontFamily(string knownETag)
        {
            // Task-returning form of the cached fontFamily read; it has no in-memory branch.
            UriTemplate template = new UriTemplate("fontFamily");
            NameValueCollection parameters = new NameValueCollection();
            
            List<object> _parameters = new List<object>();
            
			var logger = WebPerformanceLogger.Current;
			string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
			logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetFontFamily()");
			// The task from the cached HTTP call is returned, and EndMark runs in a continuation
			// when it settles.
			Task<CachedResponse<StringCollection>> task = base.StartExecuteServiceCall<StringCollection>(template.BindByName(base.Uri, parameters), "GET", knownETag);
			task.ContinueWith(t => { logger.EndMark(tag); });
			return task;
        }

       /// <inheritdoc cref="IReportingManagementCoreClient.SetFont(StringCollection)" />
public void SetFont(StringCollection font)
{
	// Writes go to ReportSettings, a different path from the fontFamily and currentFont reads.
	// Renaming one of these endpoints does not carry over to the others.
	UriTemplate template = new UriTemplate("ReportSettings");
	NameValueCollection parameters = new NameValueCollection();
	
	List<object> _parameters = new List<object>();
	// The same font reference serves as the in-memory argument and, in the other branch, as the
	// HTTP body.
	_parameters.Add(font);
	
	if (DoInMemoryCalls)
	{
		var logger = WebPerformanceLogger.Current;
		string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
		logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.SetFont()");
		// Non-generic in-memory overload: no result type is requested, and the method returns
		// nothing.
		base.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Reporting.IReportingManagement", "SetFont", _parameters);
		logger.EndMark(tag);
	}
	else
	{
		var logger = WebPerformanceLogger.Current;
		string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
		logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.SetFont()");
		// The single type argument here is the body type, StringCollection. No response value is
		// passed back to the caller.
		base.ExecuteServiceCall<StringCollection>(template.BindByName(base.Uri,parameters), font, "PUT");
		logger.EndMark(tag);
	}
}

		/// <inheritdoc cref="IReportingManagementCoreClient.StartSetFont(StringCollection)" />
        public Task StartSetFont(StringCollection font)
        {
            // Task-returning twin of SetFont, with the same ReportSettings path and PUT body.
            UriTemplate template = new UriTemplate("ReportSettings");
            NameValueCollection parameters = new NameValueCollection();
            
            List<object> _parameters = new List<object>();
            _parameters.Add(font);
            
            if (DoInMemoryCalls)
            {
            	var logger = WebPerformanceLogger.Current;
				string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.SetFont()");
				// The non-generic Task signals only completion or failure of the in-memory
				// SetFont.
				Task task = base.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Reporting.IReportingManagement", "SetFont", _parameters);
				task.ContinueWith(t => { logger.EndMark(tag); });
				return task;
			}
			else
			{
				var logger = WebPerformanceLogger.Current;
				string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.SetFont()");
				// HTTP PUT task; the caller can await completion but receives no value.
				Task task = base.StartExecuteServiceCall<StringCollection>(template.BindByName(base.Uri, parameters), font, "PUT");
				task.ContinueWith(t => { logger.EndMark(tag); });
				return task;
			}
        }

       /// <inheritdoc cref="IReportingManagementCoreClient.ResetFontConfiguration()" />
public void ResetFontConfiguration()
{
	// The reset is triggered by a body-less GET to resetFont. The HTTP method is the same as for
	// the read calls, so only the path distinguishes it.
	UriTemplate template = new UriTemplate("resetFont");
	NameValueCollection parameters = new NameValueCollection();
	
	List<object> _parameters = new List<object>();
	
	if (DoInMemoryCalls)
	{
		var logger = WebPerformanceLogger.Current;
		string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
		logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.ResetFontConfiguration()");
		// In-memory dispatch of "ResetFontConfiguration" with no arguments and no result.
		base.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Reporting.IReportingManagement", "ResetFontConfiguration", _parameters);
		logger.EndMark(tag);
	}
	else
	{
		var logger = WebPerformanceLogger.Current;
		string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
		logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.ResetFontConfiguration()");
		// Non-generic, body-less overload: nothing is sent and nothing is returned from this
		// method's point of view.
		base.ExecuteServiceCall(template.BindByName(base.Uri,parameters), "GET");
		logger.EndMark(tag);
	}
}

		/// <inheritdoc cref="IReportingManagementCoreClient.StartResetFontConfiguration()" />
        public Task StartResetFontConfiguration()
        {
            // Task-returning twin of ResetFontConfiguration.
            UriTemplate template = new UriTemplate("resetFont");
            NameValueCollection parameters = new NameValueCollection();
            
            List<object> _parameters = new List<object>();
            
            if (DoInMemoryCalls)
            {
            	var logger = WebPerformanceLogger.Current;
				string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.ResetFontConfiguration()");
				// Non-generic in-memory task for the reset.
				Task task = base.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Reporting.IReportingManagement", "ResetFontConfiguration", _parameters);
				task.ContinueWith(t => { logger.EndMark(tag); });
				return task;
			}
			else
			{
				var logger = WebPerformanceLogger.Current;
				string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.ResetFontConfiguration()");
				// HTTP GET task for resetFont, returned as a plain Task.
				Task task = base.StartExecuteServiceCall(template.BindByName(base.Uri, parameters), "GET");
				task.ContinueWith(t => { logger.EndMark(tag); });
				return task;
			}
        }

       /// <inheritdoc cref="IReportingManagementCoreClient.GetCurrentFont()" />
public StringCollection GetCurrentFont()
{
	// currentFont is a separate endpoint from fontFamily. Both return a StringCollection, so
	// callers cannot tell the two results apart by type.
	UriTemplate template = new UriTemplate("currentFont");
	NameValueCollection parameters = new NameValueCollection();
	
	List<object> _parameters = new List<object>();
	
	if (DoInMemoryCalls)
	{
		var logger = WebPerformanceLogger.Current;
		string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
		logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetCurrentFont()");
		// In-memory dispatch of "GetCurrentFont".
		StringCollection response= base.ExecuteInMemoryServiceCall<StringCollection>("Replay.Core.Contracts.Reporting.IReportingManagement", "GetCurrentFont", _parameters);
		logger.EndMark(tag);
		return response;
	}
	else
	{
		var logger = WebPerformanceLogger.Current;
		string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
		logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetCurrentFont()");
		// Body-less GET to currentFont.
		StringCollection response = base.ExecuteServiceCall<StringCollection>(template.BindByName(base.Uri,parameters), "GET");
		logger.EndMark(tag);
		return response;
	}
}

		/// <inheritdoc cref="IReportingManagementCoreClient.StartGetCurrentFont()" />
        public Task<StringCollection> StartGetCurrentFont()
        {
            // Task-returning twin of GetCurrentFont.
            UriTemplate template = new UriTemplate("currentFont");
            NameValueCollection parameters = new NameValueCollection();
            
            List<object> _parameters = new List<object>();
            
            if (DoInMemoryCalls)
            {
            	var logger = WebPerformanceLogger.Current;
				string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetCurrentFont()");
				// In-memory task typed as Task<StringCollection>.
				Task<StringCollection> task = base.StartExecuteInMemoryServiceCall<StringCollection>("Replay.Core.Contracts.Reporting.IReportingManagement", "GetCurrentFont", _parameters);
				task.ContinueWith(t => { logger.EndMark(tag); });
				return task;
			}
			else
			{
				var logger = WebPerformanceLogger.Current;
				string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetCurrentFont()");
				// HTTP GET task for currentFont.
				Task<StringCollection> task = base.StartExecuteServiceCall<StringCollection>(template.BindByName(base.Uri, parameters), "GET");
				task.ContinueWith(t => { logger.EndMark(tag); });
				return task;
			}
        }

       /// <inheritdoc cref="IReportingManagementCoreClient.CachedGetCurrentFont(string)" />
public CachedResponse<StringCollection>CachedGetCurrentFont(string knownETag)
{
	// Cached read of currentFont; it always uses HTTP and shares the GetCurrentFont label.
	UriTemplate template = new UriTemplate("currentFont");
	NameValueCollection parameters = new NameValueCollection();
	
	List<object> _parameters = new List<object>();
	
	var logger = WebPerformanceLogger.Current;
	string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
	logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetCurrentFont()");
	// Returns CachedResponse<StringCollection>; knownETag is forwarded as given.
	CachedResponse<StringCollection> response = base.ExecuteServiceCall<StringCollection>(template.BindByName(base.Uri,parameters), "GET", knownETag);
	logger.EndMark(tag);
	return response;
}

		/// <inheritdoc cref="IReportingManagementCoreClient.StartCachedGetCurrentFont(string)" />
        public Task<CachedResponse<StringCollection>> StartCachedGetCurrentFont(string knownETag)
        {
            // Task-returning cached read of currentFont, without a route branch.
            UriTemplate template = new UriTemplate("currentFont");
            NameValueCollection parameters = new NameValueCollection();
            
            List<object> _parameters = new List<object>();
            
			var logger = WebPerformanceLogger.Current;
			string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
			logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetCurrentFont()");
			// The cached HTTP task is returned; EndMark follows in a continuation.
			Task<CachedResponse<StringCollection>> task = base.StartExecuteServiceCall<StringCollection>(template.BindByName(base.Uri, parameters), "GET", knownETag);
			task.ContinueWith(t => { logger.EndMark(tag); });
			return task;
        }
        #endregion
        
       /// <inheritdoc cref="IReportingManagementCoreClient.GetPageLayoutConfiguration()" />
public PageLayoutConfiguration GetPageLayoutConfiguration()
{
	// The reportingConfiguration path serves both this GET and the PUT in
	// SetPageLayoutConfiguration. Only the HTTP method separates read from write, so the path text
	// must stay identical across all four getters and both setters.
	UriTemplate template = new UriTemplate("reportingConfiguration");
	NameValueCollection parameters = new NameValueCollection();
	
	List<object> _parameters = new List<object>();
	
	if (DoInMemoryCalls)
	{
		var logger = WebPerformanceLogger.Current;
		string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
		logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetPageLayoutConfiguration()");
		// In-memory dispatch of "GetPageLayoutConfiguration" with no arguments.
		PageLayoutConfiguration response= base.ExecuteInMemoryServiceCall<PageLayoutConfiguration>("Replay.Core.Contracts.Reporting.IReportingManagement", "GetPageLayoutConfiguration", _parameters);
		logger.EndMark(tag);
		return response;
	}
	else
	{
		var logger = WebPerformanceLogger.Current;
		string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
		logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetPageLayoutConfiguration()");
		// Body-less GET to reportingConfiguration, typed to PageLayoutConfiguration.
		PageLayoutConfiguration response = base.ExecuteServiceCall<PageLayoutConfiguration>(template.BindByName(base.Uri,parameters), "GET");
		logger.EndMark(tag);
		return response;
	}
}

		/// <inheritdoc cref="IReportingManagementCoreClient.StartGetPageLayoutConfiguration()" />
        public Task<PageLayoutConfiguration> StartGetPageLayoutConfiguration()
        {
            // Task-returning twin of GetPageLayoutConfiguration.
            UriTemplate template = new UriTemplate("reportingConfiguration");
            NameValueCollection parameters = new NameValueCollection();
            
            List<object> _parameters = new List<object>();
            
            if (DoInMemoryCalls)
            {
            	var logger = WebPerformanceLogger.Current;
				string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetPageLayoutConfiguration()");
				// In-memory task typed as Task<PageLayoutConfiguration>.
				Task<PageLayoutConfiguration> task = base.StartExecuteInMemoryServiceCall<PageLayoutConfiguration>("Replay.Core.Contracts.Reporting.IReportingManagement", "GetPageLayoutConfiguration", _parameters);
				task.ContinueWith(t => { logger.EndMark(tag); });
				return task;
			}
			else
			{
				var logger = WebPerformanceLogger.Current;
				string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetPageLayoutConfiguration()");
				// HTTP GET task for reportingConfiguration.
				Task<PageLayoutConfiguration> task = base.StartExecuteServiceCall<PageLayoutConfiguration>(template.BindByName(base.Uri, parameters), "GET");
				task.ContinueWith(t => { logger.EndMark(tag); });
				return task;
			}
        }

       /// <inheritdoc cref="IReportingManagementCoreClient.CachedGetPageLayoutConfiguration(string)" />
public CachedResponse<PageLayoutConfiguration>CachedGetPageLayoutConfiguration(string knownETag)
{
	// Cached read of the page layout: always HTTP, with the same path and label as the plain
	// getter.
	UriTemplate template = new UriTemplate("reportingConfiguration");
	NameValueCollection parameters = new NameValueCollection();
	
	List<object> _parameters = new List<object>();
	
	var logger = WebPerformanceLogger.Current;
	string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
	logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetPageLayoutConfiguration()");
	// knownETag is forwarded unchanged; the result is a CachedResponse<PageLayoutConfiguration>.
	CachedResponse<PageLayoutConfiguration> response = base.ExecuteServiceCall<PageLayoutConfiguration>(template.BindByName(base.Uri,parameters), "GET", knownETag);
	logger.EndMark(tag);
	return response;
}

		/// <inheritdoc cref="IReportingManagementCoreClient.StartCachedGetPageLayoutConfiguration(string)" />
        public Task<CachedResponse<PageLayoutConfiguration>> StartCachedGetPageLayoutConfiguration(string knownETag)
        {
            // Task-returning cached read of the page layout.
            UriTemplate template = new UriTemplate("reportingConfiguration");
            NameValueCollection parameters = new NameValueCollection();
            
            List<object> _parameters = new List<object>();
            
			var logger = WebPerformanceLogger.Current;
			string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
			logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetPageLayoutConfiguration()");
			// The cached HTTP task is returned, with EndMark attached as a continuation.
			Task<CachedResponse<PageLayoutConfiguration>> task = base.StartExecuteServiceCall<PageLayoutConfiguration>(template.BindByName(base.Uri, parameters), "GET", knownETag);
			task.ContinueWith(t => { logger.EndMark(tag); });
			return task;
        }
        
       /// <inheritdoc cref="IReportingManagementCoreClient.SetPageLayoutConfiguration(PageLayoutConfiguration)" />
public void SetPageLayoutConfiguration(PageLayoutConfiguration pageLayoutConfiguration)
{
	// Same reportingConfiguration path as the getters, but sent as a PUT with the configuration as
	// the body.
	UriTemplate template = new UriTemplate("reportingConfiguration");
	NameValueCollection parameters = new NameValueCollection();
	
	List<object> _parameters = new List<object>();
	// The configuration object is the single in-memory argument and, on the HTTP route, the body.
	_parameters.Add(pageLayoutConfiguration);
	
	if (DoInMemoryCalls)
	{
		var logger = WebPerformanceLogger.Current;
		string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
		logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.SetPageLayoutConfiguration()");
		// Non-generic in-memory dispatch of "SetPageLayoutConfiguration"; no result is returned.
		base.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Reporting.IReportingManagement", "SetPageLayoutConfiguration", _parameters);
		logger.EndMark(tag);
	}
	else
	{
		var logger = WebPerformanceLogger.Current;
		string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
		logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.SetPageLayoutConfiguration()");
		// The type argument is the body type, PageLayoutConfiguration; any response is not
		// surfaced.
		base.ExecuteServiceCall<PageLayoutConfiguration>(template.BindByName(base.Uri,parameters), pageLayoutConfiguration, "PUT");
		logger.EndMark(tag);
	}
}

		/// <inheritdoc cref="IReportingManagementCoreClient.StartSetPageLayoutConfiguration(PageLayoutConfiguration)" />
        public Task StartSetPageLayoutConfiguration(PageLayoutConfiguration pageLayoutConfiguration)
        {
            // Task-returning twin of SetPageLayoutConfiguration.
            UriTemplate template = new UriTemplate("reportingConfiguration");
            NameValueCollection parameters = new NameValueCollection();
            
            List<object> _parameters = new List<object>();
            _parameters.Add(pageLayoutConfiguration);
            
            if (DoInMemoryCalls)
            {
            	var logger = WebPerformanceLogger.Current;
				string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.SetPageLayoutConfiguration()");
				// Non-generic in-memory task for the layout write.
				Task task = base.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Reporting.IReportingManagement", "SetPageLayoutConfiguration", _parameters);
				task.ContinueWith(t => { logger.EndMark(tag); });
				return task;
			}
			else
			{
				var logger = WebPerformanceLogger.Current;
				string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.SetPageLayoutConfiguration()");
				// HTTP PUT task, returned as a plain Task.
				Task task = base.StartExecuteServiceCall<PageLayoutConfiguration>(template.BindByName(base.Uri, parameters), pageLayoutConfiguration, "PUT");
				task.ContinueWith(t => { logger.EndMark(tag); });
				return task;
			}
        }
        
       /// <inheritdoc cref="IReportingManagementCoreClient.ResetPageLayoutConfiguration()" />
public void ResetPageLayoutConfiguration()
{
	// Reset via a body-less GET to resetPageLayoutConfiguration, mirroring ResetFontConfiguration.
	UriTemplate template = new UriTemplate("resetPageLayoutConfiguration");
	NameValueCollection parameters = new NameValueCollection();
	
	List<object> _parameters = new List<object>();
	
	if (DoInMemoryCalls)
	{
		var logger = WebPerformanceLogger.Current;
		string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
		logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.ResetPageLayoutConfiguration()");
		// In-memory dispatch of "ResetPageLayoutConfiguration" with no arguments.
		base.ExecuteInMemoryServiceCall("Replay.Core.Contracts.Reporting.IReportingManagement", "ResetPageLayoutConfiguration", _parameters);
		logger.EndMark(tag);
	}
	else
	{
		var logger = WebPerformanceLogger.Current;
		string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
		logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.ResetPageLayoutConfiguration()");
		// Non-generic GET; nothing is sent or returned.
		base.ExecuteServiceCall(template.BindByName(base.Uri,parameters), "GET");
		logger.EndMark(tag);
	}
}

		/// <inheritdoc cref="IReportingManagementCoreClient.StartResetPageLayoutConfiguration()" />
        public Task StartResetPageLayoutConfiguration()
        {
            // Task-returning twin of ResetPageLayoutConfiguration.
            UriTemplate template = new UriTemplate("resetPageLayoutConfiguration");
            NameValueCollection parameters = new NameValueCollection();
            
            List<object> _parameters = new List<object>();
            
            if (DoInMemoryCalls)
            {
            	var logger = WebPerformanceLogger.Current;
				string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.ResetPageLayoutConfiguration()");
				// Non-generic in-memory task for the layout reset.
				Task task = base.StartExecuteInMemoryServiceCall("Replay.Core.Contracts.Reporting.IReportingManagement", "ResetPageLayoutConfiguration", _parameters);
				task.ContinueWith(t => { logger.EndMark(tag); });
				return task;
			}
			else
			{
				var logger = WebPerformanceLogger.Current;
				string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.ResetPageLayoutConfiguration()");
				// HTTP GET task for the reset, returned as a plain Task.
				Task task = base.StartExecuteServiceCall(template.BindByName(base.Uri, parameters), "GET");
				task.ContinueWith(t => { logger.EndMark(tag); });
				return task;
			}
        }
        
        #region Report Document Creation

       /// <inheritdoc cref="IReportingManagementCoreClient.StartReportDocumentCreation(ReportDocumentRequest)" />
public Guid StartReportDocumentCreation(ReportDocumentRequest request)
{
	// Despite its Start prefix, this is the synchronous call. Its task-returning twin is
	// StartStartReportDocumentCreation, following the Start-prefix convention of every other pair
	// here. It sends the same ReportDocumentRequest type as GetReportDocument, as a PUT to
	// startReportDocumentCreation.
	UriTemplate template = new UriTemplate("startReportDocumentCreation");
	NameValueCollection parameters = new NameValueCollection();
	
	List<object> _parameters = new List<object>();
	_parameters.Add(request);
	
	if (DoInMemoryCalls)
	{
		var logger = WebPerformanceLogger.Current;
		string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
		logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.StartReportDocumentCreation()");
		// Guid is a value type, so the result of this method can never be null.
		Guid response= base.ExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.Reporting.IReportingManagement", "StartReportDocumentCreation", _parameters);
		logger.EndMark(tag);
		return response;
	}
	else
	{
		var logger = WebPerformanceLogger.Current;
		string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
		logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.StartReportDocumentCreation()");
		// PUT with ReportDocumentRequest as the body; the response type argument is Guid.
		Guid response = base.ExecuteServiceCall<Guid, ReportDocumentRequest>(template.BindByName(base.Uri,parameters), request, "PUT");
		logger.EndMark(tag);
		return response;
	}
}

		/// <inheritdoc cref="IReportingManagementCoreClient.StartStartReportDocumentCreation(ReportDocumentRequest)" />
        public Task<Guid> StartStartReportDocumentCreation(ReportDocumentRequest request)
        {
            // Task-returning twin, hence the doubled prefix in its name.
            UriTemplate template = new UriTemplate("startReportDocumentCreation");
            NameValueCollection parameters = new NameValueCollection();
            
            List<object> _parameters = new List<object>();
            _parameters.Add(request);
            
            if (DoInMemoryCalls)
            {
            	var logger = WebPerformanceLogger.Current;
				string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.StartReportDocumentCreation()");
				// In-memory task typed as Task<Guid>.
				Task<Guid> task = base.StartExecuteInMemoryServiceCall<Guid>("Replay.Core.Contracts.Reporting.IReportingManagement", "StartReportDocumentCreation", _parameters);
				task.ContinueWith(t => { logger.EndMark(tag); });
				return task;
			}
			else
			{
				var logger = WebPerformanceLogger.Current;
				string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.StartReportDocumentCreation()");
				// HTTP PUT task for startReportDocumentCreation.
				Task<Guid> task = base.StartExecuteServiceCall<Guid, ReportDocumentRequest>(template.BindByName(base.Uri, parameters), request, "PUT");
				task.ContinueWith(t => { logger.EndMark(tag); });
				return task;
			}
        }
        #endregion

        #region Done Report Document

       /// <inheritdoc cref="IReportingManagementCoreClient.GetDoneReport(string)" />
public ReportDocument GetDoneReport(string reportId)
{
	// One of the parameterised paths here: {reportId} is filled from the parameters collection by
	// matching the name.
	UriTemplate template = new UriTemplate("doneReportDocument/{reportId}");
	// The id is run through ParameterEncoder.Encode before binding. The key must equal the
	// template's placeholder name, or the placeholder gets no value.
	NameValueCollection parameters = new NameValueCollection();parameters.Add("reportId", ParameterEncoder.Encode(reportId));
	
	List<object> _parameters = new List<object>();
	// The raw, unencoded reportId goes to the in-memory route; only the HTTP route sees
	// ParameterEncoder's output.
	_parameters.Add(reportId);
	
	if (DoInMemoryCalls)
	{
		var logger = WebPerformanceLogger.Current;
		string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
		logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetDoneReport()");
		ReportDocument response= base.ExecuteInMemoryServiceCall<ReportDocument>("Replay.Core.Contracts.Reporting.IReportingManagement", "GetDoneReport", _parameters);
		logger.EndMark(tag);
		return response;
	}
	else
	{
		var logger = WebPerformanceLogger.Current;
		string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
		logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetDoneReport()");
		ReportDocument response = base.ExecuteServiceCall<ReportDocument>(template.BindByName(base.Uri,parameters), "GET");
		logger.EndMark(tag);
		return response;
	}
}

		/// <inheritdoc cref="IReportingManagementCoreClient.StartGetDoneReport(string)" />
        public Task<ReportDocument> StartGetDoneReport(string reportId)
        {
            // Task-returning twin of GetDoneReport, with the same binding of the encoded id.
            UriTemplate template = new UriTemplate("doneReportDocument/{reportId}");
            NameValueCollection parameters = new NameValueCollection();
            // The encoding happens on the calling thread, before any task exists.
            parameters.Add("reportId", WCFClientBase.ParameterEncoder.Encode(reportId));
            
            List<object> _parameters = new List<object>();
            _parameters.Add(reportId);
            
            if (DoInMemoryCalls)
            {
            	var logger = WebPerformanceLogger.Current;
				string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetDoneReport()");
				// In-memory task; like the synchronous path, it receives the unencoded id.
				Task<ReportDocument> task = base.StartExecuteInMemoryServiceCall<ReportDocument>("Replay.Core.Contracts.Reporting.IReportingManagement", "GetDoneReport", _parameters);
				task.ContinueWith(t => { logger.EndMark(tag); });
				return task;
			}
			else
			{
				var logger = WebPerformanceLogger.Current;
				string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetDoneReport()");
				// HTTP GET task for the bound doneReportDocument URI.
				Task<ReportDocument> task = base.StartExecuteServiceCall<ReportDocument>(template.BindByName(base.Uri, parameters), "GET");
				task.ContinueWith(t => { logger.EndMark(tag); });
				return task;
			}
        }

       /// <inheritdoc cref="IReportingManagementCoreClient.CachedGetDoneReport(string, string)" />
public CachedResponse<ReportDocument>CachedGetDoneReport(string reportId, string knownETag)
{
	// Cached read of one finished document: the id goes into the URL, knownETag goes to the base
	// call, and HTTP is always used.
	UriTemplate template = new UriTemplate("doneReportDocument/{reportId}");
	NameValueCollection parameters = new NameValueCollection();parameters.Add("reportId", ParameterEncoder.Encode(reportId));
	
	List<object> _parameters = new List<object>();
	_parameters.Add(reportId);
	
	var logger = WebPerformanceLogger.Current;
	string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
	logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetDoneReport()");
	// Result is a CachedResponse<ReportDocument>; the label is shared with GetDoneReport.
	CachedResponse<ReportDocument> response = base.ExecuteServiceCall<ReportDocument>(template.BindByName(base.Uri,parameters), "GET", knownETag);
	logger.EndMark(tag);
	return response;
}

		/// <inheritdoc cref="IReportingManagementCoreClient.StartCachedGetDoneReport(string, string)" />
        public Task<CachedResponse<ReportDocument>> StartCachedGetDoneReport(string reportId, string knownETag)
        {
            // Task-returning cached read of a finished document.
            UriTemplate template = new UriTemplate("doneReportDocument/{reportId}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("reportId", WCFClientBase.ParameterEncoder.Encode(reportId));
            
            List<object> _parameters = new List<object>();
            _parameters.Add(reportId);
            
			var logger = WebPerformanceLogger.Current;
			string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
			logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetDoneReport()");
			// The cached HTTP task is returned, with EndMark closing in a continuation.
			Task<CachedResponse<ReportDocument>> task = base.StartExecuteServiceCall<ReportDocument>(template.BindByName(base.Uri, parameters), "GET", knownETag);
			task.ContinueWith(t => { logger.EndMark(tag); });
			return task;
        }
        #endregion
        #region Done Report Document Info

       /// <inheritdoc cref="IReportingManagementCoreClient.GetDoneReportInfo(string)" />
public ReportDocumentInfo GetDoneReportInfo(string reportId)
{
	// Same id-in-path pattern as GetDoneReport, under doneReportInfo/{reportId}, returning a
	// ReportDocumentInfo rather than the full ReportDocument.
	UriTemplate template = new UriTemplate("doneReportInfo/{reportId}");
	// Encoded id for the URL; the in-memory list below gets the raw value.
	NameValueCollection parameters = new NameValueCollection();parameters.Add("reportId", ParameterEncoder.Encode(reportId));
	
	List<object> _parameters = new List<object>();
	_parameters.Add(reportId);
	
	if (DoInMemoryCalls)
	{
		var logger = WebPerformanceLogger.Current;
		string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
		logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetDoneReportInfo()");
		// In-memory dispatch of "GetDoneReportInfo" with the raw id.
		ReportDocumentInfo response= base.ExecuteInMemoryServiceCall<ReportDocumentInfo>("Replay.Core.Contracts.Reporting.IReportingManagement", "GetDoneReportInfo", _parameters);
		logger.EndMark(tag);
		return response;
	}
	else
	{
		var logger = WebPerformanceLogger.Current;
		string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
		logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetDoneReportInfo()");
		// Body-less GET to doneReportInfo/<encoded id>.
		ReportDocumentInfo response = base.ExecuteServiceCall<ReportDocumentInfo>(template.BindByName(base.Uri,parameters), "GET");
		logger.EndMark(tag);
		return response;
	}
}

		/// <inheritdoc cref="IReportingManagementCoreClient.StartGetDoneReportInfo(string)" />
        public Task<ReportDocumentInfo> StartGetDoneReportInfo(string reportId)
        {
            // Task-returning twin of GetDoneReportInfo.
            UriTemplate template = new UriTemplate("doneReportInfo/{reportId}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("reportId", WCFClientBase.ParameterEncoder.Encode(reportId));
            
            List<object> _parameters = new List<object>();
            _parameters.Add(reportId);
            
            if (DoInMemoryCalls)
            {
            	var logger = WebPerformanceLogger.Current;
				string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetDoneReportInfo()");
				// In-memory task typed as Task<ReportDocumentInfo>.
				Task<ReportDocumentInfo> task = base.StartExecuteInMemoryServiceCall<ReportDocumentInfo>("Replay.Core.Contracts.Reporting.IReportingManagement", "GetDoneReportInfo", _parameters);
				task.ContinueWith(t => { logger.EndMark(tag); });
				return task;
			}
			else
			{
				var logger = WebPerformanceLogger.Current;
				string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetDoneReportInfo()");
				// HTTP GET task for the bound doneReportInfo URI.
				Task<ReportDocumentInfo> task = base.StartExecuteServiceCall<ReportDocumentInfo>(template.BindByName(base.Uri, parameters), "GET");
				task.ContinueWith(t => { logger.EndMark(tag); });
				return task;
			}
        }

       /// <inheritdoc cref="IReportingManagementCoreClient.CachedGetDoneReportInfo(string, string)" />
public CachedResponse<ReportDocumentInfo>CachedGetDoneReportInfo(string reportId, string knownETag)
{
	// Cached read of one document's info: always HTTP, with the id in the path and the ETag passed
	// through.
	UriTemplate template = new UriTemplate("doneReportInfo/{reportId}");
	NameValueCollection parameters = new NameValueCollection();parameters.Add("reportId", ParameterEncoder.Encode(reportId));
	
	List<object> _parameters = new List<object>();
	_parameters.Add(reportId);
	
	var logger = WebPerformanceLogger.Current;
	string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
	logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetDoneReportInfo()");
	// Result is a CachedResponse<ReportDocumentInfo>.
	CachedResponse<ReportDocumentInfo> response = base.ExecuteServiceCall<ReportDocumentInfo>(template.BindByName(base.Uri,parameters), "GET", knownETag);
	logger.EndMark(tag);
	return response;
}

		/// <inheritdoc cref="IReportingManagementCoreClient.StartCachedGetDoneReportInfo(string, string)" />
        public Task<CachedResponse<ReportDocumentInfo>> StartCachedGetDoneReportInfo(string reportId, string knownETag)
        {
            // Task-returning cached read of one document's info.
            UriTemplate template = new UriTemplate("doneReportInfo/{reportId}");
            NameValueCollection parameters = new NameValueCollection();
            parameters.Add("reportId", WCFClientBase.ParameterEncoder.Encode(reportId));
            
            List<object> _parameters = new List<object>();
            _parameters.Add(reportId);
            
			var logger = WebPerformanceLogger.Current;
			string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
			logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetDoneReportInfo()");
			// The cached HTTP task is returned, with EndMark attached.
			Task<CachedResponse<ReportDocumentInfo>> task = base.StartExecuteServiceCall<ReportDocumentInfo>(template.BindByName(base.Uri, parameters), "GET", knownETag);
			task.ContinueWith(t => { logger.EndMark(tag); });
			return task;
        }
        #endregion
        
       /// <inheritdoc cref="IReportingManagementCoreClient.GetAllDoneReportsInfo()" />
public ReportDocumentInfoCollection GetAllDoneReportsInfo()
{
	// Collection counterpart of GetDoneReportInfo. It takes no id and uses the path
	// doneReportsInfo (plural) rather than doneReportInfo/{reportId}, so a single letter separates
	// the two endpoints.
	UriTemplate template = new UriTemplate("doneReportsInfo");
	NameValueCollection parameters = new NameValueCollection();
	
	List<object> _parameters = new List<object>();
	
	if (DoInMemoryCalls)
	{
		var logger = WebPerformanceLogger.Current;
		string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
		logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetAllDoneReportsInfo()");
		// In-memory dispatch of "GetAllDoneReportsInfo" with an empty argument list.
		ReportDocumentInfoCollection response= base.ExecuteInMemoryServiceCall<ReportDocumentInfoCollection>("Replay.Core.Contracts.Reporting.IReportingManagement", "GetAllDoneReportsInfo", _parameters);
		logger.EndMark(tag);
		return response;
	}
	else
	{
		var logger = WebPerformanceLogger.Current;
		string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
		logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetAllDoneReportsInfo()");
		// Body-less GET to doneReportsInfo, typed to ReportDocumentInfoCollection.
		ReportDocumentInfoCollection response = base.ExecuteServiceCall<ReportDocumentInfoCollection>(template.BindByName(base.Uri,parameters), "GET");
		logger.EndMark(tag);
		return response;
	}
}

		/// <inheritdoc cref="IReportingManagementCoreClient.StartGetAllDoneReportsInfo()" />
        public Task<ReportDocumentInfoCollection> StartGetAllDoneReportsInfo()
        {
            // Task-returning twin of GetAllDoneReportsInfo.
            UriTemplate template = new UriTemplate("doneReportsInfo");
            NameValueCollection parameters = new NameValueCollection();
            
            List<object> _parameters = new List<object>();
            
            if (DoInMemoryCalls)
            {
            	var logger = WebPerformanceLogger.Current;
				string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetAllDoneReportsInfo()");
				// In-memory task typed as Task<ReportDocumentInfoCollection>.
				Task<ReportDocumentInfoCollection> task = base.StartExecuteInMemoryServiceCall<ReportDocumentInfoCollection>("Replay.Core.Contracts.Reporting.IReportingManagement", "GetAllDoneReportsInfo", _parameters);
				task.ContinueWith(t => { logger.EndMark(tag); });
				return task;
			}
			else
			{
				var logger = WebPerformanceLogger.Current;
				string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
				logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetAllDoneReportsInfo()");
				// HTTP GET task for doneReportsInfo.
				Task<ReportDocumentInfoCollection> task = base.StartExecuteServiceCall<ReportDocumentInfoCollection>(template.BindByName(base.Uri, parameters), "GET");
				task.ContinueWith(t => { logger.EndMark(tag); });
				return task;
			}
        }

       /// <inheritdoc cref="IReportingManagementCoreClient.CachedGetAllDoneReportsInfo(string)" />
public CachedResponse<ReportDocumentInfoCollection>CachedGetAllDoneReportsInfo(string knownETag)
{
	// Cached read of all finished-document info; it always uses HTTP and shares the
	// GetAllDoneReportsInfo label.
	UriTemplate template = new UriTemplate("doneReportsInfo");
	NameValueCollection parameters = new NameValueCollection();
	
	List<object> _parameters = new List<object>();
	
	var logger = WebPerformanceLogger.Current;
	string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
	logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetAllDoneReportsInfo()");
	// knownETag is forwarded unchanged; the result is a
	// CachedResponse<ReportDocumentInfoCollection>.
	CachedResponse<ReportDocumentInfoCollection> response = base.ExecuteServiceCall<ReportDocumentInfoCollection>(template.BindByName(base.Uri,parameters), "GET", knownETag);
	logger.EndMark(tag);
	return response;
}

		/// <inheritdoc cref="IReportingManagementCoreClient.StartCachedGetAllDoneReportsInfo(string)" />
        public Task<CachedResponse<ReportDocumentInfoCollection>> StartCachedGetAllDoneReportsInfo(string knownETag)
        {
            // Task-returning cached read of all finished-document info, without a route branch.
            UriTemplate template = new UriTemplate("doneReportsInfo");
            NameValueCollection parameters = new NameValueCollection();
            
            List<object> _parameters = new List<object>();
            
			var logger = WebPerformanceLogger.Current;
			string tag = (logger is WebPerformanceLoggerImplementation) ? Guid.NewGuid().ToString() : string.Empty;
			logger.StartMark(tag, "WCF", "Replay.Core.Contracts.Reporting.IReportingManagement.GetAllDoneReportsInfo()");
			// The cached HTTP task is returned; its EndMark continuation closes the mark when it
			// settles.
			Task<CachedResponse<ReportDocumentInfoCollection>> task = base.StartExecuteServiceCall<ReportDocumentInfoCollection>(template.BindByName(base.Uri, parameters), "GET", knownETag);
			task.ContinueWith(t => { logger.EndMark(tag); });
			return task;
        }
    }

}
#pragma warning restore 1591
#pragma warning restore 6004
