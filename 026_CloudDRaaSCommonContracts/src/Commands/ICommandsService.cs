/*
 * Declares the node's HTTPS command endpoint, which uses Basic authentication and XML messages.
 * Each Force operation takes a typed request for one kind of work and returns a
 * CommandExecutionResponse. A second group covers commands run by a client: start, keep-alive,
 * status and end. ApplyCompatibilityRules stands apart.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;

using Cloud.Common.Contracts.Common;
using Cloud.DRaaS.Common.Contracts.ApplicationDeploy;
using Cloud.DRaaS.Common.Contracts.Common;
using Cloud.DRaaS.Common.Contracts.Scaling;

namespace Cloud.DRaaS.Common.Contracts.Commands
{
    [ServiceContract(Namespace = "http://services.example/v7/2016/03")]
    [CloudServiceContract(
        ApplicationName = "Services",
        Namespace = "draas",
        ServiceType = ServiceType.Node,
        ListenerOptions = ListenerOptions.HttpsInternal,
        AuthenticationMethods = AuthenticationMethods.Basic,
        HttpMessageFormat = WebMessageFormat.Xml)]
    public interface ICommandsService : ICloudService, IPingableService
    {
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "forceArchiveImport")]
        CommandExecutionResponse ForceArchiveImport(ArchiveImportCommandRequest request);

        /// <summary>
        /// The route is exportCommandRequest, not the method name, so HTTP callers must post to
        /// that path.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "exportCommandRequest")]
        CommandExecutionResponse ForceExport(AzureVmExportCommandRequest request);

        /// <summary>
        /// Has the OperationContract attribute, so WCF exposes it as an operation on this
        /// contract.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "forceArchiveExport")]
        CommandExecutionResponse ForceArchiveExport(ArchiveExportCommandRequest request);

        /// <summary>
        /// Takes ApplicationDeployRequest, whose CommandId names a server import command to attach
        /// to.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "forceApplicationDeploy")]
        CommandExecutionResponse ForceApplicationDeploy(ApplicationDeployRequest request);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "forceClusterScale")]
        CommandExecutionResponse ForceClusterScale(ClusterScaleRequest request);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "forceRecoveryPointDataIntegrityCheck")]
        CommandExecutionResponse ForceRecoveryPointDataIntegrityCheck(RecoveryPointDataIntegrityCheckRequest request);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "forceRecoveryPointsCheck")]
        CommandExecutionResponse ForceRecoveryPointsCheck(RecoveryPointsCheckRequest request);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "forceAgentRollup")]
        CommandExecutionResponse ForceAgentRollup(AgentRollupRequest request);

        /// <summary>
        /// The deletion operations differ by request type: a single point, all points of an agent,
        /// a batch, or a range.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "forceRecoveryPointDeletion")]
        CommandExecutionResponse ForceRecoveryPointDeletion(RecoveryPointDeleteRequest request);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "forceAllAgentRecoveryPointsDeletion")]
        CommandExecutionResponse ForceAllAgentRecoveryPointsDeletion(AllAgentRecoveryPointsDeleteRequest request);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "forceBatchRecoveryPointDeletion")]
        CommandExecutionResponse ForceBatchRecoveryPointDeletion(BatchRecoveryPointDeleteRequest request);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "forceRangeRecoveryPointDeletion")]
        CommandExecutionResponse ForceRangeRecoveryPointDeletion(DeleteRecoveryPointsRangeRequest request);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "startCommandExecution")]
        CommandExecutionResponse StartCommandExecution(StartCommandExecutionRequest request);

        /// <summary>
        /// Takes the same request type as StartCommandExecution, but answers with its own response
        /// type instead of CommandExecutionResponse.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "tryStartCommandExecutionImmediately")]
        TryStartCommandExecutionResponse TryStartCommandExecutionImmediately(StartCommandExecutionRequest request);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "keepAliveClientCommand")]
        void KeepAliveClientCommand(KeepAliveCommandRequest request);

        /// <summary>
        /// A GET with the id in the query string. The result is an ExecutionStatus, where None
        /// means nothing is running or queued.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "GetCommandExecutionStatus?commandId={commandId}")]
        ExecutionStatus GetCommandExecutionStatus(string commandId);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "endCommandExecution")]
        void EndCommandExecution(EndCommandExecutionRequest request);

        /// <summary>
        /// Uses GET even though it returns nothing, so a plain GET on applyCompatibilityRules
        /// triggers it.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "applyCompatibilityRules")]
        void ApplyCompatibilityRules();
    }
}
