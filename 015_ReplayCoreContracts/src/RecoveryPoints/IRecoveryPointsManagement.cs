/*
 * Defines the recovery points management web service as a WCF contract. Each operation maps to an
 * HTTP verb and URI template, is tagged by ManagementService with recoveryPoints/, and declares
 * ServerError as its typed fault. Path and query values arrive as strings. Any parameter not named
 * in a template is read from the request body, so POST operations such as rps/details take the
 * recovery point id in the body. Reads return info types or collections, deletions return
 * DeleteRecoveryPointsResponse, and check and export operations return a Guid.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;
using Replay.Core.Contracts.Dashboard;
using Replay.Core.Contracts.RecoveryPoints.Checks;
using Replay.Core.Contracts.RecoveryPoints.ExportJobs;
using Replay.ServiceHost.Contracts.Hosting;
using WCFClientBase;

namespace Replay.Core.Contracts.RecoveryPoints
{
	/// <summary>
	/// The contract namespace is part of the service's wire identity, so changing it breaks clients
	/// built against the current value.
	/// </summary>
	[ServiceContract(Namespace = "http://ralridor.com/management/api/2010/05")]
	[ManagementService("recoveryPoints/")]
	[Description("This interface allows working with recovery points. Through this interface, recovery points can be retrieved or deleted as well as checking if a recovery point is orphaned. In addition, volume images can be checked or exported via this interface.")]
	public interface IRecoveryPointsManagement
	{
		[WebGet(UriTemplate = "agents/all")]
		[Description("Gets a list of all agents with recovery points.")]
		[FaultContract(typeof(ServerError))]
		AgentRecoveryPointsInfoCollection GetAgentsRecoveryPointsInfo();

		/// <summary>
		/// agentId is bound from the path segment; WCF binds path variables to string parameters,
		/// so the implementation must parse it into an id.
		/// </summary>
		[WebGet(UriTemplate = "agents/{agentId}/all")]
		[Description("Gets the summary information for all recovery points associated with the specified agent. Note that this list can potentially be very large.")]
		[FaultContract(typeof(ServerError))]
		RecoveryPointSummaryInfoCollection GetAllRecoveryPoints(String agentId);

		/// <summary>
		/// The request body is deserialized into GetMostRecentRecoveryPointsRequest; POST lets the
		/// list of agents travel in the body instead of the URI.
		/// </summary>
		[WebInvoke(UriTemplate = "recent", Method = "POST")]
		[Description("Gets summary info for the most recent recovery point of every agent specified in the request.")]
		[FaultContract(typeof(ServerError))]
		RecoveryPointSummaryInfoCollection GetMostRecentRecoveryPoints(GetMostRecentRecoveryPointsRequest request);

		/// <summary>
		/// Both ids come from path segments, e.g. repositories/R/agents/A/recoveryPoints binds
		/// repositoryId to "R" and agentId to "A".
		/// </summary>
		[WebGet(UriTemplate = "repositories/{repositoryId}/agents/{agentId}/recoveryPoints")]
		[Description("Gets the summary information for all recovery points associated with the specified repository and agent. Note that this list can potentially be very large.")]
		[FaultContract(typeof(ServerError))]
		RecoveryPointSummaryInfoCollection GetRecoveryPointsByRepository(String repositoryId, String agentId);

		/// <summary>
		/// agentId comes from the path and max from the query string. The TimeLimits range comes
		/// from the request body because it is the only parameter not named in the template.
		/// </summary>
		[WebInvoke(UriTemplate = "agents/{agentId}/where?max={max}", Method = "POST")]
		[Description("Gets the summary information for the recovery points associated with a specified agent that fall outside of a last modified date/time range. You also specify a maximum number of recovery points to return with the specified range.")]
		[FaultContract(typeof(ServerError))]
		GetRecoveryPointsResponse GetRecoveryPoints(String agentId, String max, TimeLimits dateTimeRequest);

		/// <summary>
		/// Has the same signature as GetRecoveryPoints; only the literal segment, daterange versus
		/// where, decides which operation a call reaches.
		/// </summary>
		[WebInvoke(UriTemplate = "agents/{agentId}/daterange?max={max}", Method = "POST")]
		[Description("Gets the summary information for the recovery points associated with a specified agent that fall inside of a last modified date/time range. You also specify a maximum number of recovery points to return with the specified range.")]
		[FaultContract(typeof(ServerError))]
		GetRecoveryPointsResponse GetRecoveryPointsByDateRange(String agentId, String max, TimeLimits dateTimeRequest);

		/// <summary>
		/// max and page stay strings from the query, e.g. paged?max=50&amp;page=2 passes "50" and
		/// "2"; parsing them and the first page number are up to the implementation.
		/// </summary>
		[WebGet(UriTemplate = "repositories/{repositoryId}/agents/{agentId}/paged?max={max}&page={page}")]
		[Description("Gets summary info for recovery points for a given repository by agent ID, such that the results are paged for easy viewing in a paged grid.")]
		[FaultContract(typeof(ServerError))]
		GetRecoveryPointsResponse GetRecoveryPointsWithRepositoryByPage(String repositoryId, String agentId, String max, String page);

		/// <summary>
		/// Shares its template with GetFilteredRecoveryPointsByPage; WCF tells the two apart by
		/// verb, GET here and POST there.
		/// </summary>
		[WebGet(UriTemplate = "agents/{agentId}/paged?max={max}&page={page}")]
		[Description("Gets summary info for recovery points for a given agent ID, such that the results are paged for easy viewing in a paged grid.")]
		[FaultContract(typeof(ServerError))]
		GetRecoveryPointsResponse GetRecoveryPointsByPage(String agentId, String max, String page);

		/// <summary>
		/// The filter is read from the POST body, since it is the only parameter missing from the
		/// template.
		/// </summary>
		[WebInvoke(UriTemplate = "agents/{agentId}/paged?max={max}&page={page}", Method = "POST")]
		[Description("Gets summary info for recovery points for a given agent ID and filter, such that the results are paged for easy viewing in a paged grid.")]
		[FaultContract(typeof(ServerError))]
		GetRecoveryPointsResponse GetFilteredRecoveryPointsByPage(String agentId, String max, String page, RecoveryPointInfoFilter filter);

		/// <summary>
		/// The id travels in the POST body, not the URI; the obsolete GET form below takes it from
		/// the path instead.
		/// </summary>
		[WebInvoke(UriTemplate = "rps/details", Method = "POST")]
		[Description("Gets detailed info for a single recovery point.")]
		[FaultContract(typeof(ServerError))]
		RecoveryPointInfo GetRecoveryPointDetails(String recoveryPointId);

		/// <summary>
		/// Obsolete only warns callers at compile time; the GET route is still part of the
		/// contract.
		/// </summary>
		[WebGet(UriTemplate = "rps/{recoveryPointId}/details")]
		[Description("Gets detailed info for a single recovery point.")]
		[FaultContract(typeof(ServerError))]
		[Obsolete("Method for backward compatibility. Use GetRecoveryPointDetails instead.")]
		RecoveryPointInfo GetRecoveryPointDetailsCompatible(String recoveryPointId);

		/// <summary>
		/// Returns RecoveryPointSummaryInfo, the element type the list operations collect, rather
		/// than RecoveryPointInfo.
		/// </summary>
		[WebInvoke(UriTemplate = "rps/summary", Method = "POST")]
		[Description("Gets detailed info for a single recovery point.")]
		[FaultContract(typeof(ServerError))]
		RecoveryPointSummaryInfo GetRecoveryPointSummary(String recoveryPointId);

		/// <summary>
		/// The recovery point id is in the POST body; the GET form below is the obsolete path-based
		/// variant.
		/// </summary>
		[WebInvoke(UriTemplate = "rps/lockedkeys", Method = "POST")]
		[Description("Gets a list of encryption keys used by a recovery point that are locked and require a passphrase in order to mount.")]
		[FaultContract(typeof(ServerError))]
		LockedKeysInfo GetRecoveryPointLockedKeys(String recoveryPointId);

		[WebGet(UriTemplate = "rps/{recoveryPointId}/lockedkeys")]
		[Description("Gets a list of encryption keys used by a recovery point that are locked and require a passphrase in order to mount.")]
		[FaultContract(typeof(ServerError))]
		[Obsolete("Method for backward compatibility. Use GetRecoveryPointLockedKeys instead.")]
		LockedKeysInfo GetRecoveryPointLockedKeysCompatible(String recoveryPointId);

		[WebGet(UriTemplate = "images/{imageId}/")]
		[Description("'Gets information for a single volume image specified by unique identifier.")]
		[FaultContract(typeof(ServerError))]
		VolumeImageInfo GetVolumeImageDetails(String imageId);
		
		/// <summary>
		/// The .rawkeys and .textkeys suffixes are literal text in the same segment. So
		/// images/rawkeys/X.rawkeys reaches GetImageRawKeys and images/rawkeys/X.textkeys reaches
		/// GetImageRawKeysText, both with imageId "X". Output goes through the Stream parameter
		/// marked ResponseStream, since these methods return void.
		/// </summary>
		[WebGet(UriTemplate = "images/rawkeys/{imageId}.rawkeys")]
		[Description("Gets a stream of offset/key pairs, containing the block offsets in the image and the DVM keys of the record at each block offset.  Useful only for diagnostic purposes.")]
		[FaultContract(typeof(ServerError))]
		void GetImageRawKeys(String imageId, [ResponseStream] Stream responseStream);
		
		[WebGet(UriTemplate = "images/rawkeys/{imageId}.textkeys")]
		[Description("Gets a stream of offset/key pairs, containing the block offsets in the image and the DVM keys of the record at each block offset.  Useful only for diagnostic purposes.")]
		[FaultContract(typeof(ServerError))]
		void GetImageRawKeysText(String imageId, [ResponseStream] Stream responseStream);
		
		/// <summary>
		/// blockOffset and blockLength are query strings, e.g. ?blockOffset=0&amp;blockLength=16
		/// binds "0" and "16"; their units and bounds are set by the implementation.
		/// </summary>
		[WebGet(UriTemplate = "images/rawdata/{imageId}.rawdata?blockOffset={blockOffset}&blockLength={blockLength}")]
		[Description("Gets a stream of data consisting of the data in the image at the specified offset and length.  Useful only for diagnostic purposes.")]
		[FaultContract(typeof(ServerError))]
		void GetImageRawData(String imageId, [ResponseStream] Stream responseStream, String blockOffset, String blockLength);

		/// <summary>
		/// The query key target binds to the parameter fileName, so
		/// images/entire/X.rawdata?target=out.bin passes "out.bin". Unlike the other raw
		/// operations, it takes no stream.
		/// </summary>
		[WebGet(UriTemplate = "images/entire/{imageId}.rawdata?target={fileName}")]
		[Description("Gets a stream of data consisting of the data in the image.  Useful only for diagnostic purposes.")]
		[FaultContract(typeof(ServerError))]
		void GetEntireImageRawData(String imageId, String fileName);

		/// <summary>
		/// Uses the HTTP DELETE verb; every other deletion in this contract is a POST with its
		/// input in the body.
		/// </summary>
		[WebInvoke(UriTemplate = "agents/{agentId}", Method = "DELETE")]
		[Description("Deletes all recovery points for specified agent.")]
		[FaultContract(typeof(ServerError))]
		DeleteRecoveryPointsResponse DeleteRecoveryPointsForAgent(String agentId);

		/// <summary>
		/// The recovery point id is read from the POST body.
		/// </summary>
		[WebInvoke(UriTemplate = "rps/delete", Method = "POST")]
		[Description("Deletes all volume image chains that contain volume images for a given recovery point.")]
		[FaultContract(typeof(ServerError))]
		DeleteRecoveryPointsResponse DeleteRecoveryPointsChain(String recoveryPointId);
		
		/// <summary>
		/// The whole request comes from the body; IRecoveryPointsService.DeleteRecoveryPoints takes
		/// the same request type and returns a background job.
		/// </summary>
		[WebInvoke(UriTemplate = "rps/deleteRecoveryPointsRange", Method = "POST")]
		[Description("Deletes all recovery points in a specified time period for the specified agent.")]
		[FaultContract(typeof(ServerError))]
		DeleteRecoveryPointsResponse DeleteRecoveryPointsRange(AdHocDeleteRecoveryPointsRequest deleteRangeRequest);

		/// <summary>
		/// The template has no '?', so target is taken from the path segment after the literal
		/// "target=", e.g. integritycheck/target=abc yields "abc"; descriptor is the body.
		/// </summary>
		[WebInvoke(UriTemplate = "integritycheck/target={target}", Method = "POST")]
		[Description("Starts a task that performs integrity check of all agent's recovery points and tries to fix errors being found. For support purpose. Use '*' symbol as mask for RP and volumes")]
		[FaultContract(typeof(ServerError))]
		Guid CheckAgentVolumeImagesSupport(String target, VolumeImageDescriptor descriptor);

		/// <summary>
		/// The check request is the body and a Guid is the only value returned;
		/// IRecoveryPointsService.CheckAgentVolumeImages takes the same request type and returns an
		/// IBackgroundJob.
		/// </summary>
		[WebInvoke(UriTemplate = "agents/checkVolumes", Method = "POST")]
		[Description("Starts a task that performs integrity check of all agent's recovery points and tries to fix errors being found")]
		[FaultContract(typeof(ServerError))]
		Guid CheckAgentVolumeImages(CheckAgentRecoveryPointsJobRequest checkRequest);

		/// <summary>
		/// VolumeImageDescriptor is the same body type that CheckAgentVolumeImagesSupport uses.
		/// </summary>
		[WebInvoke(UriTemplate = "deletesupport", Method = "POST")]
		[Description("Deletes volume images without rollup for the specified agent.")]
		[FaultContract(typeof(ServerError))]
		DeleteRecoveryPointsResponse DeleteVolumeImagesSupport(VolumeImageDescriptor descriptor);

		/// <summary>
		/// DeleteVolumeImagesJobRequest is also the input of
		/// IRecoveryPointsService.DeleteVolumeImages.
		/// </summary>
		[WebInvoke(UriTemplate = "agents/deleteVolumes", Method = "POST")]
		[Description("Deletes volume images without rollup for the specified agent. For debug purpose.")]
		[FaultContract(typeof(ServerError))]
		DeleteRecoveryPointsResponse DeleteVolumeImages(DeleteVolumeImagesJobRequest deleteRequest);

		/// <summary>
		/// Returns a plain Boolean for the recovery point id sent in the body.
		/// </summary>
		[WebInvoke(UriTemplate = "rps/isOrphan", Method = "POST")]
		[Description("Gets whether recovery point is orphan or not.")]
		[FaultContract(typeof(ServerError))]
		Boolean IsOrphanRecoveryPoint(String recoveryPointId);

		/// <summary>
		/// agentId comes from the path and the settings from the body; the GET on the same template
		/// below reads them back.
		/// </summary>
		[WebInvoke(UriTemplate = "agents/{agentId}/integritycheck/settings", Method = "POST")]
		[Description("Sets agent recovery point check settings included nightly job and manually started checks")]
		[FaultContract(typeof(ServerError))]
		void SetAgentRecoveryPointCheckSettings(string agentId, AgentRecoveryPointCheckSettings recoveryPointsSettings);

		/// <summary>
		/// The recovery point id is read from the POST body.
		/// </summary>
		[WebInvoke(UriTemplate = "rps/deleteOrphanVolumeImagesChains", Method = "POST")]
		[Description("Deletes orphan volume images chains for a specified recovery point.")]
		[FaultContract(typeof(ServerError))]
		DeleteRecoveryPointsResponse DeleteOrphanVolumeImagesChains(string recoveryPointId);

		/// <summary>
		/// Same template as SetAgentRecoveryPointCheckSettings; the two are told apart by GET
		/// versus POST.
		/// </summary>
		[WebGet(UriTemplate = "agents/{agentId}/integritycheck/settings")]
		[Description("Gets agent recovery point check settings included nightly job and manually started checks")]
		[FaultContract(typeof(ServerError))]
		AgentRecoveryPointCheckSettings GetAgentRecoveryPointCheckSettings(string agentId);

		/// <summary>
		/// Returns a Guid, while IRecoveryPointsService.ExportVolumeImagesTree takes the same
		/// request type and returns an IBackgroundJob.
		/// </summary>
		[WebInvoke(UriTemplate = "agents/exportVolumeImagesTree", Method = "POST")]
		[Description("Exports agent volume images tree to text file")]
		[FaultContract(typeof(ServerError))]
		Guid ExportVolumeImagesTree(ExportVolumeImagesTreeJobRequest request);
    }
}
