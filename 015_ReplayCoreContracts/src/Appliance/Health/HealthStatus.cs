using System.ComponentModel.DataAnnotations;
using Replay.Core.Contracts.Resources;

namespace Replay.Core.Contracts.Appliance.Health
{
    /// <summary>
    /// Represents status of an appliance-related component.
    /// </summary>
    public enum HealthStatus
    {
        /// <summary>
        /// The component is healthy.
        /// </summary>
        [Display(Name = "HealthStatus_Ok", ResourceType = typeof(CoreContractsEnumLocalization))]
        Ok = 0,

        /// <summary>
        /// Generates the warning message.
        /// </summary>
        [Display(Name = "HealthStatus_Warning", ResourceType = typeof(CoreContractsEnumLocalization))]
        Warning = 1,

        /// <summary>
        /// Generates the critical message.
        /// </summary>
        [Display(Name = "HealthStatus_Critical", ResourceType = typeof(CoreContractsEnumLocalization))]
        Critical = 2,

        /// <summary>
        /// The generates the error message.
        /// </summary>
        [Display(Name = "HealthStatus_Error", ResourceType = typeof(CoreContractsEnumLocalization))]
        Error = 3,

        /// <summary>
        /// Used in case appliance is under provisioning (first time) and we cannot get
        /// status from it / or other case, when we don not know the status (e.g. components in the restore mode).
        /// </summary>
        [Display(Name = "HealthStatus_Unknown", ResourceType = typeof(CoreContractsEnumLocalization))]
        Unknown = 4
    }
}
