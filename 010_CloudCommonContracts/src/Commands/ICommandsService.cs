using System.ServiceModel;
using System.ServiceModel.Web;

using Cloud.Common.Contracts.Common;

namespace Cloud.Common.Contracts.Commands
{
    /// <summary>
    /// WCF contract to accept command execution progress from core.
    /// </summary>
    [ServiceContract(Namespace = Constants.Namespace)]
    [CloudServiceContract(
        Namespace = Constants.SaaSNamespace,
        AuthenticationMethods = AuthenticationMethods.CertificateAuthentication)]
    public interface ICommandsService : ICloudService
    {
        /// <summary>
        /// Accepts from core notification that command execution has been started.
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "POST",
            UriTemplate = "command/inprogress?id={id}")]
        void SetInProgress(string id);

        /// <summary>
        /// Accepts from core progressive command execution response.
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "POST",
            UriTemplate = "command/setprogress?id={id}")]
        void SetProgress(
            string id,
            CommandProgress progress);
        
        /// <summary>
        /// Accepts from core notification that command execution has been completed.
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "POST",
            UriTemplate = "command/completed?id={id}")]
        void SetCompleted(string id);

        /// <summary>
        /// Accepts from core notification that command execution has been cancelled.
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "POST",
            UriTemplate = "command/cancelled?id={id}")]
        void SetCancelled(string id);
        
        /// <summary>
        /// Accepts from core notification that command execution has been failed.
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "POST",
            UriTemplate = "command/failed?id={id}")]
        void SetFailed(string id, string reason);
        
        /// <summary>
        /// Accepts from core notification that command execution timeout and terminated.
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "POST",
            UriTemplate = "command/timedout?id={id}")]
        void SetTimedOut(string id);
    }
}
