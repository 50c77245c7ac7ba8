/*
 * Describes the operating-system disk for an Azure deployment: disk SKU, target container and
 * folder, virtual hard disk and managed disk names, and OS type.
 */
using Microsoft.Azure.Management.Compute.Fluent.Models;

namespace Replay.Common.Contracts.Cloud.WindowsAzure.Deployment.DeploymentParts
{
    public class AzureOperationSystemVirtualHardDisk : AzureDeploymentPart
    {
        public DiskSkuTypes DiskType { get; set; }

        public string TargetContainer { get; set; }

        public string TargetFolder { get; set; }

        public string VirtualHardDiskName { get; set; }

        public string ManagedDiskName { get; set; }

        public OperatingSystemTypes OperationSystem { get; set; }
    }
}
