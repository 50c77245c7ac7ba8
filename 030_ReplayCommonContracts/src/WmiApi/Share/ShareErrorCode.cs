/*
 * Names the numeric results that share operations return, such as creating or deleting a
 * Win32_Share, so callers compare against members instead of raw numbers. Each member carries a
 * Display attribute whose Name is an EnumLocalization resource key built as the enum name plus the
 * member name, so display code can look up localized text. The values are explicit and leave gaps,
 * so casting an unlisted code gives a value with no name.
 */
using System.ComponentModel.DataAnnotations;

using Replay.Common.Contracts;
using Replay.Common.Contracts.Resources;

namespace Replay.Common.Contracts.WmiApi.Share
{
    public enum ShareErrorCode : int
    {
        /// <summary>
        /// Zero is the only success code; every other member means the operation failed.
        /// </summary>
        [Display( Name = nameof( EnumLocalization.ShareErrorCode_Success ), ResourceType = typeof( EnumLocalization ) )]
        Success = 0,

        [Display( Name = nameof( EnumLocalization.ShareErrorCode_AccessDenied ), ResourceType = typeof( EnumLocalization ) )]
        AccessDenied = 2,

        [Display( Name = nameof( EnumLocalization.ShareErrorCode_UnknownFailure ), ResourceType = typeof( EnumLocalization ) )]
        UnknownFailure = 8,

        [Display( Name = nameof( EnumLocalization.ShareErrorCode_InvalidName ), ResourceType = typeof( EnumLocalization ) )]
        InvalidName = 9,

        [Display( Name = nameof( EnumLocalization.ShareErrorCode_InvalidLevel ), ResourceType = typeof( EnumLocalization ) )]
        InvalidLevel = 10,

        [Display( Name = nameof( EnumLocalization.ShareErrorCode_InvalidParameter ), ResourceType = typeof( EnumLocalization ) )]
        InvalidParameter = 21,

        [Display( Name = nameof( EnumLocalization.ShareErrorCode_DuplicateShare ), ResourceType = typeof( EnumLocalization ) )]
        DuplicateShare = 22,

        [Display( Name = nameof( EnumLocalization.ShareErrorCode_RedirectedPath ), ResourceType = typeof( EnumLocalization ) )]
        RedirectedPath = 23,

        [Display( Name = nameof( EnumLocalization.ShareErrorCode_UnknownDeviceOrDirectory ), ResourceType = typeof( EnumLocalization ) )]
        UnknownDeviceOrDirectory = 24,

        [Display( Name = nameof( EnumLocalization.ShareErrorCode_NetNameNotFound ), ResourceType = typeof( EnumLocalization ) )]
        NetNameNotFound = 25,
    }
}
