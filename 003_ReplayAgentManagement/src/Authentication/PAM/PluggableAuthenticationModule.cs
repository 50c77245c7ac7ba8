using System;
using System.IO;
using System.Runtime.InteropServices;
using Replay.Logging;
using Replay.Localization.Base.Contracts;

namespace Replay.Agent.Management.Authentication.PAM
{
    /// <summary>
    /// Implementation of system level basic authentication via PAM library.
    /// </summary>
    public class PluggableAuthenticationModule : ISystemBasicAuthenticator
    {
        private static ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        /// <summary>Begin a PAM authentication session for a user.</summary>
        [DllImport("libpam.so", CharSet = CharSet.Auto)]
        private static extern PamStatus pam_start(string service_name, string user,
            [In, Out] ref PamConversation pam_conv, [In, Out] ref IntPtr pam_handle);

        /// <summary>
        /// Terminate a PAM authentication session.
        /// </summary>
        /// <param name="pam_handle">
        /// Current PAM session handle.
        /// </param>
        /// <param name="pam_status">
        /// Result of the last PAM call in previously established PAM session.
        /// </param>
        /// <returns></returns>
        [DllImport("libpam.so")]
        private static extern PamStatus pam_end(IntPtr pam_handle, int pam_status);

        /// <summary>
        /// Function that performs the authentication.
        /// </summary>
        /// <param name="pam_handle"></param>
        /// <param name="flags"></param>
        /// <returns></returns>
        [DllImport("libpam.so")]
        private static extern PamStatus pam_authenticate([In, Out] IntPtr pam_handle, int flags);

        /// <summary>
        /// Establish, or update user credentials.
        /// </summary>
        /// <param name="pam_handle"></param>
        /// <param name="flags"></param>
        /// <returns></returns>
        [DllImport("libpam.so")]
        private static extern PamStatus pam_setcred([In, Out] IntPtr pam_handle, int flags);

        /// <summary>
        /// This function performs the task of establishing whether the user is permitted to gain access at this time. It 
        /// should be understood that the user has previously been validated by an authentication module. This function 
        /// checks for other things. Such things might be: the time of day or the date, the terminal line, remote 
        /// hostname, etc. This function may also determine things like the expiration on passwords, and respond 
        /// that the user change it before continuing.
        /// </summary>
        /// <param name="pam_handle"></param>
        /// <param name="flags"></param>
        /// <returns></returns>
        [DllImport("libpam.so")]
        private static extern PamStatus pam_acct_mgmt([In, Out] IntPtr pam_handle, int flags);

        /// <summary>
        /// Field order and layout must match the native response record, because the callback
        /// copies this struct into memory that the native code reads.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private struct PamResponse
        {
            public string resp;
            public int resp_retcode;
        }

        // Create managed delegate
        protected delegate int PamDelegate(int num_msg,
                                           ref IntPtr msg,
                                           ref IntPtr resp,
                                           IntPtr appdata_ptr);

        // libpam's struct pam_conv: the conversation callback and its appdata_ptr.
        [StructLayout(LayoutKind.Sequential)]
        private struct PamConversation
        {
            /// <summary>
            /// Holds the function pointer for the conversation callback. The native side calls it
            /// when it needs input from the user.
            /// </summary>
            public IntPtr conv;
            public IntPtr appdata_ptr;
        }

        /// <summary>
        /// Static and shared, so the lock in Authenticate is what keeps one login's password from
        /// reaching another login's callback.
        /// </summary>
        private static string _password = "";
        private static object _sync = new object();

        protected string ServiceName
        {
            // Picks the first service file that exists, in the order rapidrecovery, sshd, then
            // login. The chosen name decides which PAM module stack runs.
            get
            {
                // sshd and rapidrecservice on Ubuntu 16.04 were not providing
                // enough info in PAM call "pam_authenticate" to correctly log the user in. It
                // does not ask for password.
                if (File.Exists("/etc/pam.d/rapidrecovery"))
                {
                    return "rapidrecovery";
                }
                if (File.Exists("/etc/pam.d/sshd"))
                {
                    return "sshd";
                }
                return "login";
            }
        }

