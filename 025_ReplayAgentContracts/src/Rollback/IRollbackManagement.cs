/*
 * WCF REST contract under rollback/ for restores on the agent: start, status, cancel, disk
 * partitioning, and database mount and dismount. Start, status and cancel all use the empty
 * UriTemplate, so POST, GET and DELETE on the service root pick the operation.
 */
namespace Replay.Agent.Contracts.Rollback
{
	using System.ComponentModel;
	using System.Net;
	using System.ServiceModel;
	using System.ServiceModel.Web;
	using Replay.Common.Contracts.Rollback;
	using Replay.ServiceHost.Contracts.Hosting;
	using WCFClientBase;

	[ServiceContract(
		Namespace = CommonConstants.ManagementNamespace)]
	[ManagementService("rollback/")]
	[Description("REST service which exposes methods to initiate rollbacks on an agent")]
	public interface IRollbackManagement
	{
		[OperationContract]
		[WebGet(UriTemplate = "")]
		[Description("Queries the status of the current restore operation")]
		[FaultContract(typeof(ServerError))]
		RollbackMountDismountStatus GetRollbackMountDismountStatus();

		[OperationContract]
		[WebInvoke(
			Method = WebRequestMethods.Http.Post,
			UriTemplate = ""
			)
		]
		[Description("Initiates a restore on the agent")]
		[FaultContract(typeof(ServerError))]
		void StartRollback(StartRollbackRequest request);

		[OperationContract]
		[WebInvoke(
			Method = "DELETE",
			UriTemplate = ""
			)
		]
		[Description("Cancels the running restore")]
		[FaultContract(typeof(ServerError))]
		void CancelRollback();

		/// <summary>
		/// POST to partition with the layout in PartitionRequest; the result comes back directly as
		/// a PartitionResponse.
		/// </summary>
		[OperationContract]
		[WebInvoke(
			Method = WebRequestMethods.Http.Post,
			UriTemplate = "partition"
			)
		]
		[Description("Performs automatic disks partitioning basing on partition information in a request object. All existing partitions are removed.")]
		[FaultContract(typeof(ServerError))]
		PartitionResponse PartitionDisks(PartitionRequest request);

		/// <summary>
		/// Mount and dismount take the same RemountDatabases list and return nothing, so any
		/// progress must be read through another call, such as the status query above.
		/// </summary>
		[OperationContract]
		[WebInvoke(
			Method = WebRequestMethods.Http.Put,
			UriTemplate = "mount"
			)
		]
		[Description("Mount list of databases")]
		[FaultContract(typeof(ServerError))]
		void StartMounting(RemountDatabases remountDatabases);

		[OperationContract]
		[WebInvoke(
			Method = WebRequestMethods.Http.Put,
			UriTemplate = "dismount"
			)
		]
		[Description("Dismount list of databases")]
		[FaultContract(typeof(ServerError))]
		void StartDismounting(RemountDatabases remountDatabases);

		/// <summary>
		/// A GET that returns nothing: the caller learns the answer from whether the call completes
		/// or raises a ServerError fault.
		/// </summary>
		[OperationContract]
		[WebGet(
			UriTemplate = "determinateAutomaticallyAcquiringReplayEngineAddress"
			)
		]
		[Description("Determinate if agent can automatically determine acquiring ReplayEngine Address")]
		[FaultContract(typeof(ServerError))]
		void DeterminateAutomaticallyAcquiringReplayEngineAddress();
	}
}
