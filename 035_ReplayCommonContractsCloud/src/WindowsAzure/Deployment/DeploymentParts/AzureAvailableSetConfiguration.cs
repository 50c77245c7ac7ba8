/*
 * Carries the availability set name and SKU type for an Azure deployment, on top of the shared
 * resource group and storage account.
 */
using Microsoft.Azure.Management.Compute.Fluent.Models;


namespace Replay.Common.Contracts.Cloud.WindowsAzure.Deployment.DeploymentParts
{
    public class AzureAvailableSetConfiguration : AzureDeploymentPart
    {
        public AvailabilitySetSkuTypes AvailabilitySetType { get; set; }

        public string AvailableSetName { get; set; }
    }
}
