using System.ComponentModel.DataAnnotations;
using Replay.Common.Contracts.Resources;

namespace Replay.Common.Contracts.Metadata.Storage.Deduplication
{
    /// <summary>
    /// Deduplication job priority
    /// </summary>
    public enum DeduplicationJobPriority
    {
        /// <summary>
        /// Priority is unknown
        /// </summary>
        [Display(Name = "DeduplicationJobPriority_Unknown", ResourceType = typeof (EnumLocalization))]
        Unknown,

        /// <summary>
        /// Job priority is low
        /// </summary>
        [Display(Name = "DeduplicationJobPriority_Low", ResourceType = typeof(EnumLocalization))]
        Low,

       /// <summary>
        /// Job priority is normal
        /// </summary>
        [Display(Name = "DeduplicationJobPriority_Normal", ResourceType = typeof(EnumLocalization))]
        Normal,

        /// <summary>
        /// Job priority is high
        /// </summary>
        [Display(Name = "DeduplicationJobPriority_High", ResourceType = typeof(EnumLocalization))]
        High
    }
}
