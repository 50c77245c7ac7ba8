/*
 * Converts between a managed array of T structs and a native, zero-terminated array of pointers,
 * where each pointer leads to one separately allocated struct. Going to native, one COM task block
 * holds the pointer table plus an extra zero slot, and each element is copied into its own block.
 * Going back, the table is walked up to that zero slot to size the result. CleanUpNativeData
 * relies on the same terminator to find and free every element block before it frees the table.
 */
using System;
using System.Runtime.InteropServices;

namespace Replay.Common.O3E.Phantom.Native.FileSystem
{
    public class MonoStructArrayMarshaler<T> : ICustomMarshaler
    {
        public object MarshalNativeToManaged(IntPtr pNativeData)
        {
            // A null native pointer yields an empty array rather than null.
            if (pNativeData == IntPtr.Zero) return new T[0];

            var length = GetLength(pNativeData);
            var outputArray = new T[length];

            var counter = 0;
            ApplyForEachElement(pNativeData, length,
                element => outputArray[counter++] = (T) Marshal.PtrToStructure(element, typeof(T)));

            return outputArray;
        }

        public IntPtr MarshalManagedToNative(object managedObj)
        {
            var inputArray = managedObj as T[];
            if (inputArray == null || inputArray.Length == 0) return IntPtr.Zero;

            var nElements = inputArray.Length;
            // There is one slot per element plus one for the terminating zero pointer, so 3
            // elements on a 64-bit process take 8 * 4 = 32 bytes.
            var output = Marshal.AllocCoTaskMem(IntPtr.Size * (nElements + 1));

            for (var i = 0; i < nElements; i++)
            {
                var ptr = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(T)));
                Marshal.StructureToPtr(inputArray[i], ptr, false);

                Marshal.WriteIntPtr(output, i * IntPtr.Size, ptr);
            }

            Marshal.WriteIntPtr(output, nElements * IntPtr.Size, IntPtr.Zero);

            return output;
        }

        public void CleanUpNativeData(IntPtr nativeData)
        {
            // Note that we don't have the size of the arrays but we need it for marshaling, therefore we keep
            // the NULL pointer at the end.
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
            return new MonoStructArrayMarshaler<T>();
        }

        private static void ApplyForEachElement(IntPtr nativeData, int length, Action<IntPtr> action)
        {
            for (var i = 0; i < length; i++)
                action(Marshal.ReadIntPtr(nativeData, i * IntPtr.Size));
        }

        private static int GetLength(IntPtr nativeData)
        {
            // Counts pointer slots until the first zero, so a table [p0, p1, 0] gives 2.
            var i = 0;
            while (Marshal.ReadIntPtr(nativeData, i * IntPtr.Size) != IntPtr.Zero) i++;

            return i;
        }
    }
}
