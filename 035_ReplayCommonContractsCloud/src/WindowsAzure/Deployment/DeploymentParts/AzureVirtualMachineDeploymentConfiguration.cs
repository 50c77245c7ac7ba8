/*
 * Collects what creating an Azure virtual machine needs: the disks fixed at construction, a
 * network interface, name, OS type, size and availability set, plus the shared resource group and
 * storage account.
 */
using System.Collections.Generic;
using Microsoft.Azure.Management.Compute.Fluent;
using Microsoft.Azure.Management.Compute.Fluent.Models;

namespace Replay.Common.Contracts.Cloud.WindowsAzure.Deployment.DeploymentParts
{
    public class AzureVirtualMachineDeploymentConfiguration : AzureDeploymentPart
    {
        public AzureVirtualMachineDeploymentConfiguration(ICollection<IDisk> virtualHardDisks)
        {
            VirtualHardDisks = virtualHardDisks;
        }

        public Microsoft.Azure.Management.Network.Fluent.INetworkInterface NetworkInterface { get; set; }

        /// <summary>
        /// Get-only, so the collection reference is set once, though its contents may still change.
        /// </summary>
        public ICollection<IDisk> VirtualHardDisks { get; }

        public string VirtualMachineName { get; set; }

        public OperatingSystemTypes OperationSystem { get; set; }

        public string VirtualMachineSize { get; set; }

        public IAvailabilitySet AvailableSet { get; set; }
    }
}
