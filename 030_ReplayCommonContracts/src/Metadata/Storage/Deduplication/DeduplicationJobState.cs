using System.ComponentModel.DataAnnotations;
using Replay.Common.Contracts.Resources;

namespace Replay.Common.Contracts.Metadata.Storage.Deduplication
{
    /// <summary>
    /// Deduplication job state
    /// </summary>
    public enum DeduplicationJobState
    {
        /// <summary>
        /// Job state is unknown
        /// </summary>
        [Display(Name = "DeduplicationJobState_Unknown", ResourceType = typeof(EnumLocalization))]
        Unknown,

        /// <summary>
        /// Job is queued
        /// </summary>
        [Display(Name = "DeduplicationJobState_Queued", ResourceType = typeof(EnumLocalization))]
        Queued,

        /// <summary>
        /// Job is initializing
        /// </summary>
        [Display(Name = "DeduplicationJobState_Initializing", ResourceType = typeof(EnumLocalization))]
        Initializing,

        /// <summary>
        /// Job is running
        /// </summary>
        [Display(Name = "DeduplicationJobState_Running", ResourceType = typeof(EnumLocalization))]
        Running,

        /// <summary>
        /// Job is completed
        /// </summary>
        [Display(Name = "DeduplicationJobState_Completed", ResourceType = typeof(EnumLocalization))]
        Completed,

        /// <summary>
        /// Job is pended to cancel state
        /// </summary>
        [Display(Name = "DeduplicationJobState_PendingCancel", ResourceType = typeof(EnumLocalization))]
        PendingCancel,

        /// <summary>
        /// Job is in canceled state
        /// </summary>
        [Display(Name = "DeduplicationJobState_Canceled", ResourceType = typeof(EnumLocalization))]
        Canceled,

        /// <summary>
        /// Job in failed state
        /// </summary>
        [Display(Name = "DeduplicationJobState_Failed", ResourceType = typeof(EnumLocalization))]
        Failed
    }
}
