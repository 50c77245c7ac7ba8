/*
 * Links a deployment's network interface name to an existing Azure network object and a public IP
 * address object.
 */
using Microsoft.Azure.Management.Network.Fluent;

namespace Replay.Common.Contracts.Cloud.WindowsAzure.Deployment.DeploymentParts
{
    public class AzureNetworkInterfaceConfiguration : AzureDeploymentPart
    {
        public INetwork Network { get; set; }

        public string NetworkInterfaceName { get; set; }

        public IPublicIPAddress PublicIpAddress { get; set; }
    }
}
