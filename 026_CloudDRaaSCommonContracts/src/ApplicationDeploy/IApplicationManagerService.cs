/*
 * Declares the ApplicationManager service, reached over the internal net.tcp listener, which
 * starts deploy, reinstall and update runs. The operations come in pairs: one acts on all
 * applications, and the Specific variant acts on the names in the applications query parameter.
 * Each run-starting operation returns a Guid, the same type GetDeploymentStatus takes to report
 * per-application status.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;

using Cloud.Common.Contracts.Common;
using Cloud.DRaaS.Common.Contracts.Common;

namespace Cloud.DRaaS.Common.Contracts.ApplicationDeploy
{
    [ServiceContract(Namespace = "http://services.example/v7/2016/03")]
    [CloudServiceContract(
        ApplicationName = "ApplicationManager",
        Namespace = "draas",
        ServiceType = ServiceType.Node,
        ListenerOptions =
            ListenerOptions.NetTcpInternal)]

    public interface IApplicationManagerService : ICloudService, IPingableService
    {
        /// <summary>
        /// The route is deploySpecificApplication, singular, while the method name is plural; HTTP
        /// callers must use the route.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "deploySpecificApplication?applications={applications}")]
        Guid DeploySpecificApplications(string applications);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "deployApplications")]
        Guid DeployApplications();

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "reinstallApplicationsToLatestVersion")]
        Guid ReinstallApplicationsToLatestVersion();

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "reinstallSpecificApplicationsToLatestVersion?applications={applications}")]
        Guid ReinstallSpecificApplicationsToLatestVersion(string applications);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "updateApplications")]
        Guid UpdateApplications();

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "updateSpecificApplications?applications={applications}")]
        Guid UpdateSpecificApplications(string applications);

        /// <summary>
        /// WebGet binds deploymentId from the query string, so the value must parse as a Guid.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "getDeploymentStatus?deploymentId={deploymentId}")]
        ApplicationsDeploymentStatus GetDeploymentStatus(Guid deploymentId);
    }
}
