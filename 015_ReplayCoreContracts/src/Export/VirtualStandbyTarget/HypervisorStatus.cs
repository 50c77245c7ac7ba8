using System.ComponentModel.DataAnnotations;
using Replay.Core.Contracts.Appliance;

namespace Replay.Core.Contracts.Export.VirtualStandbyTarget
{
    /// <summary>
    /// Virtual standby target hypervisor status
    /// </summary>
    public enum HypervisorStatus
    {
        /// <summary>
        /// Hypervisor status is unknown
        /// </summary>
        [Display(Name = "HypervisorStatus_Unknown", ResourceType = typeof(ApplianceLocalization))]
        Unknown,

        /// <summary>
        /// Hypervisor is offline
        /// </summary>
        [Display(Name = "HypervisorStatus_Offline", ResourceType = typeof(ApplianceLocalization))]
        Offline,

        /// <summary>
        /// Hypervisor is online
        /// </summary>
        [Display(Name = "HypervisorStatus_Online", ResourceType = typeof(ApplianceLocalization))]
        Online,

        /// <summary>
        /// Hypervisor is in maintenance mode
        /// </summary>
        [Display(Name = "HypervisorStatus_InMaintenanceMode", ResourceType = typeof(ApplianceLocalization))]
        InMaintenanceMode
    }
}
