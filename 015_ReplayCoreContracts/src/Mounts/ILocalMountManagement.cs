/*
 * Declares the WCF web management contract for local mounts. It covers starting a mount from a
 * LocalMountJobRequest and listing mounts overall or per agent. It also reads mount options and
 * free drive letters, dismounts one volume, all volumes or one agent's volumes, and checks
 * mountability beforehand. Identifiers travel as strings, so the implementation must parse them.
 */
using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Web;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Common.Contracts.Mounts;
using Replay.ServiceHost.Contracts.Hosting;
using WCFClientBase;

namespace Replay.Core.Contracts.Mounts
{
    [ServiceContract(Namespace = Constants.ManagementApiNamespace)]
    [ManagementService("mounts/")]
    [Description("This interface allows working with mounted volume images on the local Core. Through this interface, mounts can be started and previous mounts can be retrieved (either all mounts or a subset of mounts). In addition, a mounted volume, all mounted volumes, or a subset of mounted volumes can be dismounted via this interface.")]
    public interface ILocalMountManagement
    {
        /// <summary>
        /// Takes the request from the POST body and returns only a string, while the matching
        /// ILocalMountService.StartMount hands back an IBackgroundJob.
        /// </summary>
        [WebInvoke(Method = "POST", UriTemplate = "")]
        [Description("Starts mounting a specified recovery point.")]
        [FaultContract(typeof (ServerError))]
        string StartMount(LocalMountJobRequest request);

        [WebGet(UriTemplate = "")]
        [Description("Gets the list of currently mounted volumes.")]
        [FaultContract(typeof (ServerError))]
        LocalMountInfoCollection GetMounts();

        [WebGet(UriTemplate = "agents/{agentId}")]
        [Description("Gets the list of currently mounted volumes which came from a specific agent.")]
        [FaultContract(typeof (ServerError))]
        LocalMountInfoCollection GetAgentMounts(string agentId);

        [WebGet(UriTemplate = "options")]
        [Description("Gets options for where to mount recovery points.")]
        [FaultContract(typeof(ServerError))]
        MountOptions GetMountOptions();

        /// <summary>
        /// The volume name is a URI path segment here, whereas ILocalMountService.Dismount takes a
        /// VolumeName, so the text must be converted first.
        /// </summary>
        [WebInvoke(Method = "DELETE", UriTemplate = "volume/{mountedVolumeName}")]
        [Description("Dismounts one mounted volume.")]
        [FaultContract(typeof (ServerError))]
        void Dismount(string mountedVolumeName);

        [WebInvoke(Method = "DELETE", UriTemplate = "allvolumes")]
        [Description("Dismounts all mounted volumes.")]
        [FaultContract(typeof (ServerError))]
        void DismountAll();

        /// <summary>
        /// Uses the same literal allvolumes ending as DismountAll, narrowed by an agent id; the
        /// service-side overload takes that id as a Guid.
        /// </summary>
        [WebInvoke(Method = "DELETE", UriTemplate = "agents/{agentId}/allvolumes")]
        [Description("Dismounts all mounted volumes which came from a specific agent.")]
        [FaultContract(typeof (ServerError))]
        void DismountAllAgent(string agentId);

        /// <summary>
        /// The template has no placeholder, so the volume image id is read from the POST body
        /// rather than the URI.
        /// </summary>
        [WebInvoke(UriTemplate = "volumeImageSupportOs", Method = "POST")]
        [Description("Verifies whether volume file system is compatible with current operation system")]
        [FaultContract(typeof (ServerError))]
        bool IsVolumeFileSystemCompatible(string volumeImageId);

        /// <summary>
        /// Takes the same request type as StartMount, so a request can be checked before it is
        /// started; because the method is void, the only way it can report a problem is a fault.
        /// </summary>
        [WebInvoke(Method = "POST", UriTemplate = "verifyVolumeImagesMountability")]
        [Description("Validates mountability of volume images.")]
        [FaultContract(typeof (ServerError))]
        void VerifyVolumeImagesMountability(LocalMountJobRequest request);

        [WebGet(UriTemplate = "availableLocalDriveLetters")]
        [Description("Gets list of drives that are not utilized and can be used to mount volumes.")]
        [FaultContract(typeof (ServerError))]
        StringCollection GetAvailableLocalDriveLetters();
    }
}
