using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Claims;
using System.Security.Principal;
using Microsoft.Win32.SafeHandles;

namespace Replay.ServiceHost.Implementation.Hosting
{
    /// <summary>
    /// Principal checks that treat any non-Windows principal or identity as failing the check.
    /// </summary>
    public static class PrincipalChecker
    {
        /// <summary>
        ///  Checks if the user is an administrator, taking a limited (UAC) token into account.
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public static bool IsAdministrator(this IPrincipal user)
        {
            var windowsPrincipal = user as WindowsPrincipal;
            if (windowsPrincipal == null)
            {
                return false;
            }

            var windowsIdentity = windowsPrincipal.Identity as WindowsIdentity;
            if (windowsIdentity == null)
            {
                return false;
            }

            var accessToken = IntPtr.Zero;
            SafeTokenHandle linkedToken = null;
            var pTokenElevationType = IntPtr.Zero;
            var pLinkedToken = IntPtr.Zero;

            try
            {
                accessToken = windowsIdentity.Token;

                // Vista and above.
                if (Environment.OSVersion.Version.Major >= 6)
                {
                    var info = NativeMethods.TOKEN_INFORMATION_CLASS.TokenElevationType;
                    // The elevation type is read as a 4-byte integer.
                    var cb = 4;

                    pTokenElevationType = Marshal.AllocHGlobal(cb);
                    if (!NativeMethods.GetTokenInformation(accessToken, info, pTokenElevationType, cb, out cb))
                    {
                        return false;
                    }

                    var tet = (NativeMethods.TOKEN_ELEVATION_TYPE)Marshal.ReadInt32(pTokenElevationType);
                    // A limited token is the filtered half of a UAC split token; the administrator
                    // check must run against its linked, full token.
                    if (tet == NativeMethods.TOKEN_ELEVATION_TYPE.TokenElevationTypeLimited)
                    {
                        info = NativeMethods.TOKEN_INFORMATION_CLASS.TokenLinkedToken;
                        // The linked token comes back as a handle, so the buffer is pointer-sized:
                        // 8 bytes in a 64-bit process, 4 in a 32-bit one.
                        cb = IntPtr.Size;

                        pLinkedToken = Marshal.AllocHGlobal(cb);

                        if (!NativeMethods.GetTokenInformation(accessToken, info, pLinkedToken, cb, out cb))
                        {
                            var error = Marshal.GetLastWin32Error();
                            const int ErrorNoSuchLogonSession = 1312;
                            if (error == ErrorNoSuchLogonSession)
                            {
                                // When the linked token cannot be fetched with this error code,
                                // the check falls back to the token's own groups, which still list
                                // Administrators as deny-only under UAC.
                                return HasAdministratorsGroup(windowsIdentity);
                            }

                            return false;
                        }
                        // The handle returned by Windows is owned here and closed when the
                        // SafeTokenHandle is disposed.
                        linkedToken = new SafeTokenHandle(Marshal.ReadIntPtr(pLinkedToken));
                    }
                }

                // No linked token means the token is not split, or the OS predates the elevation
                // query, so the principal's own roles decide.
                if (linkedToken == null)
                {
                    return windowsPrincipal.IsInRole(WindowsBuiltInRole.Administrator);
                }

                using (var linkedIdentity = new WindowsIdentity(linkedToken.DangerousGetHandle()))
                {
                    var linkedPrincipal = new WindowsPrincipal(linkedIdentity);
                    return linkedPrincipal.IsInRole(WindowsBuiltInRole.Administrator);
                }
            }
            finally
            {
                // The linked token is closed after the identity built from it is disposed, and
                // each unmanaged buffer is freed only if it was allocated.
                if (linkedToken != null)
                {
                    linkedToken.Dispose();
                }

                if (pTokenElevationType != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(pTokenElevationType);
                }

                if (pLinkedToken != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(pLinkedToken);
                }
            }
        }

        private static bool HasAdministratorsGroup(WindowsIdentity identity)
        {
            // Matches deny-only group entries as well as enabled ones, so a filtered UAC token
            // still counts as holding Administrators.
            var administratorsSid = new SecurityIdentifier(WellKnownSidType.BuiltinAdministratorsSid, null).Value;
            return identity.Claims.Any(c =>
                (c.Type == ClaimTypes.DenyOnlySid || c.Type == ClaimTypes.GroupSid) &&
                string.Equals(c.Value, administratorsSid, StringComparison.OrdinalIgnoreCase));
        }


        /// <summary>
        /// Checks if the a user is a member of a user group.
        /// </summary>
        /// <param name="user">The identity of the user.</param>
        /// <param name="groupName">An SDDL for the group.</param>
        /// <returns>True if user is a member of the group, false otherwise.</returns>
        public static bool IsGroupMember(this IPrincipal user, string groupName)
        {
            var windowsPrincipal = user as WindowsPrincipal;
            if (windowsPrincipal == null)
            {
                return false;
            }

            try
            {
                // Will work on account SIDs.
                var groupSid = new SecurityIdentifier(groupName);
                // A string that is not a valid SID makes the constructor throw ArgumentException,
                // which sends the check to the name-based lookup.
                return windowsPrincipal.IsInRole(groupSid);
            }
            catch (ArgumentException)
            {
                // Will work on group names.
                return windowsPrincipal.IsInRole(groupName);
            }
        }

        /// <summary>
        /// Checks if the identity is the local system account (also known as the service account).
        /// </summary>
        /// <param name="user">The identity of the user whose account name and authentication method to check.</param>
        /// <returns>True if the identity is the LocalSystem account.</returns>
        public static bool IsLocalSystemAccount(this IPrincipal user)
        {
            var windowsIdentity = user.Identity as WindowsIdentity;
            if (windowsIdentity == null)
            {
                return false;
            }

            return windowsIdentity.IsSystem;
        }
    }

    /// <summary>
    /// Safe handle extension that handles the Windows NT token object
    /// </summary>
    internal class SafeTokenHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        /// <summary>
        /// Takes ownership of an existing token handle; a zero or -1 value counts as invalid.
        /// </summary>
        internal SafeTokenHandle(IntPtr handle)
            : base(true)
        {
            SetHandle(handle);
        }

        // ReSharper disable once UnusedMember.Local
        private SafeTokenHandle()
            : base(true)
        {
        }

        protected override bool ReleaseHandle()
        {
            return NativeMethods.CloseHandle(handle);
        }
    }
}
