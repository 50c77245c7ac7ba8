/*
 * Binds Winsock send, recv and WSAGetLastError on raw socket handles and unmanaged buffers, and
 * send and recv return -1 on failure, after which WSAGetLastError gives the cause.
 */
using System;
using System.Runtime.InteropServices;

namespace Replay.Common.Implementation.Sockets
{
    internal static class NativeMethods
    {
        [DllImport("Ws2_32.dll", EntryPoint = "send")]
        public static extern int Send(IntPtr socketHandle, IntPtr buffer, int length, int flags);

        [DllImport("Ws2_32.dll", EntryPoint = "recv")]
        public static extern int Receive(IntPtr socketHandle, IntPtr buffer, int length, int flags);

        [DllImport("Ws2_32.dll")]
        public static extern int WSAGetLastError();
    }
}
