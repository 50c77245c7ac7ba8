/*
 * Serializes a sealed list of disk metadata. Items are typed as the abstract base, so subclasses
 * rely on that base's KnownType registration.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Cloud.WindowsAzure.Deployment
{
    [CollectionDataContract(Name = "cloudVirtualMachineDiskMetadataCollection", Namespace = "http://backupservice.example/management/api/2010/05")]
    [Serializable]
    public sealed class CloudVirtualMachineDiskMetadataCollection : Collection<CloudVirtualMachineDiskMetadata>
    {
    }
}
