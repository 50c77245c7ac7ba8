/*
 * Extends the summary machine metadata with full detail on networking, hardware, drivers, cloud
 * placement, kernel and boot settings, so any code taking the summary contract also accepts this
 * one.
 */
using System;
using Replay.Common.Contracts.Cloud;
using Replay.Common.Contracts.Metadata.DeviceDrivers;
using Replay.Common.Contracts.Metadata.Network;
using Replay.Common.Contracts.Metadata.Storage.StorageSpaces;
using Replay.Common.Contracts.Metadata.EC2;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Metadata.System;
using Replay.Common.Contracts.Metadata.System.Kernel;
using Replay.Common.Contracts.WmiApi.Environment;

namespace Replay.Common.Contracts.Metadata
{
    public interface ICommonMetadata : ICommonSummaryMetadata
    {
        String FullyQualifiedDomainName { get; set; }
        Version Version { get; set; }
        String ServerCertificateThumbprint { get; set; }
        NetworkAdapterCollection NetworkAdapters { get; set; }
        ProcessorCollection Processors { get; set; }
        BiosType BiosType { get; set; }
        StorageControllersCollection StorageControllers { get; set; }
        DevicesCollection Devices { get; set; }
        DriversCollection Drivers { get; set; }
        IPAddressesCollection IPAddresses { get; set; }
        Ec2Metadata Ec2Metadata { get; set; }
        /// <summary>
        /// IsEc2Instance has no setter, so implementations derive it; the interface does not tie it
        /// to the settable Ec2Metadata or CloudType.
        /// </summary>
        bool IsEc2Instance { get; }
        CloudType CloudType { get; set; }
        KernelVersion KernelVersion { get; set; }
        bool SecureBoot { get; set; }
    }
}
