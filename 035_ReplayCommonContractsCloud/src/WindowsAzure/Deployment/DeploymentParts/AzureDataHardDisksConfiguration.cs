/*
 * Gathers what data-disk deployment needs: the disk names fixed at construction, resource group,
 * target container and folder, storage account, disk SKU and a managed-disk name. It does not
 * derive from AzureDeploymentPart, so it declares its own resource group and storage account.
 */
using Microsoft.Azure.Management.Compute.Fluent.Models;
using Replay.Common.Contracts.CollectionDataContracts;
using Microsoft.Azure.Management.Storage.Fluent;

namespace Replay.Common.Contracts.Cloud.WindowsAzure.Deployment.DeploymentParts
{
    public class AzureDataHardDisksConfiguration
    {
        public AzureDataHardDisksConfiguration(StringCollection dataVirtualDisksNames)
        {
            DataVirtualDisksNames = dataVirtualDisksNames;
        }

        public StringCollection DataVirtualDisksNames { get; }

        public string ResourceGroupName { get; set; }

        public string TargetContainer { get; set; }

        public string TargetFolder { get; set; }

        public IStorageAccount StorageAccount { get; set; }

        public DiskSkuTypes DiskType { get; set; }

        public string ManagedDisksName { get; set; }
    }
}
