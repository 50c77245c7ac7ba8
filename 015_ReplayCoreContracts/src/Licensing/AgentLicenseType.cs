namespace Replay.Core.Contracts.Licensing
{
    using System.ComponentModel.DataAnnotations;
    using Replay.Core.Contracts.Resources;

    /// <summary>
    /// Licensing type for agent (machine or volume). Must corrspond to LicenseType.
    /// </summary>
    public enum AgentLicenseType
    {
        /// <summary>
        /// Trial license type for agent.
        /// </summary>
        [Display(Name = "AgentLicenseType_Trial", ResourceType = typeof(CoreContractsEnumLocalization))]
        Trial = 0,

        /// <summary>
        /// Subscription license type for agent.
        /// </summary>
        [Display(Name = "AgentLicenseType_Subscription", ResourceType = typeof(CoreContractsEnumLocalization))]
        Subscription = 1,

        /// <summary>
        /// Enterprise license type for agent. Keep this value equal to the Enterprise value in
        /// LicenseType so the two enums stay aligned.
        /// </summary>
        [Display(Name = "AgentLicenseType_Enterprise", ResourceType = typeof(CoreContractsEnumLocalization))]
        Enterprise = 2,

        /// <summary>
        /// Free of charge license type for agent. LicenseType has no member with value 3, so this
        /// one has no counterpart there.
        /// </summary>
        [Display(Name = "AgentLicenseType_FreeOfCharge", ResourceType = typeof(CoreContractsEnumLocalization))]
        FreeOfCharge = 3,
    }
}
