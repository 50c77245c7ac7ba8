using System.ComponentModel.DataAnnotations;
using Replay.Core.Contracts.Resources;

namespace Replay.Core.Contracts.AutomaticUpdate
{
    /// <summary>
    /// Defines update policy
    /// </summary>
    public enum UpdatePolicy
    {
        /// <summary>
        /// No checks should be performed
        /// </summary>
        [Display(Name = "UpdatePolicy_Disabled", ResourceType = typeof(CoreContractsEnumLocalization))]
        Disabled = 0,

        /// <summary>
        /// Core should notify user about new updates but not install them by default
        /// </summary>
        [Display(Name = "UpdatePolicy_Manual", ResourceType = typeof(CoreContractsEnumLocalization))]
        Manual = 1,

        /// <summary>
        /// Core should notify user about new updates and install them by default
        /// </summary>
        [Display(Name = "UpdatePolicy_Automatic", ResourceType = typeof(CoreContractsEnumLocalization))]
        Automatic = 2
    }
}
