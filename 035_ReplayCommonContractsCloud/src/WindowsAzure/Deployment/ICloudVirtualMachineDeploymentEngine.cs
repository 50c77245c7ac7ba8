using System;

namespace Replay.Common.Contracts.Cloud.WindowsAzure.Deployment
{
	/// <summary>
	/// Expected order is Prepare, then StartDeploy, and EndDeploy last. Revert undoes a deployment,
	/// and IsVirtualMachineCreated tells whether a VM exists to remove.
	/// </summary>
	public interface ICloudVirtualMachineDeploymentEngine
	{
		/// <summary>
		/// Event raises when the new conversion phase is to be started.
		/// </summary>
		event EventHandler<DeploymentEngineEventArgs> PhaseChanged;

		/// <summary>
		/// Gets the value that indicates whether the current instance has created a Azure virtual machine or not.
		/// </summary>
		bool IsVirtualMachineCreated { get; }

		/// <summary>
		/// Should be executed before executing any of the <see cref="ICloudVirtualMachineDeploymentEngine"/> operation for Windows Azure.
		/// </summary>
		void Prepare();

		/// <summary>
		/// Start the deploying phase, which comprises the following steps:
		/// - drive preparation
		/// - drive conversion
		/// - driver installation
		/// - vm provisioning
		/// - vm configuration
		/// - vm starting
		/// </summary>
		void StartDeploy();

		/// <summary>
		/// Starts removing deployment comprised of the following steps:
		/// - remove the vm itself
		/// - remove the converted disks
		/// - remove the intermediate blob container
		/// </summary>
		void Revert();

		/// <summary>
		/// Tries to remove source hdd container.
		/// </summary>
		void RemoveSourceContainerDisks();

		/// <summary>
		/// Free all the allocated resources, last operation to perform by the client.
		/// </summary>
		void EndDeploy();
	}
}
