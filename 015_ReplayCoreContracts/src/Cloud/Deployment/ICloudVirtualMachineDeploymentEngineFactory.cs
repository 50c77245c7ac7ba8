namespace Replay.Core.Contracts.Cloud.Deployment
{
    using System.Threading;
    using Replay.Common.Contracts.Cloud.WindowsAzure.Deployment;

    /// <summary>
    /// Provides methods for creating <see cref="ICloudVirtualMachineDeploymentEngine"/> objects.
    /// </summary>
    public interface ICloudVirtualMachineDeploymentEngineFactory
    {
        /// <summary>
        /// Creates ICloudVirtualMachineDeploymentEngine for Azure Resource Manager processing <see cref="WindowsDeploymentConfiguration"/>.
        /// </summary>
        /// <param name="windowsDeploymentConfiguration"><see cref="WindowsDeploymentConfiguration"/> object.</param>
        /// <param name="cancellationToken">
        /// <see cref="CancellationToken"/> object used to cancel the operation.
        /// </param>
        /// <returns><see cref="ICloudVirtualMachineDeploymentEngine"/> object.</returns>
        ICloudVirtualMachineDeploymentEngine CreateAzureResourceManagerEngine(WindowsDeploymentConfiguration windowsDeploymentConfiguration, CancellationToken cancellationToken);
    }
}
