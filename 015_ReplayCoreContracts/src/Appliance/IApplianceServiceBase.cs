/*
 * Declares the repository and capacity operations shared by appliance service implementations,
 * matching the same-named IApplianceManagement methods except job start and health;
 * IVirtualApplianceService extends it with virtual-appliance members.
 */
using Replay.Core.Contracts.Appliance.Health;
using Replay.Core.Contracts.Appliance.Jobs;
using Replay.Common.Contracts.Appliance;
using Replay.Common.Contracts.Appliance.Virtual;
using Replay.Core.Contracts.Appliance.Physical;
using Replay.ServiceHost.Contracts.Services;

namespace Replay.Core.Contracts.Appliance
{
    public interface IApplianceServiceBase
    {
        void CreateApplianceRepository(CreateApplianceRepositoryRequest request);

        void ExpandApplianceRepository(ExpandApplianceRepositoryRequest request);

        void ValidateStorageProvisioningJobRequest(StorageProvisioningJobRequest request);

        ulong GetUnusedRepositoryLicensedSpace();

        /// <summary>
        /// The capacity and expand-size estimates take the same base request type.
        /// </summary>
        ulong GetEstimatedRepositoryCapacity(EstimateRepositoryCapacityRequestBase request);

        ulong GetEstimatedRepositoryExpandSize(EstimateRepositoryCapacityRequestBase request);
    }
}
