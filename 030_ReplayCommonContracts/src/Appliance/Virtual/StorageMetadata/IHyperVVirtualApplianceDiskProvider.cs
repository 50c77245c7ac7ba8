/*
 * Produces a summary of virtual appliance disks for a request naming storage locations.
 */
namespace Replay.Common.Contracts.Appliance.Virtual.StorageMetadata
{
    public interface IHyperVVirtualApplianceDiskProvider
    {
        VirtualApplianceDisksInformationSummary GetVirtualApplianceDisksSummary(VirtualApplianceDisksInStorageLocationsRequest request);
    }
}
