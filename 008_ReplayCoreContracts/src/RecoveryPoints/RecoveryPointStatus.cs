/*
 * Recovery point status bits with localized names: Base 1, Incremental 2, Orphaned 4, Obsolete 8,
 * Synthetic 16. Bit 8 is Obsolete here, while VolumeImageStatus uses Deleted for it, so a numeric
 * cast between the two maps Deleted to Obsolete.
 */
namespace Replay.Core.Contracts.RecoveryPoints
{
	using System;
	using System.ComponentModel.DataAnnotations;
	using Replay.Core.Contracts.Resources;

	[Flags]
    public enum RecoveryPointStatus
    {
        /// <summary>
        /// None has no explicit value but is 0 because it is the first member.
        /// </summary>
        [Display(Name = "RecoveryPointStatus_None", ResourceType = typeof(CoreContractsEnumLocalization))]
        None,

        [Display(Name = "RecoveryPointStatus_Base", ResourceType = typeof(CoreContractsEnumLocalization))]
        Base = 1,

        [Display(Name = "RecoveryPointStatus_Incremental", ResourceType = typeof(CoreContractsEnumLocalization))]
        Incremental = 2,

        [Display(Name = "RecoveryPointStatus_Orphaned", ResourceType = typeof(CoreContractsEnumLocalization))]
        Orphaned = 4,

        [Display(Name = "RecoveryPointStatus_Obsolete", ResourceType = typeof(CoreContractsEnumLocalization))]
        Obsolete = 8,

        [Display(Name = "RecoveryPointStatus_Synthetic", ResourceType = typeof(CoreContractsEnumLocalization))]
        Synthetic = 16
    }
}
