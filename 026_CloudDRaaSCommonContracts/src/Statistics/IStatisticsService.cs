/*
 * Declares the statistics service as a WCF contract that listens over TCP only and uses XML for
 * HTTP message bodies. Calls fall into two groups. Fabric calls return the node list, a summary of
 * one node chosen by name, and a summary of the whole cluster. Storage calls return overall usage
 * and the write statistics of a single volume image. Each call stands on its own and takes nothing
 * from the results of the others.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Web;
using Cloud.Common.Contracts.Common;
using Cloud.Common.Contracts.Storage;
using Cloud.DRaaS.Common.Contracts.Common;
using Cloud.DRaaS.Common.Contracts.Statistics.Fabric;
using Cloud.DRaaS.Common.Contracts.Statistics.Storage;

namespace Cloud.DRaaS.Common.Contracts.Statistics
{
    [ServiceContract(Namespace = "http://services.example/v7/2016/03")]
    [CloudServiceContract(Namespace = "draas",
                          ApplicationName = "Services",
                          ListenerOptions = ListenerOptions.TcpOnly,
                          AuthenticationMethods = AuthenticationMethods.Anonymous,
                          HttpMessageFormat = WebMessageFormat.Xml)]
    public interface IStatisticsService : ICloudService, IPingableService, IStoppableService
    {
        #region Cloud Fabric Statistics

        /// <summary>
        /// Gets list of nodes for all cluster
        /// </summary>
        /// <returns>List of nodes</returns>
        [OperationContract]
        [WebGet(UriTemplate = "nodes")]
        IEnumerable<NodeInfo> GetNodesList();

        /// <summary>
        /// The node is chosen by the nodeName query value, so a name that contains reserved URI
        /// characters must be escaped by HTTP callers.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "getNodeInfoSummary?nodeName={nodeName}")]
        NodeInfoSummary GetNodeInfoSummary(String nodeName);

        /// <summary>
        /// Takes no parameters and returns one summary for the whole cluster instead of per-node
        /// data.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "getClusterSummary")]
        ClusterSummary GetClusterSummary();

        #endregion Cloud Fabric Statistics

        #region Storage statistics

        /// <summary>
        /// Takes no parameters, so usage is reported for the storage as a whole rather than per
        /// file or volume.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "getStorageUsageStatistics")]
        StorageUsageStatistics GetStorageUsageStatistics();

        /// <summary>
        /// Unlike the other operations, this one is a POST and takes two values, a core identifier
        /// and a volume image identifier, from the request instead of the URI.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = WebRequestMethods.Http.Post, UriTemplate = "getWriteStatisticsForVolume")]
        SnapshotWriteSessionStatistics GetWriteStatisticsForVolume(Guid coreId, VolumeImageId volumeImageId);

        #endregion Storage statistics
    }
}
