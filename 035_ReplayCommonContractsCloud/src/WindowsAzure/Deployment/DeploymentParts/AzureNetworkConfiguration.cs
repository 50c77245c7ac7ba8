/*
 * Holds the virtual network settings for an Azure deployment as plain strings: network name,
 * subnet name and number, and address space.
 */
namespace Replay.Common.Contracts.Cloud.WindowsAzure.Deployment.DeploymentParts
{
    public class AzureNetworkConfiguration : AzureDeploymentPart
    {
        public string AddressSpace { get; set; }

        public string SubnetName { get; set; }

        public string SubnetNumber { get; set; }

        public string NetworkName { get; set; }
    }
}
