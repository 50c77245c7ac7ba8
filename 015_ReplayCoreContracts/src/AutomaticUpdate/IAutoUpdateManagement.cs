using System;
using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Web;
using WCFClientBase;
using Replay.Core.Contracts.Resources;
using Replay.ServiceHost.Contracts.Hosting;

namespace Replay.Core.Contracts.AutomaticUpdate
{
    /// <summary>
    /// This interface manages the auto-update feature of Core. Through this interface, the auto-update configuration can be retrieved and set. In addition, an update can be forced as well as the state of the update can be queried.
    /// </summary>
    [ServiceContract(Namespace = "http://ralridor.com/management/api/2010/05")]
    [ManagementService("autoupdate/")]
    [Description("This interface manages the auto-update feature of Core. Through this interface, the auto-update configuration can be retrieved and set. In addition, an update can be forced as well as the state of the update can be queried.")]
    public interface IAutoUpdateManagement
    {
        /// <summary>
        /// Gets AutoUpdate configuration
        /// </summary>
        [Description("Sets AutoUpdate configuration.")]
        [FaultContract(typeof(ServerError))]
        [WebGet(UriTemplate = "config")]
        AutoUpdateConfiguration GetConfiguration();

        /// <summary>
        /// Sets AutoUpdate configuration
        /// </summary>
        /// <param name="configuration">AutoUpdate configuration</param>
        [Description("Sets AutoUpdate configuration.")]
        [FaultContract(typeof(ServerError))]
        [WebInvoke(UriTemplate = "config", Method = "PUT")]
        void SetConfiguration(AutoUpdateConfiguration configuration);

        /// <summary>
        /// Checks for updates
        /// </summary>
        [Description("Checks for updates")]
        [FaultContract(typeof(ServerError))]
        [WebGet(UriTemplate = "checkForUpdates")]
        bool CheckUpdates();

        /// <summary>
        /// Run upgrade
        /// </summary>
        [Description("Run upgrade")]
        [FaultContract(typeof(ServerError))]
        [WebInvoke(UriTemplate = "forceUpgrade", Method = "POST")]
        void ForceUpgrade();

        /// <summary>
        /// Gets current update state
        /// </summary>
        [Description("Gets current update status")]
        [FaultContract(typeof(ServerError))]
        [WebGet(UriTemplate = "updateState")]
        UpdateState GetState();

        /// <summary>
        /// Gets boolean value is Core service currently restarting
        /// </summary>
        [Description("Returns true is Core service currenly restarting")]
        [FaultContract(typeof(ServerError))]
        [WebGet(UriTemplate = "isCoreServiceRestarting")]
        bool IsCoreServiceRestarting();
    }
}
