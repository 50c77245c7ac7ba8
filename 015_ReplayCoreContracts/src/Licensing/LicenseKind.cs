namespace Replay.Core.Contracts.Licensing
{
    using System.ComponentModel.DataAnnotations;
    using Replay.Core.Contracts.Resources;

    /// <summary>
    /// Describes a kind of license.
    /// </summary>
    public enum LicenseKind
    {
        /// <summary>
        /// Core kind of license.
        /// </summary>
        [Display(Name = "LicenseKind_Core", ResourceType = typeof(CoreContractsEnumLocalization))]
        Core = 0,

        /// <summary>
        /// Agent kind of license.
        /// </summary>
        [Display(Name = "LicenseKind_Agent", ResourceType = typeof(CoreContractsEnumLocalization))]
        Agent = 1
    }
}
