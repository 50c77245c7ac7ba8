namespace Replay.Core.Contracts.Licensing
{
    using System.ComponentModel.DataAnnotations;
    using Replay.Core.Contracts.Resources;

    /// <summary>
    /// An enum for core license states.
    /// </summary>
    [System.Flags]
    public enum CoreLicenseStates
    {
        /// <summary>
        /// Active state.
        /// </summary>
        [Display(Name = "CoreLicenseStates_Active", ResourceType = typeof(CoreContractsEnumLocalization))]
        Active = 1,

        /// <summary>
        /// Grace period is expired state.
        /// </summary>
        [Display(Name = "CoreLicenseStates_GracePeriodExpired", ResourceType = typeof(CoreContractsEnumLocalization))]
        GracePeriodExpired = 2,

        /// <summary>
        /// License key is expired state.
        /// </summary>
        [Display(Name = "CoreLicenseStates_LicenseKeyExpired", ResourceType = typeof(CoreContractsEnumLocalization))]
        LicenseKeyExpired = 4,

        /// <summary>
        /// Blocked state.
        /// </summary>
        [Display(Name = "CoreLicenseStates_Blocked", ResourceType = typeof(CoreContractsEnumLocalization))]
        Blocked = 8
    }
}
