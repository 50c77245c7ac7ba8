/*
 * Names the result codes that libpam functions return, so the interop declarations in
 * PluggableAuthenticationModule can return them typed and Authenticate can compare them with
 * PAM_SUCCESS. Each member carries a Display attribute whose Name, because ResourceType is set, is
 * looked up as a static property of PamLocalization. Log and exception text comes from calling
 * ToLocalizedString on a value.
 */
using System.ComponentModel.DataAnnotations;

namespace Replay.Agent.Management.Authentication.PAM
{
    /// <summary>
    /// The native int result is marshalled straight into this enum, so each number must stay equal
    /// to the code libpam returns; renumbering or reordering would make every status check and log
    /// message misread results.
    /// </summary>
    public enum PamStatus
    {
        /// <summary>
        /// Zero is the only value that Authenticate counts as success, and it is also the 0 passed
        /// to pam_end as the last status.
        /// </summary>
        [Display(Name = "PAM_SUCCESS", ResourceType = typeof(PamLocalization))]
        PAM_SUCCESS = 0,
        [Display(Name = "PAM_OPEN_ERR", ResourceType = typeof(PamLocalization))]
        PAM_OPEN_ERR = 1,
        [Display(Name = "PAM_SYMBOL_ERR", ResourceType = typeof(PamLocalization))]
        PAM_SYMBOL_ERR = 2,
        /// <summary>
        /// When pam_authenticate returns this, the failure is only traced with the user name, not
        /// warned.
        /// </summary>
        [Display(Name = "PAM_SERVICE_ERR", ResourceType = typeof(PamLocalization))]
        PAM_SERVICE_ERR = 3,
        [Display(Name = "PAM_SYSTEM_ERR", ResourceType = typeof(PamLocalization))]
        PAM_SYSTEM_ERR = 4,
        [Display(Name = "PAM_BUF_ERR", ResourceType = typeof(PamLocalization))]
        PAM_BUF_ERR = 5,
        [Display(Name = "PAM_CONV_ERR", ResourceType = typeof(PamLocalization))]
        PAM_CONV_ERR = 6,
        /// <summary>
        /// Traced, not warned, from both pam_authenticate and pam_acct_mgmt; like any non-zero
        /// result, it stops the later PAM steps.
        /// </summary>
        [Display(Name = "PAM_PERM_DENIED", ResourceType = typeof(PamLocalization))]
        PAM_PERM_DENIED = 7,
        [Display(Name = "PAM_MAXTRIES", ResourceType = typeof(PamLocalization))]
        PAM_MAXTRIES = 8,
        [Display(Name = "PAM_AUTH_ERR", ResourceType = typeof(PamLocalization))]
        PAM_AUTH_ERR = 9,
        [Display(Name = "PAM_NEW_AUTHTOK_REQD", ResourceType = typeof(PamLocalization))]
        PAM_NEW_AUTHTOK_REQD = 10,
        [Display(Name = "PAM_CRED_INSUFFICIENT", ResourceType = typeof(PamLocalization))]
        PAM_CRED_INSUFFICIENT = 11,
        /// <summary>
        /// Only pam_acct_mgmt results of this value are traced; from pam_authenticate it is warned
        /// like other codes.
        /// </summary>
        [Display(Name = "PAM_AUTHINFO_UNAVAIL", ResourceType = typeof(PamLocalization))]
        PAM_AUTHINFO_UNAVAIL = 12,
        [Display(Name = "PAM_USER_UNKNOWN", ResourceType = typeof(PamLocalization))]
        PAM_USER_UNKNOWN = 13,
        [Display(Name = "PAM_CRED_UNAVAIL", ResourceType = typeof(PamLocalization))]
        PAM_CRED_UNAVAIL = 14,
        [Display(Name = "PAM_CRED_EXPIRED", ResourceType = typeof(PamLocalization))]
        PAM_CRED_EXPIRED = 15,
        [Display(Name = "PAM_CRED_ERR", ResourceType = typeof(PamLocalization))]
        PAM_CRED_ERR = 16,
        [Display(Name = "PAM_ACCT_EXPIRED", ResourceType = typeof(PamLocalization))]
        PAM_ACCT_EXPIRED = 17,
        [Display(Name = "PAM_AUTHTOK_EXPIRED", ResourceType = typeof(PamLocalization))]
        PAM_AUTHTOK_EXPIRED = 18,
        [Display(Name = "PAM_SESSION_ERR", ResourceType = typeof(PamLocalization))]
        PAM_SESSION_ERR = 19,
        [Display(Name = "PAM_AUTHTOK_ERR", ResourceType = typeof(PamLocalization))]
        PAM_AUTHTOK_ERR = 20,
        [Display(Name = "PAM_AUTHTOK_RECOVERY_ERR", ResourceType = typeof(PamLocalization))]
        PAM_AUTHTOK_RECOVERY_ERR = 21,
        [Display(Name = "PAM_AUTHTOK_LOCK_BUSY", ResourceType = typeof(PamLocalization))]
        PAM_AUTHTOK_LOCK_BUSY = 22,
        [Display(Name = "PAM_AUTHTOK_DISABLE_AGING", ResourceType = typeof(PamLocalization))]
        PAM_AUTHTOK_DISABLE_AGING = 23,
        [Display(Name = "PAM_NO_MODULE_DATA", ResourceType = typeof(PamLocalization))]
        PAM_NO_MODULE_DATA = 24,
        [Display(Name = "PAM_IGNORE", ResourceType = typeof(PamLocalization))]
        PAM_IGNORE = 25,
        [Display(Name = "PAM_ABORT", ResourceType = typeof(PamLocalization))]
        PAM_ABORT = 26,
        [Display(Name = "PAM_TRY_AGAIN", ResourceType = typeof(PamLocalization))]
        PAM_TRY_AGAIN = 27,
        [Display(Name = "PAM_MODULE_UNKNOWN", ResourceType = typeof(PamLocalization))]
        PAM_MODULE_UNKNOWN = 28,
        [Display(Name = "PAM_DOMAIN_UNKNOWN", ResourceType = typeof(PamLocalization))]
        PAM_DOMAIN_UNKNOWN = 29,
    }
}
