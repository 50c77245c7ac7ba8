/*
 * Credential flags cast to int for pam_setcred, which Authenticate calls with PAM_ESTABLISH_CRED.
 */
namespace Replay.Agent.Management.Authentication.PAM
{
    public enum PamFlags
    {
        PAM_ESTABLISH_CRED = 0x0002,
        PAM_DELETE_CRED = 0x0004,
        PAM_REINITIALIZE_CRED = 0x0008,
        PAM_REFRESH_CRED = 16,
    }
}
