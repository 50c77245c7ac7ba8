using System;
using System.Runtime.InteropServices;

namespace Replay.Common.Contracts.Utilities
{
    /// <summary>
    /// Windows shell calls.
    /// </summary>
    internal static class NativeMethods
    {
        [DllImport("shell32.dll", SetLastError = true)]
        internal static extern IntPtr CommandLineToArgvW([MarshalAs(UnmanagedType.LPWStr)] string lpCmdLine, out int pNumArgs);
    }
}
