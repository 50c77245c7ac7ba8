/*
 * Target platform of a PE file, with each member paired with a display-name key resolved from
 * EnumLocalization resources.
 */
using System.ComponentModel.DataAnnotations;
using Replay.Common.Contracts.Resources;

// ReSharper disable CheckNamespace
namespace Replay.Common.Contracts.Win32Api
// ReSharper restore CheckNamespace
{
    public enum PeFilePlatform
    {
        /// <summary>
        /// Values are explicit, so reordering members keeps their numbers, and an unset field reads
        /// as Unknown.
        /// </summary>
        [Display(ResourceType = typeof(EnumLocalization), Name = "PeFilePlatform_Unknown")]
        Unknown = 0,
        [Display(ResourceType = typeof(EnumLocalization), Name = "PeFilePlatform_X86")]
        X86 = 1,
        [Display(ResourceType = typeof(EnumLocalization), Name = "PeFilePlatform_Ia64")]
        Ia64 = 2,
        [Display(ResourceType = typeof(EnumLocalization), Name = "PeFilePlatform_Amd64")]
        Amd64 = 3,
        [Display(ResourceType = typeof(EnumLocalization), Name = "PeFilePlatform_AnyOther")]
        AnyOther = 4
    };
}
