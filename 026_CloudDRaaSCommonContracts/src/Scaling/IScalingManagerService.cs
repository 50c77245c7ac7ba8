using System;
using Cloud.Common.Contracts.Common;
using Cloud.DRaaS.Common.Contracts.Common;

using System.ServiceModel;
using System.ServiceModel.Web;

namespace Cloud.DRaaS.Common.Contracts.Scaling
{
    /// <summary>
    /// Remote contract for resizing the cluster's scale sets. It is exposed over TCP, with HTTP as
    /// a fallback, and accepts anonymous callers.
    /// </summary>
    [ServiceContract(Namespace = "http://services.example/v7/2016/03")]
    [CloudServiceContract(Namespace = "draas",
        ApplicationName = "ApplicationManager",
        ServiceType = ServiceType.Stateful,
        ListenerOptions = ListenerOptions.TcpWithHttpFallback,
        AuthenticationMethods = AuthenticationMethods.Anonymous)]
    public interface IScalingManagerService : ICloudService, IPingableService
    {
        /// <summary>
        /// Selects which node (primary or dedup cache) needs to be scaled set if its size needs to be changed.
        /// </summary>
        /// <param name="targetCapacity">New number of machines in the chosen scale set.</param>
        /// <returns>Job identifier for querying scale status and overall state of the system while scaling is being done.
        /// This ID is only valid at late for duration of restart (after it it may become stale).</returns>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "scaleCluster?targetCapacity={targetCapacity}")]
        Guid ScaleCluster(int targetCapacity);

        /// <summary>
        /// Select which dedup cache node needs to be scale set if its size needs to be changed.
        /// </summary>
        /// <param name="targetCapacity">New number of machines in the chosen scale set.</param>
        /// <returns>Job identifier for querying scale status and overall state of the system while scaling is being done.
        /// This ID is only valid at late for duration of restart (after it it may become stale).</returns>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "scaleDedupCache?targetCapacity={targetCapacity}")]
        Guid ScaleDedupCache(int targetCapacity);

        /// <summary>
        /// Queries scaling service for job status.
        /// </summary>
        /// <param name="jobId">Job ID returned from one of the scale methods. This ID is only valid at late for duration
        /// of restart (it may become stale after it).</param>
        /// <returns>Current status of the job.</returns>
        [OperationContract]
        [WebGet(UriTemplate = "scaleStatus?jobId={jobId}")]
        ScalingState GetScaleStatus(Guid jobId);
    }
}
