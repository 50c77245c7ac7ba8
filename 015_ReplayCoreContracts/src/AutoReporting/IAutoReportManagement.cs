/*
 * Exposes auto report configuration as a WCF REST contract: listing configurations by GET and
 * adding, pausing, resuming or deleting them by PUT. Each operation declares ServerError as its
 * fault.
 */
using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Web;
using WCFClientBase;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.ServiceHost.Contracts.Hosting;

namespace Replay.Core.Contracts.AutoReporting
{
    [ServiceContract(Namespace = "http://ralridor.com/management/api/2010/05")]
    [ManagementService("autoReport/")]
    [Description("RESTful API for the auto report")]
    public interface IAutoReportManagement
    {
        [WebGet(UriTemplate = "config/getAutoReportConfigurations")]
        [Description("Returns autoReport configurations from AutoReport service configuration")]
        [FaultContract(typeof(ServerError))]
        AutoReportConfigurationCollection GetAutoReportConfigurations();

        [WebInvoke(UriTemplate = "config/addAutoReportConfiguration", Method = "PUT")]
        [Description("Add auto report")]
        [FaultContract(typeof(ServerError))]
        void AddAutoReportConfiguration(AutoReportConfiguration autoReportConfiguration);

        /// <summary>
        /// Pause, resume and delete each take a GuidCollection of schedule ids in the body, so one
        /// call can act on several reports; add takes a whole configuration instead.
        /// </summary>
        [WebInvoke(UriTemplate = "config/pauseAutoReport", Method = "PUT")]
        [Description("Pause auto report")]
        [FaultContract(typeof(ServerError))]
        void PauseAutoReport(GuidCollection schedules);

        [WebInvoke(UriTemplate = "config/resumeAutoReport", Method = "PUT")]
        [Description("Resume auto report")]
        [FaultContract(typeof(ServerError))]
        void ResumeAutoReport(GuidCollection schedules);

        /// <summary>
        /// Delete is mapped to PUT rather than DELETE, so clients must send PUT to this path.
        /// </summary>
        [WebInvoke(UriTemplate = "config/deleteAutoReport", Method = "PUT")]
        [Description("Delete auto report")]
        [FaultContract(typeof(ServerError))]
        void DeleteAutoReport(GuidCollection schedules);
    }
}
