/*
 * Marshals single strings as zero-terminated UTF-8 byte buffers allocated with the COM task
 * allocator. Reading scans for the first zero byte and decodes the bytes before it. Writing
 * encodes the string, copies the bytes and appends one zero byte, and CleanUpNativeData frees that
 * buffer.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Replay.Common.O3E.Phantom.Native.FileSystem
{
    public class Utf8Marshaler : ICustomMarshaler
    {
        public object MarshalNativeToManaged(IntPtr nativeData)
        {
            if (nativeData == IntPtr.Zero) return null;

            var length = 0;
            while (Marshal.ReadByte(nativeData, length) != 0) length++;
            return PtrToUtf8String(nativeData, length);
        }

        public IntPtr MarshalManagedToNative(object managedObj)
        {
            // Null, or any object that is not a string, gives a null pointer instead of an
            // allocation.
            if (!(managedObj is string)) return IntPtr.Zero;

            var bytes = Encoding.UTF8.GetBytes((string) managedObj);
            // One extra byte holds the terminator, so "abc" needs 3 + 1 = 4 bytes.
            var nativeData = Marshal.AllocCoTaskMem(bytes.Length + 1);
            Marshal.Copy(bytes, 0, nativeData, bytes.Length);
            Marshal.WriteByte(nativeData + bytes.Length, 0);

            return nativeData;
        }

        public void CleanUpNativeData(IntPtr nativeData)
        {
            Marshal.FreeCoTaskMem(nativeData);
        }

        public void CleanUpManagedData(object managedObj)
        {
        }

        public int GetNativeDataSize()
        {
            return -1;
        }

        public static ICustomMarshaler GetInstance(string cookie)
        {
            return new Utf8Marshaler();
        }

        /// <summary>
        ///     Copies a string from unmanaged memory to a managed .NET System.String, assuming the input is UTF8.
        /// </summary>
        public static string PtrToUtf8String(IntPtr nativeData, int length)
        {
            if (length <= 0) return string.Empty;

            var buffer = new byte[length];
            Marshal.Copy(nativeData, buffer, 0, length);

            return Encoding.UTF8.GetString(buffer);
        }
    }
}
