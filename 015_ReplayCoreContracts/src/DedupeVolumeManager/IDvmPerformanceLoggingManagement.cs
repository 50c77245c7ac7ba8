namespace Replay.Core.Contracts.DedupeVolumeManager
{
    using System;
    using System.ComponentModel;
    using System.ServiceModel;
    using System.ServiceModel.Web;

    using ServiceHost.Contracts.Hosting;

    using WCFClientBase;

    /// <summary>
    /// This interface allows configuring the performance logging of the DVM. Through this interface, the settings can be retrieved and set.
    /// </summary>
    [ServiceContract(Namespace = "http://vendor.example/management/api/2010/05")]
    [ManagementService("dvmPerformanceLogging/")]
    [Description("This interface allows configuring the performance logging of the DVM. Through this interface, the settings can be retrieved and set.")]
    public interface IDvmPerformanceLoggingManagement
    {
        #region Operations

        /// <summary>
        /// Gets DVM performance logging settings
        /// </summary>
        /// <returns>Returns a DVM performance logging settings.</returns>
        [WebGet(UriTemplate = "settings")]
        [Description("Gets DVM performance logging settings")]
        [FaultContract(typeof(ServerError))]
        DvmPerformanceLoggingInfo GetSettings();

        /// <summary>
        /// Updates DVM performance logging settings
        /// </summary>
        /// <param name="settings">A DVM performance logging settings to set.</param>
        [WebInvoke(UriTemplate = "settings", Method = "PUT")]
        [Description("Updates DVM performance logging settings")]
        [FaultContract(typeof(ServerError))]
        void UpdateSettings(DvmPerformanceLoggingDescriptor settings);
        #endregion
    }
}
