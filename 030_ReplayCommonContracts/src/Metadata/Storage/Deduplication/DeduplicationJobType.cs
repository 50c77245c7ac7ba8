using System.ComponentModel.DataAnnotations;
using Replay.Common.Contracts.Resources;

namespace Replay.Common.Contracts.Metadata.Storage.Deduplication
{
    /// <summary>
    /// Deduplication job type
    /// </summary>
    public enum DeduplicationJobType
    {
        /// <summary>
        /// Job type is unknown
        /// </summary>
        [Display(Name = "DeduplicationJobType_Unknown", ResourceType = typeof(EnumLocalization))]
        Unknown,

        /// <summary>
        /// Job type is optimization
        /// </summary>
        [Display(Name = "DeduplicationJobType_Optimization", ResourceType = typeof(EnumLocalization))]
        Optimization,

        /// <summary>
        /// Job type is garbage collection
        /// </summary>
        [Display(Name = "DeduplicationJobType_GarbageCollection", ResourceType = typeof(EnumLocalization))]
        GarbageCollection,

        /// <summary>
        /// Job type is scrubbing
        /// </summary>
        [Display(Name = "DeduplicationJobType_Scrubbing", ResourceType = typeof(EnumLocalization))]
        Scrubbing,

        /// <summary>
        /// Job type is Unoptimization
        /// </summary>
        [Display(Name = "DeduplicationJobType_Unoptimization", ResourceType = typeof(EnumLocalization))]
        Unoptimization
    }
}
