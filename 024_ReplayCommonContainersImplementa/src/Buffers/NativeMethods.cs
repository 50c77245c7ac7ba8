/*
 * Declares the C runtime memcpy and memmove for copying between unmanaged addresses. ZeroMemory is
 * managed: it clears length bytes one at a time through Marshal.WriteByte, with each index cast to
 * int as the byte offset.
 */
using System;
using System.Runtime.InteropServices;

namespace Replay.Common.Containers.Implementation.Buffers
{
    internal static class NativeMethods
    {
        [DllImport(@"msvcrt.dll", EntryPoint = "memcpy", CallingConvention = CallingConvention.Cdecl)]
        public static extern void MemCpy(IntPtr dest, IntPtr src, UIntPtr count);

        [DllImport(@"msvcrt.dll", EntryPoint = "memmove", CallingConvention = CallingConvention.Cdecl)]
        public static extern void MemMove(IntPtr dest, IntPtr src, UIntPtr count);

        public static void ZeroMemory(IntPtr dst, UIntPtr length)
        {
            var ceiling = length.ToUInt32();

            for (uint i = 0; i < ceiling; ++i)
            {
                Marshal.WriteByte(dst, (int)i, 0);
            }
        }
    }
}
