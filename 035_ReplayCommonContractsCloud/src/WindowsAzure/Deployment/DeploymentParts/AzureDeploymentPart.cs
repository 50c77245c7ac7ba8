/*
 * Is the shared base of the Azure deployment parts, giving each one a resource group name and a
 * storage account.
 */
using Microsoft.Azure.Management.Storage.Fluent;

namespace Replay.Common.Contracts.Cloud.WindowsAzure.Deployment.DeploymentParts
{
    public abstract class AzureDeploymentPart
    {
        public string ResourceGroupName { get; set; }

        public IStorageAccount StorageAccount { get; set; }
    }
}
