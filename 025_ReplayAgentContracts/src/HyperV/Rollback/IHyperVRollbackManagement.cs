using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Web;
using Replay.Agent.Contracts.Rollback;
using Replay.ServiceHost.Contracts.Hosting;
using WCFClientBase;

namespace Replay.Agent.Contracts.HyperV.Rollback
{
	/// <summary>
	/// WCF contract interface implemented by a class which implements the management interface on top of the hyper-v rollback service.
	/// </summary>
	[ServiceContract(Namespace = Namespaces.ContractInterfacesNamespace)]
	[ManagementService("hyperVRollback/")]
	[Description("REST service which exposes methods to initiate rollbacks on a Hyper-V virtual machine")]
	public interface IHyperVRollbackManagement
	{
		/// <summary>
		/// This is a WCF service handler for getting the status of the rollback mount dismount operation.
		/// </summary>
		/// <param name="virtualMachineId">The virtual machine id.</param>
		/// <returns>rollback mount status</returns>
		[FaultContract(typeof (ServerError))]
		[WebGet(UriTemplate = "{virtualMachineId}/status/")]
		[Description("Queries the status of the current rollback operation for virtual machine")]
		RollbackMountDismountStatus GetRollbackMountDismountStatus(string virtualMachineId);

		/// <summary>
		/// Initializes the rollback workers for hyper-v virtual machine as specified by the encapsulated request information.
		/// </summary>
		/// <param name="request">Start rollback request</param>
		[FaultContract(typeof (ServerError))]
		[WebInvoke(Method = "POST", UriTemplate = "initialize/")]
		[Description("Creates and initializes workers for rollback of hyper-v virtual machine.")]
		void InitializeRollback(HyperVStartRollbackRequest request);

		/// <summary>
		/// Starts a rollback by starting all initialized workers.
		/// </summary>
		/// <param name="request">Start rollback request</param>
		[FaultContract(typeof (ServerError))]
		[WebInvoke(Method = "POST", UriTemplate = "")]
		[Description("Starts rollback job of hyper-v virtual machine.")]
		void StartRollback(HyperVStartRollbackRequest request);

		/// <summary>
		/// Finalizes the rollback by deleting temporary data.
		/// </summary>
		/// <param name="virtualMachineId">The id of virtual machine.</param>
		[FaultContract(typeof (ServerError))]
		[WebInvoke(Method = "POST", UriTemplate = "{virtualMachineId}/commit/")]
		[Description("Finalizes rollback job of hyper-v virtual machine.")]
		void CommitRollback(string virtualMachineId);

		/// <summary>
		/// This is a WCF service handler for canceling the running rollback.
		/// </summary>
		/// <param name="virtualMachineId">The virtual machine id.</param>
		[FaultContract(typeof (ServerError))]
		[WebInvoke(Method = "DELETE", UriTemplate = "{virtualMachineId}/cancel/")]
		[Description("Cancels the running rollback")]
		void CancelRollback(string virtualMachineId);

		/// <summary>
		/// This is a WCF service handler for a RCT service acquiring ReplayEngine address for rollback operation
		/// </summary>
		[FaultContract(typeof(ServerError))]
		[WebGet(UriTemplate = "determinateAutomaticallyAcquiringReplayEngineAddress")]
		[Description("Determinate if agent can automatically determine acquiring ReplayEngine Address")]
		void DeterminateAutomaticallyAcquiringReplayEngineAddress();
	}
}
