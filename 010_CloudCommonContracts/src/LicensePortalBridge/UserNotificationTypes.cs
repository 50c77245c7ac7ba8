/*
 * Bit flags for user notification kinds, held in a long so that several kinds combine by bitwise
 * OR.
 */
using System;
using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.LicensePortalBridge
{
	[Flags]
	public enum UserNotificationTypes : long
	{
		/// <summary>
		/// Each member below sets one distinct bit. For example, LoginFailed | LoginSuccess is 4 +
		/// 8 = 12, and a mask test reads one kind back out; None, at 0, means no kind is set.
		/// </summary>
		None = 0,
		[EnumMember] LoginFailed = 1 << 2,
		[EnumMember] LoginSuccess = 1 << 3,
		[EnumMember] SubscriptionGroupExpiring = 1 << 4,
		[EnumMember] SubscriptionGroupExpired = 1 << 5,
		[EnumMember] CoreDownloaded = 1 << 6,
		[EnumMember] LicensePoolExceeded = 1 << 9,
		[EnumMember] LicensePoolChanged = 1 << 10,
		[EnumMember] UserAdded = 1 << 11,
		[EnumMember] UserDeleted = 1 << 12,
		[EnumMember] GroupAdded = 1 << 13,
		[EnumMember] GroupDeleted = 1 << 14,
		[EnumMember] CoreGracePeriodExpires = 1 << 16,
		[EnumMember] CapacityUsageExceeded = 1 << 18
	}
}
