using System.ComponentModel.DataAnnotations;

namespace Replay.Core.Contracts.Appliance.Health
{
    /// <summary>
    /// Represents component types.
    /// </summary>
    public enum HealthStatusComponentType
    {
        /// <summary>
        /// Used for unknown component type.
        /// </summary>
        [Display(Name = "Unknown", ResourceType = typeof(ApplianceLocalization))]
        Unknown = 0,

        /// <summary>
        /// Represents appliance provisioning health status.
        /// </summary>
        [Display(Name = "ProvisioningComponentName", ResourceType = typeof(ApplianceLocalization))]
        Provisioning = 1,

        /// <summary>
        /// Represents hypervisor host health status.
        /// </summary>
        [Display(Name = "HypervisorStorageComponentName", ResourceType = typeof(ApplianceLocalization))]
        HypervisorHost = 2
    }
}
