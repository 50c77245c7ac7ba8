using System.ComponentModel.DataAnnotations;
using Replay.Common.Contracts.Resources;

namespace Replay.Common.Contracts.Metadata.Storage.Deduplication
{
    /// <summary>
    /// Deduplication job schedule type
    /// </summary>
    public enum DeduplicationJobScheduleType
    {
        /// <summary>
        /// Schedule type is unknown
        /// </summary>
        [Display(Name = "DeduplicationJobScheduleType_Unknown", ResourceType = typeof(EnumLocalization))]
        Unknown,

        /// <summary>
        /// Job is schduled job
        /// </summary>
        [Display(Name = "DeduplicationJobScheduleType_Scheduled", ResourceType = typeof(EnumLocalization))]
        Scheduled,

        /// <summary>
        /// Job was started manually
        /// </summary>
        [Display(Name = "DeduplicationJobScheduleType_Manual", ResourceType = typeof(EnumLocalization))]
        Manual
    }
}
