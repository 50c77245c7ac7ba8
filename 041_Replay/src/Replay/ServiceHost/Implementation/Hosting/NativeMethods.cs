using System;
using System.Runtime.InteropServices;

namespace Replay.ServiceHost.Implementation.Hosting
{
    /// <summary>
    /// Windows token calls for <see cref="PrincipalChecker"/>.
    /// </summary>
    internal static class NativeMethods
    {
        internal enum TOKEN_INFORMATION_CLASS
        {
            TokenElevationType = 18,
            TokenLinkedToken = 19
        }

        internal enum TOKEN_ELEVATION_TYPE
        {
            TokenElevationTypeLimited = 3
        }

        [DllImport("advapi32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool GetTokenInformation(IntPtr tokenHandle, TOKEN_INFORMATION_CLASS tokenInformationClass, IntPtr tokenInformation, int tokenInformationLength, out int returnLength);

        [DllImport("kernel32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool CloseHandle(IntPtr handle);
    }
}
