using System.ComponentModel.DataAnnotations;
using Replay.Core.Contracts.Resources;

namespace Replay.Core.Contracts.AutomaticUpdate
{
    /// <summary>
    /// Defines intervals between consequent update checks
    /// </summary>
    public enum UpdateCheckInterval
    {
        /// <summary>
        /// No update should be performed
        /// </summary>
        [Display(Name = "Interval_Never", ResourceType = typeof(CoreContractsEnumLocalization))]
        Never = 0,

        /// <summary>
        /// An update should be performed daily
        /// </summary>
        [Display(Name = "Interval_Daily", ResourceType = typeof(CoreContractsEnumLocalization))]
        Daily = 1,

        /// <summary>
        /// An update should be performed weekly
        /// </summary>
        [Display(Name = "Interval_Weekly", ResourceType = typeof(CoreContractsEnumLocalization))]
        Weekly = 7,

        /// <summary>
        /// An update should be performed monthly
        /// </summary>
        [Display(Name = "Interval_Monthly", ResourceType = typeof(CoreContractsEnumLocalization))]
        Monthly = 30
    }
}
