namespace Replay.Core.Contracts.CoreCallback
{
    using System;
    using System.ComponentModel;
    using System.ServiceModel;
    using System.ServiceModel.Web;
    using Replay.Common.Contracts.CoreCallback;
    using Replay.ServiceHost.Contracts.Hosting;

    /// <summary>
    /// This interface is used for implementing callbacks to the core itself. 
    /// </summary>
    /// <remarks>
    /// Its only custom method is for callback to the core from the failover agent.
    /// </remarks>
    [ServiceContract(Namespace = "http://management.example/management/api/2010/05")]
    [ManagementService("corecallback/")]
    [Description("This interface allows an Agent to callback to the Core. Through this interface, a remote Agent can verify connectivity to the Core.")]
    public interface ICoreCallbackManagement
    {
        /// <summary>
        /// Verifies connection to core
        /// </summary>
        /// <returns>GUID</returns>
        [OperationContract]
        [WebGet(UriTemplate = "connect")]
        [Description("Called by agent to verify connectivity to this core")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        Guid VerifyConnect();

        /// <summary>
        /// Processes agent protection request
        /// </summary>
        /// <param name="coreCallbackRequest">Core callback request</param>
        /// <returns>Core callback response</returns>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "agentprotectionrequest")]
        [Description("The method is called by failover agent in order to perform remote pairing. This method is for internal usage only.")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        CoreCallbackResponse ProcessAgentProtectionRequest(CoreCallbackRequest coreCallbackRequest);
    }
}
