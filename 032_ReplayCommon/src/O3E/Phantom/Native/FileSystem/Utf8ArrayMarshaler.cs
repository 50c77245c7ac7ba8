/*
 * Converts between a managed string array and a native, zero-terminated array of pointers to UTF-8
 * strings, passing each string to the Utf8Marshaler obtained in GetInstance. Going to native, it
 * allocates a pointer table with one extra zero slot and fills it with the per-string buffers.
 * Going back, it scans the table up to the zero slot to size the result. Cleanup frees each string
 * buffer and then the table, again finding the count by the terminator.
 */
using System;
using System.Runtime.InteropServices;

namespace Replay.Common.O3E.Phantom.Native.FileSystem
{
    public class Utf8ArrayMarshaler : ICustomMarshaler
    {
        private readonly ICustomMarshaler _stringMarshaler;

        private Utf8ArrayMarshaler(ICustomMarshaler stringMarshaler)
        {
            _stringMarshaler = stringMarshaler;
        }

        public object MarshalNativeToManaged(IntPtr nativeData)
        {
            // A null table becomes an empty array, and every entry that is read is non-zero
            // because the first zero pointer ends the scan.
            if (nativeData == IntPtr.Zero) return new string[0];

            var length = GetLength(nativeData);
            var outputStrArray = new string[length];

            var counter = 0;
            ApplyForEachElement(nativeData, length,
                (element) => outputStrArray[counter++] = (string) _stringMarshaler.MarshalNativeToManaged(element));

            return outputStrArray;
        }

        public IntPtr MarshalManagedToNative(object managedObj)
        {
            var inputStrArray = managedObj as string[];
            if (inputStrArray == null || inputStrArray.Length == 0) return IntPtr.Zero;

            var nElements = inputStrArray.Length;
            var output = Marshal.AllocCoTaskMem(IntPtr.Size * (nElements + 1));

            for (var i = 0; i < nElements; i++)
                Marshal.WriteIntPtr(output, i * IntPtr.Size, _stringMarshaler.MarshalManagedToNative(inputStrArray[i]));

            Marshal.WriteIntPtr(output, nElements * IntPtr.Size, IntPtr.Zero);

            return output;
        }

        public void CleanUpNativeData(IntPtr nativeData)
        {
            ApplyForEachElement(nativeData, GetLength(nativeData), Marshal.FreeCoTaskMem);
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
            // The cookie is not used, and each array marshaler wraps its own new Utf8Marshaler.
            return new Utf8ArrayMarshaler(Utf8Marshaler.GetInstance(string.Empty));
        }

        private static void ApplyForEachElement(IntPtr nativeData, int length, Action<IntPtr> action)
        {
            for (var i = 0; i < length; i++)
                action(Marshal.ReadIntPtr(nativeData, i * IntPtr.Size));
        }

        /// <summary>
        /// Counts pointer slots until the first zero, so a table [p0, p1, 0] gives 2.
        /// </summary>
        private static int GetLength(IntPtr nativeData)
        {
            var i = 0;
            while (Marshal.ReadIntPtr(nativeData, i * IntPtr.Size) != IntPtr.Zero) i++;
            return i;
        }
    }
}
