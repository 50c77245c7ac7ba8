/*
 * Holds the public IP address name for an Azure deployment.
 */
namespace Replay.Common.Contracts.Cloud.WindowsAzure.Deployment.DeploymentParts
{
    public class AzurePublicIPAddressConfiguration : AzureDeploymentPart
    {
        public string PublicIPAddressName { get; set; }
    }
}
