/*
 * Lists the license notification kinds: Undefined is zero and the default, and each other member's
 * name starts with its level, Warning or Error.
 */
namespace Replay.Core.Contracts.Licensing
{
    public enum LicenseNotificationType
    {
        /// <summary>
        /// Undefined.
        /// </summary>
        Undefined,

        /// <summary>
        /// Values are implicit and follow declaration order, so inserting or reordering a member
        /// changes the numbers of every member after it.
        /// </summary>
        ErrorLicenseKeyExpired,

        WarningLicenseKeyExpires,
        WarningLicenseServerNotContacted,
        WarningCoreIsBlockedFromPortal,
        ErrorGracePeriodExpired,
        WarningGracePeriodExpires,
        WarningCapacityPoolLimitExceeding,
        WarningCapacityPoolLimitExceeded,
        ErrorCapacityPoolLimitExceeded,
        ErrorLicensePeriodExpired,
        ErrorRepositoryUsageExceededHardLimit,
        ErrorRepositoryUsageExceededSoftLimit,
        WarningRepositoryUsageExceeding,
        ErrorAgentLicensePeriodExpired,
        WarningAgentLicensePeriodExpires,
        ErrorAgentBlocked,
    }
}
