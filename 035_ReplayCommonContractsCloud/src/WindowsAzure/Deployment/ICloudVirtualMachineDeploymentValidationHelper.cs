using Microsoft.Azure.Management.Fluent;

using Replay.Common.Contracts.Cloud.WindowsAzure.Deployment;

namespace Replay.Common.Contracts.Cloud.WindowsAzure.Deployment
{
	/// <summary>
	/// Both methods take the deployment service and the resource manager explicitly, so validation
	/// uses the same Azure connection as the deployment it checks. disksMetadata may be null.
	/// </summary>
	public interface ICloudVirtualMachineDeploymentValidationHelper
	{
		/// <summary>
		/// Validates the virtual machine configuration.
		/// </summary>
		/// <param name="deploymentConfiguration">Deployment parameters.</param>
		/// <param name="azureVirtualMachineDeploymentService">The virtual machine deployment service.</param>
		/// <param name="azureResourceManager">The Azure Resource Manager.</param>
		/// <param name="disksMetadata">Disk metadata.</param>
		void ValidateAzureResourceManagerVirtualMachineConfiguration(WindowsDeploymentConfiguration deploymentConfiguration,
			IAzureVirtualMachineDeploymentService azureVirtualMachineDeploymentService,
			IAzure azureResourceManager, CloudVirtualMachineDiskMetadataCollection disksMetadata = null);

		/// <summary>
		/// Validates the virtual machine deployment request.
		/// </summary>
		/// <param name="deploymentConfiguration">The Windows deployment configuration.</param>
		/// <param name="azureVirtualMachineDeploymentService">The virtual machine deployment service.</param>
		/// <param name="azureResourceManager">The Azure Resource Manager.</param>
		void ValidateAzureResourceManagerDeploymentRequest(WindowsDeploymentConfiguration deploymentConfiguration, IAzureVirtualMachineDeploymentService azureVirtualMachineDeploymentService, IAzure azureResourceManager);
	}
}
