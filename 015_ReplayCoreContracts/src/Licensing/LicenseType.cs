namespace Replay.Core.Contracts.Licensing
{
    using System.ComponentModel.DataAnnotations;
    using Replay.Core.Contracts.Resources;

    /// <summary>
    /// <para>The various types of license the user can have. The values also match the values returned
    /// from a heartbeat. For instance, a "1" value from the XML heartbeat response is a line
    /// item license type.</para>
    /// <para>Values must match the <see cref="LicenseType" /> structure defined in the license portal.</para>
    /// </summary>
    public enum LicenseType
    {
        /// <summary>
        /// Trial license type. Value 0 comes from the heartbeat response.
        /// </summary>
        [Display(Name = "LicenseType_Trial", ResourceType = typeof(CoreContractsEnumLocalization))]
        Trial = 0,

        /// <summary>
        /// Subscription license type. Heartbeat value 1.
        /// </summary>
        [Display(Name = "LicenseType_Subscription", ResourceType = typeof(CoreContractsEnumLocalization))]
        Subscription = 1,

        /// <summary>
        /// Enterprise license type. Heartbeat value 2. Changing any value breaks parsing of
        /// heartbeat responses.
        /// </summary>
        [Display(Name = "LicenseType_Enterprise", ResourceType = typeof(CoreContractsEnumLocalization))]
        Enterprise = 2
    }
}
