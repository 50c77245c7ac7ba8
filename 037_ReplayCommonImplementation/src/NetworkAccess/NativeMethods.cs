/*
 * Holds the mpr.dll bindings and flag constants for adding and cancelling Windows network
 * connections, along with the resource struct passed to WNetAddConnection2W.
 */
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace Replay.Common.Implementation.NetworkAccess
{
    internal static class NativeMethods
    {
        public const int RESOURCETYPE_DISK = 0x00000001;
        public const int RESOURCE_GLOBALNET = 0x00000002;
        public const int RESOURCEDISPLAYTYPE_SHARE = 0x00000003;
        public const int RESOURCEUSAGE_CONNECTABLE = 0x00000001;

        /// <summary>
        /// Connection flags are bit values combined with bitwise OR into the flags argument of
        /// WNetAddConnection2W or WNetCancelConnection2W.
        /// </summary>
        public const int CONNECT_TEMPORARY = 0x00000004;
        public const int CONNECT_INTERACTIVE = 0x00000008;
        public const int CONNECT_PROMPT = 0x00000010;
        public const int CONNECT_UPDATE_PROFILE = 0x00000001;
        public const int CONNECT_REDIRECT = 0x00000080;
        public const int CONNECT_COMMANDLINE = 0x00000800;
        public const int CONNECT_CMD_SAVECRED = 0x00001000;

        /// <summary>
        /// The structure containing information about the connection to make.
        /// </summary>
        public struct NetResource
        {
            /// <summary>
            /// Field order matters because the struct is marshalled sequentially to the native
            /// NETRESOURCE layout, and each string is passed as a UTF-16 pointer.
            /// </summary>
            public uint dwScope;
            public uint dwType;
            public uint dwDisplayType;
            public uint dwUsage;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpLocalName;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpRemoteName;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpComment;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpProvider;
        }

        /// <summary>
        /// Returns 0 on success, otherwise a Win32 error code, so callers must check the result
        /// rather than expect an exception.
        /// </summary>
        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        public static extern int WNetAddConnection2W(
            ref NetResource pstNetRes,
            string psPassword,
            string psUsername,
            int piFlags);

        /// <summary>
        /// pfForce acts as a BOOL: nonzero cancels the connection even when files or jobs on it are
        /// still open.
        /// </summary>
        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        public static extern int WNetCancelConnection2W(
            string psName,
            int piFlags,
            int pfForce);
    }
}
