using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Web;
using Replay.Agent.Contracts.Transfer;
using Replay.ServiceHost.Contracts.Hosting;
using WCFClientBase;

namespace Replay.Agent.Contracts.HyperV.Transfer
{
	/// <summary>
	/// WCF contract interface implemented by a class which implements the management interface on top of the transfer service. This actually covers hyperv cloud transfers implementation
	/// </summary>
	[ServiceContract(Namespace = Namespaces.ContractInterfacesNamespace)]
	[ManagementService("hypervCloudTransfer/")]
	[Description("WCF contract interface implemented by a class which implements the management interface on top of the transfer service. This actually covers hyperv cloud transfers implementation")]
	public interface IHyperVCloudTransferManagement
	{
		/// <summary>
		/// This is a WCF service handler for creating session to cloud
		/// </summary>
		/// <param name="snapshotSetId">The identifier of the created snapshot set.</param>
		/// <param name="connectionInfo">
		/// The connection Info.
		/// </param>
		[FaultContract(typeof(ServerError))]
		[WebInvoke(Method = "POST", UriTemplate = "snapshots/{snapshotSetId}/cloud")]
		[Description("Conects to cloud")]
		void ConnectToCloud(string snapshotSetId, CloudConnectionParameters connectionInfo);

		/// <summary>
		/// This is a REST service handler for starting data transfer to cloud
		/// </summary>
		/// <param name="snapshotSetId">
		/// The snapshot Set Id.
		/// </param>
		/// <param name="volumeName">
		/// The volumeName.
		/// </param>
		/// <param name="transferInfo">
		/// The transferInfo.
		/// </param>
		[FaultContract(typeof(ServerError))]
		[WebInvoke(Method = "POST", UriTemplate = "snapshots/{snapshotSetId}/cloud/transfervolume/{volumeName}")]
		[Description("Starts data transfer from specified volume to cloud storage")]
		void StartDataTransfer(string snapshotSetId, string volumeName, CloudVolumeTransferParameters transferInfo);

		/// <summary>
		/// This is a REST service handler for taking a snapshot of the given volumes.
		/// </summary>
		/// <remarks>It is mapped to the HTTP POST method with the given URI template.</remarks>
		/// <param name="request">Snapshot request for Hyper-V.</param>
		/// <returns>Returns Snapshot results for Hyper-V.</returns>
		[FaultContract(typeof(ServerError))]
		[WebInvoke(Method = "POST", UriTemplate = "snapshotsHyperv")]
		[Description("Takes a snapshot of one or more volumes on the agent")]
		TakeSnapshotHyperVResponse TakeSnapshot(TakeSnapshotHyperVRequest request);

		/// <summary>
		/// This is a REST service handler for deleting a snapshot.
		/// </summary>
		/// <remarks>It is mapped to the HTTP POST method with the given URI template.</remarks>
		/// <param name="snapshotSetId">The identifier of the created snapshot set.</param>
		/// <param name="request">Delete snapshot request.</param>
		[FaultContract(typeof(ServerError))]
		[WebInvoke(Method = "POST", UriTemplate = "snapshots/{snapshotSetId}")]
		[Description("Deletes the snapshot")]
		void DeleteSnapshot(string snapshotSetId, DeleteSnapshotRequest request);

		/// <summary>
		/// This is a REST service handler for keeping the session alive when sending files over.
		/// </summary>
		/// <remarks>It is mapped to the HTTP POST method with the given URI template.</remarks>
		[FaultContract(typeof(ServerError))]
		[WebInvoke(Method = "POST", UriTemplate = "session/retention")]
		[Description("Keep the session alive")]
		void KeepSessionAlive();

		/// <summary>
		/// This is a REST service handler for getting progress info of currently running data transfer.
		/// </summary>
		/// <param name="snapshotSetId">The identifier of the created snapshot set.</param>
		/// <returns>The object containing the information about transfer progress, initialized via StartDataTransfer call.</returns>
		[FaultContract(typeof(ServerError))]
		[WebGet(UriTemplate = "snapshots/{snapshotSetId}/o3e/progress")]
		[Description("Gets information about progress of currently running data transfer, that was initiated by StartDataTransfer call")]
		TransferProgressInfo GetDataTransferProgress(string snapshotSetId);
	}
}
