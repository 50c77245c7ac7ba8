using System.ComponentModel.DataAnnotations;
using Replay.Common.Contracts.Resources;

namespace Replay.Common.Contracts.Mounts
{
    /// <summary>
    /// Represents a mount type
    /// </summary>
    public enum MountType
    {
        /// <summary>
        /// Represents no mount
        /// </summary>
        [Display(Name = "MountType_None", ResourceType = typeof(EnumLocalization))]
        None = 0,

        /// <summary>
        /// Represents read only mount
        /// </summary>
        [Display(Name = "MountType_ReadOnly", ResourceType = typeof(EnumLocalization))]
        ReadOnly = 1,

        /// <summary>
        /// Represents read only mount with previous writes
        /// </summary>
        [Display(Name = "MountType_ReadOnlyWithPreviousWrites", ResourceType = typeof(EnumLocalization))]
        ReadOnlyWithPreviousWrites = 2,

        /// <summary>
        /// Represents writable mount
        /// </summary>
        [Display(Name = "MountType_Writable", ResourceType = typeof(EnumLocalization))]
        Writable = 3,

        /// <summary>
        /// Represents read only mount from cloud
        /// </summary>
        [Display(Name = "MountType_ReadOnlyFromCloud", ResourceType = typeof(EnumLocalization))]
        ReadOnlyFromCloud = 4,
        
        /// <summary>
        /// Represents writable mount from cloud
        /// </summary>
        [Display(Name = "MountType_WritableFromCloud", ResourceType = typeof(EnumLocalization))]
        WritableFromCloud = 5,

        /// <summary>
        /// Represents read only with previous writes mount from cloud
        /// </summary>
        [Display(Name = "MountType_ReadOnlyWithPreviousWritesCloud", ResourceType = typeof(EnumLocalization))]
        ReadOnlyWithPreviousWritesFromCloud = 6,

        /// <summary>
        /// Represents a mount of the whole volume image as a volume
        /// </summary>
        Volume = 7,

        /// <summary>
        /// Represents writable mount over the image's differential data
        /// </summary>
        DifferentialRw = 8,

        /// <summary>
        /// Represents writable volume mount over the image's differential data
        /// </summary>
        VolumeDifferentialRw = 9
    }
}
