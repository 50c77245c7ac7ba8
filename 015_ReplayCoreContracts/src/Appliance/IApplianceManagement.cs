/*
 * Exposes the operations common to physical and virtual appliances as a WCF REST contract: storage
 * provisioning and its validation, creating and expanding the appliance repository, licensed-space
 * and capacity estimates, and component health. Operations that take a request object use POST so
 * the object travels in the body, while parameterless reads use GET. Each operation declares
 * ServerError as its typed fault, so failures reach clients as that fault type.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using WCFClientBase;
using Replay.Core.Contracts.Appliance.Health;
using Replay.Core.Contracts.Appliance.Jobs;
using Replay.Core.Contracts.Appliance.Physical;
using Replay.ServiceHost.Contracts.Hosting;
using System.ComponentModel;

namespace Replay.Core.Contracts.Appliance
{
    [ServiceContract(Namespace = "http://ralridor.com/management/api/2010/05")]
    [ManagementService("appliance/")]
    [Description("Represents the functionality that is common for physical and virtual appliances")]
    public interface IApplianceManagement
    {
        /// <summary>
        /// Returns a Guid identifying the started job rather than a provisioning result.
        /// </summary>
        [WebInvoke(Method = "POST", UriTemplate = "provisioning/provisionstorage")]
        [Description("Starts storage provisioning job")]
        [FaultContract(typeof(ServerError))]
        Guid StartStorageProvisioningJob(StorageProvisioningJobRequest request);

        [WebInvoke(Method = "POST", UriTemplate = "provisioning/createappliancerepository")]
        [Description("Creates a new appliance repository")]
        [FaultContract(typeof(ServerError))]
        void CreateApplianceRepository(CreateApplianceRepositoryRequest request);

        [WebInvoke(Method = "POST", UriTemplate = "provisioning/expandappliancerepository")]
        [Description("Expands an existing appliance repository")]
        [FaultContract(typeof(ServerError))]
        void ExpandApplianceRepository(ExpandApplianceRepositoryRequest request);

        /// <summary>
        /// Takes the same request type as StartStorageProvisioningJob and returns nothing, so an
        /// invalid request is reported through the declared fault rather than a return value.
        /// </summary>
        [WebInvoke(Method = "POST", UriTemplate = "provisioning/validateprovisionrequest")]
        [Description("Validates whether the provisioning request is valid")]
        [FaultContract(typeof(ServerError))]
        void ValidateStorageProvisioningJobRequest(StorageProvisioningJobRequest request);

        /// <summary>
        /// Per its description, the result is licensed space minus the size of existing
        /// repositories: with 10 TB licensed and 4 TB already in repositories, it returns 6 TB, as
        /// an unsigned value.
        /// </summary>
        [WebGet(UriTemplate = "getUnusedRepositoryLicensedSpace")]
        [Description("Gets unused repository license space. It's calculated as total repository licensed space - size of the all repositories that are already created.")]
        [FaultContract(typeof(ServerError))]
        ulong GetUnusedRepositoryLicensedSpace();

        [WebGet(UriTemplate = "appliancehealth")]
        [Description("Retrieves the Appliance components health status")]
        [FaultContract(typeof(ServerError))]
        ApplianceHealthStatus GetApplianceHealthStatus();

        /// <summary>
        /// Uses POST even though it returns an estimate, because the request object travels in the
        /// body; the base request type lets one endpoint accept different request kinds.
        /// </summary>
        [WebInvoke(
            UriTemplate = "provisioning/estimatedrepositorycapacity",
            Method = "POST")]
        [Description("Retrieves the estimated repository capacity in bytes based on available free space on the controller/hypervisor, target RAID (for physical appliance) configuration and license restrictions")]
        [FaultContract(typeof(ServerError))]
        ulong GetEstimatedRepositoryCapacity(EstimateRepositoryCapacityRequestBase request);

        [WebInvoke(
            UriTemplate = "provisioning/estimatedrepositoryexpandsize",
            Method = "POST")]
        [Description("Retrieves the estimated size of the possible repository expansion in bytes based on available free space on the controller/hypervisor, target RAID (for physical appliance) configuration and license restrictions")]
        [FaultContract(typeof(ServerError))]
        ulong GetEstimatedRepositoryExpandSize(EstimateRepositoryCapacityRequestBase request);
    }
}
