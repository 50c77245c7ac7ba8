/*
 * Declares the WCF web management contract for reading Core metadata, either current or cached and
 * either full or summary, and for recording whether the startup guide has been finished. Every
 * operation declares ServerError as its fault detail type.
 */
using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Web;
using Replay.Common.Contracts.Metadata;
using Replay.ServiceHost.Contracts.Hosting;
using WCFClientBase;

namespace Replay.Core.Contracts.Metadata
{
    [ServiceContract(Namespace = Constants.ManagementApiNamespace)]
    [ManagementService("metadata/")]
    [Description("This interface allows working with Core metadata. Though this interface current as well cached Core metadata and summary can be retrieved. In addition, the option to show the Startup Guide can be retrieved and set via this interface.")]
    public interface ICoreMetadataManagement
    {
        /// <summary>
        /// The empty template binds this read to the endpoint's base address, while the other reads
        /// add a literal segment to it.
        /// </summary>
        [WebGet(UriTemplate = "")]
        [Description("Gets the current Core metadata.")]
        [FaultContract(typeof (ServerError))]
        CoreMetadata GetCurrent();

        [WebGet(UriTemplate = "summary")]
        [Description("Gets the current Core summary metadata.")]
        [FaultContract(typeof (ServerError))]
        CoreSummaryMetadata GetCurrentSummary();

        [WebGet(UriTemplate = "cached")]
        [Description("Gets cached Core metadata.")]
        [FaultContract(typeof (ServerError))]
        CoreMetadata GetCached();

        [WebGet(UriTemplate = "cachedsummary")]
        [Description("Gets cached Core summary metadata.")]
        [FaultContract(typeof(ServerError))]
        CoreSummaryMetadata GetCachedSummary();

        /// <summary>
        /// UriTemplate path variables bind only to string parameters, so the flag arrives as text
        /// and must be parsed to a boolean by the implementation.
        /// </summary>
        [WebInvoke(Method = "POST", UriTemplate = "setStartupGuideFinished/{finished}")]
        [Description("Sets the value indicating whether to show setup wizard on startup.")]
        [FaultContract(typeof (ServerError))]
        void SetStartupGuideFinished(string finished);
    }
}
