namespace Replay.Core.Contracts.CloudCommunication
{
    using System.ComponentModel;
    using System.ServiceModel;
    using System.ServiceModel.Web;
    using Replay.ServiceHost.Contracts.Hosting;

    /// <summary>
    /// This interface exposes methods that allows setting and getting cloud communication configuration.
    /// </summary>
    [ServiceContract(Namespace = "http://management.example/management/api/2010/05")]
    [ManagementService("cloudCommunicationManagement/")]
    [Description("This interface allows working with the Cloud Communication settings.")]
    public interface ICloudCommunicationManagement
    {
        /// <summary>
        /// Gets cloud communication configuration.
        /// </summary>
        /// <returns>Cloud communication configuration.</returns>
        [OperationContract]
        [WebGet(UriTemplate = "cloudCommunicationConfiguration")]
        [Description("Gets cloud communication configuration.")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        CloudCommunicationConfiguration GetCloudCommunicationConfiguration();

        /// <summary>
        /// Sets given cloud communication configuration.
        /// </summary>
        /// <param name="cloudCommunicationConfiguration">Cloud communication configuration which must be set.</param>
        [OperationContract]
        [WebInvoke(UriTemplate = "cloudCommunicationConfiguration", Method = "POST")]
        [Description("Set cloud communication configuration.")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        void SetCloudCommunicationConfiguration(CloudCommunicationConfiguration cloudCommunicationConfiguration);
    }
}