        public bool Authenticate(string user, string password)
        {
            // Serialises all logins in the process, because the callback reads the shared static
            // password.
            lock (_sync)
            {
                var pam_conv = new PamConversation();
                var pam_handle = IntPtr.Zero;

                // Must be set before pam_start, because the callback can be invoked during any of
                // the calls that follow.
                _password = password;

                // This local is the only reference to the delegate while native code holds the pointer.
                // It is kept alive until pam_end returns, because if it were collected, the native callback would fail.
                PamDelegate conversation = CreateConversationCallback();
                pam_conv.conv = Marshal.GetFunctionPointerForDelegate(conversation);

                pam_conv.appdata_ptr = IntPtr.Zero;

                // name of service for searching in /etc/pam.d/
                string serviceName = ServiceName;
                
                var pamResult = pam_start(serviceName, user, ref pam_conv, ref pam_handle);
                // Failure to start a session throws instead of returning false, so the caller sees
                // it as an exception.
                if (pamResult != PamStatus.PAM_SUCCESS)
                {
                    throw new NotSupportedException(
                        string.Format("PAM currently is not supported. Error: '{0}'", pamResult.ToLocalizedString()));
                }

                // Flag 0 means default behaviour. The password is supplied through the
                // conversation callback.
                pamResult = pam_authenticate(pam_handle, 0);
                LogAuthenticateError(pamResult, user);

                // Each step runs only after the previous one succeeds, so pamResult holds the
                // first failure and the later calls are skipped.
                if (pamResult == PamStatus.PAM_SUCCESS)
                {
                    pamResult = pam_acct_mgmt(pam_handle, 0);
                    LogAccountManagementError(pamResult, user);
                }

                if (pamResult == PamStatus.PAM_SUCCESS)
                {
                    pamResult = pam_setcred(pam_handle, (int)PamFlags.PAM_ESTABLISH_CRED);
                    LogSetCredError(pamResult);
                }

                // Runs on every path that got past pam_start, so the session handle is always
                // released.
                pam_end(pam_handle, 0);
                GC.KeepAlive(conversation);

                return pamResult == PamStatus.PAM_SUCCESS;
            }
        }

        private PamDelegate CreateConversationCallback()
        {
            return (int num_msg, ref IntPtr msg, ref IntPtr resp, IntPtr appData) =>
            {
                // Answers exactly one prompt. Any other count returns -1, which the native library
                // treats as a conversation failure.
                if (num_msg != 1)
                {
                    return -1;
                }

                var pamResponse = new PamResponse();
                try
                {
                    // The string is marshalled as ANSI into native memory when StructureToPtr runs
                    // below.
                    pamResponse.resp = _password;
                    pamResponse.resp_retcode = 0;

                    // Allocate Memory for the response structures
                    IntPtr responsePointer = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(PamResponse)));

                    // marshal them from a managed object list to a pointer
                    Marshal.StructureToPtr(pamResponse, responsePointer, false);

                    // Copy the PamResponse to the unmanaged resp.
                    // PamResponse is already a pointer.  Resp->IntPtr
                    resp = responsePointer;

                    // Zero tells the caller that a response was filled in.
                    return 0;

                }
                catch (Exception e)
                {   
                    // The exception is logged and turned into -1, so no managed exception crosses
                    // back into native code.
                    _logger.ErrorException(e, $"Got an exception while authenticating. Message = {e.Message}, response = {pamResponse}");
                    return -1;
                }
            };
        }

        private void LogAuthenticateError(PamStatus status, string user)
        {
            switch (status)
            {
                case PamStatus.PAM_SUCCESS:
                    break;
                case PamStatus.PAM_SERVICE_ERR:
                    // Trace level only, so a missing service or bad login does not raise warnings.
                    _logger.Trace("User with login {0} not found or {1}", user, status.ToLocalizedString());
                    break;
                case PamStatus.PAM_PERM_DENIED:
                    _logger.Trace("Incorrect password or user's account is disabled. Error: {0}", status.ToLocalizedString());
                    break;
                default:
                    // Codes not listed above are logged as warnings.
                    _logger.Warn("PAM authentication error: {0}", status.ToLocalizedString());
                    break;
            }
        }

        private void LogAccountManagementError(PamStatus status, string user)
        {
            switch (status)
            {
                case PamStatus.PAM_SUCCESS:
                    break;
                case PamStatus.PAM_PERM_DENIED:
                    // Both listed codes are logged at trace level. Other codes fall through to a
                    // warning.
                    _logger.Trace("Account of the user '{0}' is expired. Error: {1}", user, status.ToLocalizedString());
                    break;
                case PamStatus.PAM_AUTHINFO_UNAVAIL:
                    _logger.Trace("Password of the user '{0}' is expired. Error: {1}", user, status.ToLocalizedString());
                    break;
                default:
                    _logger.Warn("PAM account management error: {0}", status.ToLocalizedString());
                    break;
            }
        }

        private void LogSetCredError(PamStatus status)
        {
            if (status != PamStatus.PAM_SUCCESS)
            {
                _logger.Warn("PAM establish credentials error: {0}", status.ToLocalizedString());
            }
        }
    }
}
